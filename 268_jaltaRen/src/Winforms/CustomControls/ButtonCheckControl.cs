/*
 * Combines a check box and a details button into one control that a grid cell uses both to edit
 * and to paint a value. The box shows whether the cell value is present, meaning not null and not
 * DBNull. A value comes in through ActivateControl or SetControlValue, and GetControlValue hands
 * back the stored value only while the box is ticked. For painting, PaintCellValue loads the
 * cell's value and style into the same instance, renders it to a bitmap through WM_PRINT and draws
 * that bitmap into the cell. The m_IsPainting flag is shared by these paths so that value loads
 * don't raise CheckedChanged, and the button and box events report the most recently activated
 * cell.
 */
using System;
using System.Drawing;

using System.Windows.Forms;
using System.ComponentModel;



using Xceed.Grid;
using Xceed.Utils.Win32;

namespace jaltaRen.WinForms.CustomControls
{
    /// <summary>
    /// This control uses a combination of a Checkbox and a Button.
    /// Purpose is to display if a certain option is selected or it's details were entered.
    /// </summary>
    public class ButtonCheckControl: System.Windows.Forms.UserControl, ICellEditor, ICellViewer
    {
        /// <summary>
        /// An event that clients can use to be notified whenever the Details button is pressed.
        /// </summary>
        public event ButtonPressedHandler ButtonPressed;
        /// <summary>
        /// Raised with the active cell and the box's new state when the box changes. The bool a
        /// subscriber returns becomes the box's final state, and with several subscribers only the
        /// last return value counts.
        /// </summary>
        public event CheckedChangedHandler CheckedChanged;

        /// <summary>
        /// Value taken from the cell and kept unchanged so GetControlValue can hand it back while
        /// the box is ticked; the box itself only shows whether a value was present.
        /// </summary>
        private object m_internalObject = null;
        /// <summary>
        /// Cell passed to the last ActivateControl call. It is null until then and is not updated
        /// by painting, so the button and box events report that cell.
        /// </summary>
        private Cell m_containerCell = null;

        /// <summary>
        /// Cleared by ApplyCellStyle when the control's own BackColor or ForeColor has a
        /// non-default value, so an explicitly set colour wins over the cell's colour.
        /// </summary>
        private bool m_useCellBackColor = true;
        private bool m_useCellForeColor = true;
        /// <summary>
        /// Makes the colour check in ApplyCellStyle run once per instance; later changes to
        /// BackColor or ForeColor are not re-examined.
        /// </summary>
        private bool m_ambientnessChecked = false;
        /// <summary>
        /// Starts true, so CheckedChanged stays silent until the first ActivateControl has loaded a
        /// value and cleared the flag.
        /// </summary>
        private bool m_IsPainting = true;

        private DevExpress.XtraEditors.SimpleButton DetailButton;
        private DevExpress.XtraEditors.CheckEdit CheckBox;
        
        private System.ComponentModel.Container components = null;

