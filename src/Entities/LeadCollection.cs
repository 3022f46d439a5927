/*
 * Observable keyed collection of leads, keyed by each lead's ID.
 */
using System;
using Zalbevia.Rave.Collections;

namespace Zalbevia.Rave.Entities
{
	[Serializable]
	public class LeadCollection : ObservableKeyedCollection<Guid, Lead>
	{
		public LeadCollection() : base() { }

		protected override Guid GetKeyForItem(Lead item)
		{
			return item.ID;
		}
	}
}
