/*
 * Exposes the current system data and builds it from a given storage data provider.
 */
using StorageModel.Data;

namespace StorageModel
{
    public interface ISystemDataManager
    {
        ISystemData SystemData { get; }

        void InitializeSystemData(IStorageDataProvider storageDataProvider);
    }
}
