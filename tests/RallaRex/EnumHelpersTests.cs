using RallaRex.Helpers;
using RallaRex.Scheduler;
using Xunit;

namespace Tests.RallaRex
{
    /// <summary>
    /// The bit tests behind the zone, preset and GPO selectors.
    /// </summary>
    public class EnumHelpersTests
    {
        [Fact]
        public void FlagIsSetOnlyWhenItsBitIsInTheValue()
        {
            ZoneSelectorEnumType zones = ZoneSelectorEnumType.Output1 | ZoneSelectorEnumType.Output3;

            Assert.True(zones.Helper_EnumIsSet(ZoneSelectorEnumType.Output3));
            Assert.False(zones.Helper_EnumIsSet(ZoneSelectorEnumType.Output2));
        }

        [Fact]
        public void BitRangeKeepsTheGivenBitsMovedDownToBitZero()
        {
            // Outputs 1 to 4 of a 4-zone pager value whose upper bits are set.
            Assert.Equal(0x05, Helper_EnumHelpers.Helper_GetBitRange(0xB5, 0, 3));
            Assert.Equal(0x0B, Helper_EnumHelpers.Helper_GetBitRange(0xB5, 4, 7));
        }
    }
}
