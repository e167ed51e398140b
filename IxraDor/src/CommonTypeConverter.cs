/*
 * Translates storage enum values from StorageCommon into values this namespace uses: a single
 * strip size flag bit, a link speed figure and a PCIe throughput figure. Each method is a
 * stateless switch, so calls can come in any order and from any thread. Inputs without a matching
 * case never throw; they fall back to StripSize.None or to 0.
 */
using StorageCommon;

namespace IxraDor
{
    public static class CommonTypeConverter
    {
        /// <summary>
        /// Maps one domain strip size to the single StripSize bit of the same size. For example,
        /// StripSize64KB yields SS64KB, which is 0x0020. The result is always exactly one flag or
        /// None, never a combination, and any unmatched domain value gives None (0).
        /// </summary>
        public static StripSize ConvertStripSize(StripSizeDomain stripSizeDomain)
        {
            StripSize stripSize = StripSize.None;
            switch (stripSizeDomain)
            {
                case StripSizeDomain.StripSize2KB:
                    stripSize = StripSize.SS2KB;
                    break;
                case StripSizeDomain.StripSize4KB:
                    stripSize = StripSize.SS4KB;
                    break;
                case StripSizeDomain.StripSize8KB:
                    stripSize = StripSize.SS8KB;
                    break;
                case StripSizeDomain.StripSize16KB:
                    stripSize = StripSize.SS16KB;
                    break;
                case StripSizeDomain.StripSize32KB:
                    stripSize = StripSize.SS32KB;
                    break;
                case StripSizeDomain.StripSize64KB:
                    stripSize = StripSize.SS64KB;
                    break;
                case StripSizeDomain.StripSize128KB:
                    stripSize = StripSize.SS128KB;
                    break;
                case StripSizeDomain.StripSize256KB:
                    stripSize = StripSize.SS256KB;
                    break;
                case StripSizeDomain.StripSize512KB:
                    stripSize = StripSize.SS512KB;
                    break;
                case StripSizeDomain.StripSize1MB:
                    stripSize = StripSize.SS1MB;
                    break;
                case StripSizeDomain.StripSize2MB:
                    stripSize = StripSize.SS2MB;
                    break;
                case StripSizeDomain.StripSize4MB:
                    stripSize = StripSize.SS4MB;
                    break;
                case StripSizeDomain.StripSize8MB:
                    stripSize = StripSize.SS8MB;
                    break;
                case StripSizeDomain.StripSize16MB:
                    stripSize = StripSize.SS16MB;
                    break;
                case StripSizeDomain.StripSize32MB:
                    stripSize = StripSize.SS32MB;
                    break;
                case StripSizeDomain.StripSize64MB:
                    stripSize = StripSize.SS64MB;
                    break;
                default:
                    stripSize = StripSize.None;
                    break;
            }
            return stripSize;
        }

        /// <summary>
        /// Returns 1.5, 3.0 or 6.0 for GEN1, GEN2 and GEN3. Any other value keeps the initial 0, so
        /// an unrecognized speed gives 0 instead of an error.
        /// </summary>
        public static double LinkSpeed(PhySpeedDomain speed)
        {
            double retVal = 0;

            switch (speed)
            {
                case PhySpeedDomain.GEN1:
                    retVal = 1.5;
                    break;
                case PhySpeedDomain.GEN2:
                    retVal = 3.0;
                    break;
                case PhySpeedDomain.GEN3:
                    retVal = 6.0;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Multiplies a per-generation figure (250, 500 or 1000 for Gen1 to Gen3) by the lane count
        /// (1, 2 or 4). For example, Gen2 at Width4 gives 500 * 4 = 2000. A null or unmatched speed
        /// leaves its factor at 0, which makes the whole product 0.
        /// </summary>
        public static double PcieSpeed(PcieBusSpeedDomain? speed, PcieBusWidthDomain? width)
        {
            double retVal = 0.0;
            double widthVal = 0.0;
            switch (speed)
            {
                case PcieBusSpeedDomain.Gen1:
                    retVal = 250;
                    break;
                case PcieBusSpeedDomain.Gen2:
                    retVal = 500;
                    break;
                case PcieBusSpeedDomain.Gen3:
                    retVal = 1000;
                    break;
            }

            // Only widths 1, 2 and 4 are recognized; a null or any other width leaves widthVal at
            // 0 and zeroes the result even when the speed matched.
            switch (width)
            {
                case PcieBusWidthDomain.Width1:
                    widthVal = 1;
                    break;
                case PcieBusWidthDomain.Width2:
                    widthVal = 2;
                    break;
                case PcieBusWidthDomain.Width4:
                    widthVal = 4;
                    break;
            }

            return retVal * widthVal;
        }
    }
}
