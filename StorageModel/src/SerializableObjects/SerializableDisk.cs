/*
 * XML form of one disk: its size, type, statuses, model, SCSI address, array, Optane usage and
 * firmware details, plus the Id inherited from SerializableIdentifiableElement.
 */
using System;
using Utils.Interfaces;
using StorageModel.Data;
using Utils.ErrorCodes;
using StorageModel.Enums;
using StorageCommon;
using Utils.Enums;

namespace StorageModel.SerializableObjects
{
    public class SerializableDisk : SerializableIdentifiableElement
    {
        /// <summary>
        /// XmlSerializer calls this constructor before it reads any elements, so a disk whose XML
        /// lacks a SCSI address or firmware keeps an all-zero address and the default firmware
        /// string.
        /// </summary>
        public SerializableDisk()
        {
            ScsiAddress = new SerializableScsi();
            Firmware = DEFAULT_FIRMWARE_VERSION;
        }

        public double TotalSizeInGB { get; set; }
        public DiskType DiskType { get; set; }
        public bool IsSystemDisk { get; set; }
        public NgsaDiskValidStatusDomain? DiskSlowStatus { get; set; }
        public NgsaDiskValidStatusDomain? DiskFastStatus { get; set; }
        public string ModelName { get; set; }
        public SerializableScsi ScsiAddress { get; set; }
        public string Array { get; set; }
        public DiskOptaneUsage DiskOptaneUsage { get; set; }
        public string Firmware { get; set; }
        public bool DoesFirmwareNeedUpdate { get; set;  }

        private const string DEFAULT_FIRMWARE_VERSION = "00000000";
    }
}
