/*
 * Draws its own maximize, minimize and dock/undock buttons over the caption bar of a tool-window
 * form. It does this by taking over the non-client Win32 messages in WndProc. WM_NCPAINT lets the
 * standard frame paint first, then DrawButton paints the three 12x12 buttons on top. WM_NCHITTEST
 * reports custom hit codes when the pointer is over a button, and the m_painted flags limit how
 * often the frame is repainted. The button-up message then acts on the reported code: it toggles
 * maximized/normal, minimizes, or flips Docked. Hover and pressed looks are worked out at paint
 * time from the live mouse position and button state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace jaltaRen.WinForm_Applications.ClientShell
{
	/// <summary>
	/// Summary description for DockableForm.
	/// </summary>
    public class DockableForm : Form
    {
        #region Windows message codes

        /// <summary>
        /// Standard Win32 message codes for non-client painting, hit testing and non-client mouse
        /// clicks.
        /// </summary>
        private const Int32 WM_NCPAINT = 0x0085;
        private const Int32 WM_NCHITTEST = 0x0084;
        private const Int32 WM_NCLBUTTONDBLCLK = 0x00A3;
        private const Int32 WM_NCLBUTTONDOWN = 0x00A1;
        private const Int32 WM_NCLBUTTONUP = 0x00A2;
        private const Int32 WM_LBUTTONUP = 0x0202;
        /// <summary>
        /// HTMINBUTTON and HTMAXBUTTON are the standard hit-test codes. HTDOCBUTTON is the code
        /// this form itself returns from WM_NCHITTEST for its dock button, and the button-up
        /// handler tests for it.
        /// </summary>
        private const Int32 HTMINBUTTON = 8;
        private const Int32 HTMAXBUTTON = 9;
        private const Int32 HTDOCBUTTON = 100;

        #endregion

        #region Imported methods

        /// <summary>
        /// Returns a device context for the whole window, including the caption. Each one the
        /// WM_NCPAINT handler gets is paired with ReleaseDC.
        /// </summary>
        [DllImport("User32.dll")]
        protected static extern IntPtr GetWindowDC(IntPtr WindowHandle);

        [DllImport("User32.dll")]
        protected static extern int ReleaseDC(IntPtr WindowHandle, IntPtr DeviceContext);

        /// <summary>
        /// Used to post WM_NCPAINT synchronously with wParam 1, so the whole frame is repainted and
        /// the buttons are redrawn at once.
        /// </summary>
        [DllImport("User32.dll")]
        protected static extern bool SendMessage(IntPtr hWnd, UInt32 msg, Int32 wParam, Int32 lParam);

        /// <summary>
        /// Fills a RECT with the window bounds in screen coordinates; the paint handler uses only
        /// its width.
        /// </summary>
        [DllImport("User32.dll")]
        protected static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        #endregion

        #region RECT definition

        /// <summary>
        /// Four ints in declared order, matching the Win32 RECT layout that GetWindowRect writes
        /// into.
        /// </summary>
        protected struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;

            public RECT(int left, int top, int right, int bottom)
            {
                this.left = left;
                this.top = top;
                this.right = right;
                this.bottom = bottom;
            }

            /// <summary>
            /// Turns edges into position and size. For example, left 100, top 50, right 400, bottom
            /// 80 gives Rectangle(100, 50, 300, 30).
            /// </summary>
            public Rectangle Rectangle
            {
                get
                {
                    return new Rectangle(left, top, right - left, bottom - top);
                }
            }
        }

        #endregion

        #region Member variables

        private Container components = null;
        /// <summary>
        /// Chooses which glyph the dock button shows: "U" when true and "D" when false.
        /// </summary>
        protected bool m_isDocked = false;
        /// <summary>
        /// Set when the pointer first enters a button, so WM_NCHITTEST repaints once on entry
        /// rather than on every move. All three are cleared together when the pointer leaves every
        /// button.
        /// </summary>
        protected bool m_paintedMaximize = false;
        protected bool m_paintedMinimize = false;
        protected bool m_paintedDock = false;
        /// <summary>
        /// Held only for callers through State; nothing in this class reads or writes it.
        /// </summary>
        protected byte[] m_state = null;

        /// <summary>
        /// DrawButton has one case for each of these five values.
        /// </summary>
        protected enum ButtonType
        {
            eMaximize = 0,
            eMinimize = 1,
            eRestore = 2,
            eDock = 3,
            eUndock = 4
        }

        #endregion

        #region Public properties

        public byte[] State
        {
            get
            {
                return m_state;
            }
            set
            {
                m_state = value;
            }
        }

        public bool Docked
        {
            get
            {
                return m_isDocked;
            }
            set
            {
                // Repaints only on a real change, so that setting the same value sends no
                // WM_NCPAINT.
                if (value != m_isDocked)
                {
                    m_isDocked = value;
                    SendMessage(Handle, WM_NCPAINT, 1, 0);
                }
            }
        }

        #endregion

        #region Construction, destruction

        public DockableForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Loads most settings from resources. The border style is set in code to
        /// SizableToolWindow, which DrawButton needs before it draws anything.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(DockableForm));
            this.AccessibleDescription = ((System.String)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((System.String)(resources.GetObject("$this.AccessibleName")));
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((System.Boolean)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Enabled = ((System.Boolean)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "DockableForm";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = ((System.String)(resources.GetObject("$this.Text")));
        }

        #endregion

        #region Caption bar drawing

        /// <summary>
        /// Paints one caption button: a fill that depends on hover and press, a 1-pixel border, the
        /// glyph for buttonType, and a sunken top-left edge while pressed.
        /// </summary>
        protected void DrawButton(System.Drawing.Graphics gph, Rectangle rect, ButtonType buttonType)
        {
            // You can't maximize or minimize a dialog box (only regular windows).
            if (FormBorderStyle != System.Windows.Forms.FormBorderStyle.SizableToolWindow &&
                FormBorderStyle != System.Windows.Forms.FormBorderStyle.FixedToolWindow)
            {
                return;
            }
            // Determine if we are in a buttom-down state.
            bool mouseDown = ((MouseButtons & MouseButtons.Left) == MouseButtons.Left);
            // Determine if the mouse is over the button that is being drawn.
            bool mouseHover = rect.Contains(convertToHitLocation(MousePosition));
            // Draw the button's border.
            if ((mouseHover == true) && (mouseDown == false))
            {
                gph.FillRectangle(System.Drawing.Brushes.CornflowerBlue, rect);
            }
            else
            if ((mouseHover == true) && (mouseDown == true))
            {
                gph.FillRectangle(System.Drawing.Brushes.RoyalBlue, rect);
            }
            Pen borderPen = null;
            if (mouseHover == false)
            {
                borderPen = new Pen(SystemColors.InactiveCaptionText, 1.0f);
            }
            else
            {
                borderPen = new Pen(Color.White, 1.0f);
            }
            gph.DrawRectangle(borderPen, rect);
            borderPen.Dispose();
            // Draw the inner image.
            Pen imagePen = null;
            Brush imageBrush = null;
            // A pressed button draws its glyph in light gray; every other state draws it in white.
            if ((mouseHover == true) && (mouseDown != false))
            {
                imagePen = new Pen(Color.LightGray, 1.0f);
                imageBrush = new SolidBrush(Color.LightGray);
            }
            else
            {
                imagePen = new Pen(Color.White, 1.0f);
                imageBrush = new SolidBrush(Color.White);
            }
            // The dock glyphs also take the brush because they are drawn as text; the other glyphs
            // use only the pen.
            switch (buttonType)
            {
                case ButtonType.eMaximize:
                    DrawMaximizeButton(gph, imagePen, rect);
                    break;
                case ButtonType.eRestore:
                    DrawRestoreButton(gph, imagePen, rect);
                    break;
                case ButtonType.eMinimize:
                    DrawMinimizeButton(gph, imagePen, rect);
                    break;
                case ButtonType.eDock:
                    DrawDockButton(gph, imagePen, imageBrush, rect);
                    System.Console.WriteLine("DrawDockButton");
                    break;
                case ButtonType.eUndock:
                    DrawUndockButton(gph, imagePen, imageBrush, rect);
                    System.Console.WriteLine("DrawUndockButton");
                    break;
            }
            // The draw helpers change imagePen.Width. Disposing the pen here stops that change
            // from reaching any later button.
            imagePen.Dispose();
            imageBrush.Dispose();
            if (mouseHover == true)
            {
                // Two dim lines along the inner top and left edges give the pressed button a
                // sunken look.
                if (mouseDown != false)
                {
                    Pen penShading = new Pen(Color.DimGray, 1.0f);
                    gph.DrawLine(penShading, new Point(rect.Left + 1, rect.Top + 1), new Point(rect.Left + 1, rect.Bottom - 1));
                    gph.DrawLine(penShading, new Point(rect.Left + 1, rect.Top + 1), new Point(rect.Right - 1, rect.Top + 1));
                    penShading.Dispose();
                }
            }
        }

        /// <summary>
        /// Draws an open box with a 2-pixel top bar. For a rect at (266,6,12,12), the sides run at
        /// x 269 and 275, the base at y 15, and the bar at y 10.
        /// </summary>
        protected void DrawMaximizeButton(System.Drawing.Graphics gph, Pen imagePen, Rectangle rect)
        {
            gph.DrawLine(imagePen, new Point(rect.Left + 3, rect.Bottom - 3), new Point(rect.Right - 3, rect.Bottom - 3));
            gph.DrawLine(imagePen, new Point(rect.Left + 3, rect.Bottom - 3), new Point(rect.Left + 3, rect.Top + 3));
            gph.DrawLine(imagePen, new Point(rect.Right - 3, rect.Bottom - 3), new Point(rect.Right - 3, rect.Top + 3));

            imagePen.Width = 2.0f;
            gph.DrawLine(imagePen, new Point(rect.Left + 3, rect.Top + 4), new Point(rect.Right - 2, rect.Top + 4));
        }

        /// <summary>
        /// Draws two overlapping boxes. The front box spans Left+3 to Right-5 with its thick top at
        /// Top+6. The back box is shifted 3 px right and 3 px up, and only its top and right edges
        /// show.
        /// </summary>
        protected void DrawRestoreButton(System.Drawing.Graphics gph, Pen imagePen, Rectangle rect)
        {
            gph.DrawLine(imagePen, new Point(rect.Left + 3, rect.Bottom - 3), new Point(rect.Right - 5, rect.Bottom - 3));
            gph.DrawLine(imagePen, new Point(rect.Left + 3, rect.Bottom - 3), new Point(rect.Left + 3, rect.Top + 5));
            gph.DrawLine(imagePen, new Point(rect.Right - 5, rect.Bottom - 3), new Point(rect.Right - 5, rect.Top + 5));
            imagePen.Width = 2.0f;
            gph.DrawLine(imagePen, new Point(rect.Left + 3, rect.Top + 6), new Point(rect.Right - 5, rect.Top + 6));
            imagePen.Width = 1.0f;
            gph.DrawLine(imagePen, new Point(rect.Right - 4, rect.Top + 6), new Point(rect.Right - 2, rect.Top + 6));
            gph.DrawLine(imagePen, new Point(rect.Left + 6, rect.Top + 4), new Point(rect.Left + 6, rect.Top + 2));
            gph.DrawLine(imagePen, new Point(rect.Right - 2, rect.Top + 6), new Point(rect.Right - 2, rect.Top + 2));
            imagePen.Width = 2.0f;
            gph.DrawLine(imagePen, new Point(rect.Left + 6, rect.Top + 3), new Point(rect.Right - 2, rect.Top + 3));
        }

        protected void DrawDockButton(System.Drawing.Graphics gph, Pen imagePen, Brush imageBrush, Rectangle rect)
        {
            // Draws the letter in the form's Font, clipped to rect; imagePen goes unused here.
            gph.DrawString("D", Font, imageBrush, rect);
        }

        protected void DrawUndockButton(System.Drawing.Graphics gph, Pen imagePen, Brush imageBrush, Rectangle rect)
        {
            gph.DrawString("U", Font, imageBrush, rect);
        }

        protected void DrawMinimizeButton(System.Drawing.Graphics gph, Pen imagePen, Rectangle rect)
        {
            // A single 2-pixel bar near the bottom of the button.
            imagePen.Width = 2.0f;
            gph.DrawLine(imagePen, new Point(rect.Left + 3, rect.Bottom - 3), new Point(rect.Right - 4, rect.Bottom - 3));
        }

        #endregion

        #region WndProc interception

        /// <summary>
        /// Only four non-client messages are changed here. Each one either returns early or breaks
        /// out to the base handler at the end.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_NCPAINT:
                {

                    // Takes the window DC, paints the standard frame through base.WndProc, and
                    // then draws the buttons over it on the same DC.
                    IntPtr hdc = GetWindowDC(m.HWnd);
                    System.Drawing.Graphics gph = System.Drawing.Graphics.FromHdc(hdc);
                    base.WndProc(ref m);
                    RECT rcWindow;
                    bool hasInfo = GetWindowRect(m.HWnd, out rcWindow);
                    Rectangle window = (Rectangle)rcWindow.Rectangle;
                    // Rectangle(x, y, width, height)
                    Rectangle rectMax = new Rectangle(window.Width - 34, 6, 12, 12);
                    Rectangle rectMin = new Rectangle(window.Width - 49, 6, 12, 12);
                    Rectangle rectDock = new Rectangle(window.Width - 64, 6, 12, 12);

                    // When the form is minimized, neither branch runs, so only the dock button is
                    // drawn.
                    if (WindowState == FormWindowState.Normal)
                    {
                        DrawButton(gph, rectMax, ButtonType.eMaximize);
                        DrawButton(gph, rectMin, ButtonType.eMinimize);
                    } else if (WindowState == FormWindowState.Maximized) {
                        DrawButton(gph, rectMax, ButtonType.eRestore);
                        DrawButton(gph, rectMin, ButtonType.eMinimize);
                    }

                    
                    if (m_isDocked == true)
                    {
                        DrawButton(gph, rectDock, ButtonType.eUndock);
                    }
                    else
                    {
                        DrawButton(gph, rectDock, ButtonType.eDock);
                    }

                    // The Graphics is disposed before the DC it wraps is released.
                    gph.Dispose();
                    ReleaseDC(m.HWnd, hdc);

                    // Returns so the base handler at the end does not paint the frame a second
                    // time and cover the buttons.
                    return;
                }
                  

                case WM_NCHITTEST:
                    {

                        // Runs the default hit test first, so m.Result keeps the system's code
                        // unless a custom button is hit.
                        base.WndProc(ref m);
                        // Rectangle(x, y, width, height)
                        Rectangle rectMax = new Rectangle(Width - 34, 6, 12, 12);
                        Rectangle rectMin = new Rectangle(Width - 49, 6, 12, 12);
                        Rectangle rectDock = new Rectangle(Width - 64, 6, 12, 12);
                        // WM_NCHITTEST carries the pointer position in screen coordinates in
                        // lParam.
                        Point point = convertToHitLocation(m.LParam);
                        bool mouseOverMax = rectMax.Contains(point);
                        bool mouseOverMin = rectMin.Contains(point);
                        bool mouseOverDock = rectDock.Contains(point);
                        // Checked in the order maximize, minimize, dock. The 12-pixel boxes are 15
                        // px apart and never overlap, so at most one matches.
                        if (mouseOverMax == true)
                        {
                            m.Result = (IntPtr)HTMAXBUTTON;
                            if (m_paintedMaximize == false)
                            {
                                m_paintedMaximize = true;
                                SendMessage(m.HWnd, WM_NCPAINT, 1, 0);
                            }
                        }
                        else
                        if (mouseOverMin == true)
                        {
                            m.Result = (IntPtr)HTMINBUTTON;
                            if (m_paintedMinimize == false)
                            {
                                m_paintedMinimize = true;
                                SendMessage(m.HWnd, WM_NCPAINT, 1, 0);
                            }
                        }
                        else
                        if (mouseOverDock == true)
                        {
                            m.Result = (IntPtr)HTDOCBUTTON;
                            if (m_paintedDock == false)
                            {
                                m_paintedDock = true;
                                SendMessage(m.HWnd, WM_NCPAINT, 1, 0);
                            }
                        }
                        else
                        {
                            // Leaving all buttons clears every flag and repaints once, so any
                            // hover look is removed.
                            if ((m_paintedMaximize == true) || (m_paintedDock == true) || (m_paintedMinimize == true))
                            {
                                m_paintedMaximize = false;
                                m_paintedDock = false;
                                m_paintedMinimize = false;
                                SendMessage(m.HWnd, WM_NCPAINT, 1, 0);
                            }
                        }

                        return;
                    }
                    
                case WM_NCLBUTTONDOWN:
                    {

                        // For non-client clicks, wParam holds the hit-test code that WM_NCHITTEST
                        // returned.
                        if ((m.WParam == (IntPtr)HTMAXBUTTON) || (m.WParam == (IntPtr)HTMINBUTTON))
                        {
                            // For a sizable tool window, the base handler is skipped and a repaint
                            // shows the pressed state.
                            if (FormBorderStyle == System.Windows.Forms.FormBorderStyle.SizableToolWindow)
                            {
                                // We don't want to call the base handler since it will display the system menu. So
                                // we just force the nonclient area to be repainted in a depressed state.
                                SendMessage(m.HWnd, WM_NCPAINT, 1, 0);
                            }
                            else
                            {
                                // We do want to call the base handler. That will cause the nonclient metrics
                                // to be recalculated and the system menu to be displayed.
                                base.WndProc(ref m);
                                // After the default handling, the form is put back to
                                // SizableToolWindow so the custom buttons can be drawn again.
                                if (FormBorderStyle != System.Windows.Forms.FormBorderStyle.SizableToolWindow)
                                {
                                    FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
                                }
                            }
                        return;

                        }
											
                        // Presses on the dock button and on anything else fall through to the base
                        // handler.
                        break;
                    }
                    
                case WM_NCLBUTTONUP:
                    {

                        // Acts on release, so the action happens only when the button-up lands on
                        // the same kind of hit area as reported by WM_NCHITTEST.
                        if ((m.WParam == (IntPtr)HTMAXBUTTON) || (m.WParam == (IntPtr)HTMINBUTTON) || m.WParam == (IntPtr)HTDOCBUTTON)
                        {
                            if (m.WParam == (IntPtr)HTMAXBUTTON)
                            {

                                // Toggles between Normal and Maximized. Any other state is left as
                                // it is, but the message is still consumed.
                                if (WindowState == FormWindowState.Normal)
                                    WindowState = FormWindowState.Maximized;
                                else if (WindowState == FormWindowState.Maximized)
                                    WindowState = FormWindowState.Normal;
                                return;

                            }
                            if (m.WParam == (IntPtr)HTMINBUTTON)
                            {

                                if (WindowState != FormWindowState.Minimized)
                                {
                                    // Switches to the standard Sizable border before minimizing,
                                    // and only when the form is not already minimized.
                                    FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
                                    WindowState = FormWindowState.Minimized;
                                }

                                return;

                            }

                            if (m.WParam == (IntPtr)HTDOCBUTTON)
                            {
                                MessageBox.Show(this, "window is docked? " + this.Docked.ToString());
                                // Flipping Docked goes through the property setter, which repaints
                                // the frame so the glyph changes.
                                Docked = !Docked;
                                return;
                            }

                        }

                        break;
                    }
            }

            // Every message not consumed above gets the default Form handling.
            base.WndProc(ref m);
        }
		
        /// <summary>
        /// The x coordinate is the low word cast to short, so negative screen positions keep their
        /// sign; y comes from an arithmetic shift. Example: 0x00C8FFF6 gives x = -10, y = 200.
        /// </summary>
        private Point convertToHitLocation(System.IntPtr LParam)
        {
            Point point = new Point(unchecked((short) ((int) LParam & 0xFFFF)), (int) LParam >> 16);
            return convertToHitLocation(point);
        }

        /// <summary>
        /// Subtracts the form's screen origin from a screen point. For a child form, Location is
        /// relative to the parent, so it is first mapped to the screen through Parent.
        /// </summary>
        private Point convertToHitLocation(Point screenPoint)
        {
            Point window = Location;
            if (Parent != null)
            {
                window = Parent.PointToScreen(Location);
            }
            Point hitPoint = new Point(screenPoint.X - window.X, screenPoint.Y - window.Y);
            return hitPoint;
        }

        #endregion
    }
}
