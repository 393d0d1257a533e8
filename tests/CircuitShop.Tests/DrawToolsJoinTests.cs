using System.Globalization;
using DrawToolsLib;
using Utilities;
using Xunit;

namespace CircuitShop.Tests
{
    /// <summary>
    /// The value formatter that device labels, meters, sliders and the analysis popup share.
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
        }

        [Fact]
        public void ValuesTakeThePrefixThatKeepsOneToThreeDigitsBeforeThePoint()
        {
            string s = null;
            ValueFormatter.MakeNumberAndUnitsString(ref s, 4700.0, TObjectValueType.resistanceValueType, 6);
            Assert.Equal("4.7kΩ", s);
            ValueFormatter.MakeNumberAndUnitsString(ref s, 22e-6, TObjectValueType.capacitanceValueType, 6);
            Assert.Equal("22µF", s);
            ValueFormatter.MakeNumberAndUnitsString(ref s, -0.0025, TObjectValueType.currentValueType, 4);
            Assert.Equal("-2.5mA", s);
            ValueFormatter.MakeNumberAndUnitsString(ref s, 0.0, TObjectValueType.powerValueType, 4);
            Assert.Equal("0W", s);
            // Rounding to the digits asked for may carry into the next prefix.
            ValueFormatter.MakeNumberAndUnitsString(ref s, 999.96, TObjectValueType.voltageValueType, 4);
            Assert.Equal("1kV", s);
            // No digit count (the lamp rating) shows the value as it is.
            ValueFormatter.MakeNumberAndUnitsString(ref s, 12.25, TObjectValueType.voltageValueType, 0);
            Assert.Equal("12.25V", s);
            // A phase may be in degrees or radians, so it gets neither prefix nor unit.
            ValueFormatter.MakeNumberAndUnitsString(ref s, 1500.0, TObjectValueType.phaseValueType, 6);
            Assert.Equal("1500", s);
        }

        [Fact]
        public void PhasorsAreShownAsMagnitudeAndAngleOrRealAndImaginary()
        {
            string s1 = null, s2 = null;
            TComplex c = new TComplex(3.0, -4.0);
            ValueFormatter.MakeComplexPhasorMagPhaseString(ref s1, ref s2, c, TObjectValueType.voltageValueType, TComplex.TAngleType.angleInDegrees);
            Assert.Equal("5V", s1);
            Assert.Equal("-53.13°", s2);
            ValueFormatter.MakeComplexPhasorMagPhaseString(ref s1, ref s2, c, TObjectValueType.voltageValueType, TComplex.TAngleType.angleInRadians);
            Assert.Equal("-0.9273 rad", s2);
            ValueFormatter.MakeComplexPhasorRealImString(ref s1, ref s2, c, "j");
            Assert.Equal("3", s1);
            Assert.Equal("-j4", s2);
        }
    }
}
