/*
 * Contract for a list of equatable items that raises CollectionChanged and is filled through a
 * settable factory; its handler method matches the signature of a provider's DataChanged event.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace StorageModel
{
    public interface INotifyingStorageCollection<T> : IEnumerable<T> where T : IEquatable<T>
    {
        IReadOnlyList<T> Items { get; set; }

        event NotifyCollectionChangedEventHandler CollectionChanged;

        void SetFactory(IStorageFactory<T> factory);

        void StorageDataProvider_DataChanged(object sender, EventArgs e);
    }
}
