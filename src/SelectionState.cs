using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;

using Zalbevia.Rave.Entities;

namespace Zalbevia.Rave
{
	/// <summary>
	/// Journal state that restores an element's DataContext when the user navigates back or
	/// forward.
	/// </summary>
	[Serializable]
	public class SelectionState : CustomContentState
	{
		private FrameworkElement element;
		private object context;

		public SelectionState(FrameworkElement element)
		{
			this.element = element;
			// The context is captured now, so later changes to the element do not affect this
			// entry. A null element, as before the first selection, keeps no context.
			if (element != null) context = element.DataContext;
		}

		public override string JournalEntryName
		{
			get
			{
				// A null context yields no entry name; any other context must be an Entity.
				if (context == null) return null;
				Entity entity = context as Entity;
				Debug.Assert(entity != null);
				return entity.Name;
			}
		}

		public override void Replay(NavigationService navigationService, NavigationMode mode)
		{
			if (element != null) element.DataContext = context;
		}
	}
}
