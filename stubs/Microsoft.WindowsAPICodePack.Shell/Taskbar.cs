// Stand-in for the Windows API Code Pack taskbar support: a thumbnail toolbar button holds its
// icon, tooltip, visible and enabled state and raises Click when the Windows 7 taskbar reports a
// click on it. No Windows taskbar exists here, so no click comes from the shell.
using System;
using System.Drawing;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public class ThumbnailButtonClickedEventArgs : EventArgs
    {
        public ThumbnailButtonClickedEventArgs(IntPtr windowHandle, ThumbnailToolBarButton button)
        {
            WindowHandle = windowHandle;
            ThumbnailButton = button;
        }

        public IntPtr WindowHandle { get; private set; }
        public ThumbnailToolBarButton ThumbnailButton { get; private set; }
    }

    /// <summary>A button shown in a window's taskbar thumbnail.</summary>
    public sealed class ThumbnailToolBarButton : IDisposable
    {
        private bool m_enabled = true;

        public ThumbnailToolBarButton(Icon icon, string tooltip)
        {
            Icon = icon;
            Tooltip = tooltip;
            Visible = true;
        }

        public event EventHandler<ThumbnailButtonClickedEventArgs> Click;

        public Icon Icon { get; set; }
        public string Tooltip { get; set; }
        public bool Visible { get; set; }
        public bool DismissOnClick { get; set; }
        public bool IsInteractive { get; set; } = true;
        public IntPtr WindowHandle { get; internal set; }

        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }

        /// <summary>Raises Click as the taskbar does when an enabled, visible button is clicked.</summary>
        internal void FireClick()
        {
            EventHandler<ThumbnailButtonClickedEventArgs> handler = Click;
            if (handler != null && m_enabled && Visible)
                handler(this, new ThumbnailButtonClickedEventArgs(WindowHandle, this));
        }

        public void Dispose()
        {
            Click = null;
        }
    }
}
