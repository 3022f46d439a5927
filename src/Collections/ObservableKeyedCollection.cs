/*
 * Keyed collection base that raises a collection-changed event after every insert, removal,
 * replacement or clear, so bound lists stay in step. Each override first calls the KeyedCollection
 * base, which keeps the key lookup current, and then reports the change with the item and index
 * involved.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Zalbevia.Rave.Collections
{
    /// <summary>
    /// Keyed collection that tells bound lists of every change and can append a new item.
    /// </summary>
    [Serializable]
    public abstract class ObservableKeyedCollection<TKey, TItem> : KeyedCollection<TKey, TItem>, INotifyCollectionChanged, IAddNew
    {
        /// <summary>
        /// NonSerialized keeps subscribed handlers out of the saved data, so serializing the
        /// collection does not try to write its listeners.
        /// </summary>
        [field: NonSerialized]
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public virtual void AddNew()
        {
            // Add runs through InsertItem, so the new item raises an Add event; TItem needs a
            // public parameterless constructor.
            Add(Activator.CreateInstance<TItem>());
        }

        protected override void InsertItem(int index, TItem item)
        {
            // If the key is already present, the base call throws before the event, so a failed
            // add reports nothing.
            base.InsertItem(index, item);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        }

        protected override void RemoveItem(int index)
        {
            // The item is read before removal, because afterwards that index holds the next item.
            TItem item = Items[index];
            base.RemoveItem(index);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
        }

        protected override void SetItem(int index, TItem item)
        {
            TItem oldItem = Items[index];
            base.SetItem(index, item);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, item, oldItem, index));
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (CollectionChanged != null)
                CollectionChanged(this, e);
        }
    }
}
