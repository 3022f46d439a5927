using Zalbevia.Rave.Collections;
using System;

namespace Zalbevia.Rave.Entities
{
    [Serializable]
    public class AccountCollection : ObservableKeyedCollection<Guid, Account>
    {
        /// <summary>
        /// Items are keyed by ID, so two accounts with the same ID cannot both be added.
        /// </summary>
        protected override Guid GetKeyForItem(Account item)
        {
            return item.ID;
        }
    }
}
