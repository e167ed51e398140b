/*
 * Represents a disk's SCSI location as host, bus, target and LUN, built directly or from
 * SerializableScsi. Equality and the hash both cover all four parts.
 */
using System;
using Localization.Languages;
using StorageModel.SerializableObjects;

namespace StorageModel.Data
{
    public class Scsi : IEquatable<Scsi>
    {
        public Scsi(uint host, uint bus, uint target, uint lun)
        {
            Host = host;
            Bus = bus;
            Target = target;
            Lun = lun;
        }

        /// <summary>
        /// The parameterless form sets all four parts to 0; Disk's shorter constructor uses it.
        /// </summary>
        public Scsi() : this(0, 0, 0, 0)
        {

        }

        public Scsi(SerializableScsi serializableScsi) 
            : this(serializableScsi.Host, serializableScsi.Bus, serializableScsi.Target, serializableScsi.Lun)
        {
            
        }


        public uint Host { get; private set; }

        public uint Bus { get; private set; }

        public uint Target { get; private set; }

        public uint Lun { get; private set; }


        /// <summary>
        /// All four parts joined by colons; for example, host 0, bus 1, target 2 and LUN 0 give
        /// "0:1:2:0".
        /// </summary>
        public string FullAddress => $"{Host}:{Bus}:{Target}:{Lun}";

        /// <summary>
        /// The user-facing text shows only bus and target, labelled with the localized controller
        /// and port words. Host and LUN are omitted, so two different addresses can display the
        /// same way.
        /// </summary>
        public override string ToString() => $"{Resources.CONTROLLER} {Bus}, {Resources.PORT} {Target}";

        public bool Equals(Scsi other)
        {
            if (other == null)
            { return false; }

            if (ReferenceEquals(this, other))
            { return true; }

            return Host == other.Host &&
                   Bus == other.Bus &&
                   Target == other.Target &&
                   Lun == other.Lun;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            { return false; }

            if (ReferenceEquals(this, obj))
            { return true; }

            if (obj.GetType() != GetType())
            { return false; }

            return Equals((Scsi)obj);
        }

        /// <summary>
        /// Mixes the same four parts that Equals compares, so equal addresses hash alike. Casting
        /// uint to int keeps the bits unchanged.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = (int)Host;
                hashCode = (hashCode * 397) ^ (int)Bus;
                hashCode = (hashCode * 397) ^ (int)Target;
                hashCode = (hashCode * 397) ^ (int)Lun;
                return hashCode;
            }
        }
    }
}
