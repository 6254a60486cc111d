using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// Small modal form shown while a background worker runs: a status message, a progress bar and,
    /// when allowed, a Cancel button. The caller starts its worker, shows this form with ShowDialog,
    /// and hides or closes it from the worker's completion handler, leaving the completion arguments
    /// in BackgroundWorkerThreadCompletedEventArgs. While RunningInBackgrounWorkerThread is set the
    /// user cannot close the form.
    /// </summary>
    public class LoadingProgressForm : Form
    {
        /// <summary>What the form shows beside the progress bar.</summary>
        [Flags]
        public enum Style
        {
            None = 0,
            Message = 1,
            Percentage = 2
        }

        private readonly Label mMessageLabel;
        private readonly ProgressBarAdv mProgressBar;
        private readonly Button mCancelButton;

        public LoadingProgressForm(Style style, bool allowCancel, bool runningInBackgroundWorkerThread)
        {
            RunningInBackgrounWorkerThread = runningInBackgroundWorkerThread;
            BackgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };

            SuspendLayout();
            mMessageLabel = new Label
            {
                AutoEllipsis = true,
                Location = new Point(12, 12),
                Size = new Size(356, 20),
                Visible = (style & Style.Message) == Style.Message
            };
            mProgressBar = new ProgressBarAdv
            {
                Location = new Point(12, 38),
                Size = new Size(356, 20),
                Minimum = 0,
                Maximum = 100,
                TextVisible = (style & Style.Percentage) == Style.Percentage
            };
            mCancelButton = new Button
            {
                Text = Properties.Resources.Cancel,
                Location = new Point(293, 66),
                Size = new Size(75, 23),
                Visible = allowCancel
            };
            mCancelButton.Click += CancelButton_Click;

            ClientSize = new Size(380, allowCancel ? 100 : 70);
            Controls.Add(mMessageLabel);
            Controls.Add(mProgressBar);
            Controls.Add(mCancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Application.ProductName;
            ResumeLayout(false);
        }

        /// <summary>The form's progress bar; callers set its style, range and value.</summary>
        public ProgressBarAdv ProgressBar
        {
            get { return mProgressBar; }
        }

        /// <summary>Set when the user pressed Cancel; the worker checks it and stops.</summary>
        public bool Cancel { get; private set; }

        /// <summary>Asked to cancel, with Cancel, when the user presses the Cancel button.</summary>
        public BackgroundWorker BackgroundWorker { get; private set; }

        /// <summary>While true, the user cannot close the form; the caller clears it before closing.</summary>
        public bool RunningInBackgrounWorkerThread { get; set; }

        /// <summary>Left here by the worker's completion handler for the caller to read after ShowDialog.</summary>
        public RunWorkerCompletedEventArgs BackgroundWorkerThreadCompletedEventArgs { get; set; }

        /// <summary>The status message; may be set from the worker thread.</summary>
        public string LoadingStatusMessage
        {
            get { return mMessageLabel.Text; }
            set { SetMessage(value); }
        }

        /// <summary>The status message as the worker reports each step.</summary>
        public string LoadingBoxLabelText
        {
            get { return mMessageLabel.Text; }
            set { SetMessage(value); }
        }

        public void SetMessage(string message)
        {
            if (mMessageLabel.InvokeRequired)
            {
                mMessageLabel.BeginInvoke((MethodInvoker)(() => mMessageLabel.Text = message));
            }
            else
            {
                mMessageLabel.Text = message;
            }
        }

        /// <summary>The percentage that current stands at between minimum and maximum, from 0 to 100.</summary>
        public static int CalculateProgressValue(int minimum, int maximum, int current)
        {
            if (maximum <= minimum)
            {
                return 100;
            }
            return Math.Max(0, Math.Min(100, (current - minimum) * 100 / (maximum - minimum)));
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (RunningInBackgrounWorkerThread && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Cancel = true;
            mCancelButton.Enabled = false;
            BackgroundWorker.CancelAsync();
        }
    }
}
