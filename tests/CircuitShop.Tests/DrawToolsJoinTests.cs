using System.Globalization;
using DrawToolsLib;
using Xunit;

namespace CircuitShop.Tests
{
    /// <summary>
    /// The values the analysis popup shows, through the value formatter that device labels, meters and sliders share.
    /// </summary>
    public class DrawToolsJoinTests
    {
        public DrawToolsJoinTests()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        // The analysis popup shows a source's frequency with an SI prefix and its unit.
        [Fact]
        public void PopupFrequencyIsScaledWithItsUnit()
        {
            Assert.Equal("1.5kHz", TGraph.MakePopupFrequencyStr(1500.0));
            // Rounding to the four digits shown may carry into the next prefix.
            Assert.Equal("1MHz", TGraph.MakePopupFrequencyStr(999996.0));
        }
    }
}
