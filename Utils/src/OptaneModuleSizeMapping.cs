using System.Linq;

namespace Utils
{
    /// <summary>
    /// Maps the raw size of a cache module to the size it is sold as.
    /// </summary>
    public static class OptaneModuleSizeMapping
    {
        public const ulong GB = 1024UL * 1024 * 1024;

        /// <summary>
        /// Sizes, in GB, that modules are sold as; the raw size of a module is a little smaller.
        /// </summary>
        private static readonly double[] ExpectedSizes = { 16, 32, 64, 118, 128, 256, 512 };

        /// <summary>
        /// Modules of this size or more keep a file cache once acceleration is enabled.
        /// </summary>
        private const double MIN_FILE_CACHE_MODULE_SIZE = 32;

        public static double ConvertDiskSizeToGB(ulong sizeInBytes) => (double)sizeInBytes / GB;

        /// <summary>
        /// The smallest expected size that holds the disk, e.g. 13.4 GB gives 16; a disk larger
        /// than every expected size keeps its own size.
        /// </summary>
        public static double RoundSizeToExpectedSize(ulong sizeInBytes)
        {
            var size = ConvertDiskSizeToGB(sizeInBytes);
            return ExpectedSizes.Where(expected => expected >= size).DefaultIfEmpty(size).First();
        }

        public static bool WillDiskHaveFileCacheAfterEnablingOptane(ulong sizeInBytes) =>
            RoundSizeToExpectedSize(sizeInBytes) >= MIN_FILE_CACHE_MODULE_SIZE;
    }
}
