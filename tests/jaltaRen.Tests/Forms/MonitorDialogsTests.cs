using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jaltaRen.WinForm_Applications.ClientShell.Graphics;
using jaltaRen.WinForms.Monitors;
using Xunit;

namespace jaltaRen.Tests.Forms
{
    // Pieces of the monitors' windows (run under Xvfb): the grid dimension dialog's boxes, and the
    // agent state legend, which follows the shared icon set while it lives.
    public class MonitorDialogsTests
    {
        [Fact]
        public void A_dimension_box_takes_a_number_too_long_for_an_int_and_empty_text_becomes_one()
        {
            using (var dialog = new Form_GridDimensions())
            {
                var columns = (TextBox)typeof(Form_GridDimensions).GetField("textBox_Columns", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);

                columns.Text = "99999999999";
                Assert.Equal("99999999999", columns.Text);
                columns.Text = "";
                Assert.Equal("1", columns.Text);
            }
        }

        [Fact]
        public void A_disposed_legend_no_longer_follows_the_icon_set()
        {
            var changed = typeof(ImageStateProvider).GetField("OnDisplayNewClassicChanged", BindingFlags.NonPublic | BindingFlags.Static);
            Func<object, bool> follows = legend => ((Delegate)changed.GetValue(null))?.GetInvocationList().Any(d => d.Target == legend) == true;
            var voice = new jaltaRen.Winforms.Monitors.VoiceLegend();
            Assert.True(follows(voice));

            voice.Dispose();

            Assert.False(follows(voice));
        }
    }
}
