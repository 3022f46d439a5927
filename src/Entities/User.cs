/*
 * A Contact with no added members, stored in UserCollection by ID.
 */
using System;
using Zalbevia.Rave.Collections;

namespace Zalbevia.Rave.Entities
{
    [Serializable]
    public class User : Contact
    {
        public User()
        {
        }
    }
}
