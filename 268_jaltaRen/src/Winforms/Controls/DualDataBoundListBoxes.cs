/*
 * A user control that shows two multi-select list boxes, each bound to a DataView the caller
 * supplies, with two buttons between them that move the selected rows from one side to the other.
 * Callers must bind both sides with SetLeftListBoxDataBinding and SetRightListBoxDataBinding
 * before moving items, because a move writes into the view kept for the other side. A move copies
 * the matching columns into a new row of the destination table and then deletes the source rows.
 * Resize keeps the button panel centred and gives the two list panels equal width.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace jaltaRen.WinForms.Controls
{
	/// <summary>
	/// Summary description for Dual ListBoxes where the data is populated by a DataView
	/// </summary>

	public class DualDataBoundListBoxes : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Panel pnlLeft;
		private System.Windows.Forms.Panel pnlRight;
		private System.Windows.Forms.Button btnFromRightToLeft;
		private System.Windows.Forms.Button btnFromLeftToRight;
		private System.Windows.Forms.Panel pnlMiddle;
		private System.Windows.Forms.ListBox lstLeft;
		private System.Windows.Forms.ListBox lstRight;
		private System.Windows.Forms.Label lblLeftHeader;
		private System.Windows.Forms.Label lblRightHeader;		
		private System.Windows.Forms.PictureBox picLeft;
		private System.Windows.Forms.PictureBox picRight;
		private IContainer components;

		// Class Members
		private DataView	m_LeftListBoxDataSource;
		private DataView	m_RightListBoxDataSource;
		/// <summary>
		/// The header texts and images are kept here so the property getters return what was last
		/// set; each setter also pushes the value into its label or picture box.
		/// </summary>
		private string		m_LeftMessage;
		private string		m_RightMessage;
		private Image		m_LeftImage;
		private Image		m_RightImage;

		public DualDataBoundListBoxes()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DualDataBoundListBoxes));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.picLeft = new System.Windows.Forms.PictureBox();
			this.lblLeftHeader = new System.Windows.Forms.Label();
			this.lstLeft = new System.Windows.Forms.ListBox();
			this.pnlRight = new System.Windows.Forms.Panel();
			this.picRight = new System.Windows.Forms.PictureBox();
			this.lblRightHeader = new System.Windows.Forms.Label();
			this.lstRight = new System.Windows.Forms.ListBox();
			this.pnlMiddle = new System.Windows.Forms.Panel();
			this.btnFromRightToLeft = new System.Windows.Forms.Button();
			this.btnFromLeftToRight = new System.Windows.Forms.Button();
			this.pnlLeft.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.pnlMiddle.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1.ImageSize")));
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pnlLeft
			// 
			this.pnlLeft.AccessibleDescription = resources.GetString("pnlLeft.AccessibleDescription");
			this.pnlLeft.AccessibleName = resources.GetString("pnlLeft.AccessibleName");
			this.pnlLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlLeft.Anchor")));
			this.pnlLeft.AutoScroll = ((bool)(resources.GetObject("pnlLeft.AutoScroll")));
			this.pnlLeft.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlLeft.AutoScrollMargin")));
			this.pnlLeft.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlLeft.AutoScrollMinSize")));
			this.pnlLeft.BackColor = System.Drawing.SystemColors.Control;
			this.pnlLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlLeft.BackgroundImage")));
			this.pnlLeft.Controls.Add(this.picLeft);
			this.pnlLeft.Controls.Add(this.lblLeftHeader);
			this.pnlLeft.Controls.Add(this.lstLeft);
			this.pnlLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlLeft.Dock")));
			this.pnlLeft.Enabled = ((bool)(resources.GetObject("pnlLeft.Enabled")));
			this.pnlLeft.Font = ((System.Drawing.Font)(resources.GetObject("pnlLeft.Font")));
			this.pnlLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlLeft.ImeMode")));
			this.pnlLeft.Location = ((System.Drawing.Point)(resources.GetObject("pnlLeft.Location")));
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlLeft.RightToLeft")));
			this.pnlLeft.Size = ((System.Drawing.Size)(resources.GetObject("pnlLeft.Size")));
			this.pnlLeft.TabIndex = ((int)(resources.GetObject("pnlLeft.TabIndex")));
			this.pnlLeft.Text = resources.GetString("pnlLeft.Text");
			this.pnlLeft.Visible = ((bool)(resources.GetObject("pnlLeft.Visible")));
			// 
			// picLeft
			// 
			this.picLeft.AccessibleDescription = resources.GetString("picLeft.AccessibleDescription");
			this.picLeft.AccessibleName = resources.GetString("picLeft.AccessibleName");
			this.picLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picLeft.Anchor")));
			this.picLeft.BackColor = System.Drawing.Color.Transparent;
			this.picLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picLeft.BackgroundImage")));
			this.picLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picLeft.Dock")));
			this.picLeft.Enabled = ((bool)(resources.GetObject("picLeft.Enabled")));
			this.picLeft.Font = ((System.Drawing.Font)(resources.GetObject("picLeft.Font")));
			this.picLeft.Image = ((System.Drawing.Image)(resources.GetObject("picLeft.Image")));
			this.picLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picLeft.ImeMode")));
			this.picLeft.Location = ((System.Drawing.Point)(resources.GetObject("picLeft.Location")));
			this.picLeft.Name = "picLeft";
			this.picLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picLeft.RightToLeft")));
			this.picLeft.Size = ((System.Drawing.Size)(resources.GetObject("picLeft.Size")));
			this.picLeft.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picLeft.SizeMode")));
			this.picLeft.TabIndex = ((int)(resources.GetObject("picLeft.TabIndex")));
			this.picLeft.TabStop = false;
			this.picLeft.Text = resources.GetString("picLeft.Text");
			this.picLeft.Visible = ((bool)(resources.GetObject("picLeft.Visible")));
			// 
			// lblLeftHeader
			// 
			this.lblLeftHeader.AccessibleDescription = resources.GetString("lblLeftHeader.AccessibleDescription");
			this.lblLeftHeader.AccessibleName = resources.GetString("lblLeftHeader.AccessibleName");
			this.lblLeftHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLeftHeader.Anchor")));
			this.lblLeftHeader.AutoSize = ((bool)(resources.GetObject("lblLeftHeader.AutoSize")));
			this.lblLeftHeader.BackColor = System.Drawing.Color.Transparent;
			this.lblLeftHeader.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLeftHeader.Dock")));
			this.lblLeftHeader.Enabled = ((bool)(resources.GetObject("lblLeftHeader.Enabled")));
			this.lblLeftHeader.Font = ((System.Drawing.Font)(resources.GetObject("lblLeftHeader.Font")));
			this.lblLeftHeader.Image = ((System.Drawing.Image)(resources.GetObject("lblLeftHeader.Image")));
			this.lblLeftHeader.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLeftHeader.ImageAlign")));
			this.lblLeftHeader.ImageIndex = ((int)(resources.GetObject("lblLeftHeader.ImageIndex")));
			this.lblLeftHeader.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLeftHeader.ImeMode")));
			this.lblLeftHeader.Location = ((System.Drawing.Point)(resources.GetObject("lblLeftHeader.Location")));
			this.lblLeftHeader.Name = "lblLeftHeader";
			this.lblLeftHeader.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLeftHeader.RightToLeft")));
			this.lblLeftHeader.Size = ((System.Drawing.Size)(resources.GetObject("lblLeftHeader.Size")));
			this.lblLeftHeader.TabIndex = ((int)(resources.GetObject("lblLeftHeader.TabIndex")));
			this.lblLeftHeader.Text = resources.GetString("lblLeftHeader.Text");
			this.lblLeftHeader.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLeftHeader.TextAlign")));
			this.lblLeftHeader.Visible = ((bool)(resources.GetObject("lblLeftHeader.Visible")));
			// 
			// lstLeft
			// 
			this.lstLeft.AccessibleDescription = resources.GetString("lstLeft.AccessibleDescription");
			this.lstLeft.AccessibleName = resources.GetString("lstLeft.AccessibleName");
			this.lstLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lstLeft.Anchor")));
			this.lstLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lstLeft.BackgroundImage")));
			this.lstLeft.ColumnWidth = ((int)(resources.GetObject("lstLeft.ColumnWidth")));
			this.lstLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lstLeft.Dock")));
			this.lstLeft.Enabled = ((bool)(resources.GetObject("lstLeft.Enabled")));
			this.lstLeft.Font = ((System.Drawing.Font)(resources.GetObject("lstLeft.Font")));
			this.lstLeft.HorizontalExtent = ((int)(resources.GetObject("lstLeft.HorizontalExtent")));
			this.lstLeft.HorizontalScrollbar = ((bool)(resources.GetObject("lstLeft.HorizontalScrollbar")));
			this.lstLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lstLeft.ImeMode")));
			this.lstLeft.IntegralHeight = ((bool)(resources.GetObject("lstLeft.IntegralHeight")));
			this.lstLeft.ItemHeight = ((int)(resources.GetObject("lstLeft.ItemHeight")));
			this.lstLeft.Location = ((System.Drawing.Point)(resources.GetObject("lstLeft.Location")));
			this.lstLeft.Name = "lstLeft";
			this.lstLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lstLeft.RightToLeft")));
			this.lstLeft.ScrollAlwaysVisible = ((bool)(resources.GetObject("lstLeft.ScrollAlwaysVisible")));
			this.lstLeft.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstLeft.Size = ((System.Drawing.Size)(resources.GetObject("lstLeft.Size")));
			this.lstLeft.TabIndex = ((int)(resources.GetObject("lstLeft.TabIndex")));
			this.lstLeft.Visible = ((bool)(resources.GetObject("lstLeft.Visible")));
			// 
			// pnlRight
			// 
			this.pnlRight.AccessibleDescription = resources.GetString("pnlRight.AccessibleDescription");
			this.pnlRight.AccessibleName = resources.GetString("pnlRight.AccessibleName");
			this.pnlRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlRight.Anchor")));
			this.pnlRight.AutoScroll = ((bool)(resources.GetObject("pnlRight.AutoScroll")));
			this.pnlRight.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlRight.AutoScrollMargin")));
			this.pnlRight.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlRight.AutoScrollMinSize")));
			this.pnlRight.BackColor = System.Drawing.SystemColors.Control;
			this.pnlRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlRight.BackgroundImage")));
			this.pnlRight.Controls.Add(this.picRight);
			this.pnlRight.Controls.Add(this.lblRightHeader);
			this.pnlRight.Controls.Add(this.lstRight);
			this.pnlRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlRight.Dock")));
			this.pnlRight.Enabled = ((bool)(resources.GetObject("pnlRight.Enabled")));
			this.pnlRight.Font = ((System.Drawing.Font)(resources.GetObject("pnlRight.Font")));
			this.pnlRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlRight.ImeMode")));
			this.pnlRight.Location = ((System.Drawing.Point)(resources.GetObject("pnlRight.Location")));
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlRight.RightToLeft")));
			this.pnlRight.Size = ((System.Drawing.Size)(resources.GetObject("pnlRight.Size")));
			this.pnlRight.TabIndex = ((int)(resources.GetObject("pnlRight.TabIndex")));
			this.pnlRight.Text = resources.GetString("pnlRight.Text");
			this.pnlRight.Visible = ((bool)(resources.GetObject("pnlRight.Visible")));
			// 
			// picRight
			// 
			this.picRight.AccessibleDescription = resources.GetString("picRight.AccessibleDescription");
			this.picRight.AccessibleName = resources.GetString("picRight.AccessibleName");
			this.picRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picRight.Anchor")));
			this.picRight.BackColor = System.Drawing.Color.Transparent;
			this.picRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picRight.BackgroundImage")));
			this.picRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picRight.Dock")));
			this.picRight.Enabled = ((bool)(resources.GetObject("picRight.Enabled")));
			this.picRight.Font = ((System.Drawing.Font)(resources.GetObject("picRight.Font")));
			this.picRight.Image = ((System.Drawing.Image)(resources.GetObject("picRight.Image")));
			this.picRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picRight.ImeMode")));
			this.picRight.Location = ((System.Drawing.Point)(resources.GetObject("picRight.Location")));
			this.picRight.Name = "picRight";
			this.picRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picRight.RightToLeft")));
			this.picRight.Size = ((System.Drawing.Size)(resources.GetObject("picRight.Size")));
			this.picRight.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picRight.SizeMode")));
			this.picRight.TabIndex = ((int)(resources.GetObject("picRight.TabIndex")));
			this.picRight.TabStop = false;
			this.picRight.Text = resources.GetString("picRight.Text");
			this.picRight.Visible = ((bool)(resources.GetObject("picRight.Visible")));
			// 
			// lblRightHeader
			// 
			this.lblRightHeader.AccessibleDescription = resources.GetString("lblRightHeader.AccessibleDescription");
			this.lblRightHeader.AccessibleName = resources.GetString("lblRightHeader.AccessibleName");
			this.lblRightHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblRightHeader.Anchor")));
			this.lblRightHeader.AutoSize = ((bool)(resources.GetObject("lblRightHeader.AutoSize")));
			this.lblRightHeader.BackColor = System.Drawing.Color.Transparent;
			this.lblRightHeader.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblRightHeader.Dock")));
			this.lblRightHeader.Enabled = ((bool)(resources.GetObject("lblRightHeader.Enabled")));
			this.lblRightHeader.Font = ((System.Drawing.Font)(resources.GetObject("lblRightHeader.Font")));
			this.lblRightHeader.Image = ((System.Drawing.Image)(resources.GetObject("lblRightHeader.Image")));
			this.lblRightHeader.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblRightHeader.ImageAlign")));
			this.lblRightHeader.ImageIndex = ((int)(resources.GetObject("lblRightHeader.ImageIndex")));
			this.lblRightHeader.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblRightHeader.ImeMode")));
			this.lblRightHeader.Location = ((System.Drawing.Point)(resources.GetObject("lblRightHeader.Location")));
			this.lblRightHeader.Name = "lblRightHeader";
			this.lblRightHeader.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblRightHeader.RightToLeft")));
			this.lblRightHeader.Size = ((System.Drawing.Size)(resources.GetObject("lblRightHeader.Size")));
			this.lblRightHeader.TabIndex = ((int)(resources.GetObject("lblRightHeader.TabIndex")));
			this.lblRightHeader.Text = resources.GetString("lblRightHeader.Text");
			this.lblRightHeader.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblRightHeader.TextAlign")));
			this.lblRightHeader.Visible = ((bool)(resources.GetObject("lblRightHeader.Visible")));
			// 
			// lstRight
			// 
			this.lstRight.AccessibleDescription = resources.GetString("lstRight.AccessibleDescription");
			this.lstRight.AccessibleName = resources.GetString("lstRight.AccessibleName");
			this.lstRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lstRight.Anchor")));
			this.lstRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lstRight.BackgroundImage")));
			this.lstRight.ColumnWidth = ((int)(resources.GetObject("lstRight.ColumnWidth")));
			this.lstRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lstRight.Dock")));
			this.lstRight.Enabled = ((bool)(resources.GetObject("lstRight.Enabled")));
			this.lstRight.Font = ((System.Drawing.Font)(resources.GetObject("lstRight.Font")));
			this.lstRight.HorizontalExtent = ((int)(resources.GetObject("lstRight.HorizontalExtent")));
			this.lstRight.HorizontalScrollbar = ((bool)(resources.GetObject("lstRight.HorizontalScrollbar")));
			this.lstRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lstRight.ImeMode")));
			this.lstRight.IntegralHeight = ((bool)(resources.GetObject("lstRight.IntegralHeight")));
			this.lstRight.ItemHeight = ((int)(resources.GetObject("lstRight.ItemHeight")));
			this.lstRight.Location = ((System.Drawing.Point)(resources.GetObject("lstRight.Location")));
			this.lstRight.Name = "lstRight";
			this.lstRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lstRight.RightToLeft")));
			this.lstRight.ScrollAlwaysVisible = ((bool)(resources.GetObject("lstRight.ScrollAlwaysVisible")));
			this.lstRight.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstRight.Size = ((System.Drawing.Size)(resources.GetObject("lstRight.Size")));
			this.lstRight.TabIndex = ((int)(resources.GetObject("lstRight.TabIndex")));
			this.lstRight.Visible = ((bool)(resources.GetObject("lstRight.Visible")));
			// 
			// pnlMiddle
			// 
			this.pnlMiddle.AccessibleDescription = resources.GetString("pnlMiddle.AccessibleDescription");
			this.pnlMiddle.AccessibleName = resources.GetString("pnlMiddle.AccessibleName");
			this.pnlMiddle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlMiddle.Anchor")));
			this.pnlMiddle.AutoScroll = ((bool)(resources.GetObject("pnlMiddle.AutoScroll")));
			this.pnlMiddle.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlMiddle.AutoScrollMargin")));
			this.pnlMiddle.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlMiddle.AutoScrollMinSize")));
			this.pnlMiddle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlMiddle.BackgroundImage")));
			this.pnlMiddle.Controls.Add(this.btnFromRightToLeft);
			this.pnlMiddle.Controls.Add(this.btnFromLeftToRight);
			this.pnlMiddle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlMiddle.Dock")));
			this.pnlMiddle.Enabled = ((bool)(resources.GetObject("pnlMiddle.Enabled")));
			this.pnlMiddle.Font = ((System.Drawing.Font)(resources.GetObject("pnlMiddle.Font")));
			this.pnlMiddle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlMiddle.ImeMode")));
			this.pnlMiddle.Location = ((System.Drawing.Point)(resources.GetObject("pnlMiddle.Location")));
			this.pnlMiddle.Name = "pnlMiddle";
			this.pnlMiddle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlMiddle.RightToLeft")));
			this.pnlMiddle.Size = ((System.Drawing.Size)(resources.GetObject("pnlMiddle.Size")));
			this.pnlMiddle.TabIndex = ((int)(resources.GetObject("pnlMiddle.TabIndex")));
			this.pnlMiddle.Text = resources.GetString("pnlMiddle.Text");
			this.pnlMiddle.Visible = ((bool)(resources.GetObject("pnlMiddle.Visible")));
			// 
			// btnFromRightToLeft
			// 
			this.btnFromRightToLeft.AccessibleDescription = resources.GetString("btnFromRightToLeft.AccessibleDescription");
			this.btnFromRightToLeft.AccessibleName = resources.GetString("btnFromRightToLeft.AccessibleName");
			this.btnFromRightToLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnFromRightToLeft.Anchor")));
			this.btnFromRightToLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFromRightToLeft.BackgroundImage")));
			this.btnFromRightToLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnFromRightToLeft.Dock")));
			this.btnFromRightToLeft.Enabled = ((bool)(resources.GetObject("btnFromRightToLeft.Enabled")));
			this.btnFromRightToLeft.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnFromRightToLeft.FlatStyle")));
			this.btnFromRightToLeft.Font = ((System.Drawing.Font)(resources.GetObject("btnFromRightToLeft.Font")));
			this.btnFromRightToLeft.Image = ((System.Drawing.Image)(resources.GetObject("btnFromRightToLeft.Image")));
			this.btnFromRightToLeft.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnFromRightToLeft.ImageAlign")));
			this.btnFromRightToLeft.ImageIndex = ((int)(resources.GetObject("btnFromRightToLeft.ImageIndex")));
			this.btnFromRightToLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnFromRightToLeft.ImeMode")));
			this.btnFromRightToLeft.Location = ((System.Drawing.Point)(resources.GetObject("btnFromRightToLeft.Location")));
			this.btnFromRightToLeft.Name = "btnFromRightToLeft";
			this.btnFromRightToLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnFromRightToLeft.RightToLeft")));
			this.btnFromRightToLeft.Size = ((System.Drawing.Size)(resources.GetObject("btnFromRightToLeft.Size")));
			this.btnFromRightToLeft.TabIndex = ((int)(resources.GetObject("btnFromRightToLeft.TabIndex")));
			this.btnFromRightToLeft.Text = resources.GetString("btnFromRightToLeft.Text");
			this.btnFromRightToLeft.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnFromRightToLeft.TextAlign")));
			this.btnFromRightToLeft.Visible = ((bool)(resources.GetObject("btnFromRightToLeft.Visible")));
			this.btnFromRightToLeft.Click += new System.EventHandler(this.btnFromRightToLeft_Click);
			// 
			// btnFromLeftToRight
			// 
			this.btnFromLeftToRight.AccessibleDescription = resources.GetString("btnFromLeftToRight.AccessibleDescription");
			this.btnFromLeftToRight.AccessibleName = resources.GetString("btnFromLeftToRight.AccessibleName");
			this.btnFromLeftToRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnFromLeftToRight.Anchor")));
			this.btnFromLeftToRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFromLeftToRight.BackgroundImage")));
			this.btnFromLeftToRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnFromLeftToRight.Dock")));
			this.btnFromLeftToRight.Enabled = ((bool)(resources.GetObject("btnFromLeftToRight.Enabled")));
			this.btnFromLeftToRight.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnFromLeftToRight.FlatStyle")));
			this.btnFromLeftToRight.Font = ((System.Drawing.Font)(resources.GetObject("btnFromLeftToRight.Font")));
			this.btnFromLeftToRight.Image = ((System.Drawing.Image)(resources.GetObject("btnFromLeftToRight.Image")));
			this.btnFromLeftToRight.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnFromLeftToRight.ImageAlign")));
			this.btnFromLeftToRight.ImageIndex = ((int)(resources.GetObject("btnFromLeftToRight.ImageIndex")));
			this.btnFromLeftToRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnFromLeftToRight.ImeMode")));
			this.btnFromLeftToRight.Location = ((System.Drawing.Point)(resources.GetObject("btnFromLeftToRight.Location")));
			this.btnFromLeftToRight.Name = "btnFromLeftToRight";
			this.btnFromLeftToRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnFromLeftToRight.RightToLeft")));
			this.btnFromLeftToRight.Size = ((System.Drawing.Size)(resources.GetObject("btnFromLeftToRight.Size")));
			this.btnFromLeftToRight.TabIndex = ((int)(resources.GetObject("btnFromLeftToRight.TabIndex")));
			this.btnFromLeftToRight.Text = resources.GetString("btnFromLeftToRight.Text");
			this.btnFromLeftToRight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnFromLeftToRight.TextAlign")));
			this.btnFromLeftToRight.Visible = ((bool)(resources.GetObject("btnFromLeftToRight.Visible")));
			this.btnFromLeftToRight.Click += new System.EventHandler(this.btnFromLeftToRight_Click);
			// 
			// DualDataBoundListBoxes
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.pnlMiddle);
			this.Controls.Add(this.pnlRight);
			this.Controls.Add(this.pnlLeft);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "DualDataBoundListBoxes";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Resize += new System.EventHandler(this.DualDataBoundListBoxes_Resize);
			this.Load += new System.EventHandler(this.DualDataBoundListBoxes_Load);
			this.pnlLeft.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.pnlMiddle.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		#region EVENTS
		private void DualDataBoundListBoxes_Resize(object sender, System.EventArgs e)
		{
			// Integer division is used throughout. For Width 400 and a 40-wide middle panel, the
			// middle panel starts at 180, the left panel is 180 wide, and the right panel starts
			// at 220 and is 180 wide.
			pnlMiddle.Left = this.Width/2- pnlMiddle.Width/2;
			pnlLeft.Width = pnlMiddle.Left;
			pnlRight.Left = pnlLeft.Width + pnlMiddle.Width;
			pnlRight.Width = pnlLeft.Width;
		}

		private void DualDataBoundListBoxes_Load(object sender, System.EventArgs e)
		{

		}
	
		private void btnFromRightToLeft_Click(object sender, System.EventArgs e)
		{
			// The rows selected in the right list go into the view that backs the left list.
			MoveItems(this.lstRight, this.m_LeftListBoxDataSource);
		}

		private void btnFromLeftToRight_Click(object sender, System.EventArgs e)
		{
			MoveItems(this.lstLeft, this.m_RightListBoxDataSource);
		}
		#endregion

		/// <summary>
		/// Function to move selected items from one list box to the other
		/// </summary>
		private void MoveItems(ListBox lb, DataView destDataView)
		{
			// Source rows are collected here and deleted only after the copy loop, so deletions
			// cannot change the selection while it is still being iterated.
			ArrayList deleteItems = new ArrayList(lb.SelectedItems.Count);
			
			//move items
			//NOTE: We could do source & destination checking, but we 
			// don't seem to need it on this page
			for (int i = 0; i < lb.SelectedItems.Count; i++)
			{
				System.Data.DataRowView oldDataRowView = (System.Data.DataRowView)lb.SelectedItems[i];
				System.Data.DataRow newDataRow = destDataView.Table.NewRow();
				
				foreach (System.Data.DataColumn col in oldDataRowView.Row.Table.Columns)
				{
					// Only columns whose names exist in both tables are copied; any other
					// destination column keeps its default value.
					if (newDataRow.Table.Columns.Contains(col.ColumnName))
					{
						newDataRow[col.ColumnName] = oldDataRowView[col.ColumnName];
					}
				}
				
				// The row is added to the view's underlying table, so it shows in the destination
				// list only if it passes that view's filter.
				destDataView.Table.Rows.Add(newDataRow);

				//get a handle on the 'remove' item to pass to removal function
				deleteItems.Add(oldDataRowView);
				
			
			}
			
			//remove items from listboxes & datasources
			foreach (System.Data.DataRowView oldRow in deleteItems)
			{			
				// Delete marks the row as deleted, which drops it from its default view and so
				// from the bound source list.
				oldRow.Row.Delete();
			}
		

		}

		/// <summary>
		/// Function to restyle the Buttons, used for PSO
		/// </summary>
		/// <param name="bOn"></param>
		public void SetWebButtons(bool bOn)
		{
			// When the flag is false, both buttons go back to system colours; when it is true,
			// both get a blue background with white Tahoma text.
			if (!bOn)
			{
				this.btnFromLeftToRight.BackColor = System.Drawing.SystemColors.Control;
				this.btnFromLeftToRight.ForeColor = System.Drawing.SystemColors.ControlText;
				this.btnFromLeftToRight.Font = new Font("Microsoft Sans Serif",8.25F);

				this.btnFromRightToLeft.BackColor = System.Drawing.SystemColors.Control;
				this.btnFromRightToLeft.ForeColor = System.Drawing.SystemColors.ControlText;
				this.btnFromRightToLeft.Font = new Font("Microsoft Sans Serif",8.25F);
			}
			else
			{
				this.btnFromLeftToRight.BackColor = System.Drawing.Color.FromArgb(0,102,153);
				this.btnFromLeftToRight.ForeColor = System.Drawing.Color.White;
				this.btnFromLeftToRight.Font = new Font("Tahoma",8.25F);

				this.btnFromRightToLeft.BackColor = System.Drawing.Color.FromArgb(0,102,153);
				this.btnFromRightToLeft.ForeColor = System.Drawing.Color.White;
				this.btnFromRightToLeft.Font = new Font("Tahoma",8.25F);
			}

		}

		public void SetLeftListBoxDataBinding(DataView dv, string displayMember, string valueMember)
		{
			// The view is kept so MoveItems can use it as a destination. DisplayMember and
			// ValueMember are set before DataSource, so the binding uses them from the start.
			m_LeftListBoxDataSource = dv;
			this.lstLeft.DisplayMember = displayMember;
			this.lstLeft.ValueMember = valueMember;
			this.lstLeft.DataSource = m_LeftListBoxDataSource;
		}

		public void SetRightListBoxDataBinding(DataView dv, string displayMember, string valueMember)
		{
			m_RightListBoxDataSource = dv;
			this.lstRight.DisplayMember = displayMember;
			this.lstRight.ValueMember = valueMember;
			this.lstRight.DataSource = m_RightListBoxDataSource;
		}

		public void SetBackgroundColor(Color col)
		{
			this.BackColor = col;
			this.pnlLeft.BackColor = col;
			// The list boxes and buttons keep their own colours.
			this.pnlMiddle.BackColor = col;
			this.pnlRight.BackColor = col;
		}

		#region PROPERTIES
		public Image LeftImage
		{
			get {return m_LeftImage;} 
			set 
			{
				m_LeftImage = value;
				this.picLeft.Image = m_LeftImage;
			}
		}
		
		public Image RightImage
		{
			get {return m_RightImage;} 
			set 
			{
				m_RightImage = value;
				this.picRight.Image = m_RightImage;
			}
		}

		public string LeftMessage
		{
			get {return m_LeftMessage;} 
			set 
			{
				m_LeftMessage = value;
				this.lblLeftHeader.Text = m_LeftMessage;
			}
		}

		public string RightMessage
		{
			get {return m_RightMessage;} 
			set 
			{
				m_RightMessage = value;
				this.lblRightHeader.Text = m_RightMessage;
			}
		}

		/// <summary>
		/// This returns the same view that was passed in, so the caller sees rows that moves added
		/// or deleted through that view's table.
		/// </summary>
		public DataView LeftListBoxDataSource
		{
			get 
			{
				return m_LeftListBoxDataSource;
			}
		}
		
		public DataView RightListBoxDataSource
		{
			get 
			{
				return m_RightListBoxDataSource;
			}
		}
		#endregion

	}
}
