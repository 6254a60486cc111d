// Stand-in for Syncfusion.Tools.Windows (SplashPanel): shows the panel in a borderless top-most
// window at the desktop place asked for, closes it after TimerInterval milliseconds (not while the
// mouse is over it when SuspendAutoCloseWhenMouseOver) or on HideSplash, and raises SplashClosed.
// No slide animation is drawn.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public class SplashClosedEventArgs : EventArgs { }
    public delegate void SplashClosedEventHandler(object sender, SplashClosedEventArgs args);

    public partial class SplashPanel
    {
        private Timer m_timer;
        public int AnimationSteps { get; set; } = 10;
        public int AnimationSpeed { get; set; }
        public Form SplashForm { get; private set; }
        public bool IsShowing() => SplashForm != null && SplashForm.Visible;
        public event SplashClosedEventHandler SplashClosed;

        public void ShowSplash(Point location, Form owner, bool modal)
        {
            HideSplash();
            SplashForm = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, TopMost = true, StartPosition = FormStartPosition.Manual, ClientSize = Size };
            Dock = DockStyle.Fill;
            SplashForm.Controls.Add(this);
            var area = Screen.PrimaryScreen.WorkingArea;
            switch (DesktopAlignment)
            {
                case SplashAlignment.Custom: SplashForm.Location = location; break;
                case SplashAlignment.Top: SplashForm.Location = new Point(area.Left, area.Top); break;
                case SplashAlignment.TopCenter: SplashForm.Location = new Point(area.Left + (area.Width - Width) / 2, area.Top); break;
                default: SplashForm.Location = new Point(area.Right - SplashForm.Width, area.Bottom - SplashForm.Height); break;
            }
            if (TimerInterval > 0)
            {
                m_timer = new Timer { Interval = TimerInterval };
                m_timer.Tick += (s, e) =>
                {
                    if (SuspendAutoCloseWhenMouseOver && SplashForm != null && SplashForm.Bounds.Contains(Control.MousePosition)) return;
                    HideSplash();
                };
                m_timer.Start();
            }
            SplashForm.Shown += (s, e) => SplashDisplayed?.Invoke(this, EventArgs.Empty);
            if (modal) SplashForm.ShowDialog(owner); else SplashForm.Show(owner);
        }

        public void HideSplash()
        {
            m_timer?.Dispose(); m_timer = null;
            if (SplashForm == null || !SplashForm.Visible) return;
            SplashForm.Hide();
            SplashClosed?.Invoke(this, new SplashClosedEventArgs());
        }
    }
}
