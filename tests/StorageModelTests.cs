/*
 * Unit tests for the storage model: how OptaneStatus turns the driver's operation, flags and
 * earlier status into the status shown, and how SystemData and OptaneStatus survive their
 * serializable forms. They also cover the XML repository round trip, the reset rules of
 * NotifyingStorageCollection, and the texts shown for disks and disk pairs. SampleData and the
 * Status helper build the shared inputs, so several tests depend on their exact values.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using StorageCommon;
using StorageModel;
using StorageModel.Data;
using StorageModel.Enums;
using StorageModel.SerializableObjects;
using StorageModel.StorageRepository;
using Utils;
using Utils.Enums;
using Utils.ErrorCodes;
using Utils.Exceptions;
using Xunit;

namespace Tests
{
    public class StorageModelTests
    {
        /// <summary>
        /// Builds an OptaneStatus in which only the operation, restart and event-error flags and
        /// the concatenation state vary. The enabled flag is expressed through the initial data
        /// location: SlowDisk when true, NotSpecified when false. Pinning is fixed at NotPinned.
        /// </summary>
        private static OptaneStatus Status(NgsaOperationStatusDomain operation, bool enabled = true, bool restart = false,
            bool eventError = false, NgsaVolumeConcatStateDomain concat = NgsaVolumeConcatStateDomain.NotConcatenated) =>
            new OptaneStatus(1, operation, 0, concat, 1, OptaneSupportFlag.Supported, false,
                enabled ? NgsaInitialDataLocationDomain.SlowDisk : NgsaInitialDataLocationDomain.NotSpecified,
                restart, eventError, NgsaPinningStatusDomain.NotPinned, true, -1);

        /// <summary>
        /// Each row gives the driver's operation and flags, the status shown before, and the status
        /// expected. When the operation is None, the earlier status decides the result. For
        /// example, None with restart set after Enabling gives DisableOptaneRestartRequired, while
        /// after Disabling it gives EnableOptaneRestartRequired. STARTING stays STARTING.
        /// </summary>
        [Theory]
        [InlineData(NgsaOperationStatusDomain.EnableMigration, true, false, false, OptaneStatusEnum.Disabled, OptaneStatusEnum.Enabling)]
        [InlineData(NgsaOperationStatusDomain.DisableMigrationForData, true, false, false, OptaneStatusEnum.Enabled, OptaneStatusEnum.Disabling)]
        [InlineData(NgsaOperationStatusDomain.ConcatenationMigration, true, false, false, OptaneStatusEnum.Enabled, OptaneStatusEnum.Concatenation)]
        [InlineData(NgsaOperationStatusDomain.StabilizeFailureMigration, true, false, false, OptaneStatusEnum.Enabled, OptaneStatusEnum.Failure)]
        [InlineData(NgsaOperationStatusDomain.RebootRequired, true, false, false, OptaneStatusEnum.Enabled, OptaneStatusEnum.RebootRequired)]
        [InlineData(NgsaOperationStatusDomain.None, true, true, false, OptaneStatusEnum.Enabling, OptaneStatusEnum.DisableOptaneRestartRequired)]
        [InlineData(NgsaOperationStatusDomain.None, false, true, false, OptaneStatusEnum.Disabling, OptaneStatusEnum.EnableOptaneRestartRequired)]
        [InlineData(NgsaOperationStatusDomain.None, true, true, false, OptaneStatusEnum.Failure, OptaneStatusEnum.EnabledRestartRequired)]
        [InlineData(NgsaOperationStatusDomain.None, true, false, false, OptaneStatusEnum.RebootRequired, OptaneStatusEnum.Enabled)]
        [InlineData(NgsaOperationStatusDomain.None, false, true, false, OptaneStatusEnum.Concatenation, OptaneStatusEnum.DisabledRestartRequired)]
        [InlineData(NgsaOperationStatusDomain.None, false, false, false, OptaneStatusEnum.Pinned, OptaneStatusEnum.Disabled)]
        [InlineData(NgsaOperationStatusDomain.None, true, true, true, OptaneStatusEnum.Enabled, OptaneStatusEnum.EventErrorHappenedWhenEnabling)]
        [InlineData(NgsaOperationStatusDomain.None, true, false, false, OptaneStatusEnum.STARTING, OptaneStatusEnum.STARTING)]
        public void StatusShownFollowsOperationAndStatusBefore(NgsaOperationStatusDomain operation, bool enabled, bool restart,
            bool eventError, OptaneStatusEnum before, OptaneStatusEnum expected)
        {
            Assert.Equal(expected, Status(operation, enabled, restart, eventError).GetOptaneStatusEnum(before));
        }

        [Theory]
        [InlineData(NgsaVolumeConcatStateDomain.ConcatNotSupported, OptaneStatusEnum.Enabled)]
        [InlineData(NgsaVolumeConcatStateDomain.PinnedToSingleDevice, OptaneStatusEnum.StabilizationPerformed)]
        [InlineData(NgsaVolumeConcatStateDomain.PinnedToConcatenatedDevice, OptaneStatusEnum.ConcatenationPerformed)]
        public void IdlePinnedStatusIsResolvedFromConcatenationType(NgsaVolumeConcatStateDomain concat, OptaneStatusEnum expected)
        {
            // The earlier status is Pinned and the operation is None, so the concatenation state
            // alone picks the result: not supported gives Enabled, a single device gives
            // StabilizationPerformed, and a concatenated device gives ConcatenationPerformed.
            Assert.Equal(expected, Status(NgsaOperationStatusDomain.None, concat: concat).GetOptaneStatusEnum(OptaneStatusEnum.Pinned));
            // The same concatenation state with Optane disabled gives a different result: after
            // Enabled it reports DriveConcatenationNotSupported rather than Enabled.
            Assert.Equal(OptaneStatusEnum.DriveConcatenationNotSupported,
                Status(NgsaOperationStatusDomain.None, enabled: false, concat: NgsaVolumeConcatStateDomain.ConcatNotSupported).GetOptaneStatusEnum(OptaneStatusEnum.Enabled));
        }

        [Fact]
        public void UnmappedOperationRaisesUIException()
        {
            // SynchronizeInProgress is an operation the mapping does not cover, so the model
            // raises a UIException carrying GetModelStatusFailed instead of returning a status.
            var error = Assert.Throws<UIException>(() => Status(NgsaOperationStatusDomain.SynchronizeInProgress).GetOptaneStatusEnum(OptaneStatusEnum.Enabled));
            Assert.Equal(UIErrorCode.GetModelStatusFailed, error.Error);
        }

        /// <summary>
        /// The pair refers to its disks only by id (fast 1, slow 2), so SystemData has to resolve
        /// those ids. MigrationProgress holds uint.MaxValue, and the 13.5 GB fast disk is the one
        /// whose text the DiskAndPairTexts test checks.
        /// </summary>
        internal static SerializableSystemData SampleData() => new SerializableSystemData
        {
            Disks = new List<SerializableDisk>
            {
                new SerializableDisk { Id = 1, TotalSizeInGB = 13.5, DiskType = DiskType.ThreeDxPoint, DiskFastStatus = NgsaDiskValidStatusDomain.NgsaDiskFormatted, ModelName = "Module", DiskOptaneUsage = DiskOptaneUsage.Fast },
                new SerializableDisk { Id = 2, TotalSizeInGB = 931.5, DiskType = DiskType.Hdd, IsSystemDisk = true, ModelName = "Hard disk", ScsiAddress = new SerializableScsi(0, 1, 2, 0) }
            },
            DiskPairs = new List<SerializableDiskPair> { new SerializableDiskPair { Id = 7, FastDiskId = 1, SlowDiskId = 2 } },
            OptanesStatus = new List<SerializableOptaneStatus> { new SerializableOptaneStatus { Id = 3, ControllerId = 5, IsOptaneEnabled = true, MigrationProgress = uint.MaxValue } },
            OptaneStatistics = new List<SerializableOptaneStatistics> { new SerializableOptaneStatistics { HitRate = 40 } }
        };

        [Fact]
        public void SystemDataRoundTripsThroughItsSerializableForm()
        {
            var data = new SystemData(SampleData());

            // Assert.Same shows that resolving the pair's SlowDiskId of 2 yields the very Disk
            // instance held in the disk list, not a separate copy.
            Assert.Same(data.Disks.Items[1], data.DiskPairs.Items[0].SlowDisk);
            // A stored progress of uint.MaxValue is read back as 100 by MigrationProgressInteger.
            Assert.Equal(100, data.OptanesStatus.Items[0].MigrationProgressInteger);
            var again = new SystemData((SerializableSystemData)data.Serialize());
            // Assert.Equal compares the two SystemData objects with their own equality, so a
            // second, separately built instance must match field for field.
            Assert.Equal(data, again);
            Assert.Equal(40, again.OptaneStatistics.Items[0].HitRate);
        }

        [Fact]
        public void StatusKeepsItsValuesThroughItsSerializableFormAndACopy()
        {
            // This overload takes more arguments than the one used by Status. The pinning status
            // of 1 is the value the later assertions look for after serializing and cloning.
            var status = new OptaneStatus(3, NgsaOperationStatusDomain.None, 0, NgsaVolumeConcatStateDomain.NotConcatenated, 1, OptaneSupportFlag.Supported, false,
                NgsaInitialDataLocationDomain.SlowDisk, false, 4, 8, false, (NgsaPinningStatusDomain)1, true, 2);

            var stored = (SerializableOptaneStatus)status.Serialize();
            Assert.Equal((NgsaPinningStatusDomain)1, new OptaneStatus(stored).PinningStatus);
            // Clone on the serializable form must produce a status that is equal to the original
            // and still carries its pinning status.
            var copy = new OptaneStatus((SerializableOptaneStatus)stored.Clone());
            Assert.Equal(status, copy);
            Assert.Equal((NgsaPinningStatusDomain)1, copy.PinningStatus);
        }

        [Fact]
        public void XmlRepositorySavesThenLoads()
        {
            // GetTempFileName creates an empty file on disk, and the finally block deletes it
            // whether or not the test passes.
            var file = Path.GetTempFileName();
            try
            {
                var repository = new XmlSystemDataRepository(file);
                repository.SaveSystemData(SampleData());

                // A second repository reads the file anew, so the comparison checks what was
                // written to disk rather than state held in memory.
                var loaded = new XmlSystemDataRepository(file);
                Assert.Equal(new SystemData(SampleData()), new SystemData(loaded.GetSystemData()));
                // SampleData sets no event configuration, and the loaded file must report no
                // simulated UI error.
                Assert.Null(loaded.GetEventConfig().SimulatedUIError);
            }
            finally
            {
                File.Delete(file);
            }
        }

        private class ListFactory : IStorageFactory<Scsi>
        {
            public List<Scsi> Items = new List<Scsi>();
            /// <summary>
            /// ToList hands the collection a new list on every call, so later additions to Items do
            /// not reach what the collection already holds until it asks the factory again.
            /// </summary>
            public IEnumerable<Scsi> Create() => Items.ToList();
        }

        [Fact]
        public void CollectionResetsOnlyWhenItemsChange()
        {
            var collection = new NotifyingStorageCollection<Scsi>();
            var factory = new ListFactory();
            collection.SetFactory(factory);
            var resets = 0;
            collection.CollectionChanged += (s, e) => { Assert.Equal(NotifyCollectionChangedAction.Reset, e.Action); resets++; };

            factory.Items.Add(new Scsi(0, 1, 2, 0));
            // The two identical change notifications must cause only one Reset. The second finds
            // the same single Scsi item and raises nothing.
            collection.StorageDataProvider_DataChanged(this, EventArgs.Empty);
            collection.StorageDataProvider_DataChanged(this, EventArgs.Empty);
            Assert.Equal(1, resets);
            Assert.Equal(factory.Items, collection.Items);

            var lateResets = 0;
            // Subscribing raises a Reset for the new handler straight away. The earlier handler is
            // not called again, so resets stays at 1.
            collection.CollectionChanged += (s, e) => lateResets++;
            Assert.Equal(1, lateResets);
            Assert.Equal(1, resets);
        }

        [Fact]
        public void DiskAndPairTexts()
        {
            var data = new SystemData(SampleData());

            // The 13.5 GB fast disk is expected to be described as a 16 GB module.
            Assert.Equal("16 GB cache memory module", data.Disks.Items[0].ToString());
            Assert.Equal("Hard disk", data.Disks.Items[1].ToString());
            // The SCSI address (0, 1, 2, 0) is shown using its second and third values, as
            // controller 1 and port 2.
            Assert.Equal("Controller 1, Port 2", data.Disks.Items[1].ScsiAddress.ToString());
            // Pair 7 in SampleData has no pair status set, so it falls back to the generic reason.
            Assert.Equal("Unknown reason.", data.DiskPairs.Items[0].IncorrectStatusMessage);
        }

        /// <summary>
        /// The rows fix the order in which reasons are checked. The system-on-fast pair error wins
        /// over a bad fast-disk partition. A bad partition or a too-small fast disk wins over the
        /// slow disk being dynamic, which is reported only when the fast disk is Valid.
        /// </summary>
        [Theory]
        [InlineData(NgsaDiskPairStatusDomain.NoPairSystemOnFastError, NgsaDiskValidStatusDomain.NoValidBadPartition, "The system is located on the fast disk.")]
        [InlineData(NgsaDiskPairStatusDomain.NoPairFastTooBigError, NgsaDiskValidStatusDomain.Valid, "The fast disk is too big to accelerate the slow disk.")]
        [InlineData(NgsaDiskPairStatusDomain.NoPairSlowDiskDynamic, NgsaDiskValidStatusDomain.NoValidBadPartition, "A disk has an incorrect partition type.")]
        [InlineData(NgsaDiskPairStatusDomain.NoPairSlowDiskDynamic, NgsaDiskValidStatusDomain.NoValidTooSmallForFast, "The fast disk is too small to be used as a cache.")]
        [InlineData(NgsaDiskPairStatusDomain.NoPairSlowDiskDynamic, NgsaDiskValidStatusDomain.Valid, "The slow disk is a dynamic disk.")]
        public void PairReasonFollowsTheFirstMatchingRule(NgsaDiskPairStatusDomain pairStatus, NgsaDiskValidStatusDomain fastStatus, string expected)
        {
            // The fast disk status under test is passed as the sixth argument; the fifth stays
            // Valid in every row.
            var fast = new Disk(1, 16 * OptaneModuleSizeMapping.GB, DiskType.ThreeDxPoint, false, NgsaDiskValidStatusDomain.Valid, fastStatus, "", false);
            var slow = new Disk(2, 500 * OptaneModuleSizeMapping.GB, DiskType.Hdd, false, NgsaDiskValidStatusDomain.Valid, NgsaDiskValidStatusDomain.Valid, "", false);

            Assert.Equal(expected, new DiskPair(1, fast, slow, pairStatus).IncorrectStatusMessage);
        }
    }
}
