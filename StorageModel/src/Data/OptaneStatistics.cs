/*
 * Holds one immutable snapshot of Optane cache statistics: hit rate, migration start times, last
 * migration end and whether a migration is running. It is built from explicit values, from
 * defaults, or from a SerializableOptaneStatistics, and Serialize copies the same five values back
 * into that object. Value equality over all five properties lets callers tell whether a refreshed
 * snapshot differs, and two derived checks judge the migration times.
 */
using System;
using Utils.ErrorCodes;
using Utils.Interfaces;
using StorageModel.SerializableObjects;

namespace StorageModel.Data
{
    public class OptaneStatistics : IEquatable<OptaneStatistics>, ISerializable
    {
        /// <summary>
        /// Epoch date with unspecified Kind; it is the default for every time in the parameterless
        /// constructor and the base of the marker checked in IsLastMigrationValid.
        /// </summary>
        public static readonly DateTime OptaneMemoryMinDateTime = new DateTime(1970, 1, 1);

        public OptaneStatistics(int hitRate, DateTime migrationStart, DateTime lastMigrationStart,
            DateTime lastMigrationEnd, bool isMigrationInProgress)
        {
            HitRate = hitRate;
            MigrationStart = migrationStart;
            LastMigrationStart = lastMigrationStart;
            LastMigrationEnd = lastMigrationEnd;
            IsMigrationInProgress = isMigrationInProgress;
        }

        public OptaneStatistics() : this(0,
            OptaneMemoryMinDateTime,
            OptaneMemoryMinDateTime,
            OptaneMemoryMinDateTime,
            false)
        {

        }

        public OptaneStatistics(SerializableOptaneStatistics statistics)
        {
            HitRate = statistics.HitRate;
            MigrationStart = statistics.MigrationStart;
            LastMigrationStart = statistics.LastMigrationStart;
            LastMigrationEnd = statistics.LastMigrationEnd;
            IsMigrationInProgress = statistics.IsMigrationInProgess;
        }

        public bool Equals(OptaneStatistics other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return HitRate == other.HitRate &&
                   MigrationStart.Equals(other.MigrationStart) &&
                   LastMigrationStart.Equals(other.LastMigrationStart) &&
                   LastMigrationEnd.Equals(other.LastMigrationEnd) &&
                   IsMigrationInProgress.Equals(other.IsMigrationInProgress);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires the exact runtime type, so an instance of a derived class never equals a
            // base instance even when all values match.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((OptaneStatistics)obj);
        }

        public override int GetHashCode()
        {
            // Combines the same five values that Equals compares, so equal snapshots get equal
            // hashes; unchecked lets the multiply by 397 wrap on overflow instead of throwing.
            unchecked
            {
                var hashCode = HitRate;
                hashCode = (hashCode * 397) ^ MigrationStart.GetHashCode();
                hashCode = (hashCode * 397) ^ LastMigrationStart.GetHashCode();
                hashCode = (hashCode * 397) ^ LastMigrationEnd.GetHashCode();
                hashCode = (hashCode * 397) ^ IsMigrationInProgress.GetHashCode();
                return hashCode;
            }
        }

        public object Serialize()
        {
            return new SerializableOptaneStatistics()
            {
                HitRate = HitRate,
                LastMigrationStart = LastMigrationStart,
                MigrationStart = MigrationStart,
                LastMigrationEnd = LastMigrationEnd,
                IsMigrationInProgess = IsMigrationInProgress
            };
        }

        public int HitRate { get; }
        public DateTime MigrationStart { get; }
        public DateTime LastMigrationStart { get; }
        public DateTime LastMigrationEnd { get; }
        public bool IsMigrationInProgress { get; }

        public bool IsLastMigrationValid {
            // Treats one second before the epoch as the marker for no last migration. The stored
            // time is first converted to UTC, with an unspecified Kind counted as local, and then
            // compared by ticks. Only a value that lands exactly on 1969-12-31 23:59:59 counts as
            // invalid.
            get { return LastMigrationStart.ToUniversalTime() != OptaneMemoryMinDateTime.AddSeconds(-1); }
        }

        public bool IsNextMigrationValid {
            get {
                // A migration start up to one minute in the past still counts as valid: at
                // 12:00:00 a start of 11:59:30 passes, while one of 11:58:00 fails. Both sides are
                // converted to UTC before the comparison.
                return MigrationStart.ToUniversalTime() >=
                    (DateTime.Now - TimeSpan.FromMinutes(1)).ToUniversalTime();
            }
        }
    }
}
