using System.Reflection;
using System.Windows.Forms;
using Xunit;
using YourSiteExplorer.Controls;

namespace jaltaRen.Tests.YourSiteExplorer
{
    // The explorer's percent spin box: Up/Down in its text box step the percentage by the
    // increment (IncrementPercentValue), and a step that would cross the maximum or minimum
    // stops at it.
    public class NumericUpDownPercentControlTests
    {
        private static void Press(Control control, Keys key)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new KeyEventArgs(key) });
        }

        [Fact]
        public void UpStepsByTheIncrementAndStopsAtTheMaximum()
        {
            using (var control = new NumericUpDownPercentControl { Increment = 5m })
            {
                control.PercentTextBox.IncrementPercentValue = true;
                control.PercentTextBox.PercentValue = 90;
                Press(control.PercentTextBox, Keys.Up);
                Assert.Equal(95, control.PercentTextBox.PercentValue, 6);

                Press(control.PercentTextBox, Keys.Up);
                Press(control.PercentTextBox, Keys.Up);
                Assert.Equal(100, control.PercentTextBox.PercentValue, 6);
            }
        }

        [Fact]
        public void DownStopsAtTheMinimum()
        {
            using (var control = new NumericUpDownPercentControl { Increment = 5m, MinimumValue = 10 })
            {
                control.PercentTextBox.IncrementPercentValue = true;
                control.PercentTextBox.PercentValue = 12;
                Press(control.PercentTextBox, Keys.Down);
                Assert.Equal(10, control.PercentTextBox.PercentValue, 6);
            }
        }
    }
}
