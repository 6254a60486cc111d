using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections.Generic;

namespace jaltaRen.CustomControls
{
    /// <summary>
    /// A WinForm base class that can be moved by dragging its client area and child controls.
    /// </summary>
    public class DraggableForm : Form
    {
        /// <summary>
        /// Win32 values. Posting a left-button-down on the caption makes Windows run its own move
        /// loop, as if the title bar were dragged.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        [DllImportAttribute("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd,
                         int Msg, int wParam, int lParam);

        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Gets the Windows Forms Control Collection that will have Form Dragging disabled
        /// </summary>
        public List<Control> Exclusions
        {
            get { return mExclusions; }
        }

        /// <summary>
        /// Gets-sets DragEnabled. Stops child control events capturing mouse events.  
        /// Useful for when drag and drop functionality must be enabled on a child control when parent Form is draggable.
        /// </summary>
        public bool DragEnabled
        {
            get
            {
                return mDragEnabled;
            }
            set
            {
                mDragEnabled = value;
            }
        }

        private bool mDragEnabled = true;
        private System.ComponentModel.IContainer mComponents;
        private List<Control> mExclusions = new List<Control>();

        public DraggableForm()
        {
            this.InitializeComponent();

            this.MouseDown += new MouseEventHandler(DraggableForm_MouseDown);

            this.StartPosition = FormStartPosition.CenterScreen;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (mComponents != null))
            {
                mComponents.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Monitors controls added to a parent control and adds MouseDown event if Dragging is enabled
        /// </summary>
        /// <param name="e"></param>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            // Only direct children added while DragEnabled is true and not listed in Exclusions
            // are hooked. Both must be set before controls are added, since changing them later
            // unhooks nothing. Nested controls need AddControlForDragging.
            if (this.DragEnabled == true && !Exclusions.Contains(e.Control))
            {
                e.Control.MouseDown += new MouseEventHandler(DraggableForm_MouseDown);
            }
            base.OnControlAdded(e);
        }

        protected void AddControlForDragging(Control control)
        {
            control.MouseDown += new MouseEventHandler(DraggableForm_MouseDown);
        }

        /// <summary>
        /// Overload for hosted WPF user controls, which raise WPF mouse events instead of WinForms
        /// ones.
        /// </summary>
        protected void AddControlForDragging(System.Windows.Controls.UserControl control)
        {
            control.MouseDown += new System.Windows.Input.MouseButtonEventHandler(DraggableForm_MouseDown);
        }

        private void DraggableForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The mouse-down captured the mouse for the clicked control. Capture must be
                // released first, or the synthesized caption click does not start the move.
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void DraggableForm_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                DraggableForm.ReleaseCapture();
                DraggableForm.SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DraggableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(684, 468);
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DraggableForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
