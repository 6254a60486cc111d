using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
namespace jaltaRen.WinForms.Controls
{
	public class ApplicationInfo : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListView listView_References;
		private System.Windows.Forms.ColumnHeader columnHeader_Reference;
		private System.Windows.Forms.ColumnHeader columnHeader_Version;
		private System.Windows.Forms.Label label_AppName_Title;
		private System.Windows.Forms.Label label_Company_Title;
		private System.Windows.Forms.Label label_Copyright_Title;
		private System.Windows.Forms.Label label_Version_Title;
		private System.Windows.Forms.Label label_Product_Title;
		private System.Windows.Forms.Label label_AppName;
		private System.Windows.Forms.Label label_Version;
		private System.Windows.Forms.Label label_Company;
		private System.Windows.Forms.Label label_Copyright;
		private System.Windows.Forms.Label label_Product;
		private System.Windows.Forms.Label label_WebsiteTitle;
		private System.Windows.Forms.LinkLabel linkLabel_Website;
		/// <summary>
		/// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ApplicationInfo()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose (disposing true), not on a
			// finalizer pass; the base call always runs.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ApplicationInfo));
			this.listView_References = new System.Windows.Forms.ListView();
			this.columnHeader_Reference = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_Version = new System.Windows.Forms.ColumnHeader();
			this.label_AppName_Title = new System.Windows.Forms.Label();
			this.label_Company_Title = new System.Windows.Forms.Label();
			this.label_Copyright_Title = new System.Windows.Forms.Label();
			this.label_Version_Title = new System.Windows.Forms.Label();
			this.label_Product_Title = new System.Windows.Forms.Label();
			this.label_AppName = new System.Windows.Forms.Label();
			this.label_Version = new System.Windows.Forms.Label();
			this.label_Company = new System.Windows.Forms.Label();
			this.label_Copyright = new System.Windows.Forms.Label();
			this.label_Product = new System.Windows.Forms.Label();
			this.label_WebsiteTitle = new System.Windows.Forms.Label();
			this.linkLabel_Website = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// listView_References
			// 
			this.listView_References.AccessibleDescription = resources.GetString("listView_References.AccessibleDescription");
			this.listView_References.AccessibleName = resources.GetString("listView_References.AccessibleName");
			this.listView_References.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("listView_References.Alignment")));
			this.listView_References.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listView_References.Anchor")));
			this.listView_References.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listView_References.BackgroundImage")));
			this.listView_References.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                                   this.columnHeader_Reference,
                                                                                                   this.columnHeader_Version});
			this.listView_References.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listView_References.Dock")));
			this.listView_References.Enabled = ((bool)(resources.GetObject("listView_References.Enabled")));
			this.listView_References.Font = ((System.Drawing.Font)(resources.GetObject("listView_References.Font")));
			this.listView_References.GridLines = true;
			this.listView_References.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView_References.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listView_References.ImeMode")));
			this.listView_References.LabelWrap = ((bool)(resources.GetObject("listView_References.LabelWrap")));
			this.listView_References.Location = ((System.Drawing.Point)(resources.GetObject("listView_References.Location")));
			this.listView_References.Name = "listView_References";
			this.listView_References.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listView_References.RightToLeft")));
			this.listView_References.Size = ((System.Drawing.Size)(resources.GetObject("listView_References.Size")));
			this.listView_References.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listView_References.TabIndex = ((int)(resources.GetObject("listView_References.TabIndex")));
			this.listView_References.Text = resources.GetString("listView_References.Text");
			this.listView_References.View = System.Windows.Forms.View.Details;
			this.listView_References.Visible = ((bool)(resources.GetObject("listView_References.Visible")));
			// 
			// columnHeader_Reference
			// 
			this.columnHeader_Reference.Text = resources.GetString("columnHeader_Reference.Text");
			this.columnHeader_Reference.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader_Reference.TextAlign")));
			this.columnHeader_Reference.Width = ((int)(resources.GetObject("columnHeader_Reference.Width")));
			// 
			// columnHeader_Version
			// 
			this.columnHeader_Version.Text = resources.GetString("columnHeader_Version.Text");
			this.columnHeader_Version.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader_Version.TextAlign")));
			this.columnHeader_Version.Width = ((int)(resources.GetObject("columnHeader_Version.Width")));
			// 
			// label_AppName_Title
			// 
			this.label_AppName_Title.AccessibleDescription = resources.GetString("label_AppName_Title.AccessibleDescription");
			this.label_AppName_Title.AccessibleName = resources.GetString("label_AppName_Title.AccessibleName");
			this.label_AppName_Title.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label_AppName_Title.Anchor")));
			this.label_AppName_Title.AutoSize = ((bool)(resources.GetObject("label_AppName_Title.AutoSize")));
			this.label_AppName_Title.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label_AppName_Title.Dock")));
			this.label_AppName_Title.Enabled = ((bool)(resources.GetObject("label_AppName_Title.Enabled")));
			this.label_AppName_Title.Font = ((System.Drawing.Font)(resources.GetObject("label_AppName_Title.Font")));
			this.label_AppName_Title.Image = ((System.Drawing.Image)(resources.GetObject("label_AppName_Title.Image")));
			this.label_AppName_Title.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_AppName_Title.ImageAlign")));
			this.label_AppName_Title.ImageIndex = ((int)(resources.GetObject("label_AppName_Title.ImageIndex")));
			this.label_AppName_Title.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label_AppName_Title.ImeMode")));
			this.label_AppName_Title.Location = ((System.Drawing.Point)(resources.GetObject("label_AppName_Title.Location")));
			this.label_AppName_Title.Name = "label_AppName_Title";
			this.label_AppName_Title.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label_AppName_Title.RightToLeft")));
			this.label_AppName_Title.Size = ((System.Drawing.Size)(resources.GetObject("label_AppName_Title.Size")));
			this.label_AppName_Title.TabIndex = ((int)(resources.GetObject("label_AppName_Title.TabIndex")));
			this.label_AppName_Title.Text = resources.GetString("label_AppName_Title.Text");
			this.label_AppName_Title.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_AppName_Title.TextAlign")));
			this.label_AppName_Title.Visible = ((bool)(resources.GetObject("label_AppName_Title.Visible")));
			// 
			// label_Company_Title
			// 
			this.label_Company_Title.AccessibleDescription = resources.GetString("label_Company_Title.AccessibleDescription");
			this.label_Company_Title.AccessibleName = resources.GetString("label_Company_Title.AccessibleName");
			this.label_Company_Title.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label_Company_Title.Anchor")));
			this.label_Company_Title.AutoSize = ((bool)(resources.GetObject("label_Company_Title.AutoSize")));
			this.label_Company_Title.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label_Company_Title.Dock")));
			this.label_Company_Title.Enabled = ((bool)(resources.GetObject("label_Company_Title.Enabled")));
			this.label_Company_Title.Font = ((System.Drawing.Font)(resources.GetObject("label_Company_Title.Font")));
			this.label_Company_Title.Image = ((System.Drawing.Image)(resources.GetObject("label_Company_Title.Image")));
			this.label_Company_Title.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_Company_Title.ImageAlign")));
			this.label_Company_Title.ImageIndex = ((int)(resources.GetObject("label_Company_Title.ImageIndex")));
			this.label_Company_Title.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label_Company_Title.ImeMode")));
			this.label_Company_Title.Location = ((System.Drawing.Point)(resources.GetObject("label_Company_Title.Location")));
			this.label_Company_Title.Name = "label_Company_Title";
			this.label_Company_Title.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label_Company_Title.RightToLeft")));
			this.label_Company_Title.Size = ((System.Drawing.Size)(resources.GetObject("label_Company_Title.Size")));
			this.label_Company_Title.TabIndex = ((int)(resources.GetObject("label_Company_Title.TabIndex")));
			this.label_Company_Title.Text = resources.GetString("label_Company_Title.Text");
			this.label_Company_Title.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_Company_Title.TextAlign")));
			this.label_Company_Title.Visible = ((bool)(resources.GetObject("label_Company_Title.Visible")));
			// 
			// label_Copyright_Title
			// 
			this.label_Copyright_Title.AccessibleDescription = resources.GetString("label_Copyright_Title.AccessibleDescription");
			this.label_Copyright_Title.AccessibleName = resources.GetString("label_Copyright_Title.AccessibleName");
			this.label_Copyright_Title.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label_Copyright_Title.Anchor")));
			this.label_Copyright_Title.AutoSize = ((bool)(resources.GetObject("label_Copyright_Title.AutoSize")));
			this.label_Copyright_Title.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label_Copyright_Title.Dock")));
			this.label_Copyright_Title.Enabled = ((bool)(resources.GetObject("label_Copyright_Title.Enabled")));
			this.label_Copyright_Title.Font = ((System.Drawing.Font)(resources.GetObject("label_Copyright_Title.Font")));
			this.label_Copyright_Title.Image = ((System.Drawing.Image)(resources.GetObject("label_Copyright_Title.Image")));
			this.label_Copyright_Title.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_Copyright_Title.ImageAlign")));
			this.label_Copyright_Title.ImageIndex = ((int)(resources.GetObject("label_Copyright_Title.ImageIndex")));
			this.label_Copyright_Title.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label_Copyright_Title.ImeMode")));
			this.label_Copyright_Title.Location = ((System.Drawing.Point)(resources.GetObject("label_Copyright_Title.Location")));
			this.label_Copyright_Title.Name = "label_Copyright_Title";
			this.label_Copyright_Title.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label_Copyright_Title.RightToLeft")));
			this.label_Copyright_Title.Size = ((System.Drawing.Size)(resources.GetObject("label_Copyright_Title.Size")));
			this.label_Copyright_Title.TabIndex = ((int)(resources.GetObject("label_Copyright_Title.TabIndex")));
			this.label_Copyright_Title.Text = resources.GetString("label_Copyright_Title.Text");
			this.label_Copyright_Title.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_Copyright_Title.TextAlign")));
			this.label_Copyright_Title.Visible = ((bool)(resources.GetObject("label_Copyright_Title.Visible")));
			// 
			// label_Version_Title
			// 
			this.label_Version_Title.AccessibleDescription = resources.GetString("label_Version_Title.AccessibleDescription");
			this.label_Version_Title.AccessibleName = resources.GetString("label_Version_Title.AccessibleName");
			this.label_Version_Title.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label_Version_Title.Anchor")));
			this.label_Version_Title.AutoSize = ((bool)(resources.GetObject("label_Version_Title.AutoSize")));
			this.label_Version_Title.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label_Version_Title.Dock")));
			this.label_Version_Title.Enabled = ((bool)(resources.GetObject("label_Version_Title.Enabled")));
			this.label_Version_Title.Font = ((System.Drawing.Font)(resources.GetObject("label_Version_Title.Font")));
			this.label_Version_Title.Image = ((System.Drawing.Image)(resources.GetObject("label_Version_Title.Image")));
			this.label_Version_Title.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_Version_Title.ImageAlign")));
			this.label_Version_Title.ImageIndex = ((int)(resources.GetObject("label_Version_Title.ImageIndex")));
			this.label_Version_Title.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label_Version_Title.ImeMode")));
			this.label_Version_Title.Location = ((System.Drawing.Point)(resources.GetObject("label_Version_Title.Location")));
			this.label_Version_Title.Name = "label_Version_Title";
			this.label_Version_Title.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label_Version_Title.RightToLeft")));
			this.label_Version_Title.Size = ((System.Drawing.Size)(resources.GetObject("label_Version_Title.Size")));
			this.label_Version_Title.TabIndex = ((int)(resources.GetObject("label_Version_Title.TabIndex")));
			this.label_Version_Title.Text = resources.GetString("label_Version_Title.Text");
			this.label_Version_Title.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_Version_Title.TextAlign")));
			this.label_Version_Title.Visible = ((bool)(resources.GetObject("label_Version_Title.Visible")));
			// 
			// label_Product_Title
			// 
			this.label_Product_Title.AccessibleDescription = resources.GetString("label_Product_Title.AccessibleDescription");
			this.label_Product_Title.AccessibleName = resources.GetString("label_Product_Title.AccessibleName");
			this.label_Product_Title.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label_Product_Title.Anchor")));
			this.label_Product_Title.AutoSize = ((bool)(resources.GetObject("label_Product_Title.AutoSize")));
			this.label_Product_Title.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label_Product_Title.Dock")));
			this.label_Product_Title.Enabled = ((bool)(resources.GetObject("label_Product_Title.Enabled")));
			this.label_Product_Title.Font = ((System.Drawing.Font)(resources.GetObject("label_Product_Title.Font")));
			this.label_Product_Title.Image = ((System.Drawing.Image)(resources.GetObject("label_Product_Title.Image")));
			this.label_Product_Title.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_Product_Title.ImageAlign")));
			this.label_Product_Title.ImageIndex = ((int)(resources.GetObject("label_Product_Title.ImageIndex")));
			this.label_Product_Title.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label_Product_Title.ImeMode")));
			this.label_Product_Title.Location = ((System.Drawing.Point)(resources.GetObject("label_Product_Title.Location")));
			this.label_Product_Title.Name = "label_Product_Title";
			this.label_Product_Title.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label_Product_Title.RightToLeft")));
			this.label_Product_Title.Size = ((System.Drawing.Size)(resources.GetObject("label_Product_Title.Size")));
			this.label_Product_Title.TabIndex = ((int)(resources.GetObject("label_Product_Title.TabIndex")));
			this.label_Product_Title.Text = resources.GetString("label_Product_Title.Text");
			this.label_Product_Title.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_Product_Title.TextAlign")));
			this.label_Product_Title.Visible = ((bool)(resources.GetObject("label_Product_Title.Visible")));
			// 
			// label_AppName
			// 
			this.label_AppName.AccessibleDescription = resources.GetString("label_AppName.AccessibleDescription");
			this.label_AppName.AccessibleName = resources.GetString("label_AppName.AccessibleName");
			this.label_AppName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label_AppName.Anchor")));
			this.label_AppName.AutoSize = ((bool)(resources.GetObject("label_AppName.AutoSize")));
			this.label_AppName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label_AppName.Dock")));
			this.label_AppName.Enabled = ((bool)(resources.GetObject("label_AppName.Enabled")));
			this.label_AppName.Font = ((System.Drawing.Font)(resources.GetObject("label_AppName.Font")));
			this.label_AppName.Image = ((System.Drawing.Image)(resources.GetObject("label_AppName.Image")));
			this.label_AppName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_AppName.ImageAlign")));
			this.label_AppName.ImageIndex = ((int)(resources.GetObject("label_AppName.ImageIndex")));
			this.label_AppName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label_AppName.ImeMode")));
			this.label_AppName.Location = ((System.Drawing.Point)(resources.GetObject("label_AppName.Location")));
			this.label_AppName.Name = "label_AppName";
			this.label_AppName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label_AppName.RightToLeft")));
			this.label_AppName.Size = ((System.Drawing.Size)(resources.GetObject("label_AppName.Size")));
			this.label_AppName.TabIndex = ((int)(resources.GetObject("label_AppName.TabIndex")));
			this.label_AppName.Text = resources.GetString("label_AppName.Text");
			this.label_AppName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_AppName.TextAlign")));
			this.label_AppName.Visible = ((bool)(resources.GetObject("label_AppName.Visible")));
			// 
			// label_Version
			// 
			this.label_Version.AccessibleDescription = resources.GetString("label_Version.AccessibleDescription");
			this.label_Version.AccessibleName = resources.GetString("label_Version.AccessibleName");
			this.label_Version.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label_Version.Anchor")));
			this.label_Version.AutoSize = ((bool)(resources.GetObject("label_Version.AutoSize")));
			this.label_Version.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label_Version.Dock")));
			this.label_Version.Enabled = ((bool)(resources.GetObject("label_Version.Enabled")));
			this.label_Version.Font = ((System.Drawing.Font)(resources.GetObject("label_Version.Font")));
			this.label_Version.Image = ((System.Drawing.Image)(resources.GetObject("label_Version.Image")));
			this.label_Version.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_Version.ImageAlign")));
			this.label_Version.ImageIndex = ((int)(resources.GetObject("label_Version.ImageIndex")));
			this.label_Version.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label_Version.ImeMode")));
			this.label_Version.Location = ((System.Drawing.Point)(resources.GetObject("label_Version.Location")));
			this.label_Version.Name = "label_Version";
			this.label_Version.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label_Version.RightToLeft")));
			this.label_Version.Size = ((System.Drawing.Size)(resources.GetObject("label_Version.Size")));
			this.label_Version.TabIndex = ((int)(resources.GetObject("label_Version.TabIndex")));
			this.label_Version.Text = resources.GetString("label_Version.Text");
			this.label_Version.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_Version.TextAlign")));
			this.label_Version.Visible = ((bool)(resources.GetObject("label_Version.Visible")));
			// 
			// label_Company
			// 
			this.label_Company.AccessibleDescription = resources.GetString("label_Company.AccessibleDescription");
			this.label_Company.AccessibleName = resources.GetString("label_Company.AccessibleName");
			this.label_Company.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label_Company.Anchor")));
			this.label_Company.AutoSize = ((bool)(resources.GetObject("label_Company.AutoSize")));
			this.label_Company.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label_Company.Dock")));
			this.label_Company.Enabled = ((bool)(resources.GetObject("label_Company.Enabled")));
			this.label_Company.Font = ((System.Drawing.Font)(resources.GetObject("label_Company.Font")));
			this.label_Company.Image = ((System.Drawing.Image)(resources.GetObject("label_Company.Image")));
			this.label_Company.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_Company.ImageAlign")));
			this.label_Company.ImageIndex = ((int)(resources.GetObject("label_Company.ImageIndex")));
			this.label_Company.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label_Company.ImeMode")));
			this.label_Company.Location = ((System.Drawing.Point)(resources.GetObject("label_Company.Location")));
			this.label_Company.Name = "label_Company";
			this.label_Company.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label_Company.RightToLeft")));
			this.label_Company.Size = ((System.Drawing.Size)(resources.GetObject("label_Company.Size")));
			this.label_Company.TabIndex = ((int)(resources.GetObject("label_Company.TabIndex")));
			this.label_Company.Text = resources.GetString("label_Company.Text");
			this.label_Company.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_Company.TextAlign")));
			this.label_Company.Visible = ((bool)(resources.GetObject("label_Company.Visible")));
			// 
			// label_Copyright
			// 
			this.label_Copyright.AccessibleDescription = resources.GetString("label_Copyright.AccessibleDescription");
			this.label_Copyright.AccessibleName = resources.GetString("label_Copyright.AccessibleName");
			this.label_Copyright.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label_Copyright.Anchor")));
			this.label_Copyright.AutoSize = ((bool)(resources.GetObject("label_Copyright.AutoSize")));
			this.label_Copyright.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label_Copyright.Dock")));
			this.label_Copyright.Enabled = ((bool)(resources.GetObject("label_Copyright.Enabled")));
			this.label_Copyright.Font = ((System.Drawing.Font)(resources.GetObject("label_Copyright.Font")));
			this.label_Copyright.Image = ((System.Drawing.Image)(resources.GetObject("label_Copyright.Image")));
			this.label_Copyright.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_Copyright.ImageAlign")));
			this.label_Copyright.ImageIndex = ((int)(resources.GetObject("label_Copyright.ImageIndex")));
			this.label_Copyright.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label_Copyright.ImeMode")));
			this.label_Copyright.Location = ((System.Drawing.Point)(resources.GetObject("label_Copyright.Location")));
			this.label_Copyright.Name = "label_Copyright";
			this.label_Copyright.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label_Copyright.RightToLeft")));
			this.label_Copyright.Size = ((System.Drawing.Size)(resources.GetObject("label_Copyright.Size")));
			this.label_Copyright.TabIndex = ((int)(resources.GetObject("label_Copyright.TabIndex")));
			this.label_Copyright.Text = resources.GetString("label_Copyright.Text");
			this.label_Copyright.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_Copyright.TextAlign")));
			this.label_Copyright.Visible = ((bool)(resources.GetObject("label_Copyright.Visible")));
			// 
			// label_Product
			// 
			this.label_Product.AccessibleDescription = resources.GetString("label_Product.AccessibleDescription");
			this.label_Product.AccessibleName = resources.GetString("label_Product.AccessibleName");
			this.label_Product.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label_Product.Anchor")));
			this.label_Product.AutoSize = ((bool)(resources.GetObject("label_Product.AutoSize")));
			this.label_Product.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label_Product.Dock")));
			this.label_Product.Enabled = ((bool)(resources.GetObject("label_Product.Enabled")));
			this.label_Product.Font = ((System.Drawing.Font)(resources.GetObject("label_Product.Font")));
			this.label_Product.Image = ((System.Drawing.Image)(resources.GetObject("label_Product.Image")));
			this.label_Product.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_Product.ImageAlign")));
			this.label_Product.ImageIndex = ((int)(resources.GetObject("label_Product.ImageIndex")));
			this.label_Product.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label_Product.ImeMode")));
			this.label_Product.Location = ((System.Drawing.Point)(resources.GetObject("label_Product.Location")));
			this.label_Product.Name = "label_Product";
			this.label_Product.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label_Product.RightToLeft")));
			this.label_Product.Size = ((System.Drawing.Size)(resources.GetObject("label_Product.Size")));
			this.label_Product.TabIndex = ((int)(resources.GetObject("label_Product.TabIndex")));
			this.label_Product.Text = resources.GetString("label_Product.Text");
			this.label_Product.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_Product.TextAlign")));
			this.label_Product.Visible = ((bool)(resources.GetObject("label_Product.Visible")));
			// 
			// label_WebsiteTitle
			// 
			this.label_WebsiteTitle.AccessibleDescription = resources.GetString("label_WebsiteTitle.AccessibleDescription");
			this.label_WebsiteTitle.AccessibleName = resources.GetString("label_WebsiteTitle.AccessibleName");
			this.label_WebsiteTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label_WebsiteTitle.Anchor")));
			this.label_WebsiteTitle.AutoSize = ((bool)(resources.GetObject("label_WebsiteTitle.AutoSize")));
			this.label_WebsiteTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label_WebsiteTitle.Dock")));
			this.label_WebsiteTitle.Enabled = ((bool)(resources.GetObject("label_WebsiteTitle.Enabled")));
			this.label_WebsiteTitle.Font = ((System.Drawing.Font)(resources.GetObject("label_WebsiteTitle.Font")));
			this.label_WebsiteTitle.Image = ((System.Drawing.Image)(resources.GetObject("label_WebsiteTitle.Image")));
			this.label_WebsiteTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_WebsiteTitle.ImageAlign")));
			this.label_WebsiteTitle.ImageIndex = ((int)(resources.GetObject("label_WebsiteTitle.ImageIndex")));
			this.label_WebsiteTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label_WebsiteTitle.ImeMode")));
			this.label_WebsiteTitle.Location = ((System.Drawing.Point)(resources.GetObject("label_WebsiteTitle.Location")));
			this.label_WebsiteTitle.Name = "label_WebsiteTitle";
			this.label_WebsiteTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label_WebsiteTitle.RightToLeft")));
			this.label_WebsiteTitle.Size = ((System.Drawing.Size)(resources.GetObject("label_WebsiteTitle.Size")));
			this.label_WebsiteTitle.TabIndex = ((int)(resources.GetObject("label_WebsiteTitle.TabIndex")));
			this.label_WebsiteTitle.Text = resources.GetString("label_WebsiteTitle.Text");
			this.label_WebsiteTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_WebsiteTitle.TextAlign")));
			this.label_WebsiteTitle.Visible = ((bool)(resources.GetObject("label_WebsiteTitle.Visible")));
			// 
			// linkLabel_Website
			// 
			this.linkLabel_Website.AccessibleDescription = resources.GetString("linkLabel_Website.AccessibleDescription");
			this.linkLabel_Website.AccessibleName = resources.GetString("linkLabel_Website.AccessibleName");
			this.linkLabel_Website.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkLabel_Website.Anchor")));
			this.linkLabel_Website.AutoSize = ((bool)(resources.GetObject("linkLabel_Website.AutoSize")));
			this.linkLabel_Website.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkLabel_Website.Dock")));
			this.linkLabel_Website.Enabled = ((bool)(resources.GetObject("linkLabel_Website.Enabled")));
			this.linkLabel_Website.Font = ((System.Drawing.Font)(resources.GetObject("linkLabel_Website.Font")));
			this.linkLabel_Website.Image = ((System.Drawing.Image)(resources.GetObject("linkLabel_Website.Image")));
			this.linkLabel_Website.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabel_Website.ImageAlign")));
			this.linkLabel_Website.ImageIndex = ((int)(resources.GetObject("linkLabel_Website.ImageIndex")));
			this.linkLabel_Website.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkLabel_Website.ImeMode")));
			this.linkLabel_Website.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkLabel_Website.LinkArea")));
			this.linkLabel_Website.Location = ((System.Drawing.Point)(resources.GetObject("linkLabel_Website.Location")));
			this.linkLabel_Website.Name = "linkLabel_Website";
			this.linkLabel_Website.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkLabel_Website.RightToLeft")));
			this.linkLabel_Website.Size = ((System.Drawing.Size)(resources.GetObject("linkLabel_Website.Size")));
			this.linkLabel_Website.TabIndex = ((int)(resources.GetObject("linkLabel_Website.TabIndex")));
			this.linkLabel_Website.TabStop = true;
			this.linkLabel_Website.Text = resources.GetString("linkLabel_Website.Text");
			this.linkLabel_Website.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabel_Website.TextAlign")));
			this.linkLabel_Website.Visible = ((bool)(resources.GetObject("linkLabel_Website.Visible")));
			this.linkLabel_Website.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Website_LinkClicked);
			// 
			// ApplicationInfo
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.linkLabel_Website);
			this.Controls.Add(this.label_WebsiteTitle);
			this.Controls.Add(this.label_Product);
			this.Controls.Add(this.label_Copyright);
			this.Controls.Add(this.label_Company);
			this.Controls.Add(this.label_Version);
			this.Controls.Add(this.label_AppName);
			this.Controls.Add(this.label_Product_Title);
			this.Controls.Add(this.label_Version_Title);
			this.Controls.Add(this.label_Copyright_Title);
			this.Controls.Add(this.label_Company_Title);
			this.Controls.Add(this.label_AppName_Title);
			this.Controls.Add(this.listView_References);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ApplicationInfo";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.References_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Wired to the control's Load event in InitializeComponent, so it runs when the control is
		/// first loaded, after every child control exists.
		/// </summary>
		private void References_Load(object sender, System.EventArgs e)
		{
			// Any failure here is logged, so labels set before the failure keep their text and
			// the rest stay as loaded from resources.
			try
			{
				this.label_AppName.Text = this.Title;
				this.label_Company.Text = this.Company;
				this.label_Copyright.Text = this.Copyright;
				this.label_Product.Text = this.Product;
				// The version label takes FriendlyVersion, which combines a server setting with
				// the product version, not the entry assembly's own Version or FileVersion
				// accessors.
				this.label_Version.Text = this.FriendlyVersion;
				// If GetEntryAssembly returns null, as it can under an unmanaged host, this
				// throws; the outer catch logs it and the list stays empty.
				System.Reflection.AssemblyName[] ass = Assembly.GetEntryAssembly().GetReferencedAssemblies();
				foreach(AssemblyName assname in ass)
				{
					ListViewItem item = new ListViewItem();
					// Names without the "jaltaRen" prefix show the reference version recorded in
					// the entry assembly; prefixed ones are loaded to read their file version
					// instead.
					if(!assname.Name.StartsWith("jaltaRen"))
					{
						item.Text = assname.Name;
						item.SubItems.Add(assname.Version.ToString());
					}
					else
					{
						item.Text = assname.Name;
						// Loading the referenced assembly can throw if it is missing; the error is
						// logged and the reference is listed without a version.
						try
						{
							System.Reflection.Assembly OtherAssembly = System.Reflection.Assembly.Load(assname);
							Type att = typeof(System.Reflection.AssemblyFileVersionAttribute);
							object[] atts = OtherAssembly.GetCustomAttributes(att,false);
							// Assumes the assembly carries an AssemblyFileVersionAttribute; if it does
							// not, indexing atts[0] throws and the error is logged.
							System.Reflection.AssemblyFileVersionAttribute fileVer = (System.Reflection.AssemblyFileVersionAttribute)atts[0];
							// If the try fails, no second subitem is added, so the Version column
							// is blank for that row.
							item.SubItems.Add(fileVer.Version);
						}
						catch(Exception exp)
						{
							jaltaRen.Framework.Common.Logging.Logger.Log(exp);
						}
					}
					// Every reference is added whether or not its version was found; the list's
					// Ascending sorting orders rows by the reference name.
					this.listView_References.Items.Add(item);
				}
			}
			catch(Exception exp)
			{
				jaltaRen.Framework.Common.Logging.Logger.Log(exp);
			}
		}

		private void linkLabel_Website_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Starts the browser by a fixed path under the Program Files folder rather than
				// through the default browser; if that executable is absent, Process.Start throws
				// and the catch shows an error.
				System.Diagnostics.Process.Start(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\Internet Explorer\iexplore.exe", "http://www.jaltaren.com");
			}
			catch(Exception ex)
			{
				// ex.Message is appended directly to the resource text, so any separator must come
				// from the "CouldNotOpenLink.Text" string itself.
				System.Resources.ResourceManager resMan = new System.Resources.ResourceManager(typeof(ApplicationInfo));
                System.Windows.Forms.MessageBox.Show(resMan.GetString("CouldNotOpenLink.Text") + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#region Assembly Attribute Accessors
		public string AssName
		{
			get
			{
				// Each accessor starts from an empty string, so a logged failure returns "" rather
				// than null.
				string val = string.Empty;
				try
				{
					val = Assembly.GetEntryAssembly().GetName().Name;
				}
				catch(Exception exp)
				{
					jaltaRen.Framework.Common.Logging.Logger.Log(exp);
				}
				return val;
			}
		}

		public string AssFullName
		{
			get
			{// FullName is (Name, Version, Culture, PublicKeyToken)
				string val = string.Empty;
				try
				{
					val = Assembly.GetEntryAssembly().GetName().FullName;
				}
				catch(Exception exp)
				{
					jaltaRen.Framework.Common.Logging.Logger.Log(exp);
				}
				return val;
			}
		}

		public string CodeBase
		{
			get
			{
				string val = string.Empty;
				try
				{
					val = Assembly.GetEntryAssembly().CodeBase;
				}
				catch(Exception exp)
				{
					jaltaRen.Framework.Common.Logging.Logger.Log(exp);
				}
				return val;
			}
		}

		public string Copyright
		{
			get
			{
				string val = string.Empty;
				try
				{
					Type att = typeof(AssemblyCopyrightAttribute);
					object[] atts = Assembly.GetEntryAssembly().GetCustomAttributes(att,false);
					AssemblyCopyrightAttribute copyAtt = (AssemblyCopyrightAttribute)atts[0];
					val = copyAtt.Copyright;
				}
				catch(Exception exp)
				{
					jaltaRen.Framework.Common.Logging.Logger.Log(exp);
				}
				return val;
			}
		}

		public string FileVersion
		{
			get
			{
				string val = string.Empty;
				try
				{
					Type att = typeof(AssemblyFileVersionAttribute);
					object[] atts = Assembly.GetEntryAssembly().GetCustomAttributes(att,false);
					AssemblyFileVersionAttribute fileVer = (AssemblyFileVersionAttribute)atts[0];
					val = fileVer.Version;
				}
				catch(Exception exp)
				{
					jaltaRen.Framework.Common.Logging.Logger.Log(exp);
				}
				return val;
			}
		}

		public string Company
		{
			get
			{
				string val = string.Empty;
				try
				{
					Type att = typeof(AssemblyCompanyAttribute);
					object[] atts = Assembly.GetEntryAssembly().GetCustomAttributes(att,false);
					AssemblyCompanyAttribute comp = (AssemblyCompanyAttribute)atts[0];
					val = comp.Company;
				}
				catch(Exception exp)
				{
					jaltaRen.Framework.Common.Logging.Logger.Log(exp);
				}
				return val;
			}
		}

		public string Description
		{
			get
			{
				string val = string.Empty;
				try
				{
					Type att = typeof(AssemblyDescriptionAttribute);
					object[] atts = Assembly.GetEntryAssembly().GetCustomAttributes(att,false);
					AssemblyDescriptionAttribute disc = (AssemblyDescriptionAttribute)atts[0];
					val = disc.Description;
				}
				catch(Exception exp)
				{
					jaltaRen.Framework.Common.Logging.Logger.Log(exp);
				}
				return val;
			}
		}

		public string Product
		{
			get
			{
				string val = string.Empty;
				try
				{
					Type att = typeof(AssemblyProductAttribute);
					object[] atts = Assembly.GetEntryAssembly().GetCustomAttributes(att,false);
					// Unlike the other attribute accessors, Product checks the array length first,
					// so a missing attribute returns "" without anything being logged.
					if(atts != null)
						if(atts.Length > 0)
						{
							AssemblyProductAttribute product = (AssemblyProductAttribute)atts[0];
							val = product.Product;
						}
				}
				catch(Exception exp)
				{
					jaltaRen.Framework.Common.Logging.Logger.Log(exp);
				}
				return val;
			}
		}

		public string Title
		{
			get
			{
				string val = string.Empty;
				try
				{
					Type att = typeof(AssemblyTitleAttribute);
					object[] atts = Assembly.GetEntryAssembly().GetCustomAttributes(att,false);
					// A missing AssemblyTitleAttribute throws here; the app-name label then gets
					// "" from this accessor.
					AssemblyTitleAttribute titlt = (AssemblyTitleAttribute)atts[0];
					val = titlt.Title;
				}
				catch(Exception exp)
				{
					jaltaRen.Framework.Common.Logging.Logger.Log(exp);
				}
				return val;
			}
		}

		public string Version
		{
			get
			{
				string val = string.Empty;
				try
				{
					val = Assembly.GetEntryAssembly().GetName().Version.ToString();
				}
				catch(Exception exp)
				{
					jaltaRen.Framework.Common.Logging.Logger.Log(exp);
				}
				return val;
			}
		}
		#endregion 

		public string FriendlyVersion
		{
			get
			{
				string val = string.Empty;
				try
				{
					val = jaltaRen.BAL.Settings.Common.ServerInformationalVersion + " (" + System.Windows.Forms.Application.ProductVersion + ")";
				}
				catch(Exception exp)
				{
					jaltaRen.Framework.Common.Logging.Logger.Log(exp);
				}
				return val;
			}
		}
	}
}
