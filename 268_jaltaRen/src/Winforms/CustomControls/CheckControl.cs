/*
 * Acts as both the grid cell editor and cell viewer, wrapping a DevExpress CheckEdit.
 * ActivateControl and SetControlValue check the box when the value is neither null nor DBNull and
 * remember that value. GetControlValue returns it only while the box is checked. PaintCellValue
 * sizes the control to the cell, copies the cell colours, renders itself into a bitmap via
 * WM_PRINT and draws that bitmap onto the grid. The m_IsPainting flag keeps changes made from code
 * from raising CheckedChanged or ending the row edit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using Xceed.Grid;
using Xceed.Utils.Win32;

namespace jaltaRen.WinForms.CustomControls
{
    /// <summary>
    /// Summary description for CheckControl.
    /// </summary>
    public class CheckControl : System.Windows.Forms.UserControl, ICellEditor, ICellViewer
    {
        /// <summary>
        /// Win32 WM_PRINT message and PRF flags, combined so the non-client area, client area,
        /// background and children are all rendered into the bitmap.
        /// </summary>
        private const uint WM_PRINT = 0x0317;
        private const int PRF_NONCLIENT = 0x0002;
        private const int PRF_CLIENT = 0x0004;
        private const int PRF_ERASEBKGND = 0x0008;
        private const int PRF_CHILDREN = 0x0010;

        private CheckEdit CheckBox;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        //ICellEditor variables
        private object m_internalObject = null;
        /// <summary>
        /// Cell being edited, set by ActivateControl; CheckBox_CheckedChanged passes it to
        /// CheckedChanged and ends its row's edit.
        /// </summary>
        private Cell m_containerCell = null;

        // ICellViewer variables
        private bool m_ambientnessChecked = false;
        /// <summary>
        /// Each flag is cleared once, on the first paint, if the control's own colour was
        /// explicitly set.
        /// </summary>
        private bool m_useCellBackColor = true;
        private bool m_useCellForeColor = true;

        // check changed event
        public event CheckedChangedHandler CheckedChanged;
        /// <summary>
        /// Starts true, so the box state set during construction raises nothing.
        /// </summary>
        private bool m_IsPainting = true;

        public CheckControl()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #region Component Designer generated code
		
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CheckControl));
            this.CheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.SuspendLayout();
            // 
            // CheckBox
            // 
            ((DevExpress.XtraEditors.BaseEdit)(this.CheckBox)).AccessibleDescription = resources.GetString("CheckBox.AccessibleDescription");
            ((DevExpress.XtraEditors.BaseEdit)(this.CheckBox)).AccessibleName = resources.GetString("CheckBox.AccessibleName");
            ((System.Windows.Forms.Control)(this.CheckBox)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CheckBox.Anchor")));
            ((System.Windows.Forms.Control)(this.CheckBox)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CheckBox.BackgroundImage")));
            ((System.Windows.Forms.Control)(this.CheckBox)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CheckBox.Dock")));
            ((DevExpress.XtraEditors.BaseEdit)(this.CheckBox)).EditValue = resources.GetObject("CheckBox.EditValue");
            ((System.Windows.Forms.Control)(this.CheckBox)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CheckBox.ImeMode")));
            ((System.Windows.Forms.Control)(this.CheckBox)).Location = ((System.Drawing.Point)(resources.GetObject("CheckBox.Location")));
            ((System.Windows.Forms.Control)(this.CheckBox)).Name = "CheckBox";
            this.CheckBox.Properties.Caption = resources.GetString("CheckBox.Properties.Caption");
            this.CheckBox.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.CheckBox.Properties)).NullText = resources.GetString("CheckBox.Properties.NullText");
            ((System.Windows.Forms.Control)(this.CheckBox)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CheckBox.RightToLeft")));
            ((System.Windows.Forms.Control)(this.CheckBox)).Size = ((System.Drawing.Size)(resources.GetObject("CheckBox.Size")));
            ((System.Windows.Forms.Control)(this.CheckBox)).TabIndex = ((int)(resources.GetObject("CheckBox.TabIndex")));
            ((System.Windows.Forms.Control)(this.CheckBox)).Visible = ((bool)(resources.GetObject("CheckBox.Visible")));
            this.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // CheckControl
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.CheckBox);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "CheckControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
        #endregion

        #region ICellEditor Members

        /// <summary>
        /// This and the other key and char hooks accept nothing.
        /// </summary>
        public bool IsInputChar(char charCode)
        {
            return false;
        }

        public void ActivateControl(Cell cell)
        {
            // The flag is raised around the assignment so the resulting check change neither fires
            // the event nor ends an edit. For example, a value of 5 checks the box, while DBNull
            // unchecks it.
            m_IsPainting = true;
            this.CheckBox.Checked = (null != cell.Value && !DBNull.Value.Equals(cell.Value));
            this.m_internalObject = cell.Value;
            m_IsPainting = false;

            this.m_containerCell = cell;
        }

        public Control Control
        {
            get
            {
                return this;
            }
        }

        public bool IsActivationKey(Keys keyData)
        {
            return false;
        }

        public bool InPlace
        {
            get
            {
                return true;
            }
        }

        public int GetFittedHeight(AutoHeightMode mode)
        {
            return this.Height;
        }

        public bool HandleActivationClick
        {
            get
            {
                return true;
            }
        }

        public void SetControlValue(object value, System.IFormatProvider customFormatProvider)
        {
            // Unlike ActivateControl, this leaves m_IsPainting unchanged, so a state change here
            // raises CheckedChanged and ends the row edit unless a paint is under way.
            this.CheckBox.Checked = (null != value && !DBNull.Value.Equals(value));
            this.m_internalObject = value;
        }


        #endregion

        #region ICellEditor Members


        public bool IsActivationChar(char charCode)
        {
            return false;
        }

        public bool IsInputKey(Keys keyData)
        {
            return false;
        }


        public int GetFittedWidth()
        {
            return -1;
        }


        public object GetControlValue()
        {
            // If the box was activated with 5, unchecking gives null and rechecking gives 5 again;
            // if it was activated with null, checking still gives null.
            object value = null;
            if (this.CheckBox.Checked)
                value = this.m_internalObject;
            return value;
        }

        #endregion


        #region ICellViewer Members

        int ICellViewer.GetFittedHeight(Cell cell, AutoHeightMode mode)
        {
            return this.Height;
        }

        int ICellViewer.GetFittedWidth(Cell cell)
        {
            return 0;
        }

        public bool PaintCellValue(GridPaintEventArgs e, Cell cell)
        {
            try
            {
                this.m_IsPainting = true;
                this.SetControlValue(cell.Value, cell.FormatProvider);
                // The control is resized so the rendered bitmap matches the cell's display
                // rectangle.
                this.Size = e.DisplayRectangle.Size;
                ApplyCellStyle(cell);

                // A zero-sized rectangle makes the Bitmap constructor throw, which the catch below
                // turns into a false return.
                using (Bitmap bmp = new Bitmap(e.DisplayRectangle.Width, e.DisplayRectangle.Height))
                {
                    using (System.Drawing.Graphics gdc = System.Drawing.Graphics.FromImage(bmp))
                    {
                        IntPtr desktopHdc = gdc.GetHdc();
                        try
                        {
                            // The control and its CheckEdit draw themselves into the bitmap's
                            // device context.
                            Messages.SendMessage(this.Handle, WM_PRINT, (int)desktopHdc, PRF_NONCLIENT | PRF_CLIENT | PRF_ERASEBKGND | PRF_CHILDREN);
                        }
                        finally
                        {
                            // The context must be released before the bitmap is drawn onto the
                            // grid.
                            gdc.ReleaseHdc(desktopHdc);
                        }
                    }
                    e.Graphics.DrawImage(bmp, e.DisplayRectangle.Location);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // The flag is reset whether painting succeeded or failed.
                this.m_IsPainting = false;
            }
        }

        /// <summary>
        /// Checks only once whether BackColor or ForeColor was explicitly set and, if so, keeps it.
        /// Otherwise, on every paint the cell's display colours are copied to the control and its
        /// CheckEdit. An ArgumentException is ignored, leaving the previous colours in place.
        /// </summary>
        private void ApplyCellStyle(Cell cell)
        {
            if (!m_ambientnessChecked)
            {
                m_ambientnessChecked = true;

                PropertyDescriptor testDesc;

                testDesc = TypeDescriptor.GetProperties(this)["BackColor"];
                if (null != testDesc && testDesc.ShouldSerializeValue(this))
                    m_useCellBackColor = false;

                testDesc = TypeDescriptor.GetProperties(this)["ForeColor"];
                if (null != testDesc && testDesc.ShouldSerializeValue(this))
                    m_useCellForeColor = false;
            }

            try
            {
                if (m_useCellBackColor)
                {
                    Color BackColor = cell.GetDisplayVisualStyle(VisualGridElementState.None).BackColor;
                    this.BackColor = BackColor;
                    this.CheckBox.BackColor = BackColor;
                }
                if (m_useCellForeColor)
                {
                    Color ForeColor = cell.GetDisplayVisualStyle(VisualGridElementState.None).ForeColor;
                    this.ForeColor = ForeColor;
                    this.CheckBox.ForeColor = ForeColor;
                }
            }
            catch (ArgumentException)
            {
            }
        }

        #endregion

        /// <summary>
        /// The subscriber's return value overrides the box state. For example, if the user checks
        /// the box and the handler returns false, the box is unchecked, which re-enters this method
        /// and invokes the handler again with false.
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.CheckedChanged != null && !m_IsPainting)
            {
                bool boolRet = this.CheckedChanged.Invoke(this.m_containerCell, CheckBox.Checked);
                if (boolRet != CheckBox.Checked)
                    CheckBox.Checked = boolRet;
            }

            // The parent row's edit is ended at once, so each change is committed without waiting
            // for focus to leave.
            if (null != this.m_containerCell && !m_IsPainting)
                this.m_containerCell.ParentRow.EndEdit();
        }
    }
}
