// Stand-in for EO.WinForm's WebControl: the WinForms control that hosts an EO WebView. It shows
// the view's address, the page's title and its state (loading, loaded, the failure message),
// runs the view's shortcuts on key presses and shows its context menu on a right click.
using System;
using System.Drawing;
using System.Windows.Forms;
using EO.WebBrowser;

namespace EO.WinForm
{
    public class WebControl : Control
    {
        private WebView m_webView;

        public WebControl()
        {
            SetStyle(ControlStyles.Selectable | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        public WebView WebView
        {
            get { return m_webView; }
            set
            {
                if (m_webView != null)
                {
                    m_webView.StateChanged -= OnViewStateChanged;
                    m_webView.WaitPump = null;
                }
                m_webView = value;
                if (m_webView != null)
                {
                    m_webView.StateChanged += OnViewStateChanged;
                    m_webView.WaitPump = () => { Application.DoEvents(); System.Threading.Thread.Sleep(10); };
                }
                Invalidate();
            }
        }

        private void OnViewStateChanged(object sender, EventArgs e)
        {
            if (IsHandleCreated && InvokeRequired)
                BeginInvoke(new Action(Invalidate));
            else
                Invalidate();
        }

        /// <summary>The text shown for the view's state.</summary>
        public string StatusText
        {
            get
            {
                if (m_webView == null || string.IsNullOrEmpty(m_webView.Url))
                    return "";
                if (m_webView.IsLoading)
                    return "Loading " + m_webView.Url;
                if (m_webView.ErrorMessage != null)
                    return m_webView.ErrorMessage;
                return m_webView.Title ?? m_webView.Url;
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return m_webView != null && m_webView.FindShortcut((int)(keyData & Keys.KeyCode), (keyData & Keys.Control) != 0, (keyData & Keys.Alt) != 0, (keyData & Keys.Shift) != 0) != 0
                || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (m_webView == null)
                return;
            int command = m_webView.FindShortcut((int)e.KeyCode, e.Control, e.Alt, e.Shift);
            if (command != 0)
            {
                e.Handled = true;
                m_webView.ExecCommand(command);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Button != MouseButtons.Right || m_webView == null)
                return;
            EO.WebBrowser.Menu menu = m_webView.BuildContextMenu();
            if (menu.Items.Count == 0)
                return;
            ContextMenuStrip strip = new ContextMenuStrip();
            foreach (EO.WebBrowser.MenuItem item in menu.Items)
            {
                if (item.IsSeparator)
                {
                    strip.Items.Add(new ToolStripSeparator());
                    continue;
                }
                int command = item.CommandId;
                ToolStripItem menuItem = strip.Items.Add(item.Text, null, (s, a) => m_webView.ExecCommand(command));
                menuItem.Enabled = item.Enabled;
            }
            strip.Closed += (s, a) => BeginInvoke(new Action(strip.Dispose));
            strip.Show(this, e.Location);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            if (m_webView == null)
                return;
            TextRenderer.DrawText(e.Graphics, m_webView.Url ?? "", Font, new Rectangle(4, 4, Width - 8, Font.Height + 2), SystemColors.GrayText, TextFormatFlags.EndEllipsis);
            TextRenderer.DrawText(e.Graphics, StatusText, new Font(Font.FontFamily, Font.Size * 1.5f), new Rectangle(4, Font.Height + 12, Width - 8, Height - Font.Height - 16),
                ForeColor, TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
        }
    }
}
