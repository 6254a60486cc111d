using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.CustomControls
{
    /// <summary>
    /// A panel laid over a page or dialog while its data loads: a status line and a progress bar, centred.
    /// </summary>
    public class LoadingStatusPanel : UserControl
    {
        private readonly Label mStatusLabel;
        private readonly ProgressBar mProgressBar;
        private readonly Button mCancelButton;

        public LoadingStatusPanel()
            : this(Properties.Resources.Loading)
        {
        }

        public LoadingStatusPanel(string statusText)
        {
            mStatusLabel = new Label();
            mStatusLabel.AutoSize = false;
            mStatusLabel.TextAlign = ContentAlignment.BottomCenter;
            mStatusLabel.Text = statusText;
            mProgressBar = new ProgressBar();
            mProgressBar.Style = ProgressBarStyle.Marquee;
            mCancelButton = new Button();
            mCancelButton.Text = "Cancel";
            mCancelButton.Visible = false;
            BackColor = SystemColors.Window;
            Controls.Add(mStatusLabel);
            Controls.Add(mProgressBar);
            Controls.Add(mCancelButton);
        }

        /// <summary>The line that says what is loading.</summary>
        public Label StatusLabel
        {
            get { return mStatusLabel; }
        }

        public ProgressBar ProgressBar
        {
            get { return mProgressBar; }
        }

        /// <summary>A button under the bar, hidden until a long job lets its user stop it.</summary>
        public Button CancelButton
        {
            get { return mCancelButton; }
        }

        public string StatusText
        {
            get { return mStatusLabel.Text; }
            set { mStatusLabel.Text = value; }
        }

        /// <summary>Lays the status line and bar out again for the panel's size.</summary>
        public void ForceResize()
        {
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int width = System.Math.Min(300, ClientSize.Width);
            int left = (ClientSize.Width - width) / 2;
            int middle = ClientSize.Height / 2;
            mStatusLabel.SetBounds(left, middle - 40, width, 36);
            mProgressBar.SetBounds(left, middle, width, 18);
            mCancelButton.SetBounds((ClientSize.Width - 75) / 2, middle + 26, 75, 23);
        }
    }
}
