/*
 * XML form of OptaneStatistics, which copies these five values in its constructor and in
 * Serialize.
 */
using System;
using StorageModel.Data;
using Utils.ErrorCodes;

namespace StorageModel.SerializableObjects
{
    public class SerializableOptaneStatistics
    {
        public int HitRate { get; set; }
        public DateTime LastMigrationStart { get; set; }
        public DateTime MigrationStart { get; set; }
        public DateTime LastMigrationEnd { get; set; }
        /// <summary>
        /// The property name is also the XML element name, so renaming it changes the file format.
        /// </summary>
        public bool IsMigrationInProgess { get; set; }
    }
}
