/*
 * Observable collection of opportunities keyed by ID, so one can be looked up by its Guid.
 */
using Zalbevia.Rave.Collections;
using System;

namespace Zalbevia.Rave.Entities
{
    [Serializable]
    public class OpportunityCollection : ObservableKeyedCollection<Guid, Opportunity>
    {
        protected override Guid GetKeyForItem(Opportunity item)
        {
            return item.ID;
        }
    }
}
