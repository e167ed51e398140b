/*
 * Turns the middleware's disk collection into model disks, one per entry. Each disk is combined
 * with its matching end device, with validity checks for both acceleration roles, and with its
 * role in the first acceleration set. The validity checks run per disk through the middleware and
 * do not stop the loop when they fail. GetDiskType and GetOptaneUsage derive the enum values.
 */
using System;
using StorageModel;
using StorageModel.Data;
using System.Collections.Generic;
using PSI;
using StorageCommon;
using Utils.Logging;
using StorageModel.Enums;
using System.Linq;
using Disk = StorageModel.Data.Disk;

namespace MWClient.Factories
{
    public class MwDiskFactory : MwFactory, IStorageFactory<Disk>
    {
        public MwDiskFactory(IStorageDataProvider storageDataProvider) : base(storageDataProvider)
        {
        }

        public IEnumerable<Disk> Create()
        {
            var disks = new List<Disk>();
            // Only the first acceleration entry is looked at; when there is none, every disk gets
            // usage None.
            var acceleratedDisks = StorageDataProvider.MiddlewareSystemDataModel.NGSACollection.FirstOrDefault();
            var endDevices = StorageDataProvider.MiddlewareSystemDataModel.EndDeviceCollection;

            foreach (var disk in StorageDataProvider.MiddlewareSystemDataModel.DiskCollection)
            {
                var diskType = GetDiskType(disk);

                // Starts as Valid, so a failed check leaves the disk marked Valid and the
                // exception is only logged. The fast check below follows the same rule.
                var isSlowDiskValid = NgsaDiskValidStatusDomain.Valid;
                try
                {
                    isSlowDiskValid = DirectActions.CheckIfDiskNgsaValid(disk.DeviceID, NgsaDiskConcatenationMemberDomain.SlowMember);

                }
                catch (Exception exc)
                {
                    Log4NetMediator.Logger.Error($"Slow disk {disk.DeviceID} is not valid", exc);
                }

                var isFastDiskValid = NgsaDiskValidStatusDomain.Valid;
                try
                {
                    isFastDiskValid = DirectActions.CheckIfDiskNgsaValid(disk.DeviceID, NgsaDiskConcatenationMemberDomain.FastMember);
                }
                catch (Exception exc)
                {
                    Log4NetMediator.Logger.Error($"Fast disk {disk.DeviceID} is not valid", exc);
                }

                // Matched by DeviceID. Without a match, the model name, SCSI address and firmware
                // version are null and the firmware-update flag is false.
                var endDevice = endDevices.FirstOrDefault(e => e.DeviceID == disk.DeviceID);
                var modelNameOnController = endDevice?.Model?.Trim();
                var diskScsiValue = endDevice is null ? null : new Scsi((uint)endDevice.ScsiHost, (uint)endDevice.ScsiBus, (uint)endDevice.ScsiTarget, (uint)endDevice.ScsiLun);
                var firmwareVersion = endDevice?.FirmwareVersion;

                var newDisk = new Disk(disk.DeviceID, disk.TotalSize, diskType, disk.IsSystemDisk,
                    isSlowDiskValid, isFastDiskValid, modelNameOnController, diskScsiValue, GetOptaneUsage(acceleratedDisks, disk.DeviceID), firmwareVersion, endDevice?.DoesFirmwareNeedUpdate ?? false);
                disks.Add(newDisk);
            }
            return disks;
        }

        private static DiskType GetDiskType(DiskData disk)
        {
            // Order matters. An NVMe SSD is PcieSsd, a non-SSD SAS disk is Sas, and any other SSD
            // is Ssd, so an SSD reporting SAS ends up as Ssd. Of the remaining disks, only SSHDs
            // are told apart.
            if (disk.IsSsd && disk.DiskType.Equals(DiskTypeDomain.NVME))
            {
                return DiskType.PcieSsd;
            }
            if (!disk.IsSsd && disk.DiskType.Equals(DiskTypeDomain.SAS))
            {
                return DiskType.Sas;
            }
            if (disk.IsSsd)
            {
                return DiskType.Ssd;
            }
            return disk.IsSshd ? DiskType.Sshd : DiskType.Unknown;
        }

        /// <summary>
        /// The accelerated disk handle is the Slow side; a disk matching only the fast handle is
        /// Fast; everything else, including no acceleration, is None.
        /// </summary>
        private static DiskOptaneUsage GetOptaneUsage(NGSAData optane, uint diskId)
        {
            // The fast handle is compared only when an accelerated handle exists. With accelerated
            // handle 3 and fast handle 5, disk 3 gives Slow, disk 5 gives Fast and disk 7 gives
            // None.
            if (optane is null || !optane.AcceleratedDiskHandle.HasValue)
            {
                return DiskOptaneUsage.None;
            }
            if (optane.AcceleratedDiskHandle.Value == diskId)
            {
                return DiskOptaneUsage.Slow;
            }
            return (optane.FastDiskHandle.HasValue && optane.FastDiskHandle.Value == diskId) ? DiskOptaneUsage.Fast : DiskOptaneUsage.None;
        }
    }
}
