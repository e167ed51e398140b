using System;
using System.IO;
using System.Linq;
using StorageManager;
using StorageModel;
using StorageModel.Data;
using Utils.Exceptions;

namespace MiddlewareExample
{
    /// <summary>
    /// The caller's part of the middleware library: Init from the folder where MWClient.dll sits,
    /// print what the middleware holds, enable acceleration on the first pair and print the status.
    /// With "--mock [file]" it runs the simulated client on the status file (by default the
    /// mock-status.xml beside it).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            try
            {
                var mock = args.Length > 0 && args[0] == "--mock";
                var statusFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mock-status.xml");
                MiddlewareManager.Instance.Init(mock, mock ? statusFile : null, null, "example").GetAwaiter().GetResult();
                var data = SystemDataManager.Instance.SystemData;
                Print(data);

                var pair = data.DiskPairs.Items.FirstOrDefault();
                if (pair == null)
                {
                    Console.WriteLine("No pair to accelerate.");
                    return 0;
                }
                Console.WriteLine($"Enabling acceleration of {pair.SlowDisk} with {pair.FastDisk}...");
                MiddlewareManager.Instance.OptaneController.EnableOptaneAsync(pair.FastDisk.Id, pair.SlowDisk.Id).GetAwaiter().GetResult();
                Print(data);
                return 0;
            }
            catch (OptaneException e)
            {
                Console.WriteLine($"Failed: {e.NonLocalizableStorageErrorMessage}");
                return 1;
            }
        }

        private static void Print(ISystemData data)
        {
            foreach (var disk in data.Disks)
            {
                Console.WriteLine($"Disk {disk.Id}: {disk} ({disk.DiskType}, {disk.ScsiAddress}, usage {disk.DiskOptaneUsage})");
            }
            foreach (var pair in data.DiskPairs)
            {
                Console.WriteLine($"Pair {pair.Id}: {pair.FastDisk} + {pair.SlowDisk}, {(pair.IsValid ? "valid" : pair.IncorrectStatusMessage)}");
            }
            foreach (var status in data.OptanesStatus)
            {
                Console.WriteLine($"Status {status.Id}: {(status.IsOptaneEnabled ? "enabled" : "disabled")}, accelerated disk {status.AcceleratedDiskId}, operation {status.CurrentOperationStatus}");
            }
        }
    }
}
