/*
 * A WinForms user control that edits one Xceed VisualGridElementStyle held in m_style, and also
 * resizes the rows, the second fixed header row or the columns of a grid directly. Instances come
 * only from GetInstance, which stores the option type and grid, seeds the size spinners from the
 * grid, and attaches the spinner handlers after seeding so the seeding itself resizes nothing. The
 * color editors, font dialog, alignment combo and checkbox write into m_style or the panel and
 * then raise StyleUpdated, while the spinners write straight to the grid without raising it.
 * UpdateData copies m_style back into the editors whenever the control is entered or its
 * visibility changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid;

namespace jaltaRen.WinForms.Monitors
{   
	/// <summary>
	/// User control that edits the style of grid elements.
	/// </summary>
	public class Properties_RowOptions : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Enum which decides the type of row property
        /// </summary>
        public enum OptionType { Row, AltRow, Column } ;
		private System.Windows.Forms.NumericUpDown nuHeight;
		
		private System.Windows.Forms.Button btnFontChooser;
		private System.Windows.Forms.Label label4;
		private DevExpress.XtraEditors.ColorEdit ceBackground;
		private DevExpress.XtraEditors.ColorEdit ceForeground;
		private Xceed.Grid.GridControl m_monitorGrid;
		private System.Windows.Forms.FontDialog fontChooser;
		private System.Windows.Forms.ComboBox cboAlignmentSelection;
		/// <summary>
		/// Chooses what nuHeight_ValueChanged resizes; AltRow matches no case there, so height
		/// changes are ignored in that mode.
		/// </summary>
		private OptionType m_optionType;
		/// <summary>
		/// Style object the editors write into; GetInstance starts it as a new empty style and
		/// GridStyle can replace it.
		/// </summary>
		private Xceed.Grid.VisualGridElementStyle m_style;
		/// <summary>
		/// Public delegate field invoked by RaiseUpdate after color, font, alignment or checkbox
		/// changes, but never after width or height changes.
		/// </summary>
		public EventHandler StyleUpdated;
		private System.Windows.Forms.CheckBox btnEnabled;
		private System.Windows.Forms.Panel pnlGroup;
		private System.Windows.Forms.Label lblHeight;
		private System.Windows.Forms.Label lblFontType;
		private System.Windows.Forms.Label lblBackGround;
		private System.Windows.Forms.Label lblFontColor;
		private System.Windows.Forms.Label lblAlignment;
		private System.Windows.Forms.NumericUpDown nuWidth;
		private System.Windows.Forms.Label lblWidth;
		private System.ComponentModel.Container components;
	 
		/// <summary>
		/// Returns the same instance the editors modify, so callers see edits live; a newly set
		/// style appears in the editors only when UpdateData next runs.
		/// </summary>
		public Xceed.Grid.VisualGridElementStyle GridStyle
		{            
			get
			{
				return m_style;
			}
			set
			{
				m_style = value;
			}
		}

		/// <summary>
		/// Get and set the properties
		/// </summary>
        public bool AltEnabled
        {
            // Reads the panel state, which btnEnabled_CheckedChanged toggles, so it follows the
            // checkbox after user clicks.
            get { return pnlGroup.Enabled;} 
            set { SetAltEnabled(value); } 
        }
        public bool isChecked {
            get {return btnEnabled.Checked; }
            set {btnEnabled.Checked = value; }
        }
         
		/// <summary>
		/// Static menthod to return an instance of the class
		/// </summary>
		/// <param name="monitorGrid"></param>
		/// <param name="optionType"></param>
		/// <returns></returns>
        public static Properties_RowOptions GetInstance(Xceed.Grid.GridControl monitorGrid, OptionType optionType) 
        {
            // The constructor is private, so this factory is the only way to build the control.
            Properties_RowOptions instance = new Properties_RowOptions();
            instance.m_style = new Xceed.Grid.VisualGridElementStyle();
            instance.m_optionType = optionType;
            instance.m_monitorGrid = monitorGrid;
            switch(optionType)
            {
                case OptionType.AltRow:
                {
                    instance.SetAltEnabled(true);
                    break;
                }
                case OptionType.Column:
                {
                    instance.nuWidth.Visible = true;
                    instance.lblWidth.Visible = true;
                    // Column mode needs at least one column and two fixed header rows, and a width
                    // or height outside the spinners' 1..500 range makes the Value setter throw.
                    instance.nuWidth.Value = monitorGrid.Columns[0].Width;
                    instance.nuHeight.Value = monitorGrid.FixedHeaderRows[1].Height;
                    break;
                }
                case OptionType.Row:
                {
                    // Row mode needs at least one data row and seeds the spinner from the first
                    // row's height only.
                    instance.nuHeight.Value = ((Row)monitorGrid.DataRows[0]).Height;
                    break;
                }
            }
            // Attached only now, after the seeding above, so setting the initial Value does not
            // push sizes back onto the grid.
            instance.nuWidth.ValueChanged+=new EventHandler(instance.nuWidth_ValueChanged);
            instance.nuHeight.ValueChanged+=new EventHandler(instance.nuHeight_ValueChanged);
            return instance;
        }
		//Disaeble instance construction
		private Properties_RowOptions()
		{
			InitializeComponent();
			// Adds a drop-down button to each color editor.
			ceForeground.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]  {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			ceBackground.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]  {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		}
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
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Properties_RowOptions));
			this.nuHeight = new System.Windows.Forms.NumericUpDown();
			this.lblHeight = new System.Windows.Forms.Label();
			this.btnFontChooser = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.lblFontType = new System.Windows.Forms.Label();
			this.lblBackGround = new System.Windows.Forms.Label();
			this.lblFontColor = new System.Windows.Forms.Label();
			this.ceBackground = new DevExpress.XtraEditors.ColorEdit();
			this.ceForeground = new DevExpress.XtraEditors.ColorEdit();
			this.lblAlignment = new System.Windows.Forms.Label();
			this.cboAlignmentSelection = new System.Windows.Forms.ComboBox();
			this.nuWidth = new System.Windows.Forms.NumericUpDown();
			this.lblWidth = new System.Windows.Forms.Label();
			this.fontChooser = new System.Windows.Forms.FontDialog();
			this.btnEnabled = new System.Windows.Forms.CheckBox();
			this.pnlGroup = new System.Windows.Forms.Panel();
			this.pnlGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// nuHeight
			// 
			this.nuHeight.AccessibleDescription = resources.GetString("nuHeight.AccessibleDescription");
			this.nuHeight.AccessibleName = resources.GetString("nuHeight.AccessibleName");
			this.nuHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("nuHeight.Anchor")));
			this.nuHeight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("nuHeight.Dock")));
			this.nuHeight.Enabled = ((bool)(resources.GetObject("nuHeight.Enabled")));
			this.nuHeight.Font = ((System.Drawing.Font)(resources.GetObject("nuHeight.Font")));
			this.nuHeight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("nuHeight.ImeMode")));
			this.nuHeight.Location = ((System.Drawing.Point)(resources.GetObject("nuHeight.Location")));
			this.nuHeight.Maximum = new System.Decimal(new int[] {
																	 500,
																	 0,
																	 0,
																	 0});
			this.nuHeight.Minimum = new System.Decimal(new int[] {
																	 1,
																	 0,
																	 0,
																	 0});
			this.nuHeight.Name = "nuHeight";
			this.nuHeight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("nuHeight.RightToLeft")));
			this.nuHeight.Size = ((System.Drawing.Size)(resources.GetObject("nuHeight.Size")));
			this.nuHeight.TabIndex = ((int)(resources.GetObject("nuHeight.TabIndex")));
			this.nuHeight.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("nuHeight.TextAlign")));
			this.nuHeight.ThousandsSeparator = ((bool)(resources.GetObject("nuHeight.ThousandsSeparator")));
			this.nuHeight.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("nuHeight.UpDownAlign")));
			this.nuHeight.Value = new System.Decimal(new int[] {
																   50,
																   0,
																   0,
																   0});
			this.nuHeight.Visible = ((bool)(resources.GetObject("nuHeight.Visible")));
			// 
			// lblHeight
			// 
			this.lblHeight.AccessibleDescription = resources.GetString("lblHeight.AccessibleDescription");
			this.lblHeight.AccessibleName = resources.GetString("lblHeight.AccessibleName");
			this.lblHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHeight.Anchor")));
			this.lblHeight.AutoSize = ((bool)(resources.GetObject("lblHeight.AutoSize")));
			this.lblHeight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHeight.Dock")));
			this.lblHeight.Enabled = ((bool)(resources.GetObject("lblHeight.Enabled")));
			this.lblHeight.Font = ((System.Drawing.Font)(resources.GetObject("lblHeight.Font")));
			this.lblHeight.Image = ((System.Drawing.Image)(resources.GetObject("lblHeight.Image")));
			this.lblHeight.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHeight.ImageAlign")));
			this.lblHeight.ImageIndex = ((int)(resources.GetObject("lblHeight.ImageIndex")));
			this.lblHeight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHeight.ImeMode")));
			this.lblHeight.Location = ((System.Drawing.Point)(resources.GetObject("lblHeight.Location")));
			this.lblHeight.Name = "lblHeight";
			this.lblHeight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHeight.RightToLeft")));
			this.lblHeight.Size = ((System.Drawing.Size)(resources.GetObject("lblHeight.Size")));
			this.lblHeight.TabIndex = ((int)(resources.GetObject("lblHeight.TabIndex")));
			this.lblHeight.Text = resources.GetString("lblHeight.Text");
			this.lblHeight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHeight.TextAlign")));
			this.lblHeight.Visible = ((bool)(resources.GetObject("lblHeight.Visible")));
			// 
			// btnFontChooser
			// 
			this.btnFontChooser.AccessibleDescription = resources.GetString("btnFontChooser.AccessibleDescription");
			this.btnFontChooser.AccessibleName = resources.GetString("btnFontChooser.AccessibleName");
			this.btnFontChooser.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnFontChooser.Anchor")));
			this.btnFontChooser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFontChooser.BackgroundImage")));
			this.btnFontChooser.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnFontChooser.Dock")));
			this.btnFontChooser.Enabled = ((bool)(resources.GetObject("btnFontChooser.Enabled")));
			this.btnFontChooser.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnFontChooser.FlatStyle")));
			this.btnFontChooser.Font = ((System.Drawing.Font)(resources.GetObject("btnFontChooser.Font")));
			this.btnFontChooser.Image = ((System.Drawing.Image)(resources.GetObject("btnFontChooser.Image")));
			this.btnFontChooser.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnFontChooser.ImageAlign")));
			this.btnFontChooser.ImageIndex = ((int)(resources.GetObject("btnFontChooser.ImageIndex")));
			this.btnFontChooser.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnFontChooser.ImeMode")));
			this.btnFontChooser.Location = ((System.Drawing.Point)(resources.GetObject("btnFontChooser.Location")));
			this.btnFontChooser.Name = "btnFontChooser";
			this.btnFontChooser.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnFontChooser.RightToLeft")));
			this.btnFontChooser.Size = ((System.Drawing.Size)(resources.GetObject("btnFontChooser.Size")));
			this.btnFontChooser.TabIndex = ((int)(resources.GetObject("btnFontChooser.TabIndex")));
			this.btnFontChooser.Text = resources.GetString("btnFontChooser.Text");
			this.btnFontChooser.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnFontChooser.TextAlign")));
			this.btnFontChooser.Visible = ((bool)(resources.GetObject("btnFontChooser.Visible")));
			this.btnFontChooser.Click += new System.EventHandler(this.btnFontChooser_Click);
			// 
			// label4
			// 
			this.label4.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
			this.label4.AccessibleName = resources.GetString("label4.AccessibleName");
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor")));
			this.label4.AutoSize = ((bool)(resources.GetObject("label4.AutoSize")));
			this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label4.Dock")));
			this.label4.Enabled = ((bool)(resources.GetObject("label4.Enabled")));
			this.label4.Font = ((System.Drawing.Font)(resources.GetObject("label4.Font")));
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.ImageAlign")));
			this.label4.ImageIndex = ((int)(resources.GetObject("label4.ImageIndex")));
			this.label4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label4.ImeMode")));
			this.label4.Location = ((System.Drawing.Point)(resources.GetObject("label4.Location")));
			this.label4.Name = "label4";
			this.label4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label4.RightToLeft")));
			this.label4.Size = ((System.Drawing.Size)(resources.GetObject("label4.Size")));
			this.label4.TabIndex = ((int)(resources.GetObject("label4.TabIndex")));
			this.label4.Text = resources.GetString("label4.Text");
			this.label4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.TextAlign")));
			this.label4.Visible = ((bool)(resources.GetObject("label4.Visible")));
			// 
			// lblFontType
			// 
			this.lblFontType.AccessibleDescription = resources.GetString("lblFontType.AccessibleDescription");
			this.lblFontType.AccessibleName = resources.GetString("lblFontType.AccessibleName");
			this.lblFontType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblFontType.Anchor")));
			this.lblFontType.AutoSize = ((bool)(resources.GetObject("lblFontType.AutoSize")));
			this.lblFontType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblFontType.Dock")));
			this.lblFontType.Enabled = ((bool)(resources.GetObject("lblFontType.Enabled")));
			this.lblFontType.Font = ((System.Drawing.Font)(resources.GetObject("lblFontType.Font")));
			this.lblFontType.Image = ((System.Drawing.Image)(resources.GetObject("lblFontType.Image")));
			this.lblFontType.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFontType.ImageAlign")));
			this.lblFontType.ImageIndex = ((int)(resources.GetObject("lblFontType.ImageIndex")));
			this.lblFontType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblFontType.ImeMode")));
			this.lblFontType.Location = ((System.Drawing.Point)(resources.GetObject("lblFontType.Location")));
			this.lblFontType.Name = "lblFontType";
			this.lblFontType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblFontType.RightToLeft")));
			this.lblFontType.Size = ((System.Drawing.Size)(resources.GetObject("lblFontType.Size")));
			this.lblFontType.TabIndex = ((int)(resources.GetObject("lblFontType.TabIndex")));
			this.lblFontType.Text = resources.GetString("lblFontType.Text");
			this.lblFontType.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFontType.TextAlign")));
			this.lblFontType.Visible = ((bool)(resources.GetObject("lblFontType.Visible")));
			// 
			// lblBackGround
			// 
			this.lblBackGround.AccessibleDescription = resources.GetString("lblBackGround.AccessibleDescription");
			this.lblBackGround.AccessibleName = resources.GetString("lblBackGround.AccessibleName");
			this.lblBackGround.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBackGround.Anchor")));
			this.lblBackGround.AutoSize = ((bool)(resources.GetObject("lblBackGround.AutoSize")));
			this.lblBackGround.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBackGround.Dock")));
			this.lblBackGround.Enabled = ((bool)(resources.GetObject("lblBackGround.Enabled")));
			this.lblBackGround.Font = ((System.Drawing.Font)(resources.GetObject("lblBackGround.Font")));
			this.lblBackGround.Image = ((System.Drawing.Image)(resources.GetObject("lblBackGround.Image")));
			this.lblBackGround.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBackGround.ImageAlign")));
			this.lblBackGround.ImageIndex = ((int)(resources.GetObject("lblBackGround.ImageIndex")));
			this.lblBackGround.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBackGround.ImeMode")));
			this.lblBackGround.Location = ((System.Drawing.Point)(resources.GetObject("lblBackGround.Location")));
			this.lblBackGround.Name = "lblBackGround";
			this.lblBackGround.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBackGround.RightToLeft")));
			this.lblBackGround.Size = ((System.Drawing.Size)(resources.GetObject("lblBackGround.Size")));
			this.lblBackGround.TabIndex = ((int)(resources.GetObject("lblBackGround.TabIndex")));
			this.lblBackGround.Text = resources.GetString("lblBackGround.Text");
			this.lblBackGround.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBackGround.TextAlign")));
			this.lblBackGround.Visible = ((bool)(resources.GetObject("lblBackGround.Visible")));
			// 
			// lblFontColor
			// 
			this.lblFontColor.AccessibleDescription = resources.GetString("lblFontColor.AccessibleDescription");
			this.lblFontColor.AccessibleName = resources.GetString("lblFontColor.AccessibleName");
			this.lblFontColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblFontColor.Anchor")));
			this.lblFontColor.AutoSize = ((bool)(resources.GetObject("lblFontColor.AutoSize")));
			this.lblFontColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblFontColor.Dock")));
			this.lblFontColor.Enabled = ((bool)(resources.GetObject("lblFontColor.Enabled")));
			this.lblFontColor.Font = ((System.Drawing.Font)(resources.GetObject("lblFontColor.Font")));
			this.lblFontColor.Image = ((System.Drawing.Image)(resources.GetObject("lblFontColor.Image")));
			this.lblFontColor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFontColor.ImageAlign")));
			this.lblFontColor.ImageIndex = ((int)(resources.GetObject("lblFontColor.ImageIndex")));
			this.lblFontColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblFontColor.ImeMode")));
			this.lblFontColor.Location = ((System.Drawing.Point)(resources.GetObject("lblFontColor.Location")));
			this.lblFontColor.Name = "lblFontColor";
			this.lblFontColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblFontColor.RightToLeft")));
			this.lblFontColor.Size = ((System.Drawing.Size)(resources.GetObject("lblFontColor.Size")));
			this.lblFontColor.TabIndex = ((int)(resources.GetObject("lblFontColor.TabIndex")));
			this.lblFontColor.Text = resources.GetString("lblFontColor.Text");
			this.lblFontColor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFontColor.TextAlign")));
			this.lblFontColor.Visible = ((bool)(resources.GetObject("lblFontColor.Visible")));
			// 
			// ceBackground
			// 
			this.ceBackground.AccessibleDescription = resources.GetString("ceBackground.AccessibleDescription");
			this.ceBackground.AccessibleName = resources.GetString("ceBackground.AccessibleName");
			this.ceBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ceBackground.Anchor")));
			this.ceBackground.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ceBackground.BackgroundImage")));
			this.ceBackground.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ceBackground.Dock")));
			this.ceBackground.EditValue = resources.GetObject("ceBackground.EditValue");
			this.ceBackground.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ceBackground.ImeMode")));
			this.ceBackground.Location = ((System.Drawing.Point)(resources.GetObject("ceBackground.Location")));
			this.ceBackground.Name = "ceBackground";
			this.ceBackground.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("ceBackground.Properties.MaskData.BeepOnError")));
			this.ceBackground.Properties.Mask.PlaceHolder = resources.GetString("ceBackground.Properties.MaskData.Blank")[0];
			this.ceBackground.Properties.Mask.EditMask = resources.GetString("ceBackground.Properties.MaskData.EditMask");
			this.ceBackground.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("ceBackground.Properties.MaskData.IgnoreMaskBlank")));
			this.ceBackground.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("ceBackground.Properties.MaskData.MaskType")));
			this.ceBackground.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("ceBackground.Properties.MaskData.SaveLiteral")));
			this.ceBackground.Properties.NullText = resources.GetString("ceBackground.Properties.NullText");
			this.ceBackground.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ceBackground.RightToLeft")));
			this.ceBackground.Size = ((System.Drawing.Size)(resources.GetObject("ceBackground.Size")));
			this.ceBackground.TabIndex = ((int)(resources.GetObject("ceBackground.TabIndex")));
			this.ceBackground.Visible = ((bool)(resources.GetObject("ceBackground.Visible")));
			this.ceBackground.EditValueChanged += new System.EventHandler(this.ceBackground_EditValueChanged);
			// 
			// ceForeground
			// 
			this.ceForeground.AccessibleDescription = resources.GetString("ceForeground.AccessibleDescription");
			this.ceForeground.AccessibleName = resources.GetString("ceForeground.AccessibleName");
			this.ceForeground.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ceForeground.Anchor")));
			this.ceForeground.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ceForeground.BackgroundImage")));
			this.ceForeground.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ceForeground.Dock")));
			this.ceForeground.EditValue = resources.GetObject("ceForeground.EditValue");
			this.ceForeground.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ceForeground.ImeMode")));
			this.ceForeground.Location = ((System.Drawing.Point)(resources.GetObject("ceForeground.Location")));
			this.ceForeground.Name = "ceForeground";
			this.ceForeground.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("ceForeground.Properties.MaskData.BeepOnError")));
			this.ceForeground.Properties.Mask.PlaceHolder = resources.GetString("ceForeground.Properties.MaskData.Blank")[0];
			this.ceForeground.Properties.Mask.EditMask = resources.GetString("ceForeground.Properties.MaskData.EditMask");
			this.ceForeground.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("ceForeground.Properties.MaskData.IgnoreMaskBlank")));
			this.ceForeground.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("ceForeground.Properties.MaskData.MaskType")));
			this.ceForeground.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("ceForeground.Properties.MaskData.SaveLiteral")));
			this.ceForeground.Properties.NullText = resources.GetString("ceForeground.Properties.NullText");
			this.ceForeground.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ceForeground.RightToLeft")));
			this.ceForeground.Size = ((System.Drawing.Size)(resources.GetObject("ceForeground.Size")));
			this.ceForeground.TabIndex = ((int)(resources.GetObject("ceForeground.TabIndex")));
			this.ceForeground.Visible = ((bool)(resources.GetObject("ceForeground.Visible")));
			this.ceForeground.EditValueChanged += new System.EventHandler(this.ceForeground_EditValueChanged);
			// 
			// lblAlignment
			// 
			this.lblAlignment.AccessibleDescription = resources.GetString("lblAlignment.AccessibleDescription");
			this.lblAlignment.AccessibleName = resources.GetString("lblAlignment.AccessibleName");
			this.lblAlignment.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAlignment.Anchor")));
			this.lblAlignment.AutoSize = ((bool)(resources.GetObject("lblAlignment.AutoSize")));
			this.lblAlignment.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAlignment.Dock")));
			this.lblAlignment.Enabled = ((bool)(resources.GetObject("lblAlignment.Enabled")));
			this.lblAlignment.Font = ((System.Drawing.Font)(resources.GetObject("lblAlignment.Font")));
			this.lblAlignment.Image = ((System.Drawing.Image)(resources.GetObject("lblAlignment.Image")));
			this.lblAlignment.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAlignment.ImageAlign")));
			this.lblAlignment.ImageIndex = ((int)(resources.GetObject("lblAlignment.ImageIndex")));
			this.lblAlignment.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAlignment.ImeMode")));
			this.lblAlignment.Location = ((System.Drawing.Point)(resources.GetObject("lblAlignment.Location")));
			this.lblAlignment.Name = "lblAlignment";
			this.lblAlignment.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAlignment.RightToLeft")));
			this.lblAlignment.Size = ((System.Drawing.Size)(resources.GetObject("lblAlignment.Size")));
			this.lblAlignment.TabIndex = ((int)(resources.GetObject("lblAlignment.TabIndex")));
			this.lblAlignment.Text = resources.GetString("lblAlignment.Text");
			this.lblAlignment.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAlignment.TextAlign")));
			this.lblAlignment.Visible = ((bool)(resources.GetObject("lblAlignment.Visible")));
			// 
			// cboAlignmentSelection
			// 
			this.cboAlignmentSelection.AccessibleDescription = resources.GetString("cboAlignmentSelection.AccessibleDescription");
			this.cboAlignmentSelection.AccessibleName = resources.GetString("cboAlignmentSelection.AccessibleName");
			this.cboAlignmentSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboAlignmentSelection.Anchor")));
			this.cboAlignmentSelection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboAlignmentSelection.BackgroundImage")));
			this.cboAlignmentSelection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboAlignmentSelection.Dock")));
			this.cboAlignmentSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAlignmentSelection.Enabled = ((bool)(resources.GetObject("cboAlignmentSelection.Enabled")));
			this.cboAlignmentSelection.Font = ((System.Drawing.Font)(resources.GetObject("cboAlignmentSelection.Font")));
			this.cboAlignmentSelection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboAlignmentSelection.ImeMode")));
			this.cboAlignmentSelection.IntegralHeight = ((bool)(resources.GetObject("cboAlignmentSelection.IntegralHeight")));
			this.cboAlignmentSelection.ItemHeight = ((int)(resources.GetObject("cboAlignmentSelection.ItemHeight")));
			this.cboAlignmentSelection.Items.AddRange(new object[] {
																	   resources.GetString("cboAlignmentSelection.Items"),
																	   resources.GetString("cboAlignmentSelection.Items1"),
																	   resources.GetString("cboAlignmentSelection.Items2")});
			this.cboAlignmentSelection.Location = ((System.Drawing.Point)(resources.GetObject("cboAlignmentSelection.Location")));
			this.cboAlignmentSelection.MaxDropDownItems = ((int)(resources.GetObject("cboAlignmentSelection.MaxDropDownItems")));
			this.cboAlignmentSelection.MaxLength = ((int)(resources.GetObject("cboAlignmentSelection.MaxLength")));
			this.cboAlignmentSelection.Name = "cboAlignmentSelection";
			this.cboAlignmentSelection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboAlignmentSelection.RightToLeft")));
			this.cboAlignmentSelection.Size = ((System.Drawing.Size)(resources.GetObject("cboAlignmentSelection.Size")));
			this.cboAlignmentSelection.TabIndex = ((int)(resources.GetObject("cboAlignmentSelection.TabIndex")));
			this.cboAlignmentSelection.Text = resources.GetString("cboAlignmentSelection.Text");
			this.cboAlignmentSelection.Visible = ((bool)(resources.GetObject("cboAlignmentSelection.Visible")));
			this.cboAlignmentSelection.SelectedIndexChanged += new System.EventHandler(this.cboAlignmentSelection_SelectedIndexChanged);
			// 
			// nuWidth
			// 
			this.nuWidth.AccessibleDescription = resources.GetString("nuWidth.AccessibleDescription");
			this.nuWidth.AccessibleName = resources.GetString("nuWidth.AccessibleName");
			this.nuWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("nuWidth.Anchor")));
			this.nuWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("nuWidth.Dock")));
			this.nuWidth.Enabled = ((bool)(resources.GetObject("nuWidth.Enabled")));
			this.nuWidth.Font = ((System.Drawing.Font)(resources.GetObject("nuWidth.Font")));
			this.nuWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("nuWidth.ImeMode")));
			this.nuWidth.Location = ((System.Drawing.Point)(resources.GetObject("nuWidth.Location")));
			this.nuWidth.Maximum = new System.Decimal(new int[] {
																	500,
																	0,
																	0,
																	0});
			this.nuWidth.Minimum = new System.Decimal(new int[] {
																	1,
																	0,
																	0,
																	0});
			this.nuWidth.Name = "nuWidth";
			this.nuWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("nuWidth.RightToLeft")));
			this.nuWidth.Size = ((System.Drawing.Size)(resources.GetObject("nuWidth.Size")));
			this.nuWidth.TabIndex = ((int)(resources.GetObject("nuWidth.TabIndex")));
			this.nuWidth.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("nuWidth.TextAlign")));
			this.nuWidth.ThousandsSeparator = ((bool)(resources.GetObject("nuWidth.ThousandsSeparator")));
			this.nuWidth.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("nuWidth.UpDownAlign")));
			this.nuWidth.Value = new System.Decimal(new int[] {
																  50,
																  0,
																  0,
																  0});
			this.nuWidth.Visible = ((bool)(resources.GetObject("nuWidth.Visible")));
			// 
			// lblWidth
			// 
			this.lblWidth.AccessibleDescription = resources.GetString("lblWidth.AccessibleDescription");
			this.lblWidth.AccessibleName = resources.GetString("lblWidth.AccessibleName");
			this.lblWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblWidth.Anchor")));
			this.lblWidth.AutoSize = ((bool)(resources.GetObject("lblWidth.AutoSize")));
			this.lblWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblWidth.Dock")));
			this.lblWidth.Enabled = ((bool)(resources.GetObject("lblWidth.Enabled")));
			this.lblWidth.Font = ((System.Drawing.Font)(resources.GetObject("lblWidth.Font")));
			this.lblWidth.Image = ((System.Drawing.Image)(resources.GetObject("lblWidth.Image")));
			this.lblWidth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWidth.ImageAlign")));
			this.lblWidth.ImageIndex = ((int)(resources.GetObject("lblWidth.ImageIndex")));
			this.lblWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblWidth.ImeMode")));
			this.lblWidth.Location = ((System.Drawing.Point)(resources.GetObject("lblWidth.Location")));
			this.lblWidth.Name = "lblWidth";
			this.lblWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblWidth.RightToLeft")));
			this.lblWidth.Size = ((System.Drawing.Size)(resources.GetObject("lblWidth.Size")));
			this.lblWidth.TabIndex = ((int)(resources.GetObject("lblWidth.TabIndex")));
			this.lblWidth.Text = resources.GetString("lblWidth.Text");
			this.lblWidth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWidth.TextAlign")));
			this.lblWidth.Visible = ((bool)(resources.GetObject("lblWidth.Visible")));
			// 
			// btnEnabled
			// 
			this.btnEnabled.AccessibleDescription = resources.GetString("btnEnabled.AccessibleDescription");
			this.btnEnabled.AccessibleName = resources.GetString("btnEnabled.AccessibleName");
			this.btnEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnEnabled.Anchor")));
			this.btnEnabled.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("btnEnabled.Appearance")));
			this.btnEnabled.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEnabled.BackgroundImage")));
			this.btnEnabled.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnEnabled.CheckAlign")));
			this.btnEnabled.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnEnabled.Dock")));
			this.btnEnabled.Enabled = ((bool)(resources.GetObject("btnEnabled.Enabled")));
			this.btnEnabled.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnEnabled.FlatStyle")));
			this.btnEnabled.Font = ((System.Drawing.Font)(resources.GetObject("btnEnabled.Font")));
			this.btnEnabled.Image = ((System.Drawing.Image)(resources.GetObject("btnEnabled.Image")));
			this.btnEnabled.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnEnabled.ImageAlign")));
			this.btnEnabled.ImageIndex = ((int)(resources.GetObject("btnEnabled.ImageIndex")));
			this.btnEnabled.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnEnabled.ImeMode")));
			this.btnEnabled.Location = ((System.Drawing.Point)(resources.GetObject("btnEnabled.Location")));
			this.btnEnabled.Name = "btnEnabled";
			this.btnEnabled.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnEnabled.RightToLeft")));
			this.btnEnabled.Size = ((System.Drawing.Size)(resources.GetObject("btnEnabled.Size")));
			this.btnEnabled.TabIndex = ((int)(resources.GetObject("btnEnabled.TabIndex")));
			this.btnEnabled.Text = resources.GetString("btnEnabled.Text");
			this.btnEnabled.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnEnabled.TextAlign")));
			this.btnEnabled.Visible = ((bool)(resources.GetObject("btnEnabled.Visible")));
			this.btnEnabled.CheckedChanged += new System.EventHandler(this.btnEnabled_CheckedChanged);
			// 
			// pnlGroup
			// 
			this.pnlGroup.AccessibleDescription = resources.GetString("pnlGroup.AccessibleDescription");
			this.pnlGroup.AccessibleName = resources.GetString("pnlGroup.AccessibleName");
			this.pnlGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlGroup.Anchor")));
			this.pnlGroup.AutoScroll = ((bool)(resources.GetObject("pnlGroup.AutoScroll")));
			this.pnlGroup.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlGroup.AutoScrollMargin")));
			this.pnlGroup.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlGroup.AutoScrollMinSize")));
			this.pnlGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlGroup.BackgroundImage")));
			this.pnlGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.label4,
																				   this.lblHeight,
																				   this.lblFontType,
																				   this.lblWidth,
																				   this.ceBackground,
																				   this.ceForeground,
																				   this.lblAlignment,
																				   this.btnFontChooser,
																				   this.lblFontColor,
																				   this.nuHeight,
																				   this.lblBackGround,
																				   this.cboAlignmentSelection,
																				   this.nuWidth});
			this.pnlGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlGroup.Dock")));
			this.pnlGroup.Enabled = ((bool)(resources.GetObject("pnlGroup.Enabled")));
			this.pnlGroup.Font = ((System.Drawing.Font)(resources.GetObject("pnlGroup.Font")));
			this.pnlGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlGroup.ImeMode")));
			this.pnlGroup.Location = ((System.Drawing.Point)(resources.GetObject("pnlGroup.Location")));
			this.pnlGroup.Name = "pnlGroup";
			this.pnlGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlGroup.RightToLeft")));
			this.pnlGroup.Size = ((System.Drawing.Size)(resources.GetObject("pnlGroup.Size")));
			this.pnlGroup.TabIndex = ((int)(resources.GetObject("pnlGroup.TabIndex")));
			this.pnlGroup.Text = resources.GetString("pnlGroup.Text");
			this.pnlGroup.Visible = ((bool)(resources.GetObject("pnlGroup.Visible")));
			// 
			// Properties_RowOptions
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlGroup,
																		  this.btnEnabled});
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "Properties_RowOptions";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.VisibleChanged += new System.EventHandler(this.UpdateData);
			this.Load += new System.EventHandler(this.Properties_RowOptions_Load);
			this.Enter += new System.EventHandler(this.UpdateData);
			this.pnlGroup.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Update the data on the GUI
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void UpdateData(object sender, EventArgs e)
		{
			// Setting these editors can fire their EditValueChanged handlers, which write the same
			// colors back into m_style and raise StyleUpdated.
			ceBackground.Color = m_style.BackColor;
			ceForeground.Color = m_style.ForeColor;
			if(m_style.Font != null)
			{
				label4.Text = m_style.Font.Name;
			}
			else
			{
				// With no font set, the label falls back to its resource text.
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Properties_RowOptions));
				label4.Text = resources.GetString("label4.Text");
			}
			setAlignmentProperty(m_style.HorizontalAlignment);
			fontChooser.Font = m_style.Font;
		}
		/// <summary>
		/// Determine if the properties are for the alternating row mode
		/// </summary>
		/// <param name="enabled"></param>
		private void SetAltEnabled(bool enabled)
		{			
			// When enabled, the panel is shifted down 20 pixels; when disabled it returns to the
			// top.
			if( enabled)
				pnlGroup.Location = new System.Drawing.Point(0,20);
			else
				pnlGroup.Location = new System.Drawing.Point(0,0);
			// Setting Checked can fire btnEnabled_CheckedChanged, which toggles the panel, so the
			// panel state is assigned explicitly afterward to end up matching enabled.
			btnEnabled.Checked = enabled;
			pnlGroup.Enabled = enabled; 
			// Size controls are only hidden here; passing false does not show them again.
			if(enabled)
			{
				lblHeight.Visible = false ;
				lblWidth.Visible = false;
				nuHeight.Visible = false;
				nuWidth.Visible = false;
			}
		}
		private void ceBackground_EditValueChanged(object sender, System.EventArgs e)
		{
			m_style.BackColor  = ceBackground.Color;
			RaiseUpdate();
		}

		private void ceForeground_EditValueChanged(object sender, System.EventArgs e)
		{
			m_style.ForeColor= ceForeground.Color;
			RaiseUpdate();
		}

		private void btnFontChooser_Click(object sender, System.EventArgs e)
		{
			// The style changes only when the dialog closes with OK.
			if(fontChooser.ShowDialog() == DialogResult.OK)
			{
				fontChooser_Apply(fontChooser, EventArgs.Empty);
			}
		}

		private void fontChooser_Apply(object sender, System.EventArgs e)
		{
			m_style.Font = fontChooser.Font;
			label4.Text = m_style.Font.Name;
			RaiseUpdate();
		}

		private void Properties_RowOptions_Load(object sender, System.EventArgs e)
		{

		}
		private Xceed.Grid.HorizontalAlignment  GetAlignment()
		{
			// Maps combo index 0, 1 and 2 to Left, Center and Right; no selection (index -1)
			// yields Default.
			Xceed.Grid.HorizontalAlignment align = Xceed.Grid.HorizontalAlignment.Default;
			switch (cboAlignmentSelection.SelectedIndex)
			{
				case 0:
				{
					align = Xceed.Grid.HorizontalAlignment.Left;
					break;
				}
				case 1:
				{
					align = Xceed.Grid.HorizontalAlignment.Center;
					break;
				}
				case 2:
				{
					align = Xceed.Grid.HorizontalAlignment.Right;
					break;
				}
			}
			return align;
		}
		private void cboAlignmentSelection_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Xceed.Grid.HorizontalAlignment align = GetAlignment();
			m_style.HorizontalAlignment  = align;
			RaiseUpdate();
		}
		/// <summary>
		/// This changes the rowheight property to the
		/// value currently indicated by the nuHeight Numeric Up Down
		/// control.
		/// This method is called when the value of nuHeight
		/// is changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void nuHeight_ValueChanged(object sender, System.EventArgs e) 
        {
            switch(m_optionType)
            {
                case OptionType.Row:
                {
                    // Every data row gets the same height, e.g. a spinner value of 30 sets each
                    // row to 30.
                    for (int counter = 0; counter < m_monitorGrid.DataRows.Count ; counter++)
                        m_monitorGrid.DataRows[counter].Height = (int) nuHeight.Value;
                    break;
                }
                case OptionType.Column:
                {
                    m_monitorGrid.FixedHeaderRows[1].Height = (int) nuHeight.Value;
                    break;                       
                }
            }
        }

		private void setAlignmentProperty(Xceed.Grid.HorizontalAlignment align)
		{
			switch(align)
			{				
				case Xceed.Grid.HorizontalAlignment.Left:
				{
					cboAlignmentSelection.SelectedIndex = 0;
					break;
				}
				case Xceed.Grid.HorizontalAlignment.Center:
				{
					cboAlignmentSelection.SelectedIndex = 1;
					break;
				}
				case Xceed.Grid.HorizontalAlignment.Right:
				{
					cboAlignmentSelection.SelectedIndex = 2;
					break;
				}
				// Default and any other alignment show as index 0, so if the index changes here,
				// the combo handler stores Left in m_style.
				default:
				{
					cboAlignmentSelection.SelectedIndex = 0;
					break;
				}
			}

		}

		private void btnEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			// Toggles instead of copying Checked, so it stays correct only while panel and
			// checkbox start in step, as SetAltEnabled arranges.
			pnlGroup.Enabled = !pnlGroup.Enabled;
			RaiseUpdate();
		}
		private void RaiseUpdate()
		{
			// Skips the call when nobody has subscribed.
			if(StyleUpdated != null)			
			{
				StyleUpdated(this, EventArgs.Empty);
			}
		}

		private void nuWidth_ValueChanged(object sender, System.EventArgs e)
		{
			// Applies the width to each visible column; a column whose width assignment throws is
			// skipped so the rest still update.
			for (int index = 0; index < m_monitorGrid.Columns.Count; index++)
			{					 
				if(m_monitorGrid.Columns[index].Visible == true )
				{
					try
					{
						m_monitorGrid.Columns[index].Width =  (int) nuWidth.Value;
					}
					catch
					{
					}
				}
			}	
		}
	}
}
