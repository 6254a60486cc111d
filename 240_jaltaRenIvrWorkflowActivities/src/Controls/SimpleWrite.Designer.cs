namespace jaltaRen.Ivr.Workflow.Activities.Controls
{
    partial class SimpleWrite
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleWrite));
            this.pnlSimple = new System.Windows.Forms.Panel();
            this.pnlWhere = new System.Windows.Forms.Panel();
            this.cmbOperator = new System.Windows.Forms.ComboBox();
            this.cmbWhereVariable = new System.Windows.Forms.ComboBox();
            this.cmbWhereFrom = new System.Windows.Forms.ComboBox();
            this.lblWhere = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.GridColumn = new jaltaRen.CustomControls.GroupingFilteredList();
            this.lblTableName = new System.Windows.Forms.Label();
            this.cmbTableNames = new System.Windows.Forms.ComboBox();
            this.cmbWriteType = new System.Windows.Forms.ComboBox();
            this.lblWrite = new System.Windows.Forms.Label();
            this.txtSqlStatement = new System.Windows.Forms.TextBox();
            this.lblRawSql = new System.Windows.Forms.Label();
            this.pnlSimple.SuspendLayout();
            this.pnlWhere.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSimple
            // 
            this.pnlSimple.Controls.Add(this.pnlWhere);
            this.pnlSimple.Controls.Add(this.label1);
            this.pnlSimple.Controls.Add(this.GridColumn);
            this.pnlSimple.Controls.Add(this.lblTableName);
            this.pnlSimple.Controls.Add(this.cmbTableNames);
            this.pnlSimple.Controls.Add(this.cmbWriteType);
            this.pnlSimple.Controls.Add(this.lblWrite);
            this.pnlSimple.Controls.Add(this.txtSqlStatement);
            this.pnlSimple.Controls.Add(this.lblRawSql);
            resources.ApplyResources(this.pnlSimple, "pnlSimple");
            this.pnlSimple.Name = "pnlSimple";
            // 
            // pnlWhere
            // 
            this.pnlWhere.Controls.Add(this.cmbOperator);
            this.pnlWhere.Controls.Add(this.cmbWhereVariable);
            this.pnlWhere.Controls.Add(this.cmbWhereFrom);
            this.pnlWhere.Controls.Add(this.lblWhere);
            resources.ApplyResources(this.pnlWhere, "pnlWhere");
            this.pnlWhere.Name = "pnlWhere";
            // 
            // cmbOperator
            // 
            this.cmbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOperator.FormattingEnabled = true;
            this.cmbOperator.Items.AddRange(new object[] {
            resources.GetString("cmbOperator.Items"),
            resources.GetString("cmbOperator.Items1"),
            resources.GetString("cmbOperator.Items2"),
            resources.GetString("cmbOperator.Items3"),
            resources.GetString("cmbOperator.Items4"),
            resources.GetString("cmbOperator.Items5")});
            resources.ApplyResources(this.cmbOperator, "cmbOperator");
            this.cmbOperator.Name = "cmbOperator";
            this.cmbOperator.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // cmbWhereVariable
            // 
            this.cmbWhereVariable.FormattingEnabled = true;
            resources.ApplyResources(this.cmbWhereVariable, "cmbWhereVariable");
            this.cmbWhereVariable.Name = "cmbWhereVariable";
            this.cmbWhereVariable.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            this.cmbWhereVariable.SelectedValueChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            this.cmbWhereVariable.TextChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // cmbWhereFrom
            // 
            this.cmbWhereFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWhereFrom.FormattingEnabled = true;
            resources.ApplyResources(this.cmbWhereFrom, "cmbWhereFrom");
            this.cmbWhereFrom.Name = "cmbWhereFrom";
            this.cmbWhereFrom.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // lblWhere
            // 
            resources.ApplyResources(this.lblWhere, "lblWhere");
            this.lblWhere.Name = "lblWhere";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // GridColumn
            // 
            this.GridColumn.AllwaysDisableDeleteButton = false;
            this.GridColumn.EnableAddButton = true;
            this.GridColumn.EnableGroupButton = true;
            this.GridColumn.EnableUngroupButton = true;
            this.GridColumn.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.GridColumn.GroupByNothingText = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.GridColumn.IsInSelectAllCheckboxToggle = false;
            resources.ApplyResources(this.GridColumn, "GridColumn");
            this.GridColumn.Name = "GridColumn";
            this.GridColumn.ShowAddButton = false;
            this.GridColumn.ShowDeleteButton = false;
            this.GridColumn.ShowExportButton = false;
            this.GridColumn.ShowGroupByToolBar = false;
            this.GridColumn.ShowImportButton = false;
            this.GridColumn.ShowQuickSetup = false;
            this.GridColumn.ShowSearchToolBar = false;
            this.GridColumn.ShowToolStripTopContainer = false;
            // 
            // lblTableName
            // 
            resources.ApplyResources(this.lblTableName, "lblTableName");
            this.lblTableName.Name = "lblTableName";
            // 
            // cmbTableNames
            // 
            this.cmbTableNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTableNames.FormattingEnabled = true;
            resources.ApplyResources(this.cmbTableNames, "cmbTableNames");
            this.cmbTableNames.Name = "cmbTableNames";
            this.cmbTableNames.SelectedIndexChanged += new System.EventHandler(this.cmbTableNames_SelectedIndexChanged);
            // 
            // cmbWriteType
            // 
            this.cmbWriteType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWriteType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbWriteType, "cmbWriteType");
            this.cmbWriteType.Name = "cmbWriteType";
            this.cmbWriteType.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // lblWrite
            // 
            resources.ApplyResources(this.lblWrite, "lblWrite");
            this.lblWrite.Name = "lblWrite";
            // 
            // txtSqlStatement
            // 
            resources.ApplyResources(this.txtSqlStatement, "txtSqlStatement");
            this.txtSqlStatement.Name = "txtSqlStatement";
            this.txtSqlStatement.ReadOnly = true;
            // 
            // lblRawSql
            // 
            resources.ApplyResources(this.lblRawSql, "lblRawSql");
            this.lblRawSql.Name = "lblRawSql";
            // 
            // SimpleWrite
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSimple);
            this.Name = "SimpleWrite";
            this.Load += new System.EventHandler(this.SimpleWrite_Load);
            this.pnlSimple.ResumeLayout(false);
            this.pnlSimple.PerformLayout();
            this.pnlWhere.ResumeLayout(false);
            this.pnlWhere.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlSimple;
        private System.Windows.Forms.TextBox txtSqlStatement;
        private System.Windows.Forms.Label lblRawSql;
        private System.Windows.Forms.ComboBox cmbWriteType;
        private System.Windows.Forms.Label lblWrite;
        private System.Windows.Forms.Label lblTableName;
        private System.Windows.Forms.ComboBox cmbTableNames;
        private System.Windows.Forms.Label label1;
        private jaltaRen.CustomControls.GroupingFilteredList GridColumn;
        private System.Windows.Forms.Panel pnlWhere;
        private System.Windows.Forms.ComboBox cmbOperator;
        private System.Windows.Forms.ComboBox cmbWhereVariable;
        private System.Windows.Forms.ComboBox cmbWhereFrom;
        private System.Windows.Forms.Label lblWhere;
    }
}
