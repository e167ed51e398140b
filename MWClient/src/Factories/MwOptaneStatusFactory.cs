/*
 * Turns each NGSA entry of the middleware data model into an OptaneStatus, keeping their order.
 * For every entry it looks up the volume whose ID equals the concatenated volume ID to get a
 * device number, folds the five support booleans into one supported flag, derives a single
 * progress figure from the operation status, and calls
 * OptaneEventRegistryHelper.CheckForOptaneEvent. The event check runs once per entry, not once per
 * call. The list is built fresh on each Create call, so it reflects the data model at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PSI;
using StorageCommon;
using StorageModel;
using StorageModel.Data;
using Utils.Enums;
using Utils.Registries;

using Utils.Factories;

namespace MWClient.Factories
{
    /// <summary>
    /// Builds one OptaneStatus per NGSA entry, attaching the device number of its concatenated
    /// volume.
    /// </summary>
    public class MwOptaneStatusFactory : MwFactory, IStorageFactory<OptaneStatus>
    {
        public MwOptaneStatusFactory(IStorageDataProvider storageDataProvider) : base(storageDataProvider)
        {
        }

        public IEnumerable<OptaneStatus> Create()
        {
            var optaneStatuses = new List<OptaneStatus>();
            foreach (var optaneStatus in StorageDataProvider.MiddlewareSystemDataModel.NGSACollection)
            {
                // No matching volume gives uint.MaxValue, which the (int) cast at the constructor
                // turns into -1 under the default unchecked conversion.
                var devId = StorageDataProvider.MiddlewareSystemDataModel.VolumeCollection.
                    FirstOrDefault(x => x.VolumeID == optaneStatus.ConcatenatedVolumeID)?.DeviceNumber ?? uint.MaxValue;

                // The overall, CPU, feature, OS and PCH support values are passed in that order.
                var optaneSupportedFlag = OptaneSupportedFlagFactory.CreateSupportedFlag(
                    optaneStatus.IsSupported,
                    optaneStatus.IsSupported_CPU, 
                    optaneStatus.IsSupported_Feature, 
                    optaneStatus.IsSupported_OS, 
                    optaneStatus.IsSupported_PCH);

                var progress = CalculateCurrentProgress(optaneStatus);
                // The Controller getter is read and its value discarded.
                _ = optaneStatus.Controller;

                // The device number is the last argument, narrowed to int.
                var newOptaneStatus = new OptaneStatus(optaneStatus.ConcatenatedVolumeID, optaneStatus.OperationStatus, progress, optaneStatus.VolumeConcatState, 
                    optaneStatus.ControllerID, optaneSupportedFlag, optaneStatus.NgsaInitialMigrationHang, optaneStatus.InitialDataLocation, optaneStatus.IsRestartRequired,
                    optaneStatus.AcceleratedDiskHandle, optaneStatus.FileCacheSize, OptaneEventRegistryHelper.CheckForOptaneEvent(), optaneStatus.PinningStatus,optaneStatus.IsFeature_DataDrive, (int)devId);
                optaneStatuses.Add(newOptaneStatus);
            }
            return optaneStatuses;
        }

        /// <summary>
        /// While both initial migration and boot optimization run, the lower of the two progress
        /// values is shown; statuses not listed report 0.
        /// </summary>
        private uint CalculateCurrentProgress(NGSAData optaneStatus)
        {
            switch (optaneStatus.OperationStatus)
            {
                case NgsaOperationStatusDomain.ProcessingInitialObjectMigration:
                case NgsaOperationStatusDomain.InitialObjectMigrationHang:
                    // For example, block migration at 40 and boot optimization at 70 give 40.
                    return Math.Min(optaneStatus.NgsaInitialBlockMigrationProgress, optaneStatus.NgsaInitialBootOptimizationProgress);
                case NgsaOperationStatusDomain.ProcessingFlushStreams:
                case NgsaOperationStatusDomain.FlushStreamsHang:
                    // Flushing streams reuses the block migration value, not a flush-specific
                    // counter.
                    return optaneStatus.NgsaInitialBlockMigrationProgress;
                case NgsaOperationStatusDomain.SynchronizeInProgress:
                case NgsaOperationStatusDomain.SynchronizeHang:
                    // Both synchronizing states report the cache sync counter.
                    return optaneStatus.NgsaBlockCacheSynchProgress;
                case NgsaOperationStatusDomain.NormalCacheDegraded:
                case NgsaOperationStatusDomain.NormalCacheNoSpace:
                case NgsaOperationStatusDomain.NormalStreamsNoSpace:
                // The three Normal states are listed only to show they fall through to 0, like any
                // other status.
                default:
                    return 0;
            }
        }
    }
}
