/*
 * Checks the hour-range test used by the hourly window and the adding and removing of the auto-run
 * entry.
 */
using Xunit;

namespace MyQuickStart.Tests
{
    public class PointTimeAndAutoRunTests
    {
        [Fact]
        public void TimeSection_NormalRangeInclusive_WrappingRangePastMidnight()
        {
            // Both ends of the range count, and a two-digit "09" matches a start of "9".
            Assert.True(FrmPointTime.TimeSection("9", "17", "09"));
            Assert.True(FrmPointTime.TimeSection("9", "17", "17"));
            Assert.False(FrmPointTime.TimeSection("9", "17", "08"));
            Assert.False(FrmPointTime.TimeSection("9", "17", "18"));

            // A start later than the end is taken as a range that runs past midnight.
            Assert.True(FrmPointTime.TimeSection("22", "6", "23"));
            Assert.True(FrmPointTime.TimeSection("22", "6", "03"));
            Assert.False(FrmPointTime.TimeSection("22", "6", "12"));
        }

        [Fact]
        public void RunWhenStart_WritesRunEntry_RemovesIt_MissingEntryFails()
        {
            const string name = "MyQuickStartTest";
            // Uses its own entry name so the program's own auto-run entry stays as it is.
            Assert.True(Program.runWhenStart(true, name, "/tmp/MyQuickStart.exe"));
            Assert.True(Program.IsAutoRun(name));
            Assert.True(Program.runWhenStart(false, name, "/tmp/MyQuickStart.exe"));
            Assert.False(Program.IsAutoRun(name));
            // Removing an entry that is not there returns false.
            Assert.False(Program.runWhenStart(false, name, "/tmp/MyQuickStart.exe"));
        }
    }
}
