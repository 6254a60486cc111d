using System;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Utils;
using Xceed.Utils.Win32;
using System.Data;

namespace jaltaRen.WinForms.CustomControls
{
	/// <summary>
	/// Summary description for TextButtonControl.
	/// </summary>
	public class TextButtonControl : System.Windows.Forms.UserControl, ICellEditor, ICellViewer
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Flags for WM_PRINT: the control paints its non-client area, background, client area and
		/// child controls, including DetailButton, into the device context it is given.
		/// </summary>
		private const uint WM_PRINT = 0x0317;
		private const int PRF_NONCLIENT = 0x02;
		private const int PRF_CLIENT = 0x04;
		private const int PRF_ERASEBKGND = 0x08;
		private const int PRF_CHILDREN = 0x10;

		/// <summary>
		/// ResizeRedraw makes the Size set in PaintCellValue repaint the control at the new size.
		/// </summary>
		public TextButtonControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Starts empty rather than null, so GetControlValue and the Paint handler never see
			// null.
			m_conditionString = String.Empty;

			this.SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public System.Data.DataTable ConditionTable
		{
			get { return m_table; }
			set { m_table = value; }
		}

		#region ICellEditor Members

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        private System.Data.DataTable m_table;
        private Boolean m_ambientnessChecked;
        private string m_conditionString;
        private bool m_useCellBackColor = true;
        private bool m_useCellForeColor = true;
        private bool m_useCellFont = true;
        private DevExpress.XtraEditors.SimpleButton DetailButton;
        public event EventHandler ButtonPressed;


#region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TextButtonControl));
			this.DetailButton = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			// 
			// DetailButton
			// 
			this.DetailButton.AccessibleDescription = resources.GetString("DetailButton.AccessibleDescription");
			this.DetailButton.AccessibleName = resources.GetString("DetailButton.AccessibleName");
			this.DetailButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("DetailButton.Anchor")));
			this.DetailButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("DetailButton.BackgroundImage")));
			this.DetailButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("DetailButton.Dock")));
			this.DetailButton.Enabled = ((bool)(resources.GetObject("DetailButton.Enabled")));
			this.DetailButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("DetailButton.ImeMode")));
			this.DetailButton.Location = ((System.Drawing.Point)(resources.GetObject("DetailButton.Location")));
			this.DetailButton.Name = "DetailButton";
			this.DetailButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("DetailButton.RightToLeft")));
			this.DetailButton.Size = ((System.Drawing.Size)(resources.GetObject("DetailButton.Size")));
			this.DetailButton.TabIndex = ((int)(resources.GetObject("DetailButton.TabIndex")));
			this.DetailButton.Text = resources.GetString("DetailButton.Text");
			this.DetailButton.Visible = ((bool)(resources.GetObject("DetailButton.Visible")));
			this.DetailButton.Click += new System.EventHandler(this.DetailButton_Click);
			// 
			// TextButtonControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.DetailButton);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "TextButtonControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.TextButtonControl_Paint);
			this.ResumeLayout(false);

		}
