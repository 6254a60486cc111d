// Stand-in members of Syncfusion Tools (WinForms) that 286's data pages call (DataPageBase's
// broken-rules splash panel, tab pages, date pickers): plain working members, no drawing of their own.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public enum SplashBorderType { None, SingleBorder, ThreeDBorder }
    /// <summary>Why a splash panel closes.</summary>
    public enum SplashCloseType { TimerExpired, UserClose, Deactivate }

    public partial class SplashPanel
    {
        /// <summary>The 3-D border style of the panel.</summary>
        public new Border3DStyle BorderStyle { get; set; }
        /// <summary>Which border the panel draws.</summary>
        public SplashBorderType BorderType { get; set; }

        /// <summary>The splash window was shown.</summary>
        public event EventHandler SplashDisplayed;
        /// <summary>The mouse entered the panel.</summary>
        public event EventHandler SplashMouseEnter;
        /// <summary>The mouse left the panel.</summary>
        public event EventHandler SplashMouseLeave;

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            SplashMouseEnter?.Invoke(this, e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SplashMouseLeave?.Invoke(this, e);
        }

        /// <summary>Shows the panel as a modal window owned by <paramref name="owner"/>.</summary>
        public void ShowDialogSplash(Point location, Form owner)
        {
            ShowSplash(location, owner, true);
        }

        /// <summary>Shows the panel, not modal, where its DesktopAlignment places it.</summary>
        public void ShowSplash()
        {
            ShowSplash(Location, null, false);
        }

        /// <summary>Hides the panel; the reason is the caller's (a click, or the timer's end).</summary>
        public void HideSplash(SplashCloseType closeType)
        {
            HideSplash();
        }

        /// <summary>Stops the auto-close timer: the panel stays until HideSplash.</summary>
        public void SuspendAutoCloseMode()
        {
            m_timer?.Stop();
        }
    }

    public partial class TabPageAdv
    {
        /// <summary>Whether the tab can be selected and used; a disabled tab's page is disabled.</summary>
        public bool TabEnabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }
    }

    public partial class DateTimePickerAdv
    {
        /// <summary>The latest date that the picker accepts.</summary>
        public DateTime MaxValue { get; set; } = DateTime.MaxValue;
    }
}
