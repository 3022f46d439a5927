/*
 * Observable collection of contacts keyed by ID, so a contact can be looked up by its Guid.
 */
using Zalbevia.Rave.Collections;
using System;

namespace Zalbevia.Rave.Entities
{
    [Serializable]
    public class ContactCollection : ObservableKeyedCollection<Guid, Contact>
    {
        protected override Guid GetKeyForItem(Contact item)
        {
            return item.ID;
        }
    }
}