#endregion

        public bool IsInputChar(char charCode)
        {
            return false;
        }

        /// <summary>
        /// Activates the control so it is ready for keyboard input.  Any initialization should
        /// occur here.
        /// </summary>
        public void ActivateControl(Cell cell)
        {
            ;
        }

        /// <summary>
        /// Returns the associated control object.
        /// </summary>
        public Control Control
        {
            get
            {
                return (Control)this;
            }
        }

        public bool IsActivationKey(Keys keyData)
        {
            return false;
        }

        /// <summary>
        /// Returns true, indicating that this control is completely handling it's border.  The
        /// border will be painted for us by the Grid prior to calling the PaintCellValue method.
        /// </summary>
        public bool InPlace
        {
            get
            {
                return true;
            }
        }

        public int GetFittedHeight(AutoHeightMode mode)
        {
            return Height;
        }

        /// <summary>
        /// Since out control wants to handle all of the click events on the cell, return true here.
        /// If we return false, then clicking the cell will initiate editing of the cell.
        /// </summary>
        public bool HandleActivationClick
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Null and DBNull both become an empty string. GetControlValue turns an empty string back
        /// into DBNull, so "" never survives a round trip.
        /// </summary>
        public void SetControlValue(object value, System.IFormatProvider customFormatProvider)
        {
            if((value == null) || (value.Equals(System.DBNull.Value)))
            {
                m_conditionString = String.Empty;
            }
            else
            {
                m_conditionString = value.ToString();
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
            object returnValue = System.DBNull.Value;

            if(!m_conditionString.Equals(String.Empty))
            {
                returnValue = m_conditionString;
            }

            return returnValue;
        }
        #endregion

        #region ICellViewer Members

        int ICellViewer.GetFittedHeight(Cell cell, AutoHeightMode mode)
        {
            return Height;
        }

        int ICellViewer.GetFittedWidth(Cell cell)
        {
            return 0;
        }

        /// <summary>
        /// One control instance draws many cells. For each cell it loads the value, takes the
        /// cell's size and style, renders itself into an off-screen bitmap and copies that bitmap
        /// onto the grid. Any exception on the way returns false. For example, a zero-width or
        /// zero-height display rectangle makes the Bitmap constructor throw.
        /// </summary>
        public bool PaintCellValue(GridPaintEventArgs e, Cell cell)
        {
            try
            {
                // The value and size must be set before WM_PRINT is sent, or the bitmap shows the
                // previous cell.
                this.SetControlValue(cell.Value, cell.FormatProvider);
                // Size the control.
                Size = e.DisplayRectangle.Size;
                // Apply the Cell style.
                ApplyCellStyle(cell);


                int bitmapWidth = e.DisplayRectangle.Width;
                int bitmapHeight = e.DisplayRectangle.Height;

                using(Bitmap buffer = new Bitmap(bitmapWidth, bitmapHeight))
                {
                    using(System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(buffer))
                    {
                        // Draw the control into the buffer.
                        IntPtr dc = graphics.GetHdc();
                        // The HDC is released in finally so the Graphics is not left locked if
                        // SendMessage throws. It must be released before the Graphics is disposed.
                        try
                        {
                            Messages.SendMessage(this.Handle, WM_PRINT, (int)dc, PRF_NONCLIENT | PRF_CLIENT | PRF_ERASEBKGND | PRF_CHILDREN);
                        }
                        finally
                        {
                            graphics.ReleaseHdc(dc);
                        }
                    }

                    // Draw the control buffer onto the Graphics object passed into the method.
                    e.Graphics.DrawImage(buffer, e.DisplayRectangle.Location);
                }
                return true;
            }
            catch(System.Exception)
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Accepts 8-4-4-4-12 hexadecimal digits, such as xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx. The
        /// opening and closing braces are each optional, and case is ignored.
        /// </summary>
        private static bool isValidGuid(string guid)
        {
            StringBuilder pattern = new StringBuilder() ;
            //Optional opening brace
            pattern.Append(@"^(\{){0,1}") ;
            //8 digits
            pattern.Append("[0-9a-fA-F]{8}") ;
            pattern.Append("\\-");
            //4 digits
            pattern.Append("[0-9a-fA-F]{4}") ;
            pattern.Append("\\-");
            //4 digits
            pattern.Append("[0-9a-fA-F]{4}");
            pattern.Append("\\-");
            //4 digits
            pattern.Append("[0-9a-fA-F]{4}");
            pattern.Append("\\-");
            //12 digits
            pattern.Append("[0-9a-fA-F]{12}");
            //Optional closing brace
            pattern.Append(@"(\}){0,1}$");
            return System.Text.RegularExpressions.Regex.IsMatch(guid , pattern.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        private void ApplyCellStyle(Cell cell)
        {
            // The check runs only on the first call. Once this method has copied a colour or font
            // from a cell, that property reports a value to serialize. Checking again would then
            // stop the control following the cell style.
            if(!m_ambientnessChecked)
            {
                m_ambientnessChecked = true;

                // Get the PropertyDescriptor for the BackColor property and see if it definitely
                // has a value to serialize.
                PropertyDescriptor propBackColor = TypeDescriptor.GetProperties(this)["BackColor"];
                if((propBackColor != null) && (propBackColor.ShouldSerializeValue(this)))
                {
                    // Something set our value, so we won't use the cell's value.
                    m_useCellBackColor = false;
                }

                PropertyDescriptor propForeColor = TypeDescriptor.GetProperties(this)["ForeColor"];
                if((propForeColor != null) && (propForeColor.ShouldSerializeValue(this)))
                {
                    m_useCellForeColor = false;
                }

                PropertyDescriptor propFont = TypeDescriptor.GetProperties(this)["Font"];
                if((propFont != null) && (propFont.ShouldSerializeValue(this)))
                {
                    m_useCellFont = false;
                }
            }

            // An ArgumentException from a rejected font or colour is swallowed, and the control
            // keeps its previous value.
            try
            {
                if((m_useCellFont) && (cell.Font != null))
                {
                    this.Font = cell.Font;
                }
            }
            catch (ArgumentException)
            {

            }

            try
            {
                if(m_useCellBackColor)
                {
                    Color backColor = cell.GetDisplayVisualStyle(VisualGridElementState.None).BackColor;
                    this.BackColor = backColor;
                    // The button gets the cell background too, so it blends into the cell.
                    this.DetailButton.BackColor = backColor;
                }
                if(m_useCellForeColor)
                {
                    this.ForeColor = cell.GetDisplayVisualStyle(VisualGridElementState.None).ForeColor;
                }
            }
            catch (ArgumentException)
            {;}
        }

        /// <summary>
        /// Draw the comparision string
        /// </summary>
        private void TextButtonControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The text rectangle is the clip rectangle moved down by one pixel. A value shaped
			// like a GUID is looked up by primary key in ConditionTable and its "Name" column is
			// drawn. That needs a set ConditionTable to have a primary key. Any other value, or a
			// value with no table or no matching row, is drawn as it is.
			using (System.Drawing.StringFormat tmpFormat = new System.Drawing.StringFormat())
			using (SolidBrush tmpBrush = new SolidBrush(this.ForeColor))
			{
			Rectangle tmpRect = e.ClipRectangle;
			tmpRect.Y += 1;
            if (isValidGuid(m_conditionString))
            {
                Guid myGuid = new Guid(m_conditionString);
                System.Data.DataRow ConditionDataRow = (m_table != null) ? m_table.Rows.Find(myGuid) : null;
                e.Graphics.DrawString((ConditionDataRow != null) ? ConditionDataRow["Name"].ToString() : m_conditionString, this.Font, tmpBrush, tmpRect, tmpFormat);
            }
            else
            {
                e.Graphics.DrawString(m_conditionString, this.Font, tmpBrush, tmpRect, tmpFormat);
            }
			}
        }

        /// <summary>
        /// Button Click Event
        /// </summary>
        private void DetailButton_Click(object sender, System.EventArgs e)
        {
            // The sender is this control, not DetailButton.
            if(ButtonPressed != null)
            {
                ButtonPressed(this, e);
            }
        }
    }
}
