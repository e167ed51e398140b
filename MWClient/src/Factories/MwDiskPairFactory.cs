/*
 * Builds disk pairs from the middleware's pair collection by resolving each pair's fast and slow
 * handles to disks already held in the shared system data.
 */
using System;
using PSI;
using System.Collections.Generic;
using StorageModel;
using StorageModel.Data;
using Utils.ErrorCodes;
using Utils.Exceptions;
using System.Linq;

namespace MWClient.Factories
{
    public class MwDiskPairFactory : IStorageFactory<DiskPair>
    {
        private readonly MwDataProvider _storageDataProvider;

        public MwDiskPairFactory(IStorageDataProvider storageDataProvider)
        {
            // The cast yields null for any provider that is not an MwDataProvider, and the check
            // below turns that into a DataProviderType error.
            _storageDataProvider = storageDataProvider as MwDataProvider;

            if (_storageDataProvider == null)
            {
                throw new UIException(UIErrorCode.DataProviderType,
                    $"Given DataProvider has type {storageDataProvider.GetType()} but should be {typeof(MwDataProvider)}");
            }
        }

        public IEnumerable<DiskPair> Create()
        {
            var diskPairs = new List<DiskPair>();
            // Disks come from the shared SystemDataManager instance, not from the provider, so the
            // disk list must already be populated before any pair can resolve.
            var disks = SystemDataManager.Instance.SystemData.Disks.Items.ToList();

            foreach (var diskPair in _storageDataProvider.MiddlewareSystemDataModel.NgsaDiskPairCollection)
            {
                var fastDisk = disks.FirstOrDefault(disk => disk.Id.Equals(diskPair.FastDiskHandle));
                var slowDisk = disks.FirstOrDefault(disk => disk.Id.Equals(diskPair.SlowDiskHandle));

                // A pair whose handles match no known disk is skipped without being reported.
                if (fastDisk is null || slowDisk is null)
                {
                    continue;
                }

                var newDiskPair = new DiskPair((uint)diskPair.PairID, fastDisk, slowDisk, diskPair.NgsaDiskPairStatus);
                diskPairs.Add(newDiskPair);
            }

            return diskPairs;
        }
    }
}
