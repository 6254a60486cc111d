namespace jaltaRen.ConfigHarvest.Winforms
{
	using System.Windows.Forms;

	/// <summary>
	/// A small window that shows the import's status line and, while settings are processed, a
	/// progress bar of one step a setting.
	/// </summary>
	public class PleaseWait : Form
	{
		private readonly Label mStatus = new Label { Dock = DockStyle.Top, Height = 40, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
		private readonly ProgressBar mProgress = new ProgressBar { Dock = DockStyle.Bottom, Visible = false, Step = 1 };

		public PleaseWait(string status)
		{
			Text = "ConfigHarvest";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			ControlBox = false;
			Width = 400;
			Height = 110;
			Controls.Add(mProgress);
			Controls.Add(mStatus);
			UpdateStatus(status);
		}

		public void UpdateStatus(string status)
		{
			mStatus.Text = status;
			Application.DoEvents();
		}

		public void InitializeProgressBar(int steps)
		{
			mProgress.Maximum = steps;
			mProgress.Value = 0;
			mProgress.Visible = true;
			Application.DoEvents();
		}

		public void UpdateProgressBar()
		{
			mProgress.PerformStep();
			Application.DoEvents();
		}

		public void HideProgressBar()
		{
			mProgress.Visible = false;
			Application.DoEvents();
		}
	}
}
