/*
 * Process-wide single holder of the current system data, created lazily on the first access to
 * Instance. SystemData starts as an empty SystemData and is replaced by InitializeSystemData; code
 * that kept the old reference does not see the new one.
 */
using StorageModel.Data;
using System;

namespace StorageModel
{
    public class SystemDataManager : ISystemDataManager
    {
        public static SystemDataManager Instance => _instance.Value;
        public ISystemData SystemData { get; private set; } = new SystemData();

        private static readonly Lazy<SystemDataManager> _instance =
            new Lazy<SystemDataManager>(() => new SystemDataManager());

        private SystemDataManager()
        {
        }

        public void InitializeSystemData(IStorageDataProvider storageDataProvider)
        {
            SystemData = new SystemData(storageDataProvider);
        }
    }
}
