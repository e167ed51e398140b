/*
 * XML form of a four-part SCSI address (host, bus, target, LUN), which can be copied from a Scsi
 * value.
 */
using StorageModel.Data;
using Utils.Interfaces;

namespace StorageModel.SerializableObjects
{
    public class SerializableScsi
    {
        public SerializableScsi(Scsi scsi) : this(scsi.Host, scsi.Bus, scsi.Target, scsi.Lun)
        {
        }

        /// <summary>
        /// The parameterless constructor lets XmlSerializer create instances; it yields the
        /// all-zero address.
        /// </summary>
        public SerializableScsi() : this(0, 0, 0, 0)
        {
        }

        public SerializableScsi(uint host, uint bus, uint target, uint lun)
        {
            Host = host;
            Bus = bus;
            Target = target;
            Lun = lun;
        }

        public uint Host { get; set; }
        public uint Bus { get; set; }
        public uint Target { get; set; }
        public uint Lun { get; set; }
    }
}
