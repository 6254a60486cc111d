/*
 * Hosts the forecasting UI control, docked to fill the form's panel, in a window resized and
 * centered on the primary screen's working area.
 */
namespace Forecasting
{
    using System.Drawing;

    using jaltaRen.BAL.Settings;
    using jaltaRen.Forecasting;

    /// <summary>
    /// MainForm form
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MainForm"/> class.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent so Width and Height already hold the designer size
            // that FitToScreen grows from.
            this.FitToScreen();

            var uiView = new CreateForecastingUI
                             {
                                 Dock = System.Windows.Forms.DockStyle.Fill
                             };
            this.panel1.Controls.Add(uiView);
        }

        /// <summary>
        /// Each dimension becomes the working-area size if the form already fills it, otherwise the
        /// midpoint of the two; e.g. area 1920 wide, form 1000, width 1460, left edge X + 230.
        /// </summary>
        private void FitToScreen()
        {
            Rectangle workingArea = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
            var width = this.Width >= workingArea.Width ? workingArea.Width : (workingArea.Width + this.Width) / 2;
            var height = this.Height >= workingArea.Height
                             ? workingArea.Height
                             : (workingArea.Height + this.Height) / 2;
            this.Location = new Point(workingArea.X + (workingArea.Width - width) / 2, workingArea.Y + (workingArea.Height - height) / 2);
            this.Size = new Size(width, height);
        }
    }
}
