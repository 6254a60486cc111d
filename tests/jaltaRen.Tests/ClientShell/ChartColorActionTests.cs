using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using jaltaRen.WinForms.Monitors.Charts;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // A chart alarm's colour action (268 ChartColorAction) is stored with the monitor's alarms and
    // comes back with both its colours.
    public class ChartColorActionTests
    {
        [Fact]
        public void BothColoursSurviveSerialization()
        {
            var action = new ChartColorAction { ForeColor = Color.White, BackColor = Color.Red };
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, action);
                stream.Position = 0;
                var copy = (ChartColorAction)formatter.Deserialize(stream);

                Assert.Equal(Color.White.ToArgb(), copy.ForeColor.ToArgb());
                Assert.Equal(Color.Red.ToArgb(), copy.BackColor.ToArgb());
            }
        }
    }
}
