// Written from its one caller, StickyWindowManager (the filter stands nowhere else in the tree):
// the message filter that moves and sizes the registered forms itself, so that their edges stick
// to one another and to the container (or, without one, to the screen's working area).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.WinForms.Controls.ExtenderProviders
{
    /// <summary>
    /// Watches the message loop for a press on the caption or the border of a registered form, and
    /// then drags the form itself until the button is released: each new position is moved by up to
    /// <see cref="StickGap"/> pixels so that an edge lies on an edge of another sticky form or of the
    /// container.
    /// </summary>
    internal class StickyWindowMessageFilter : IMessageFilter
    {
        private const int WM_NCLBUTTONDOWN = 0x00A1;
        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_LBUTTONUP = 0x0202;

        private const int HTCAPTION = 2;
        private const int HTLEFT = 10;
        private const int HTRIGHT = 11;
        private const int HTTOP = 12;
        private const int HTTOPLEFT = 13;
        private const int HTTOPRIGHT = 14;
        private const int HTBOTTOM = 15;
        private const int HTBOTTOMLEFT = 16;
        private const int HTBOTTOMRIGHT = 17;

        private readonly Dictionary<IntPtr, StickyWindowProperties> m_windows = new Dictionary<IntPtr, StickyWindowProperties>();
        private Control m_container;
        private int m_stickGap = 20;

        /// <summary>
        /// The form being dragged, or null.
        /// </summary>
        private Form m_dragForm;
        private StickyWindowProperties m_dragProperties;
        private int m_dragHitTest;
        private Point m_dragStartCursor;
        private Rectangle m_dragStartBounds;

        /// <summary>
        /// Gets or sets the control whose client area the forms stick to.
        /// </summary>
        public Control Container
        {
            get { return m_container; }
            set { m_container = value; }
        }

        /// <summary>
        /// Gets or sets the distance in pixels at which an edge sticks.
        /// </summary>
        public int StickGap
        {
            get { return m_stickGap; }
            set { m_stickGap = value; }
        }

        public void SetWindowStickiness(IntPtr handle, StickyWindowProperties properties)
        {
            m_windows[handle] = properties;
        }

        /// <summary>
        /// Returns the settings stored for the window, or null when it has none.
        /// </summary>
        public StickyWindowProperties GetWindowStickiness(IntPtr handle)
        {
            StickyWindowProperties properties;
            return m_windows.TryGetValue(handle, out properties) ? properties : null;
        }

        public void RemoveWindowStickiness(IntPtr handle)
        {
            m_windows.Remove(handle);
            if (m_dragForm != null && m_dragForm.IsHandleCreated && m_dragForm.Handle == handle)
            {
                endDrag();
            }
        }

        #region IMessageFilter Members

        public bool PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_NCLBUTTONDOWN:
                    return beginDrag(m.HWnd, m.WParam.ToInt32());
                case WM_MOUSEMOVE:
                    if (m_dragForm == null)
                    {
                        return false;
                    }
                    if ((Control.MouseButtons & MouseButtons.Left) == 0)
                    {
                        endDrag();
                        return false;
                    }
                    dragTo(Cursor.Position);
                    return true;
                case WM_LBUTTONUP:
                    if (m_dragForm == null)
                    {
                        return false;
                    }
                    endDrag();
                    return true;
            }
            return false;
        }

        #endregion

        private bool beginDrag(IntPtr handle, int hitTest)
        {
            StickyWindowProperties properties = GetWindowStickiness(handle);
            Form form = Control.FromHandle(handle) as Form;
            if (properties == null || form == null || form.WindowState != FormWindowState.Normal)
            {
                return false;
            }
            bool sizing = hitTest >= HTLEFT && hitTest <= HTBOTTOMRIGHT;
            if (!(hitTest == HTCAPTION && properties.StickOnMove) && !(sizing && properties.StickOnSize))
            {
                return false;
            }

            m_dragForm = form;
            m_dragProperties = properties;
            m_dragHitTest = hitTest;
            m_dragStartCursor = Cursor.Position;
            m_dragStartBounds = form.Bounds;
            form.Capture = true;
            return true;
        }

        private void endDrag()
        {
            if (m_dragForm != null && !m_dragForm.IsDisposed)
            {
                m_dragForm.Capture = false;
            }
            m_dragForm = null;
            m_dragProperties = null;
        }

        private void dragTo(Point cursor)
        {
            int dx = cursor.X - m_dragStartCursor.X;
            int dy = cursor.Y - m_dragStartCursor.Y;
            Rectangle start = m_dragStartBounds;
            int left = start.Left, top = start.Top, right = start.Right, bottom = start.Bottom;
            bool moveLeft = false, moveTop = false, moveRight = false, moveBottom = false;

            switch (m_dragHitTest)
            {
                case HTCAPTION: moveLeft = moveTop = moveRight = moveBottom = true; break;
                case HTLEFT: moveLeft = true; break;
                case HTRIGHT: moveRight = true; break;
                case HTTOP: moveTop = true; break;
                case HTBOTTOM: moveBottom = true; break;
                case HTTOPLEFT: moveTop = moveLeft = true; break;
                case HTTOPRIGHT: moveTop = moveRight = true; break;
                case HTBOTTOMLEFT: moveBottom = moveLeft = true; break;
                case HTBOTTOMRIGHT: moveBottom = moveRight = true; break;
            }
            if (moveLeft) left += dx;
            if (moveRight) right += dx;
            if (moveTop) top += dy;
            if (moveBottom) bottom += dy;

            Rectangle bounds = Rectangle.FromLTRB(left, top, right, bottom);
            List<int> xLines = new List<int>();
            List<int> yLines = new List<int>();
            collectLines(bounds, xLines, yLines);

            if (m_dragHitTest == HTCAPTION)
            {
                // The whole form moves: the nearer of its two edges decides the shift.
                bounds.Offset(snap(new[] { bounds.Left, bounds.Right }, xLines),
                              snap(new[] { bounds.Top, bounds.Bottom }, yLines));
            }
            else
            {
                // Only the dragged edges move.
                if (moveLeft) left += snap(new[] { left }, xLines);
                if (moveRight) right += snap(new[] { right }, xLines);
                if (moveTop) top += snap(new[] { top }, yLines);
                if (moveBottom) bottom += snap(new[] { bottom }, yLines);
                bounds = Rectangle.FromLTRB(left, top, System.Math.Max(right, left + 1), System.Math.Max(bottom, top + 1));
            }
            m_dragForm.Bounds = bounds;
        }

        /// <summary>
        /// Gathers the edges the dragged form may stick to: those of the container (or the screen's
        /// working area), and those of every other visible sticky form that lies beside it.
        /// </summary>
        private void collectLines(Rectangle bounds, List<int> xLines, List<int> yLines)
        {
            if (m_dragProperties.StickToContainer)
            {
                Rectangle area = (m_container != null && !m_container.IsDisposed)
                    ? m_container.RectangleToScreen(m_container.ClientRectangle)
                    : Screen.FromRectangle(bounds).WorkingArea;
                xLines.Add(area.Left);
                xLines.Add(area.Right);
                yLines.Add(area.Top);
                yLines.Add(area.Bottom);
            }
            if (m_dragProperties.StickToWindows)
            {
                foreach (KeyValuePair<IntPtr, StickyWindowProperties> entry in m_windows)
                {
                    Form other = Control.FromHandle(entry.Key) as Form;
                    if (other == null || other == m_dragForm || !other.Visible || !entry.Value.StickToWindows)
                    {
                        continue;
                    }
                    Rectangle r = other.Bounds;
                    // A vertical edge counts only where the forms are side by side, a horizontal
                    // one only where they are one above the other.
                    if (bounds.Top <= r.Bottom + m_stickGap && bounds.Bottom >= r.Top - m_stickGap)
                    {
                        xLines.Add(r.Left);
                        xLines.Add(r.Right);
                    }
                    if (bounds.Left <= r.Right + m_stickGap && bounds.Right >= r.Left - m_stickGap)
                    {
                        yLines.Add(r.Top);
                        yLines.Add(r.Bottom);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the smallest shift, no larger than the gap, that puts one of the edges on one of
        /// the lines; 0 when no line is that near.
        /// </summary>
        private int snap(int[] edges, List<int> lines)
        {
            int best = 0;
            int bestDistance = m_stickGap + 1;
            foreach (int edge in edges)
            {
                foreach (int line in lines)
                {
                    int distance = System.Math.Abs(line - edge);
                    if (distance < bestDistance)
                    {
                        best = line - edge;
                        bestDistance = distance;
                    }
                }
            }
            return best;
        }
    }
}
