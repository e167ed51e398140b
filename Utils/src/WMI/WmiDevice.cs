using System.Collections.Generic;
using System.Management;

namespace Utils.WMI
{
    /// <summary>
    /// A plug and play device as WMI lists it.
    /// </summary>
    public class WmiDevice
    {
        /// <summary>
        /// The device's hardware ids, joined by ';'.
        /// </summary>
        public string HardwareId { get; private set; }

        public static IEnumerable<WmiDevice> GetAllDevices()
        {
            var devices = new List<WmiDevice>();
            using (var searcher = new ManagementObjectSearcher("SELECT HardwareID FROM Win32_PnPEntity"))
            using (var collection = searcher.Get())
            {
                foreach (var device in collection)
                {
                    var ids = device["HardwareID"] as string[];
                    devices.Add(new WmiDevice { HardwareId = ids == null ? null : string.Join(";", ids) });
                }
            }
            return devices;
        }
    }
}
