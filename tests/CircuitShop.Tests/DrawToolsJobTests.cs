using System.Globalization;
using DrawToolsLib;
using Xunit;

namespace CircuitShop.Tests
{
    /// <summary>
    /// Jobs of DrawToolsLib whose path meets no WPF type at run time.
    /// </summary>
    public class DrawToolsJobTests
    {
        // The node equation is solved from node 1 on (node 0 is ground); with no part stamped it
        // is singular, so no solution is reported and the voltages stay 0. Extra rows for branch
        // currents grow the equation but not its number of circuit nodes.
        [Fact]
        public void NodeEquationWithoutPartsIsNotSolved()
        {
            TAugmentedNodeEqn eqn = new TAugmentedNodeEqn(3);
            Assert.Equal(0, eqn.Solve());

            eqn.Extend(5);
            Assert.Equal(5, eqn.NumberOfRows);
            Assert.Equal(3, eqn.NumberOfCircuitNodes);
            TAugmentedNodeEqn empty = new TAugmentedNodeEqn(0);
            Assert.Equal(0, empty.Solve());
            empty.Extend(2);
            Assert.Equal(2, empty.NumberOfRows);
        }

        // File versions are kept as the version times 100 and shown with two decimals.
        [Fact]
        public void VersionNumberIsShownWithTwoDecimals()
        {
            CultureInfo saved = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal("3.00", new TVersionNumber(300).NumberStr);
                Assert.Equal("2.02", new TVersionNumber(202).NumberStr);
            }
            finally
            {
                CultureInfo.CurrentCulture = saved;
            }
        }

        // Ctrl+click toggles the selection of the object under the pointer.
        [Fact]
        public void CtrlClickTogglesSelection()
        {
            Assert.Equal(TSelected.notSelected, TSelected.isSelected.Opposite());
            Assert.Equal(TSelected.isSelected, TSelected.notSelected.Opposite());
        }

        // The digital simulation timer waits the time to the next clock edge, rounded to the
        // nearest millisecond.
        [Fact]
        public void SimulationTimerIntervalIsRoundedToMilliseconds()
        {
            TClockControlData clock = new TClockControlData();
            clock.LastTransitionTime = 0.25;
            clock.NextTransitionTime = 0.2626;
            Assert.Equal(13, clock.DeltaTimeInMs);
            clock.NextTransitionTime = 0.2624;
            Assert.Equal(12, clock.DeltaTimeInMs);
        }
    }
}
