/*
 * Checks CommonTypeConverter's mapping of middleware strip sizes, PHY link speeds and PCIe bus
 * speed and width into the UI's values, including the fallbacks for input it does not map.
 */
using IxraDor;
using StorageCommon;
using Xunit;

namespace Tests
{
    public class IxraDorTests
    {
        [Fact]
        public void ConvertsStripSizeLinkSpeedAndPcieBandwidth()
        {
            Assert.Equal(StripSize.SS2KB, CommonTypeConverter.ConvertStripSize(StripSizeDomain.StripSize2KB));
            Assert.Equal(StripSize.SS64MB, CommonTypeConverter.ConvertStripSize(StripSizeDomain.StripSize64MB));
            // An undefined enum value such as 99 maps to StripSize.None instead of throwing.
            Assert.Equal(StripSize.None, CommonTypeConverter.ConvertStripSize((StripSizeDomain)99));

            Assert.Equal(3.0, CommonTypeConverter.LinkSpeed(PhySpeedDomain.GEN2));
            Assert.Equal(0, CommonTypeConverter.LinkSpeed(PhySpeedDomain.Unknown));

            Assert.Equal(4000, CommonTypeConverter.PcieSpeed(PcieBusSpeedDomain.Gen3, PcieBusWidthDomain.Width4));
            // A null bus speed or an Unknown width gives 0, while Gen3 at Width4 gives 4000.
            Assert.Equal(0, CommonTypeConverter.PcieSpeed(null, PcieBusWidthDomain.Width4));
            Assert.Equal(0, CommonTypeConverter.PcieSpeed(PcieBusSpeedDomain.Gen1, PcieBusWidthDomain.Unknown));
        }
    }
}
