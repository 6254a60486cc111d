namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties
{
    partial class Properties_ChartStatSelection
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.Container components;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Properties_ChartStatSelection));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdoTime = new System.Windows.Forms.RadioButton();
            this.rdoPercent = new System.Windows.Forms.RadioButton();
            this.rdoInt = new System.Windows.Forms.RadioButton();
            this.m_ds = new jaltaRen.WinForms.Monitors.Charts.DSSourceData();
            this.gridControl1 = new Xceed.Grid.GridControl();
            this.colName = new Xceed.Grid.DataBoundColumn();
            this.colType = new Xceed.Grid.DataBoundColumn();
            this.colFriendlyName = new Xceed.Grid.DataBoundColumn();
            this.colVisible = new Xceed.Grid.DataBoundColumn();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1Name = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Type = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1FriendlyName = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Visible = new Xceed.Grid.DataCell();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1Name = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Type = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1FriendlyName = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Visible = new Xceed.Grid.ColumnManagerCell();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
            this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
            this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
            this.groupBox1.Controls.Add(this.rdoTime);
            this.groupBox1.Controls.Add(this.rdoPercent);
            this.groupBox1.Controls.Add(this.rdoInt);
            this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
            this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
            this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
            this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
            this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
            this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
            this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = resources.GetString("groupBox1.Text");
            this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
            // 
            // rdoTime
            // 
            this.rdoTime.AccessibleDescription = resources.GetString("rdoTime.AccessibleDescription");
            this.rdoTime.AccessibleName = resources.GetString("rdoTime.AccessibleName");
            this.rdoTime.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdoTime.Anchor")));
            this.rdoTime.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdoTime.Appearance")));
            this.rdoTime.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdoTime.BackgroundImage")));
            this.rdoTime.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdoTime.CheckAlign")));
            this.rdoTime.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdoTime.Dock")));
            this.rdoTime.Enabled = ((bool)(resources.GetObject("rdoTime.Enabled")));
            this.rdoTime.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdoTime.FlatStyle")));
            this.rdoTime.Font = ((System.Drawing.Font)(resources.GetObject("rdoTime.Font")));
            this.rdoTime.Image = ((System.Drawing.Image)(resources.GetObject("rdoTime.Image")));
            this.rdoTime.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdoTime.ImageAlign")));
            this.rdoTime.ImageIndex = ((int)(resources.GetObject("rdoTime.ImageIndex")));
            this.rdoTime.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdoTime.ImeMode")));
            this.rdoTime.Location = ((System.Drawing.Point)(resources.GetObject("rdoTime.Location")));
            this.rdoTime.Name = "rdoTime";
            this.rdoTime.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdoTime.RightToLeft")));
            this.rdoTime.Size = ((System.Drawing.Size)(resources.GetObject("rdoTime.Size")));
            this.rdoTime.TabIndex = ((int)(resources.GetObject("rdoTime.TabIndex")));
            this.rdoTime.Tag = "System.TimeSpan";
            this.rdoTime.Text = resources.GetString("rdoTime.Text");
            this.rdoTime.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdoTime.TextAlign")));
            this.rdoTime.Visible = ((bool)(resources.GetObject("rdoTime.Visible")));
            // 
            // rdoPercent
            // 
            this.rdoPercent.AccessibleDescription = resources.GetString("rdoPercent.AccessibleDescription");
            this.rdoPercent.AccessibleName = resources.GetString("rdoPercent.AccessibleName");
            this.rdoPercent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdoPercent.Anchor")));
            this.rdoPercent.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdoPercent.Appearance")));
            this.rdoPercent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdoPercent.BackgroundImage")));
            this.rdoPercent.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdoPercent.CheckAlign")));
            this.rdoPercent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdoPercent.Dock")));
            this.rdoPercent.Enabled = ((bool)(resources.GetObject("rdoPercent.Enabled")));
            this.rdoPercent.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdoPercent.FlatStyle")));
            this.rdoPercent.Font = ((System.Drawing.Font)(resources.GetObject("rdoPercent.Font")));
            this.rdoPercent.Image = ((System.Drawing.Image)(resources.GetObject("rdoPercent.Image")));
            this.rdoPercent.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdoPercent.ImageAlign")));
            this.rdoPercent.ImageIndex = ((int)(resources.GetObject("rdoPercent.ImageIndex")));
            this.rdoPercent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdoPercent.ImeMode")));
            this.rdoPercent.Location = ((System.Drawing.Point)(resources.GetObject("rdoPercent.Location")));
            this.rdoPercent.Name = "rdoPercent";
            this.rdoPercent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdoPercent.RightToLeft")));
            this.rdoPercent.Size = ((System.Drawing.Size)(resources.GetObject("rdoPercent.Size")));
            this.rdoPercent.TabIndex = ((int)(resources.GetObject("rdoPercent.TabIndex")));
            this.rdoPercent.Tag = "System.Double";
            this.rdoPercent.Text = resources.GetString("rdoPercent.Text");
            this.rdoPercent.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdoPercent.TextAlign")));
            this.rdoPercent.Visible = ((bool)(resources.GetObject("rdoPercent.Visible")));
            // 
            // rdoInt
            // 
            this.rdoInt.AccessibleDescription = resources.GetString("rdoInt.AccessibleDescription");
            this.rdoInt.AccessibleName = resources.GetString("rdoInt.AccessibleName");
            this.rdoInt.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdoInt.Anchor")));
            this.rdoInt.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdoInt.Appearance")));
            this.rdoInt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdoInt.BackgroundImage")));
            this.rdoInt.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdoInt.CheckAlign")));
            this.rdoInt.Checked = true;
            this.rdoInt.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdoInt.Dock")));
            this.rdoInt.Enabled = ((bool)(resources.GetObject("rdoInt.Enabled")));
            this.rdoInt.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdoInt.FlatStyle")));
            this.rdoInt.Font = ((System.Drawing.Font)(resources.GetObject("rdoInt.Font")));
            this.rdoInt.Image = ((System.Drawing.Image)(resources.GetObject("rdoInt.Image")));
            this.rdoInt.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdoInt.ImageAlign")));
            this.rdoInt.ImageIndex = ((int)(resources.GetObject("rdoInt.ImageIndex")));
            this.rdoInt.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdoInt.ImeMode")));
            this.rdoInt.Location = ((System.Drawing.Point)(resources.GetObject("rdoInt.Location")));
            this.rdoInt.Name = "rdoInt";
            this.rdoInt.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdoInt.RightToLeft")));
            this.rdoInt.Size = ((System.Drawing.Size)(resources.GetObject("rdoInt.Size")));
            this.rdoInt.TabIndex = ((int)(resources.GetObject("rdoInt.TabIndex")));
            this.rdoInt.TabStop = true;
            this.rdoInt.Tag = "System.Int32";
            this.rdoInt.Text = resources.GetString("rdoInt.Text");
            this.rdoInt.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdoInt.TextAlign")));
            this.rdoInt.Visible = ((bool)(resources.GetObject("rdoInt.Visible")));
            // 
            // m_ds
            // 
            this.m_ds.DataSetName = "DSSourceData";
            this.m_ds.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // gridControl1
            // 
            this.gridControl1.AccessibleDescription = resources.GetString("gridControl1.AccessibleDescription");
            this.gridControl1.AccessibleName = resources.GetString("gridControl1.AccessibleName");
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControl1.Anchor")));
            this.gridControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControl1.BackgroundImage")));
            this.gridControl1.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("gridControl1.BackgroundImageAlignment")));
            this.gridControl1.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("gridControl1.BackgroundImageStyle")));
            this.gridControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridControl1.Columns.Add(this.colName);
            this.gridControl1.Columns.Add(this.colType);
            this.gridControl1.Columns.Add(this.colFriendlyName);
            this.gridControl1.Columns.Add(this.colVisible);
            this.gridControl1.DataMember = "tblSourceElements";
            this.gridControl1.DataRowTemplate = this.dataRowTemplate1;
            this.gridControl1.DataSource = this.m_ds;
            this.gridControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gridControl1.Dock")));
            this.gridControl1.Enabled = ((bool)(resources.GetObject("gridControl1.Enabled")));
            this.gridControl1.FixedColumnSplitter.Visible = false;
            this.gridControl1.FixedHeaderRows.Add(this.groupByRow1);
            this.gridControl1.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridControl1.Font = ((System.Drawing.Font)(resources.GetObject("gridControl1.Font")));
            this.gridControl1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("gridControl1.HorizontalAlignment")));
            this.gridControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControl1.ImeMode")));
            this.gridControl1.Location = ((System.Drawing.Point)(resources.GetObject("gridControl1.Location")));
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RowSelectorPane.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControl1.RowSelectorPane.BackgroundImage")));
            this.gridControl1.RowSelectorPane.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("gridControl1.RowSelectorPane.BackgroundImageAlignment")));
            this.gridControl1.RowSelectorPane.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("gridControl1.RowSelectorPane.BackgroundImageStyle")));
            this.gridControl1.RowSelectorPane.CurrentImageIndex = ((int)(resources.GetObject("gridControl1.RowSelectorPane.CurrentImageIndex")));
            this.gridControl1.RowSelectorPane.DefaultImageIndex = ((int)(resources.GetObject("gridControl1.RowSelectorPane.DefaultImageIndex")));
            this.gridControl1.RowSelectorPane.EditImageIndex = ((int)(resources.GetObject("gridControl1.RowSelectorPane.EditImageIndex")));
            this.gridControl1.RowSelectorPane.ErrorImageIndex = ((int)(resources.GetObject("gridControl1.RowSelectorPane.ErrorImageIndex")));
            this.gridControl1.RowSelectorPane.InsertImageIndex = ((int)(resources.GetObject("gridControl1.RowSelectorPane.InsertImageIndex")));
            this.gridControl1.RowSelectorPane.SelectedImageIndex = ((int)(resources.GetObject("gridControl1.RowSelectorPane.SelectedImageIndex")));
            this.gridControl1.RowSelectorPane.Visible = false;
            this.gridControl1.RowSelectorPane.Width = ((int)(resources.GetObject("gridControl1.RowSelectorPane.Width")));
            this.gridControl1.ScrollBars = Xceed.Grid.GridScrollBars.Vertical;
            this.gridControl1.SideMargin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControl1.SideMargin.BackgroundImage")));
            this.gridControl1.SideMargin.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("gridControl1.SideMargin.BackgroundImageAlignment")));
            this.gridControl1.SideMargin.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("gridControl1.SideMargin.BackgroundImageStyle")));
            this.gridControl1.SideMargin.Width = ((int)(resources.GetObject("gridControl1.SideMargin.Width")));
            this.gridControl1.SingleClickEdit = true;
            this.gridControl1.Size = ((System.Drawing.Size)(resources.GetObject("gridControl1.Size")));
            this.gridControl1.TabIndex = ((int)(resources.GetObject("gridControl1.TabIndex")));
            this.gridControl1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("gridControl1.VerticalAlignment")));
            this.gridControl1.Visible = ((bool)(resources.GetObject("gridControl1.Visible")));
            // 
            // colName
            // 
            this.colName.Font = ((System.Drawing.Font)(resources.GetObject("colName.Font")));
            this.colName.FormatSpecifier = resources.GetString("colName.FormatSpecifier");
            this.colName.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colName.HorizontalAlignment")));
            this.colName.MaxWidth = ((int)(resources.GetObject("colName.MaxWidth")));
            this.colName.MinWidth = ((int)(resources.GetObject("colName.MinWidth")));
            this.colName.NullText = resources.GetString("colName.NullText");
            this.colName.ReadOnly = true;
            this.colName.Title = resources.GetString("colName.Title");
            this.colName.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colName.VerticalAlignment")));
            this.colName.Visible = false;
            this.colName.VisibleIndex = ((int)(resources.GetObject("colName.VisibleIndex")));
            this.colName.Width = ((int)(resources.GetObject("colName.Width")));
            this.colName.Initialize("Name");
            // 
            // colType
            // 
            this.colType.Font = ((System.Drawing.Font)(resources.GetObject("colType.Font")));
            this.colType.FormatSpecifier = resources.GetString("colType.FormatSpecifier");
            this.colType.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colType.HorizontalAlignment")));
            this.colType.MaxWidth = ((int)(resources.GetObject("colType.MaxWidth")));
            this.colType.MinWidth = ((int)(resources.GetObject("colType.MinWidth")));
            this.colType.NullText = resources.GetString("colType.NullText");
            this.colType.Title = resources.GetString("colType.Title");
            this.colType.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colType.VerticalAlignment")));
            this.colType.Visible = false;
            this.colType.VisibleIndex = ((int)(resources.GetObject("colType.VisibleIndex")));
            this.colType.Width = ((int)(resources.GetObject("colType.Width")));
            this.colType.Initialize("Type");
            // 
            // colFriendlyName
            // 
            this.colFriendlyName.Font = ((System.Drawing.Font)(resources.GetObject("colFriendlyName.Font")));
            this.colFriendlyName.FormatSpecifier = resources.GetString("colFriendlyName.FormatSpecifier");
            this.colFriendlyName.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colFriendlyName.HorizontalAlignment")));
            this.colFriendlyName.MaxWidth = ((int)(resources.GetObject("colFriendlyName.MaxWidth")));
            this.colFriendlyName.MinWidth = ((int)(resources.GetObject("colFriendlyName.MinWidth")));
            this.colFriendlyName.NullText = resources.GetString("colFriendlyName.NullText");
            this.colFriendlyName.ReadOnly = true;
            this.colFriendlyName.Title = resources.GetString("colFriendlyName.Title");
            this.colFriendlyName.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colFriendlyName.VerticalAlignment")));
            this.colFriendlyName.VisibleIndex = ((int)(resources.GetObject("colFriendlyName.VisibleIndex")));
            this.colFriendlyName.Width = ((int)(resources.GetObject("colFriendlyName.Width")));
            this.colFriendlyName.Initialize("FriendlyName");
            // 
            // colVisible
            // 
            this.colVisible.Font = ((System.Drawing.Font)(resources.GetObject("colVisible.Font")));
            this.colVisible.FormatSpecifier = resources.GetString("colVisible.FormatSpecifier");
            this.colVisible.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("colVisible.HorizontalAlignment")));
            this.colVisible.MaxWidth = ((int)(resources.GetObject("colVisible.MaxWidth")));
            this.colVisible.MinWidth = ((int)(resources.GetObject("colVisible.MinWidth")));
            this.colVisible.NullText = resources.GetString("colVisible.NullText");
            this.colVisible.Title = resources.GetString("colVisible.Title");
            this.colVisible.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("colVisible.VerticalAlignment")));
            this.colVisible.VisibleIndex = ((int)(resources.GetObject("colVisible.VisibleIndex")));
            this.colVisible.Width = ((int)(resources.GetObject("colVisible.Width")));
            this.colVisible.Initialize("Visible");
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.AccessibleDefaultActionDescription = resources.GetString("dataRowTemplate1.AccessibleDefaultActionDescription");
            this.dataRowTemplate1.AccessibleDescription = resources.GetString("dataRowTemplate1.AccessibleDescription");
            this.dataRowTemplate1.AccessibleName = resources.GetString("dataRowTemplate1.AccessibleName");
            this.dataRowTemplate1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dataRowTemplate1.BackgroundImage")));
            this.dataRowTemplate1.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("dataRowTemplate1.BackgroundImageAlignment")));
            this.dataRowTemplate1.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("dataRowTemplate1.BackgroundImageStyle")));
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Name);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Type);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1FriendlyName);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Visible);
            this.dataRowTemplate1.Font = ((System.Drawing.Font)(resources.GetObject("dataRowTemplate1.Font")));
            this.dataRowTemplate1.Height = ((int)(resources.GetObject("dataRowTemplate1.Height")));
            this.dataRowTemplate1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("dataRowTemplate1.HorizontalAlignment")));
            this.dataRowTemplate1.MaxHeight = ((int)(resources.GetObject("dataRowTemplate1.MaxHeight")));
            this.dataRowTemplate1.MinHeight = ((int)(resources.GetObject("dataRowTemplate1.MinHeight")));
            this.dataRowTemplate1.ReadOnly = false;
            this.dataRowTemplate1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("dataRowTemplate1.RowSelector.AccessibleDefaultActionDescription");
            this.dataRowTemplate1.RowSelector.AccessibleDescription = resources.GetString("dataRowTemplate1.RowSelector.AccessibleDescription");
            this.dataRowTemplate1.RowSelector.AccessibleName = resources.GetString("dataRowTemplate1.RowSelector.AccessibleName");
            this.dataRowTemplate1.RowSelector.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dataRowTemplate1.RowSelector.BackgroundImage")));
            this.dataRowTemplate1.RowSelector.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("dataRowTemplate1.RowSelector.BackgroundImageAlignment")));
            this.dataRowTemplate1.RowSelector.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("dataRowTemplate1.RowSelector.BackgroundImageStyle")));
            this.dataRowTemplate1.RowSelector.CurrentImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.CurrentImageIndex")));
            this.dataRowTemplate1.RowSelector.DefaultImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.DefaultImageIndex")));
            this.dataRowTemplate1.RowSelector.EditImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.EditImageIndex")));
            this.dataRowTemplate1.RowSelector.ErrorImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.ErrorImageIndex")));
            this.dataRowTemplate1.RowSelector.InsertImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.InsertImageIndex")));
            this.dataRowTemplate1.RowSelector.SelectedImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.SelectedImageIndex")));
            this.dataRowTemplate1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("dataRowTemplate1.VerticalAlignment")));
            // 
            // celldataRowTemplate1Name
            // 
            this.celldataRowTemplate1Name.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1Name.AccessibleDefaultActionDescription");
            this.celldataRowTemplate1Name.AccessibleDescription = resources.GetString("celldataRowTemplate1Name.AccessibleDescription");
            this.celldataRowTemplate1Name.AccessibleName = resources.GetString("celldataRowTemplate1Name.AccessibleName");
            this.celldataRowTemplate1Name.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1Name.BackgroundImage")));
            this.celldataRowTemplate1Name.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1Name.BackgroundImageAlignment")));
            this.celldataRowTemplate1Name.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1Name.BackgroundImageStyle")));
            this.celldataRowTemplate1Name.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1Name.Font")));
            this.celldataRowTemplate1Name.FormatSpecifier = resources.GetString("celldataRowTemplate1Name.FormatSpecifier");
            this.celldataRowTemplate1Name.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1Name.HorizontalAlignment")));
            this.celldataRowTemplate1Name.NullText = resources.GetString("celldataRowTemplate1Name.NullText");
            this.celldataRowTemplate1Name.ReadOnly = true;
            this.celldataRowTemplate1Name.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1Name.VerticalAlignment")));
            this.celldataRowTemplate1Name.Initialize("Name");
            // 
            // celldataRowTemplate1Type
            // 
            this.celldataRowTemplate1Type.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1Type.AccessibleDefaultActionDescription");
            this.celldataRowTemplate1Type.AccessibleDescription = resources.GetString("celldataRowTemplate1Type.AccessibleDescription");
            this.celldataRowTemplate1Type.AccessibleName = resources.GetString("celldataRowTemplate1Type.AccessibleName");
            this.celldataRowTemplate1Type.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1Type.BackgroundImage")));
            this.celldataRowTemplate1Type.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1Type.BackgroundImageAlignment")));
            this.celldataRowTemplate1Type.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1Type.BackgroundImageStyle")));
            this.celldataRowTemplate1Type.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1Type.Font")));
            this.celldataRowTemplate1Type.FormatSpecifier = resources.GetString("celldataRowTemplate1Type.FormatSpecifier");
            this.celldataRowTemplate1Type.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1Type.HorizontalAlignment")));
            this.celldataRowTemplate1Type.NullText = resources.GetString("celldataRowTemplate1Type.NullText");
            this.celldataRowTemplate1Type.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1Type.VerticalAlignment")));
            this.celldataRowTemplate1Type.Initialize("Type");
            // 
            // celldataRowTemplate1FriendlyName
            // 
            this.celldataRowTemplate1FriendlyName.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1FriendlyName.AccessibleDefaultActionDescription");
            this.celldataRowTemplate1FriendlyName.AccessibleDescription = resources.GetString("celldataRowTemplate1FriendlyName.AccessibleDescription");
            this.celldataRowTemplate1FriendlyName.AccessibleName = resources.GetString("celldataRowTemplate1FriendlyName.AccessibleName");
            this.celldataRowTemplate1FriendlyName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1FriendlyName.BackgroundImage")));
            this.celldataRowTemplate1FriendlyName.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1FriendlyName.BackgroundImageAlignment")));
            this.celldataRowTemplate1FriendlyName.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1FriendlyName.BackgroundImageStyle")));
            this.celldataRowTemplate1FriendlyName.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1FriendlyName.Font")));
            this.celldataRowTemplate1FriendlyName.FormatSpecifier = resources.GetString("celldataRowTemplate1FriendlyName.FormatSpecifier");
            this.celldataRowTemplate1FriendlyName.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1FriendlyName.HorizontalAlignment")));
            this.celldataRowTemplate1FriendlyName.NullText = resources.GetString("celldataRowTemplate1FriendlyName.NullText");
            this.celldataRowTemplate1FriendlyName.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1FriendlyName.VerticalAlignment")));
            this.celldataRowTemplate1FriendlyName.Initialize("FriendlyName");
            // 
            // celldataRowTemplate1Visible
            // 
            this.celldataRowTemplate1Visible.AccessibleDefaultActionDescription = resources.GetString("celldataRowTemplate1Visible.AccessibleDefaultActionDescription");
            this.celldataRowTemplate1Visible.AccessibleDescription = resources.GetString("celldataRowTemplate1Visible.AccessibleDescription");
            this.celldataRowTemplate1Visible.AccessibleName = resources.GetString("celldataRowTemplate1Visible.AccessibleName");
            this.celldataRowTemplate1Visible.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("celldataRowTemplate1Visible.BackgroundImage")));
            this.celldataRowTemplate1Visible.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("celldataRowTemplate1Visible.BackgroundImageAlignment")));
            this.celldataRowTemplate1Visible.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("celldataRowTemplate1Visible.BackgroundImageStyle")));
            this.celldataRowTemplate1Visible.Font = ((System.Drawing.Font)(resources.GetObject("celldataRowTemplate1Visible.Font")));
            this.celldataRowTemplate1Visible.FormatSpecifier = resources.GetString("celldataRowTemplate1Visible.FormatSpecifier");
            this.celldataRowTemplate1Visible.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("celldataRowTemplate1Visible.HorizontalAlignment")));
            this.celldataRowTemplate1Visible.NullText = resources.GetString("celldataRowTemplate1Visible.NullText");
            this.celldataRowTemplate1Visible.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("celldataRowTemplate1Visible.VerticalAlignment")));
            this.celldataRowTemplate1Visible.Initialize("Visible");
            // 
            // groupByRow1
            // 
            this.groupByRow1.AccessibleDefaultActionDescription = resources.GetString("groupByRow1.AccessibleDefaultActionDescription");
            this.groupByRow1.AccessibleDescription = resources.GetString("groupByRow1.AccessibleDescription");
            this.groupByRow1.AccessibleName = resources.GetString("groupByRow1.AccessibleName");
            this.groupByRow1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupByRow1.BackgroundImage")));
            this.groupByRow1.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("groupByRow1.BackgroundImageAlignment")));
            this.groupByRow1.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("groupByRow1.BackgroundImageStyle")));
            this.groupByRow1.CellFont = ((System.Drawing.Font)(resources.GetObject("groupByRow1.CellFont")));
            this.groupByRow1.Font = ((System.Drawing.Font)(resources.GetObject("groupByRow1.Font")));
            this.groupByRow1.Height = ((int)(resources.GetObject("groupByRow1.Height")));
            this.groupByRow1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("groupByRow1.HorizontalAlignment")));
            this.groupByRow1.MaxHeight = ((int)(resources.GetObject("groupByRow1.MaxHeight")));
            this.groupByRow1.MinHeight = ((int)(resources.GetObject("groupByRow1.MinHeight")));
            this.groupByRow1.NoGroupText = resources.GetString("groupByRow1.NoGroupText");
            this.groupByRow1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("groupByRow1.RowSelector.AccessibleDefaultActionDescription");
            this.groupByRow1.RowSelector.AccessibleDescription = resources.GetString("groupByRow1.RowSelector.AccessibleDescription");
            this.groupByRow1.RowSelector.AccessibleName = resources.GetString("groupByRow1.RowSelector.AccessibleName");
            this.groupByRow1.RowSelector.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupByRow1.RowSelector.BackgroundImage")));
            this.groupByRow1.RowSelector.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("groupByRow1.RowSelector.BackgroundImageAlignment")));
            this.groupByRow1.RowSelector.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("groupByRow1.RowSelector.BackgroundImageStyle")));
            this.groupByRow1.RowSelector.CurrentImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.CurrentImageIndex")));
            this.groupByRow1.RowSelector.DefaultImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.DefaultImageIndex")));
            this.groupByRow1.RowSelector.EditImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.EditImageIndex")));
            this.groupByRow1.RowSelector.ErrorImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.ErrorImageIndex")));
            this.groupByRow1.RowSelector.InsertImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.InsertImageIndex")));
            this.groupByRow1.RowSelector.SelectedImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.SelectedImageIndex")));
            this.groupByRow1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("groupByRow1.VerticalAlignment")));
            this.groupByRow1.Visible = false;
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AccessibleDefaultActionDescription = resources.GetString("columnManagerRow1.AccessibleDefaultActionDescription");
            this.columnManagerRow1.AccessibleDescription = resources.GetString("columnManagerRow1.AccessibleDescription");
            this.columnManagerRow1.AccessibleName = resources.GetString("columnManagerRow1.AccessibleName");
            this.columnManagerRow1.AllowCellNavigation = false;
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.AllowColumnResize = false;
            this.columnManagerRow1.AllowSort = false;
            this.columnManagerRow1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnManagerRow1.BackgroundImage")));
            this.columnManagerRow1.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("columnManagerRow1.BackgroundImageAlignment")));
            this.columnManagerRow1.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("columnManagerRow1.BackgroundImageStyle")));
            this.columnManagerRow1.CanBeCurrent = true;
            this.columnManagerRow1.CanBeSelected = true;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Name);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Type);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1FriendlyName);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Visible);
            this.columnManagerRow1.Font = ((System.Drawing.Font)(resources.GetObject("columnManagerRow1.Font")));
            this.columnManagerRow1.Height = ((int)(resources.GetObject("columnManagerRow1.Height")));
            this.columnManagerRow1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("columnManagerRow1.HorizontalAlignment")));
            this.columnManagerRow1.MaxHeight = ((int)(resources.GetObject("columnManagerRow1.MaxHeight")));
            this.columnManagerRow1.MinHeight = ((int)(resources.GetObject("columnManagerRow1.MinHeight")));
            this.columnManagerRow1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("columnManagerRow1.RowSelector.AccessibleDefaultActionDescription");
            this.columnManagerRow1.RowSelector.AccessibleDescription = resources.GetString("columnManagerRow1.RowSelector.AccessibleDescription");
            this.columnManagerRow1.RowSelector.AccessibleName = resources.GetString("columnManagerRow1.RowSelector.AccessibleName");
            this.columnManagerRow1.RowSelector.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnManagerRow1.RowSelector.BackgroundImage")));
            this.columnManagerRow1.RowSelector.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("columnManagerRow1.RowSelector.BackgroundImageAlignment")));
            this.columnManagerRow1.RowSelector.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("columnManagerRow1.RowSelector.BackgroundImageStyle")));
            this.columnManagerRow1.RowSelector.CurrentImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.CurrentImageIndex")));
            this.columnManagerRow1.RowSelector.DefaultImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.DefaultImageIndex")));
            this.columnManagerRow1.RowSelector.EditImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.EditImageIndex")));
            this.columnManagerRow1.RowSelector.ErrorImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.ErrorImageIndex")));
            this.columnManagerRow1.RowSelector.InsertImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.InsertImageIndex")));
            this.columnManagerRow1.RowSelector.SelectedImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.SelectedImageIndex")));
            this.columnManagerRow1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("columnManagerRow1.VerticalAlignment")));
            // 
            // cellcolumnManagerRow1Name
            // 
            this.cellcolumnManagerRow1Name.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Name.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1Name.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Name.AccessibleDescription");
            this.cellcolumnManagerRow1Name.AccessibleName = resources.GetString("cellcolumnManagerRow1Name.AccessibleName");
            this.cellcolumnManagerRow1Name.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Name.BackgroundImage")));
            this.cellcolumnManagerRow1Name.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Name.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1Name.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Name.BackgroundImageStyle")));
            this.cellcolumnManagerRow1Name.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Name.Font")));
            this.cellcolumnManagerRow1Name.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Name.FormatSpecifier");
            this.cellcolumnManagerRow1Name.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Name.HorizontalAlignment")));
            this.cellcolumnManagerRow1Name.NullText = resources.GetString("cellcolumnManagerRow1Name.NullText");
            this.cellcolumnManagerRow1Name.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Name.VerticalAlignment")));
            this.cellcolumnManagerRow1Name.Initialize("Name");
            // 
            // cellcolumnManagerRow1Type
            // 
            this.cellcolumnManagerRow1Type.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Type.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1Type.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Type.AccessibleDescription");
            this.cellcolumnManagerRow1Type.AccessibleName = resources.GetString("cellcolumnManagerRow1Type.AccessibleName");
            this.cellcolumnManagerRow1Type.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Type.BackgroundImage")));
            this.cellcolumnManagerRow1Type.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Type.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1Type.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Type.BackgroundImageStyle")));
            this.cellcolumnManagerRow1Type.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Type.Font")));
            this.cellcolumnManagerRow1Type.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Type.FormatSpecifier");
            this.cellcolumnManagerRow1Type.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Type.HorizontalAlignment")));
            this.cellcolumnManagerRow1Type.NullText = resources.GetString("cellcolumnManagerRow1Type.NullText");
            this.cellcolumnManagerRow1Type.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Type.VerticalAlignment")));
            this.cellcolumnManagerRow1Type.Initialize("Type");
            // 
            // cellcolumnManagerRow1FriendlyName
            // 
            this.cellcolumnManagerRow1FriendlyName.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1FriendlyName.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1FriendlyName.AccessibleDescription = resources.GetString("cellcolumnManagerRow1FriendlyName.AccessibleDescription");
            this.cellcolumnManagerRow1FriendlyName.AccessibleName = resources.GetString("cellcolumnManagerRow1FriendlyName.AccessibleName");
            this.cellcolumnManagerRow1FriendlyName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1FriendlyName.BackgroundImage")));
            this.cellcolumnManagerRow1FriendlyName.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1FriendlyName.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1FriendlyName.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1FriendlyName.BackgroundImageStyle")));
            this.cellcolumnManagerRow1FriendlyName.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1FriendlyName.Font")));
            this.cellcolumnManagerRow1FriendlyName.FormatSpecifier = resources.GetString("cellcolumnManagerRow1FriendlyName.FormatSpecifier");
            this.cellcolumnManagerRow1FriendlyName.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1FriendlyName.HorizontalAlignment")));
            this.cellcolumnManagerRow1FriendlyName.NullText = resources.GetString("cellcolumnManagerRow1FriendlyName.NullText");
            this.cellcolumnManagerRow1FriendlyName.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1FriendlyName.VerticalAlignment")));
            this.cellcolumnManagerRow1FriendlyName.Initialize("FriendlyName");
            // 
            // cellcolumnManagerRow1Visible
            // 
            this.cellcolumnManagerRow1Visible.AccessibleDefaultActionDescription = resources.GetString("cellcolumnManagerRow1Visible.AccessibleDefaultActionDescription");
            this.cellcolumnManagerRow1Visible.AccessibleDescription = resources.GetString("cellcolumnManagerRow1Visible.AccessibleDescription");
            this.cellcolumnManagerRow1Visible.AccessibleName = resources.GetString("cellcolumnManagerRow1Visible.AccessibleName");
            this.cellcolumnManagerRow1Visible.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellcolumnManagerRow1Visible.BackgroundImage")));
            this.cellcolumnManagerRow1Visible.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cellcolumnManagerRow1Visible.BackgroundImageAlignment")));
            this.cellcolumnManagerRow1Visible.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("cellcolumnManagerRow1Visible.BackgroundImageStyle")));
            this.cellcolumnManagerRow1Visible.Font = ((System.Drawing.Font)(resources.GetObject("cellcolumnManagerRow1Visible.Font")));
            this.cellcolumnManagerRow1Visible.FormatSpecifier = resources.GetString("cellcolumnManagerRow1Visible.FormatSpecifier");
            this.cellcolumnManagerRow1Visible.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("cellcolumnManagerRow1Visible.HorizontalAlignment")));
            this.cellcolumnManagerRow1Visible.NullText = resources.GetString("cellcolumnManagerRow1Visible.NullText");
            this.cellcolumnManagerRow1Visible.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("cellcolumnManagerRow1Visible.VerticalAlignment")));
            this.cellcolumnManagerRow1Visible.Initialize("Visible");
            // 
            // Properties_ChartStatSelection
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.groupBox1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "Properties_ChartStatSelection";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Load += new System.EventHandler(this.Properties_ChartStatSelection_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdoTime;
        private System.Windows.Forms.RadioButton rdoPercent;
        private System.Windows.Forms.RadioButton rdoInt;
        private jaltaRen.WinForms.Monitors.Charts.DSSourceData m_ds;
        private Xceed.Grid.GridControl gridControl1;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.DataBoundColumn colName;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Name;
        private Xceed.Grid.DataCell celldataRowTemplate1Name;
        private Xceed.Grid.DataBoundColumn colType;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Type;
        private Xceed.Grid.DataCell celldataRowTemplate1Type;
        private Xceed.Grid.DataBoundColumn colFriendlyName;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1FriendlyName;
        private Xceed.Grid.DataCell celldataRowTemplate1FriendlyName;
        private Xceed.Grid.DataBoundColumn colVisible;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Visible;
        private Xceed.Grid.DataCell celldataRowTemplate1Visible;
    }
}
