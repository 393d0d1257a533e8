using System;
using System.IO;
using DrawToolsLib;
using Utilities;
using Xunit;

namespace CircuitShop.Tests
{
    public class ShellTests
    {
        // File > Save asks for a name while the document still has its "Circuit<n>" name.
        [Fact]
        public void OnlyPrefixAndNumberIsADefaultFileName()
        {
            Assert.True(TTabSupport.Tab_IsDefaultFilename("Circuit3"));
            Assert.True(TTabSupport.Tab_IsDefaultFilename(Path.Combine("dir", "Circuit12.cir")));
            Assert.False(TTabSupport.Tab_IsDefaultFilename("Circuit"));
            Assert.False(TTabSupport.Tab_IsDefaultFilename("MyCircuit1"));
        }

        // The document's date is saved as day, month and year and read back through them.
        [Fact]
        public void DateRoundTripsThroughDayMonthAndYear()
        {
            TDate leapDay = new TDate(29, 2, 2000);
            Assert.Equal(29, leapDay.DayOfMonth);
            Assert.Equal(2, leapDay.Month);
            Assert.Equal(2000, leapDay.Year);
            Assert.Equal(60, leapDay.DayInYear);
            Assert.Equal(1, (new TDate(1, 3, 2000) - leapDay));
            Assert.False(new TDate(31, 4, 2000).IsValid());
        }

        [Fact]
        public void DayNameMatchesWeekDay()
        {
            TDate date = new TDate(1, 1, 2000);     // a Saturday
            Assert.Equal(6, date.WeekDay);
            Assert.Equal("Saturday", date.NameOfDay());
            Assert.Equal(date.WeekDay, TDate.DayOfWeek("Sat"));
            Assert.Equal(new TDate(27, 12, 1999).Julnum, date.Previous("Mon").Julnum);
            Assert.True(date.Previous("Xyz") == null);
            Assert.True(date.Equals(new TDate(1, 1, 2000)));
        }

        // A lamp's resistance comes from its rated voltage and power.
        [Fact]
        public void LampResistanceIsVoltageSquaredOverPower()
        {
            Assert.Equal(24.0, OhmsLaw.OhmsLaw_R_from_V_and_W(12.0, 6.0));
            Assert.Equal(0.0, OhmsLaw.OhmsLaw_R_from_V_and_W(12.0, 0.0));
        }

        // Tools > Analysis Log On/Off decides whether an analysis writes its log file.
        [Fact]
        public void AnalysisLogIsWrittenOnlyWhileEnabled()
        {
            string path = Path.Combine(Path.GetTempPath(), "ShellTests-" + Guid.NewGuid() + ".txt");
            CTLogFile log = new CTLogFile();
            log.Filename = path;
            log.Open();
            log.AddLine("off");
            log.Close();
            Assert.False(File.Exists(path));

            log.IsEnabled = true;
            log.Open();
            log.AddLine("Graphics List");
            log.NewLine();
            log.Close();
            Assert.Equal("Graphics List \n\n", File.ReadAllText(path));
            File.Delete(path);
        }
    }
}
