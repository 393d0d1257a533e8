using System.IO;
using Utilities;
using Xunit;

namespace CircuitShop.Tests
{
    public class PlotTests
    {
        // A digital scope adds one trace per terminal; the autoscaled axes span only the data.
        [Fact]
        public void PointsOnTwoLinesAutoscaleToTheirData()
        {
            var g = new TGraphInfo();
            g.AddPoint(0, 12, 87.5);
            g.AddPoint(0, 18, 87.5);
            g.AddPoint(1, 14, 68.75);
            Assert.Equal(2, g.LineArray.NumberOfEntries);
            Assert.False(g.AxisAreValid);

            g.SetupAxisInfo();
            // x 12..18: range 6 in steps of 1, widened to 3 tics of 2 from 12 to 18.
            Assert.Equal(12.0, g.XAxisInfo.axisMinimum);
            Assert.Equal(18.0, g.XAxisInfo.axisMaximum);
            Assert.Equal(3, g.XAxisInfo.majorTics);
            Assert.Equal(0.5, g.XAxisInfo.PercentOfAxisRange(15), 12);
            // y 68.75..87.5: range 18.75 rounds to 20 in 4 tics of 5; no such window from a
            // multiple of 5 holds both ends, so one tic is added below.
            Assert.Equal(65.0, g.YAxisInfo.axisMinimum);
            Assert.Equal(90.0, g.YAxisInfo.axisMaximum);
            Assert.Equal(5, g.YAxisInfo.majorTics);
        }

        // A frequency sweep adds its points straight to the line of a new graph made from the
        // analyzer's axes; axes set up earlier (here for a scope) are set up again for the sweep.
        [Fact]
        public void FrequencySweepGraphSetsUpItsAxesFromItsOwnPoints()
        {
            var x = new TAxisInfo("f", TAxisInfo.TAxisType.linear);
            x.axisCaption = "x";
            x.SetupAxisInfo(0, 60);
            x.AxisType = TAxisInfo.TAxisType.logarithmic;
            var y = new TAxisInfo("v", TAxisInfo.TAxisType.linear);
            y.SetupAxisInfo(0, 100);
            var g = new TGraphInfo("t", x, y);
            TLineInfo line = g.LineArray[g.LineArray.FirstIndex];
            line.AddPoint(10, 1);
            line.AddPoint(1000, 2);

            Assert.Equal("x", g.XAxisInfo.axisCaption);
            Assert.False(g.AxisAreValid);   // so the paint sets the axes up
            g.SetupAxisInfo();
            Assert.Equal(1.0, g.XAxisInfo.axisLog10Minimum);
            Assert.Equal(3.0, g.XAxisInfo.axisLog10Maximum);
            Assert.Equal(0.5, g.XAxisInfo.PercentOfAxisRange(100), 12);
        }

        // On a log axis there is one major tic a decade from the decade at or below the data.
        [Fact]
        public void LogAxisStartsOnTheDecadeOfItsMinimum()
        {
            var a = new TAxisInfo("f", TAxisInfo.TAxisType.logarithmic);
            a.SetupAxisInfo(0.1, 50);
            Assert.Equal(-1.0, a.axisLog10Minimum);
            Assert.Equal(2.0, a.axisLog10Maximum);
            Assert.Equal(3, a.majorTics);
            Assert.Equal(1.0 / 3, a.PercentOfAxisRange(1), 12);

            a.SetupAxisInfo(0.05, 50);
            Assert.Equal(-2.0, a.axisLog10Minimum);
            Assert.Equal(0.0, a.PercentOfAxisRange(-1));
        }

        // An analyzer saves its axes; a user range is set up again on loading and keeps its decades.
        [Fact]
        public void UserLogAxisSurvivesSaveAndLoad()
        {
            var a = new TAxisInfo("f", TAxisInfo.TAxisType.logarithmic);
            a.AutoScale = false;
            a.SetupAxisInfo(0.01, 1000);
            string file = Path.GetTempFileName();
            try
            {
                var os = new ctostream();
                os.Open(file, false);
                a.Output(ref os);
                os.Close();
                var b = new TAxisInfo();
                var inp = new ctistream();
                inp.Open(file, false);
                b.Input(ref inp);
                inp.Close();

                Assert.Equal(TAxisInfo.TAxisType.logarithmic, b.AxisType);
                Assert.False(b.IsAutoScale);
                Assert.True(b.DataMinMaxAreValid);
                Assert.Equal(-2.0, b.axisLog10Minimum);
                Assert.Equal(3.0, b.axisLog10Maximum);
                Assert.Equal(5, b.majorTics);
            }
            finally { File.Delete(file); }
        }
    }
}
