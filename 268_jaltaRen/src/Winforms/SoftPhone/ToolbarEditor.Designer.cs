namespace jaltaRen.WinForms.SoftPhone {
    partial class ToolbarEditor {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private Xceed.Grid.GridControl availableButtonsGrid;
        private Xceed.Grid.DataRow dataRowTemplate2;
        private Xceed.Grid.GroupByRow groupByRow2;
        private Xceed.Grid.ColumnManagerRow columnManagerRow2;
        private Xceed.Grid.GridControl selectedButtonsGrid;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private System.Windows.Forms.ImageList toolbarButtonImages;
        private SoftPhoneConfigData softPhoneConfigData1;
        private Xceed.Grid.DataBoundColumn colType;
        private Xceed.Grid.DataBoundColumn colData;
        private Xceed.Grid.DataBoundColumn colAlwaysVisible;
        private Xceed.Grid.DataBoundColumn colImageIndex;
        private Xceed.Grid.DataCell celldataRowTemplate1Type;
        private Xceed.Grid.DataCell celldataRowTemplate1Data;
        private Xceed.Grid.DataCell celldataRowTemplate1AlwaysVisible;
        private Xceed.Grid.DataCell celldataRowTemplate1ImageIndex;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Type;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Data;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1AlwaysVisible;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1ImageIndex;
        private Xceed.Grid.DataBoundColumn colKey;
        private Xceed.Grid.DataCell celldataRowTemplate1Key;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Key;
        private System.Data.DataSet availableButtonsDataSet;
        private System.Data.DataTable toolBarButtonTable;
        private System.Data.DataColumn availColKey;
        private System.Data.DataColumn availColType;
        private System.Data.DataColumn availColData;
        private System.Data.DataColumn availColImageIndex;
        private Xceed.Grid.Group group1;
        private Xceed.Grid.GroupManagerRow groupManagerRow1;
        private Xceed.Grid.DataBoundColumn colKey1;
        private Xceed.Grid.DataBoundColumn colType1;
        private Xceed.Grid.DataBoundColumn colData1;
        private Xceed.Grid.DataBoundColumn colImageIndex1;
        private Xceed.Grid.DataCell celldataRowTemplate2Key;
        private Xceed.Grid.DataCell celldataRowTemplate2Type;
        private Xceed.Grid.DataCell celldataRowTemplate2Data;
        private Xceed.Grid.DataCell celldataRowTemplate2ImageIndex;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2Key;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2Type;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2Data;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2ImageIndex;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolbarEditor));
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.availableButtonsGrid = new Xceed.Grid.GridControl();
            this.colKey1 = new Xceed.Grid.DataBoundColumn();
            this.colType1 = new Xceed.Grid.DataBoundColumn();
            this.colData1 = new Xceed.Grid.DataBoundColumn();
            this.colImageIndex1 = new Xceed.Grid.DataBoundColumn();
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate2Key = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2Type = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2Data = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2ImageIndex = new Xceed.Grid.DataCell();
            this.availableButtonsDataSet = new System.Data.DataSet();
            this.toolBarButtonTable = new System.Data.DataTable();
            this.availColKey = new System.Data.DataColumn();
            this.availColType = new System.Data.DataColumn();
            this.availColData = new System.Data.DataColumn();
            this.availColImageIndex = new System.Data.DataColumn();
            this.groupByRow2 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow2Key = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2Type = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2Data = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2ImageIndex = new Xceed.Grid.ColumnManagerCell();
            this.group1 = new Xceed.Grid.Group();
            this.groupManagerRow1 = new Xceed.Grid.GroupManagerRow();
            this.selectedButtonsGrid = new Xceed.Grid.GridControl();
            this.colType = new Xceed.Grid.DataBoundColumn();
            this.colData = new Xceed.Grid.DataBoundColumn();
            this.colAlwaysVisible = new Xceed.Grid.DataBoundColumn();
            this.colImageIndex = new Xceed.Grid.DataBoundColumn();
            this.colKey = new Xceed.Grid.DataBoundColumn();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1Type = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Data = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1AlwaysVisible = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1ImageIndex = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Key = new Xceed.Grid.DataCell();
            this.softPhoneConfigData1 = new jaltaRen.WinForms.SoftPhone.SoftPhoneConfigData();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1Type = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Data = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1AlwaysVisible = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1ImageIndex = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Key = new Xceed.Grid.ColumnManagerCell();
            this.toolbarButtonImages = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.availableButtonsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.availableButtonsDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarButtonTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedButtonsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.softPhoneConfigData1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // availableButtonsGrid
            // 
            resources.ApplyResources(this.availableButtonsGrid, "availableButtonsGrid");
            this.availableButtonsGrid.Columns.Add(this.colKey1);
            this.availableButtonsGrid.Columns.Add(this.colType1);
            this.availableButtonsGrid.Columns.Add(this.colData1);
            this.availableButtonsGrid.Columns.Add(this.colImageIndex1);
            this.availableButtonsGrid.DataMember = "ToolBarButtons";
            this.availableButtonsGrid.DataRowTemplate = this.dataRowTemplate2;
            this.availableButtonsGrid.DataSource = this.availableButtonsDataSet;
            this.availableButtonsGrid.FixedColumnSplitter.Visible = false;
            this.availableButtonsGrid.FixedHeaderRows.Add(this.groupByRow2);
            this.availableButtonsGrid.FixedHeaderRows.Add(this.columnManagerRow2);
            this.availableButtonsGrid.GroupTemplates.Add(this.group1);
            this.availableButtonsGrid.Name = "availableButtonsGrid";
            this.availableButtonsGrid.ReadOnly = true;
            this.availableButtonsGrid.RowSelectorPane.AllowRowResize = false;
            this.availableButtonsGrid.QueryGroupKeys += new Xceed.Grid.QueryGroupKeysEventHandler(this.availableButtonsGrid_QueryGroupKeys);
            // 
            // colKey1
            // 
            this.colKey1.CanBeSorted = false;
            resources.ApplyResources(this.colKey1, "colKey1");
            this.colKey1.Initialize("Key");
            // 
            // colType1
            // 
            resources.ApplyResources(this.colType1, "colType1");
            this.colType1.Visible = false;
            this.colType1.Initialize("Type");
            // 
            // colData1
            // 
            resources.ApplyResources(this.colData1, "colData1");
            this.colData1.Visible = false;
            this.colData1.Initialize("Data");
            // 
            // colImageIndex1
            // 
            this.colImageIndex1.CanBeSorted = false;
            resources.ApplyResources(this.colImageIndex1, "colImageIndex1");
            this.colImageIndex1.Initialize("ImageIndex");
            // 
            // dataRowTemplate2
            // 
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2Key);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2Type);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2Data);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2ImageIndex);
            resources.ApplyResources(this.dataRowTemplate2, "dataRowTemplate2");
            // 
            // celldataRowTemplate2Key
            // 
            this.celldataRowTemplate2Key.Initialize("Key");
            // 
            // celldataRowTemplate2Type
            // 
            this.celldataRowTemplate2Type.Initialize("Type");
            // 
            // celldataRowTemplate2Data
            // 
            this.celldataRowTemplate2Data.Initialize("Data");
            // 
            // celldataRowTemplate2ImageIndex
            // 
            this.celldataRowTemplate2ImageIndex.Initialize("ImageIndex");
            // 
            // availableButtonsDataSet
            // 
            this.availableButtonsDataSet.DataSetName = "AvailableButtons";
            this.availableButtonsDataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.toolBarButtonTable});
            // 
            // toolBarButtonTable
            // 
            this.toolBarButtonTable.Columns.AddRange(new System.Data.DataColumn[] {
            this.availColKey,
            this.availColType,
            this.availColData,
            this.availColImageIndex});
            this.toolBarButtonTable.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "Key"}, true)});
            this.toolBarButtonTable.PrimaryKey = new System.Data.DataColumn[] {
        this.availColKey};
            this.toolBarButtonTable.TableName = "ToolBarButtons";
            // 
            // availColKey
            // 
            this.availColKey.AllowDBNull = false;
            this.availColKey.ColumnName = "Key";
            // 
            // availColType
            // 
            this.availColType.ColumnName = "Type";
            // 
            // availColData
            // 
            this.availColData.ColumnName = "Data";
            // 
            // availColImageIndex
            // 
            this.availColImageIndex.ColumnName = "ImageIndex";
            this.availColImageIndex.DataType = typeof(int);
            // 
            // groupByRow2
            // 
            this.groupByRow2.Visible = false;
            // 
            // columnManagerRow2
            // 
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2Key);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2Type);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2Data);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2ImageIndex);
            // 
            // cellcolumnManagerRow2Key
            // 
            this.cellcolumnManagerRow2Key.Initialize("Key");
            // 
            // cellcolumnManagerRow2Type
            // 
            this.cellcolumnManagerRow2Type.Initialize("Type");
            // 
            // cellcolumnManagerRow2Data
            // 
            this.cellcolumnManagerRow2Data.Initialize("Data");
            // 
            // cellcolumnManagerRow2ImageIndex
            // 
            this.cellcolumnManagerRow2ImageIndex.Initialize("ImageIndex");
            // 
            // group1
            // 
            this.group1.HeaderRows.Add(this.groupManagerRow1);
            this.group1.SideMargin.Visible = false;
            this.group1.SideMargin.Width = ((int)(resources.GetObject("group1.SideMargin.Width")));
            // 
            // groupManagerRow1
            // 
            this.groupManagerRow1.Visible = false;
            // 
            // selectedButtonsGrid
            // 
            resources.ApplyResources(this.selectedButtonsGrid, "selectedButtonsGrid");
            this.selectedButtonsGrid.Columns.Add(this.colType);
            this.selectedButtonsGrid.Columns.Add(this.colData);
            this.selectedButtonsGrid.Columns.Add(this.colAlwaysVisible);
            this.selectedButtonsGrid.Columns.Add(this.colImageIndex);
            this.selectedButtonsGrid.Columns.Add(this.colKey);
            this.selectedButtonsGrid.DataMember = "tblMainToolbarButtons";
            this.selectedButtonsGrid.DataRowTemplate = this.dataRowTemplate1;
            this.selectedButtonsGrid.DataSource = this.softPhoneConfigData1;
            this.selectedButtonsGrid.FixedColumnSplitter.Visible = false;
            this.selectedButtonsGrid.FixedHeaderRows.Add(this.groupByRow1);
            this.selectedButtonsGrid.FixedHeaderRows.Add(this.columnManagerRow1);
            this.selectedButtonsGrid.Name = "selectedButtonsGrid";
            this.selectedButtonsGrid.RowSelectorPane.AllowRowResize = false;
            this.selectedButtonsGrid.SingleClickEdit = true;
            // 
            // colType
            // 
            this.colType.ReadOnly = true;
            resources.ApplyResources(this.colType, "colType");
            this.colType.Visible = false;
            this.colType.Initialize("Type");
            // 
            // colData
            // 
            resources.ApplyResources(this.colData, "colData");
            this.colData.Visible = false;
            this.colData.Initialize("Data");
            // 
            // colAlwaysVisible
            // 
            this.colAlwaysVisible.CanBeSorted = false;
            resources.ApplyResources(this.colAlwaysVisible, "colAlwaysVisible");
            this.colAlwaysVisible.Initialize("AlwaysVisible");
            // 
            // colImageIndex
            // 
            this.colImageIndex.CanBeSorted = false;
            this.colImageIndex.ReadOnly = true;
            resources.ApplyResources(this.colImageIndex, "colImageIndex");
            this.colImageIndex.Initialize("ImageIndex");
            // 
            // colKey
            // 
            this.colKey.CanBeSorted = false;
            this.colKey.ReadOnly = true;
            resources.ApplyResources(this.colKey, "colKey");
            this.colKey.Initialize("Key");
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Type);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Data);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1AlwaysVisible);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1ImageIndex);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Key);
            resources.ApplyResources(this.dataRowTemplate1, "dataRowTemplate1");
            // 
            // celldataRowTemplate1Type
            // 
            this.celldataRowTemplate1Type.Initialize("Type");
            // 
            // celldataRowTemplate1Data
            // 
            this.celldataRowTemplate1Data.Initialize("Data");
            // 
            // celldataRowTemplate1AlwaysVisible
            // 
            this.celldataRowTemplate1AlwaysVisible.Initialize("AlwaysVisible");
            // 
            // celldataRowTemplate1ImageIndex
            // 
            this.celldataRowTemplate1ImageIndex.Initialize("ImageIndex");
            // 
            // celldataRowTemplate1Key
            // 
            this.celldataRowTemplate1Key.Initialize("Key");
            // 
            // softPhoneConfigData1
            // 
            this.softPhoneConfigData1.DataSetName = "SoftPhoneConfigData";
            this.softPhoneConfigData1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // groupByRow1
            // 
            this.groupByRow1.Visible = false;
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Type);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Data);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1AlwaysVisible);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1ImageIndex);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Key);
            // 
            // cellcolumnManagerRow1Type
            // 
            this.cellcolumnManagerRow1Type.Initialize("Type");
            // 
            // cellcolumnManagerRow1Data
            // 
            this.cellcolumnManagerRow1Data.Initialize("Data");
            // 
            // cellcolumnManagerRow1AlwaysVisible
            // 
            this.cellcolumnManagerRow1AlwaysVisible.Initialize("AlwaysVisible");
            // 
            // cellcolumnManagerRow1ImageIndex
            // 
            this.cellcolumnManagerRow1ImageIndex.Initialize("ImageIndex");
            // 
            // cellcolumnManagerRow1Key
            // 
            this.cellcolumnManagerRow1Key.Initialize("Key");
            // 
            // toolbarButtonImages
            // 
            this.toolbarButtonImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.toolbarButtonImages, "toolbarButtonImages");
            this.toolbarButtonImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ToolbarEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.availableButtonsGrid);
            this.Controls.Add(this.selectedButtonsGrid);
            this.Name = "ToolbarEditor";
            ((System.ComponentModel.ISupportInitialize)(this.availableButtonsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.availableButtonsDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarButtonTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedButtonsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.softPhoneConfigData1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        // used to view the images on the select from the available list
        private class ToolbarImageColViewer : Xceed.Grid.Editors.GridImageBox {
            private System.Windows.Forms.ImageList m_list;

            public ToolbarImageColViewer(System.Windows.Forms.ImageList list) {
                m_list = list;
            }

            protected override System.Drawing.Image GetImage(object cellValue) {
                if(cellValue != null) {
                    int n32ImageIndex = System.Convert.ToInt32(cellValue);
                    if((n32ImageIndex >= 0) && (n32ImageIndex < m_list.Images.Count)) {
                        return m_list.Images[n32ImageIndex];
                    } else {
                        return base.GetImage(cellValue);
                    }
                } else {
                    return base.GetImage(cellValue);
                }
            }
        }

        private class CaptionColViewer : Xceed.Grid.ICellViewer {
            public CaptionColViewer() {
            }

            #region ICellViewer Members

            public int GetFittedHeight(Xceed.Grid.Cell cell, Xceed.Grid.AutoHeightMode mode) {
                return -1;
            }

            public int GetFittedWidth(Xceed.Grid.Cell cell) {
                return -1;
            }

            public bool PaintCellValue(Xceed.Grid.GridPaintEventArgs e, Xceed.Grid.Cell cell) {
                if(cell.Value != null) {
                    string strTmp = cell.Value.ToString();
                    string[] values = strTmp.Split(new char[] { '\n' });
                    if (values.Length > 1) {
                        string[] args = new string[values.Length - 1];
                        System.Array.Copy(values, 1, args, 0, values.Length - 1);
                        strTmp = string.Format(MyResources.ResourceManager.GetString(values[0]), args);
                    }
                    else {
                        strTmp = MyResources.ResourceManager.GetString(strTmp);
                    }
                    using(System.Drawing.Brush brushBackground = new System.Drawing.SolidBrush(cell.GetDisplayVisualStyle(Xceed.Grid.VisualGridElementState.Idle).ForeColor)) {
                        e.Graphics.DrawString(strTmp, cell.Font, brushBackground, e.DisplayRectangle, System.Drawing.StringFormat.GenericDefault);
                    }
                }
                return true;
            }

            #endregion
        }
    }
}
