/*
 * Observable collection of typed items keyed by their type's key, so each type appears at most
 * once. AddNew adds one item under the first dictionary key not yet used, or nothing when all keys
 * are taken. The constructor adds the first item.
 */
using Zalbevia.Rave.Collections;
using System;

namespace Zalbevia.Rave.Entities
{
    [Serializable]
    public class TypedCollection<TItem> : ObservableKeyedCollection<object, TItem>
    {
        protected override object GetKeyForItem(TItem item)
        {
            return (item as ITyped).Type.Key;
        }

        public TypedCollection()
        {
            AddNew();
        }

        public override void AddNew()
        {
            var item = Activator.CreateInstance<TItem>() as ITyped;
            foreach (var key in item.Type.Dictionary.Keys)
            {
                if (Contains(key)) continue;
                item.Type.Key = key;
                Add((TItem)item);
                break;
            }
        }
    }
}
