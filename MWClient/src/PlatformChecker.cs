/*
 * Detects once, on first use, whether the platform's storage controller is in AHCI or RAID mode by
 * scanning WMI devices for known device IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utils.Enums;
using Utils.WMI;

namespace MWClient
{
    public sealed class PlatformChecker
    {
        public static PlatformChecker Instance { get; }

        public ControllerType ControllerType { get; }

        private const string DEV_PREFIX = "DEV_";

        private static readonly string[] AhciControllers;

        private static readonly string[] RaidControllers;

        static PlatformChecker()
        {
            AhciControllers = new[] { "9D03", "A102", "A103", "A282" };
            RaidControllers = new[] { "2822", "282A", "9D07", "A107", "A106", "A28E", "A286" };
            // Created last so that both ID arrays exist when the constructor scans devices.
            Instance = new PlatformChecker();

        }

        private PlatformChecker()
        {
            ControllerType = GetControllerType();
        }

        private static ControllerType GetControllerType()
        {
            foreach (var device in WmiDevice.GetAllDevices())
            {
                // The first device matching either list decides the result, and each device is
                // tested against the AHCI list before the RAID list. If no device matches, the
                // result is Unknown.
                if (HardwareIdContainsControllerDeviceId(device.HardwareId, AhciControllers))
                {
                    return ControllerType.AHCI;
                }
                if (HardwareIdContainsControllerDeviceId(device.HardwareId, RaidControllers))
                {
                    return ControllerType.RAID;
                }
            }
            return ControllerType.Unknown;
        }

        private static bool HardwareIdContainsControllerDeviceId(string hardwareId, IEnumerable<string> controllersIds)
        {
            // Substring match on DEV_ plus the ID, so a hardware ID containing DEV_A282 matches
            // the AHCI list. Null or empty IDs never match.
            return !String.IsNullOrEmpty(hardwareId) && controllersIds.Any(controller => hardwareId.Contains($"{DEV_PREFIX}{controller}"));
        }
    }
}
