using System.Linq;
using System.Windows.Forms;
using Forecasting;
using jaltaRen.Forecasting;
using Xunit;

namespace jaltaRen.Tests.Forecasting
{
    // 198's main window, opened after the login: it docks the forecasting view and sizes itself
    // halfway towards the screen's working area, centred on it.
    public class ForecastingMainFormTests
    {
        [Fact]
        public void MainFormDocksTheForecastingViewAndCentresItselfOnTheWorkingArea()
        {
            using (var form = new MainForm())
            {
                var workingArea = Screen.PrimaryScreen.WorkingArea;
                var view = form.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<CreateForecastingUI>().Single();

                Assert.Equal(DockStyle.Fill, view.Dock);
                Assert.True(form.Width <= workingArea.Width && form.Height <= workingArea.Height);
                Assert.Equal(workingArea.X + (workingArea.Width - form.Width) / 2, form.Location.X);
                Assert.Equal(workingArea.Y + (workingArea.Height - form.Height) / 2, form.Location.Y);
            }
        }
    }
}
