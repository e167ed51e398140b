/*
 * Keeps a read-only list of storage items and rebuilds it from a factory whenever the data
 * provider raises its change event. A Reset notification is raised only when the new list differs
 * element by element from the old one. A handler that subscribes while the list is non-empty gets
 * an immediate Reset, so it can load the current items.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace StorageModel
{
    public class NotifyingStorageCollection<T> : INotifyingStorageCollection<T>
        where T : IEquatable<T>
    {
        public IReadOnlyList<T> Items
        {
            get => _items;
            set
            {
                // SequenceEqual uses T's IEquatable, so replacing the list with equal items in the
                // same order raises no event, while a reordered list does.
                var hasChanged = !_items.SequenceEqual(value);

                _items = value;

                if (hasChanged)
                {
                    OnItemsChanged();
                }
            }
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add
            {
                _collectionChanged += value;
                if (Items.Any())
                {
                    // Only the newly added handler is invoked, so existing subscribers get no
                    // duplicate Reset.
                    value.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
            remove => _collectionChanged -= value;
        }
        private void OnItemsChanged() => _collectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));

        private IReadOnlyList<T> _items = new List<T>();
        private IStorageFactory<T> _factory;
        private NotifyCollectionChangedEventHandler _collectionChanged;

        public void StorageDataProvider_DataChanged(object sender, EventArgs e)
        {
            // Until SetFactory is called, change notifications are ignored and Items keeps its old
            // content; setting a factory does not refresh the list by itself.
            if (_factory != null)
            {
                Items = _factory.Create().ToList();
            }
        }

        public void SetFactory(IStorageFactory<T> factory)
        {
            _factory = factory;
        }


        public IEnumerator<T> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