        #region Ctor/Dtor
        public ButtonCheckControl()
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
					System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ButtonCheckControl));
				this.DetailButton = new DevExpress.XtraEditors.SimpleButton();
				this.CheckBox = new DevExpress.XtraEditors.CheckEdit();
				this.SuspendLayout();
				// 
				// DetailButton
				// 
				resources.ApplyResources(this.DetailButton, "DetailButton");
				this.DetailButton.Name = "DetailButton";
				this.DetailButton.Click += new System.EventHandler(this.DetailButton_Click);
				// 
				// CheckBox
				// 
				resources.ApplyResources(this.CheckBox, "CheckBox");
				this.CheckBox.Name = "CheckBox";
				this.CheckBox.Properties.Caption = resources.GetString("CheckBox.Properties.Caption");
				this.CheckBox.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
				this.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
				// 
				// ButtonCheckControl
				// 
				this.Controls.Add(this.CheckBox);
				this.Controls.Add(this.DetailButton);
				this.Name = "ButtonCheckControl";
				resources.ApplyResources(this, "$this");
				this.ResumeLayout(false);
        }
        #endregion

        #region ICellEditor Members

        public bool IsInputChar(char charCode)
        {
            return false;
        }

        public void ActivateControl(Cell cell)
        {
            // Called when control is opened. 
            // Use cell.Value only, discard text input from FirstActivationChar.
            this.m_IsPainting = true;

            // Only null and DBNull count as absent, so a cell value of 0 or false still ticks the
            // box.
            this.CheckBox.Checked = ((cell.Value != null) && !(cell.Value.Equals(System.DBNull.Value)));
            this.m_internalObject = cell.Value;
            // Cleared only after the box is set, so the load above does not reach CheckedChanged
            // subscribers, while later user clicks do.
            this.m_IsPainting = false;
            
            // Store reference to enclosing cell. For example, to clear the cell edit state, when user presses return key.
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
            // Unlike ActivateControl, this leaves m_IsPainting as it is, so a call made while the
            // flag is false raises CheckedChanged to subscribers.
            this.CheckBox.Checked = ((value != null) && !(value.Equals(System.DBNull.Value)));
            this.m_internalObject = value;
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
            object value = null;

            // Unticking yields null whatever was stored. Ticking returns the stored object, so a
            // cell that started as null still yields null when ticked. Example: with a cell value
            // of 5, unticking gives null and ticking again gives 5.
            if (this.CheckBox.Checked)
            {
                value = this.m_internalObject;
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
                // Set for the whole call and cleared in finally, so loading the cell's value for
                // drawing never reaches CheckedChanged subscribers, even when rendering fails.
                this.m_IsPainting = true;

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
                        // The device context locks the Graphics object until it is released, which
                        // is why the release sits in finally before the Graphics is disposed.
                        IntPtr deviceContext = hdc.GetHdc();
                        try
                        {
                            // WM_PRINT makes the control paint its client area, non-client frame
                            // and child controls, erasing the background first, into the bitmap's
                            // device context. Reading Handle creates the window handle if it does
                            // not exist yet.
                            Messages.SendMessage(this.Handle, Messages.WM_PRINT, (int)deviceContext, (int)(DrawingFlags.PRF_CLIENT | DrawingFlags.PRF_NONCLIENT | DrawingFlags.PRF_CHILDREN | DrawingFlags.PRF_ERASEBKGND));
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
            finally
            {
                this.m_IsPainting = false;
            }
        }

        /// <summary>
        /// Attempts to pick up any styles that may have been set at the cell level
        /// </summary>
        private void ApplyCellStyle(Cell cell)
        {
            if (!m_ambientnessChecked)
            {
                m_ambientnessChecked = true;
                PropertyDescriptor property = TypeDescriptor.GetProperties(this)["BackColor"];
                if (property != null)
                {
                    // ShouldSerializeValue is true when the property differs from its default,
                    // which marks a colour set on the control itself.
                    if (property.ShouldSerializeValue(this))
                    {
                        m_useCellBackColor = false;
                    }
                }
                property = TypeDescriptor.GetProperties(this)["ForeColor"];
                if (property != null)
                {
                    if (property.ShouldSerializeValue(this))
                    {
                        m_useCellForeColor = false;
                    }
                }
            }
            //try catch is added because CheckBox of membercontrolser was throwing an exception on some rare occasion
            try
            {
                // An ArgumentException raised while reading the style or setting a colour is
                // swallowed, which leaves the colours that were already in place.
                if (m_useCellBackColor) 
                {
                    // The cell's Normal-state display style supplies the colour. It is applied to
                    // the control and to both children, so none of them keeps a colour from a
                    // previously painted cell.
                    System.Drawing.Color cellBackColor = ((GridElementStyle)cell.GetDisplayVisualStyle(VisualGridElementState.Normal)).BackColor;    
                    this.BackColor = cellBackColor;
                    this.CheckBox.BackColor = cellBackColor;
                    this.DetailButton.BackColor = cellBackColor;
                }
                if (m_useCellForeColor) 
                {
                    // The button keeps its own foreground colour; only the control and the check
                    // box take the cell's foreground.
                    System.Drawing.Color cellForeColor = ((GridElementStyle)cell.GetDisplayVisualStyle(VisualGridElementState.Normal)).ForeColor;    
                    this.ForeColor = cellForeColor;
                    this.CheckBox.ForeColor = cellForeColor;
                }
            }
            catch(System.ArgumentException)
            {
            }
        }
        #endregion

        #region PRIVATE METHODS
        private void DetailButton_Click(object sender, System.EventArgs e)
        {
            // Raised with the cell from the last activation, which is null if the control was
            // never activated.
            if (ButtonPressed != null)
            {
                ButtonPressed(this.m_containerCell);
            }
        }

        private void CheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (CheckedChanged != null)
            {
                // Skipped while a value is being loaded, so only changes made while the flag is
                // clear reach subscribers.
                if (!this.m_IsPainting)
                {
                    bool CheckBoxStatus = CheckedChanged(this.m_containerCell, this.CheckBox.Checked);
                    // Setting Checked again re-enters this handler with the new state. Example:
                    // the user ticks the box and the subscriber returns false, so the box is
                    // unticked and the handler runs again with false. If the subscriber returns
                    // false again, the values match and the loop stops.
                    if (CheckBoxStatus != this.CheckBox.Checked)
                    {
                        this.CheckBox.Checked = CheckBoxStatus;
                    }
                }
            }
        }
        #endregion
    }
}
