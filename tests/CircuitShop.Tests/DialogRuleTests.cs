using Utilities;
using Xunit;

namespace CircuitShop.Tests
{
    // The edit dialogs read their entries through Utilities' convert controls. The range checks
    // and the id-pair parse take a WPF Window and cannot run here; the scale letters they read
    // (device values, frequencies, periods, slider limits) go through RemoveScalingChar.
    public class DialogRuleTests
    {
        [Fact]
        public void ScaleLetterIsStrippedAndGivesItsFactor()
        {
            string text = "2.2k ";
            double scale = 0.0;
            ConvertControl.RemoveScalingChar(ref text, ref scale);
            Assert.Equal("2.2", text);
            Assert.Equal(1000.0, scale);

            // M is mega and m is milli.
            text = "1M";
            ConvertControl.RemoveScalingChar(ref text, ref scale);
            Assert.Equal(1.0e6, scale);
            text = "1m";
            ConvertControl.RemoveScalingChar(ref text, ref scale);
            Assert.Equal(1.0e-3, scale);

            // A plain number keeps its text and a factor of 1.
            text = "47";
            ConvertControl.RemoveScalingChar(ref text, ref scale);
            Assert.Equal("47", text);
            Assert.Equal(1.0, scale);
        }
    }
}
