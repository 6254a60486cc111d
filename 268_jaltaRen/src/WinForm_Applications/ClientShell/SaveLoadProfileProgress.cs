using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.WinForm_Applications.ClientShell
{
	/// <summary>
	/// The small window shown while a profile is saved to or loaded from the database. Its callers
	/// set the title (Text), owner and TopMost, show it, and close and dispose it when the work is
	/// done; it shows a running bar, as the work reports no progress.
	/// </summary>
	public class SaveLoadProfileProgress : Form
	{
		public SaveLoadProfileProgress()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 40);
			Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Fill, MarqueeAnimationSpeed = 30 });
		}
	}
}
