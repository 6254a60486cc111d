using jaltaRen.Alarms.Common;
using jaltaRen.WinForms.Monitors;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // A monitor copies its alarm for each device it watches (Alarm.Clone), so the sound action of
    // every device's alarm is a copy of the one the user set up.
    public class SoundActionTests
    {
        [Fact]
        public void TheCopyForADeviceRepeatsAtTheConfiguredInterval()
        {
            var alarm = new Alarm(new Condition[0], new IAction[] { new SoundAction(false, "ring.wav", false, false, 30) });

            var copy = (SoundAction)((Alarm)alarm.Clone()).Actions[0];

            Assert.Equal(30, copy.SoundInterval);
            Assert.Equal("ring.wav", copy.SoundFileName);
        }
    }
}
