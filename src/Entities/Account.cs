/*
 * Account record whose name also serves as its description; setting Name to its current value
 * raises no change notice.
 */
using System;

namespace Zalbevia.Rave.Entities
{
    [Serializable]
    public class Account : Entity
    {
        private string _name;

        public override string Name
        {
            get { return _name; }
            set
            {
                if (value == _name) return;
                _name = value;
                NotifyPropertyChanged("Name");
            }
        }

        public override string Description
        {
            get { return _name; }
        }
    }

}
