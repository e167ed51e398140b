/*
 * Contract for a storage data source that connects by product id, disconnects, installs factories,
 * raises DataChanged and reports unsupported drivers.
 */
using System;
using System.Threading.Tasks;

namespace StorageModel
{
    public interface IStorageDataProvider
    {
        Task ConnectAsync(string productId);

        void Disconnect();

        void SetFactories();

        event EventHandler DataChanged;

        bool IsDriverNotSupported(out string version);
    }
}
