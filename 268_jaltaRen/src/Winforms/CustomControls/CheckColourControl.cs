/*
 * Pairs a check box with a colour editor so that a grid cell can hold an optional colour stored as
 * an int; the control is used both to edit the cell and to paint it. SetControlValue ticks the box
 * and loads the colour when the value is a boxed int, and otherwise unticks the box and resets the
 * colour to 0. GetControlValue returns the colour while the box is ticked and DBNull otherwise.
 * The two child editors drive each other: a colour change ticks the box, and unticking clears the
 * colour, with m_bCheckChange keeping that clear from re-ticking. PaintCellValue reuses the same
 * instance to render the cell's value to a bitmap through WM_PRINT.
 */
using System;

using WinFormsColor = System.Drawing.Color;
using WindowsColor = System.Windows.Media.Color;

using Xceed.Grid;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.WinForms.CustomControls
{
    /// <summary>
    /// This control uses a combination of a Checkbox and a colour selector.
    /// Purpose is to display if a colour is selected and which one.
    /// </summary>
    public class CheckColourControl: System.Windows.Forms.UserControl, ICellEditor, ICellViewer
    {
        /// <summary>
        /// An event that clients can use to be notified whenever the selected colour changes.
        /// </summary>
        public event EventHandler EditValueChanged;

        /// <summary>
        /// Cleared by ApplyCellStyle when the control's own colour has a non-default value, so that
        /// colour is kept instead of the cell's colour.
        /// </summary>
        private bool m_useCellBackColor = true;
        private bool m_useCellForeColor = true;
        /// <summary>
        /// This is true only while the colour is cleared or reset along with the box. It stops
        /// SelectedColor_EditValueChanged from ticking the box straight back on.
        /// </summary>
        private bool m_bCheckChange = false;
        /// <summary>
        /// Makes the colour check in ApplyCellStyle run once per instance; later changes to
        /// BackColor or ForeColor are not re-examined.
        /// </summary>
        private bool m_ambientnessChecked = false;

        private DevExpress.XtraEditors.ColorEdit SelectedColor;
        private DevExpress.XtraEditors.CheckEdit UseSelectedColor;
        
        private System.ComponentModel.Container components = null;

        #region Ctor/Dtor
        public CheckColourControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Code Here
        private void InitializeComponent()
        {
					System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckColourControl));
				this.SelectedColor = new DevExpress.XtraEditors.ColorEdit();
				this.UseSelectedColor = new DevExpress.XtraEditors.CheckEdit();
				this.SuspendLayout();
				// 
				// SelectedColor
				// 
				resources.ApplyResources(this.SelectedColor, "SelectedColor");
				this.SelectedColor.Name = "SelectedColor";
				this.SelectedColor.Properties.ColorAlignment = DevExpress.Utils.HorzAlignment.Far;
				this.SelectedColor.Properties.StoreColorAsInteger = true;
				this.SelectedColor.EditValueChanged += new System.EventHandler(this.SelectedColor_EditValueChanged);
				((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.SelectedColor.Properties)).Buttons[0].Width = 10;
				// 
				// UseSelectedColor
				// 
				resources.ApplyResources(this.UseSelectedColor, "UseSelectedColor");
				this.UseSelectedColor.Name = "UseSelectedColor";
				this.UseSelectedColor.Properties.Caption = resources.GetString("UseSelectedColor.Properties.Caption");
				this.UseSelectedColor.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
				this.UseSelectedColor.CheckedChanged += new System.EventHandler(this.UseSelectedColor_CheckedChanged);
				// 
				// CheckColourControl
				// 
				this.Controls.Add(this.UseSelectedColor);
				this.Controls.Add(this.SelectedColor);
				this.Name = "CheckColourControl";
				resources.ApplyResources(this, "$this");
				this.ResumeLayout(false);
        }
        #endregion

        #region PRIVATE METHODS
        private void SelectedColor_EditValueChanged(object sender, System.EventArgs e)
        {
            // Any colour change made outside a clear or reset ticks the box, including the load in
            // SetControlValue as well as a user's pick.
            if (!this.m_bCheckChange)
            {
                this.UseSelectedColor.Checked = true;
            }
            // Forwarded with this control as sender for every colour change, including changes
            // made by SetControlValue during painting, because nothing here suppresses them.
            if (this.EditValueChanged != null)
            {
                this.EditValueChanged(this,e);
            }
        }
        #endregion

        #region ICellEditor Members

        public bool IsInputChar(char charCode)
        {
            return false;
        }

        /// <summary>
        /// Nothing is captured on activation; the control's value comes only through
        /// SetControlValue.
        /// </summary>
        public void ActivateControl(Cell cell)
        {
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
            //If value is not Valid, turn the control off.
            if (((value == null) || (value.Equals(System.DBNull.Value) == true)) || (value is int) == false)
            {
                // Unticking first lets UseSelectedColor_CheckedChanged clear the colour to DBNull
                // if the box was ticked. The guarded assignment below then leaves the editor at 0
                // without re-ticking the box.
                this.UseSelectedColor.Checked = false;
                this.m_bCheckChange = true;
                this.SelectedColor.EditValue = 0;
                this.m_bCheckChange = false;
            }
            else
            {
                // The box is ticked before the assignment, so it is already on when
                // SelectedColor_EditValueChanged runs. Example: a value of 255 leaves the box
                // ticked and the editor at 255.
                this.UseSelectedColor.Checked = true;
                this.SelectedColor.EditValue = (int)value;
            }
        }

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
            // An unticked box reports DBNull, not null. Example: after SetControlValue(null) the
            // editor holds 0, but the result is DBNull because the box is off.
            object value = System.DBNull.Value;
            if (this.UseSelectedColor.Checked)
            {
                // Returns the editor's value as it stands, which right after SetControlValue is
                // the int that was loaded.
                value = this.SelectedColor.EditValue;
            }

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
                // Make sure we get the control's current value
                this.SetControlValue(cell.Value, cell.FormatProvider);

                // Set the size of the control to the passed in rectangle, Form is a control aswel.
                this.Size = e.DisplayRectangle.Size;

                // Attempt to pick up any system colors that have been set at the cell level
                this.ApplyCellStyle(cell);

                // Create a bitmap the same size as the passed in rectangle and draw the control onto that bitmap.
                using(Bitmap bitmap = new Bitmap(e.DisplayRectangle.Width, e.DisplayRectangle.Size.Height))
                {
                    using(System.Drawing.Graphics hdc = System.Drawing.Graphics.FromImage(bitmap))
                    {
                        IntPtr deviceContext = hdc.GetHdc();
                        try
                        {
                            // WM_PRINT makes the control paint its client area, frame and child
                            // controls, background included, into the bitmap's device context,
                            // which is released in finally before the Graphics is disposed.
                            Xceed.Utils.Win32.Messages.SendMessage(this.Handle, Xceed.Utils.Win32.Messages.WM_PRINT, (int)deviceContext, (int)(Xceed.Utils.Win32.DrawingFlags.PRF_CLIENT | Xceed.Utils.Win32.DrawingFlags.PRF_NONCLIENT | Xceed.Utils.Win32.DrawingFlags.PRF_CHILDREN | Xceed.Utils.Win32.DrawingFlags.PRF_ERASEBKGND));
                        }
                        finally
                        {
                            hdc.ReleaseHdc(deviceContext);
                        }
                    }
                
                    // The control image, rendered off-screen first, is copied into the cell at its
                    // display location.
                    e.Graphics.DrawImage(bitmap, e.DisplayRectangle.Location);
                }
                return true;
            }
            catch(Exception)
            {
                // Any failure during loading, styling or rendering is reported to the caller as
                // false instead of being thrown.
                return false;
            }
        }

        /// <summary>
        /// Attempts to pick up any styles that may have been set at the cell level
        /// </summary>
        private void ApplyCellStyle(Cell cell)
        {
            if (!this.m_ambientnessChecked)
            {
                this.m_ambientnessChecked = true;
                PropertyDescriptor property = TypeDescriptor.GetProperties(this)["BackColor"];
                if (property != null)
                {
                    // ShouldSerializeValue is true when the property differs from its default,
                    // which marks a colour set on the control itself.
                    if (property.ShouldSerializeValue(this))
                    {
                        this.m_useCellBackColor = false;
                    }
                }
                property = TypeDescriptor.GetProperties(this)["ForeColor"];
                if (property != null)
                {
                    if (property.ShouldSerializeValue(this))
                    {
                        this.m_useCellForeColor = false;
                    }
                }
            }
            //try catch is added because CheckBox of membercontrolser was throwing an exception on some rare occasion
            try
            {
                // An ArgumentException raised while reading the style or setting a colour is
                // swallowed, which leaves the colours already in place.
                if (this.m_useCellBackColor) 
                {
                    System.Drawing.Color cellBackColor = ((GridElementStyle)cell.GetDisplayVisualStyle(VisualGridElementState.Normal)).BackColor;    
                    this.BackColor = cellBackColor;
                    // Only the control and the check box take the cell's colours; the colour
                    // editor keeps its own.
                    this.UseSelectedColor.BackColor = cellBackColor;
                }
                if (this.m_useCellForeColor) 
                {
                    System.Drawing.Color cellForeColor = ((GridElementStyle)cell.GetDisplayVisualStyle(VisualGridElementState.Normal)).ForeColor;    
                    this.ForeColor = cellForeColor;
                    this.UseSelectedColor.ForeColor = cellForeColor;
                }
            }
            catch(System.ArgumentException)
            {
            }
        }
        #endregion

        private void UseSelectedColor_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only unticking acts here. The colour is cleared to DBNull under m_bCheckChange, so
            // the resulting edit-value change does not tick the box straight back on. Ticking
            // keeps whatever colour is already there.
            if (!this.UseSelectedColor.Checked)
            {
                this.m_bCheckChange = true;
                this.SelectedColor.EditValue = System.DBNull.Value;
                this.m_bCheckChange = false;
            }
        }
    }
}
