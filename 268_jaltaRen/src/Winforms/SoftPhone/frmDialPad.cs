/*
 * Floating dial pad that is open at most once at a time, toggled by ToggleDialPad and tracked in
 * s_instance until it closes. Digits from the embedded DialPad are passed on through the static
 * DigitDialed event, and Enter raises DoDial. Each time it opens, the pad is placed at the cursor
 * inside the screen's working area, and every control gets a tooltip showing the form's title.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using System.Timers;
using jaltaRen.Framework.Common.Logging;
using System.Drawing;
using jaltaRen.Framework.Common;
using jaltaRen.WinForm_Applications.ClientShell;

namespace jaltaRen.WinForms.SoftPhone
{
    public class frmDialPad : Form
    {
        /// <summary>
        /// Current pad or null; OnClosing clears it so the next ToggleDialPad creates a new form.
        /// </summary>
        private static frmDialPad s_instance;
        private static ToolTip s_toolTip;

        private System.ComponentModel.IContainer components;
        private DialPad dialPad1;

        private frmDialPad()
        {
            InitializeComponent();

            // The tooltip is static and is replaced on each open. The old one is disposed
            // first.
            if (s_toolTip != null)
            {
                s_toolTip.Dispose();
            }
            s_toolTip = new ToolTip();
            s_toolTip.ShowAlways = true;
        }

        /// <summary>
        /// Static so subscribers need no reference to the short-lived form; the sender is the form
        /// instance.
        /// </summary>
        public static event EventHandler<DialedDigitEventArgs> DigitDialed;

        public static event EventHandler DoDial;

        /// <summary>
        /// Example: with the cursor at X=1800, a pad width of 200 and a working-area right edge of
        /// 1920, 2000 exceeds 1920, so the pad moves left to X=1600. The bottom edge is checked the
        /// same way.
        /// </summary>
        public static void ToggleDialPad()
        {
            if (s_instance != null)
            {
                s_instance.Close();
                return;
            }

            s_instance = new frmDialPad();

            Point cursorPosition = Cursor.Position;
            Rectangle screenRect = Screen.GetWorkingArea(cursorPosition);

            if (cursorPosition.X + s_instance.Width > screenRect.Right)
            {
                cursorPosition.Offset(-s_instance.Width, 0);
            }

            if (cursorPosition.Y + s_instance.Height > screenRect.Bottom)
            {
                cursorPosition.Offset(0, -s_instance.Height);
            }

            s_instance.Location = cursorPosition;

            setToolTip(s_toolTip, s_instance);

            CccObjectModel.Show(s_instance);
        }

        public static void CloseDialPad()
        {
            if (s_instance != null)
            {
                s_instance.Close();
            }
        }

        private void dialPad1_DigitDialed(object sender, DialedDigitEventArgs e)
        {
            if (DigitDialed != null)
            {
                DigitDialed(this, e);
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            s_instance = null;
            base.OnClosing(e);
        }

        /// <summary>
        /// KeyPreview is on, so Enter reaches this form-level handler even when a child control has
        /// focus; marking it handled keeps the key from going further.
        /// </summary>
        private void frmDialPad_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;

                if (DoDial != null)
                {
                    DoDial(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Recurses through the whole control tree so nested controls also show the pad's title as
        /// their tooltip.
        /// </summary>
        private static void setToolTip(ToolTip toolTip, Control parentControl)
        {
            toolTip.SetToolTip(parentControl, s_instance.Text);

            foreach (Control childControl in parentControl.Controls)
            {
                setToolTip(toolTip, childControl);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDialPad));
            this.dialPad1 = new DialPad();
            this.SuspendLayout();
            // 
            // dialPad1
            // 
            this.dialPad1.BackColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.dialPad1.CatchKeyEvents = true;
            resources.ApplyResources(this.dialPad1, "dialPad1");
            this.dialPad1.Name = "dialPad1";
            this.dialPad1.DigitDialed += new System.EventHandler<DialedDigitEventArgs>(this.dialPad1_DigitDialed);
            // 
            // frmDialPad
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dialPad1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "frmDialPad";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmDialPad_KeyPress);
            this.ResumeLayout(false);

        }
    }
}
