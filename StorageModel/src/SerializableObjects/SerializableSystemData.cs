/*
 * XML form of the whole simulated storage system: arrays, disks, disk pairs, Optane status entries
 * and Optane statistics. The lists have no initializer, so a newly created instance holds null
 * lists until they are set.
 */
using System.Collections.Generic;
using StorageCommon;
using StorageModel.Data;
using Utils.Errors;
using Utils.Interfaces;
using StorageModel.Enums;

namespace StorageModel.SerializableObjects
{
    public class SerializableSystemData
    {
        public List<SerializableDiskArray> Arrays { get; set; }
        public List<SerializableDisk> Disks { get; set; }
        public List<SerializableDiskPair> DiskPairs { get; set; }
        
        public List<SerializableOptaneStatus> OptanesStatus { get; set; }
        public List<SerializableOptaneStatistics> OptaneStatistics { get; set; }
    }
}
