/*
 * Holds users keyed by their ID Guid, so App can look up CurrentUser by the configured UserID.
 */
using System;

using Zalbevia.Rave.Collections;

namespace Zalbevia.Rave.Entities
{
    [Serializable]
    public class UserCollection : ObservableKeyedCollection<Guid, User>
    {
        public UserCollection()
        {
        }
        protected override Guid GetKeyForItem(User item)
        {
            return item.ID;
        }
    }
}
