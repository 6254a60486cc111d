namespace jaltaRen.Ivr.Workflow.Activities.Controls
{
    partial class SimpleVerification
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleVerification));
            this.pnlSimple = new System.Windows.Forms.Panel();
            this.tblPanel = new System.Windows.Forms.TableLayoutPanel();
            this.cmbCustomLookups = new System.Windows.Forms.ComboBox();
            this.lblCustomLookDalsalor = new System.Windows.Forms.Label();
            this.lblDatbaseTableName = new System.Windows.Forms.Label();
            this.cmbTableNames = new System.Windows.Forms.ComboBox();
            this.lblTest = new System.Windows.Forms.Label();
            this.lblVariableTypes = new System.Windows.Forms.Label();
            this.cboVariable = new System.Windows.Forms.ComboBox();
            this.lblWhereColiumnName = new System.Windows.Forms.Label();
            this.cmbDbReturnName = new System.Windows.Forms.ComboBox();
            this.lblDatabaseColumnName = new System.Windows.Forms.Label();
            this.lblVariableReturnName = new System.Windows.Forms.Label();
            this.cmbColumnNames = new System.Windows.Forms.ComboBox();
            this.cmbVariableReturnName = new System.Windows.Forms.ComboBox();
            this.cbApplyFilter = new System.Windows.Forms.CheckBox();
            this.cbUseDialPad = new System.Windows.Forms.CheckBox();
            this.txtTest = new System.Windows.Forms.TextBox();
            this.lbl_TestInfo = new System.Windows.Forms.Label();
            this.txtSqlStatement = new System.Windows.Forms.TextBox();
            this.lblRawSql = new System.Windows.Forms.Label();
            this.pnlSimple.SuspendLayout();
            this.tblPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSimple
            // 
            this.pnlSimple.Controls.Add(this.tblPanel);
            this.pnlSimple.Controls.Add(this.txtSqlStatement);
            this.pnlSimple.Controls.Add(this.lblRawSql);
            resources.ApplyResources(this.pnlSimple, "pnlSimple");
            this.pnlSimple.Name = "pnlSimple";
            // 
            // tblPanel
            // 
            resources.ApplyResources(this.tblPanel, "tblPanel");
            this.tblPanel.Controls.Add(this.cmbCustomLookups, 1, 0);
            this.tblPanel.Controls.Add(this.lblCustomLookDalsalor, 0, 0);
            this.tblPanel.Controls.Add(this.lblDatbaseTableName, 0, 1);
            this.tblPanel.Controls.Add(this.cmbTableNames, 1, 1);
            this.tblPanel.Controls.Add(this.lblTest, 0, 6);
            this.tblPanel.Controls.Add(this.lblVariableTypes, 0, 5);
            this.tblPanel.Controls.Add(this.cboVariable, 1, 5);
            this.tblPanel.Controls.Add(this.lblWhereColiumnName, 0, 2);
            this.tblPanel.Controls.Add(this.cmbDbReturnName, 1, 2);
            this.tblPanel.Controls.Add(this.lblDatabaseColumnName, 0, 4);
            this.tblPanel.Controls.Add(this.lblVariableReturnName, 0, 3);
            this.tblPanel.Controls.Add(this.cmbColumnNames, 1, 4);
            this.tblPanel.Controls.Add(this.cmbVariableReturnName, 1, 3);
            this.tblPanel.Controls.Add(this.cbApplyFilter, 2, 1);
            this.tblPanel.Controls.Add(this.cbUseDialPad, 2, 5);
            this.tblPanel.Controls.Add(this.txtTest, 1, 6);
            this.tblPanel.Controls.Add(this.lbl_TestInfo, 2, 6);
            this.tblPanel.Name = "tblPanel";
            // 
            // cmbCustomLookups
            // 
            resources.ApplyResources(this.cmbCustomLookups, "cmbCustomLookups");
            this.cmbCustomLookups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCustomLookups.FormattingEnabled = true;
            this.cmbCustomLookups.Name = "cmbCustomLookups";
            this.cmbCustomLookups.SelectedIndexChanged += new System.EventHandler(this.cmbCustomLookups_SelectedIndexChanged);
            // 
            // lblCustomLookDalsalor
            // 
            resources.ApplyResources(this.lblCustomLookDalsalor, "lblCustomLookDalsalor");
            this.lblCustomLookDalsalor.Name = "lblCustomLookDalsalor";
            // 
            // lblDatbaseTableName
            // 
            resources.ApplyResources(this.lblDatbaseTableName, "lblDatbaseTableName");
            this.lblDatbaseTableName.Name = "lblDatbaseTableName";
            // 
            // cmbTableNames
            // 
            resources.ApplyResources(this.cmbTableNames, "cmbTableNames");
            this.cmbTableNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTableNames.FormattingEnabled = true;
            this.cmbTableNames.Name = "cmbTableNames";
            this.cmbTableNames.SelectedIndexChanged += new System.EventHandler(this.cmbTableNames_SelectedIndexChanged);
            // 
            // lblTest
            // 
            resources.ApplyResources(this.lblTest, "lblTest");
            this.lblTest.Name = "lblTest";
            // 
            // lblVariableTypes
            // 
            resources.ApplyResources(this.lblVariableTypes, "lblVariableTypes");
            this.lblVariableTypes.Name = "lblVariableTypes";
            // 
            // cboVariable
            // 
            resources.ApplyResources(this.cboVariable, "cboVariable");
            this.cboVariable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVariable.FormattingEnabled = true;
            this.cboVariable.Name = "cboVariable";
            this.cboVariable.SelectedIndexChanged += new System.EventHandler(this.cboVariable_SelectedIndexChanged);
            // 
            // lblWhereColiumnName
            // 
            resources.ApplyResources(this.lblWhereColiumnName, "lblWhereColiumnName");
            this.lblWhereColiumnName.Name = "lblWhereColiumnName";
            // 
            // cmbDbReturnName
            // 
            resources.ApplyResources(this.cmbDbReturnName, "cmbDbReturnName");
            this.cmbDbReturnName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDbReturnName.FormattingEnabled = true;
            this.cmbDbReturnName.Name = "cmbDbReturnName";
            this.cmbDbReturnName.SelectedIndexChanged += new System.EventHandler(this.cmbDbReturnName_SelectedIndexChanged);
            // 
            // lblDatabaseColumnName
            // 
            resources.ApplyResources(this.lblDatabaseColumnName, "lblDatabaseColumnName");
            this.lblDatabaseColumnName.Name = "lblDatabaseColumnName";
            // 
            // lblVariableReturnName
            // 
            resources.ApplyResources(this.lblVariableReturnName, "lblVariableReturnName");
            this.lblVariableReturnName.Name = "lblVariableReturnName";
            // 
            // cmbColumnNames
            // 
            resources.ApplyResources(this.cmbColumnNames, "cmbColumnNames");
            this.cmbColumnNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColumnNames.FormattingEnabled = true;
            this.cmbColumnNames.Name = "cmbColumnNames";
            this.cmbColumnNames.SelectedIndexChanged += new System.EventHandler(this.cmbColumnNames_SelectedIndexChanged);
            // 
            // cmbVariableReturnName
            // 
            resources.ApplyResources(this.cmbVariableReturnName, "cmbVariableReturnName");
            this.cmbVariableReturnName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVariableReturnName.FormattingEnabled = true;
            this.cmbVariableReturnName.Name = "cmbVariableReturnName";
            this.cmbVariableReturnName.SelectedIndexChanged += new System.EventHandler(this.cmbVariableReturnName_SelectedIndexChanged);
            // 
            // cbApplyFilter
            // 
            resources.ApplyResources(this.cbApplyFilter, "cbApplyFilter");
            this.cbApplyFilter.Name = "cbApplyFilter";
            this.cbApplyFilter.UseVisualStyleBackColor = true;
            this.cbApplyFilter.CheckedChanged += new System.EventHandler(this.cbApplyFilter_CheckedChanged);
            // 
            // cbUseDialPad
            // 
            resources.ApplyResources(this.cbUseDialPad, "cbUseDialPad");
            this.cbUseDialPad.Name = "cbUseDialPad";
            this.cbUseDialPad.UseVisualStyleBackColor = true;
            this.cbUseDialPad.CheckedChanged += new System.EventHandler(this.cbUseDialPad_CheckedChanged);
            // 
            // txtTest
            // 
            resources.ApplyResources(this.txtTest, "txtTest");
            this.txtTest.Name = "txtTest";
            this.txtTest.TextChanged += new System.EventHandler(this.txtTest_TextChanged);
            // 
            // lbl_TestInfo
            // 
            this.lbl_TestInfo.AutoEllipsis = true;
            resources.ApplyResources(this.lbl_TestInfo, "lbl_TestInfo");
            this.lbl_TestInfo.Name = "lbl_TestInfo";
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
            // SimpleVerification
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSimple);
            this.Name = "SimpleVerification";
            this.Load += new System.EventHandler(this.SimpleVerification_Load);
            this.pnlSimple.ResumeLayout(false);
            this.pnlSimple.PerformLayout();
            this.tblPanel.ResumeLayout(false);
            this.tblPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlSimple;
        private System.Windows.Forms.ComboBox cmbColumnNames;
        private System.Windows.Forms.ComboBox cmbTableNames;
        private System.Windows.Forms.Label lblVariableTypes;
        private System.Windows.Forms.Label lblDatbaseTableName;
        private System.Windows.Forms.ComboBox cboVariable;
        private System.Windows.Forms.TextBox txtTest;
        private System.Windows.Forms.Label lblDatabaseColumnName;
        private System.Windows.Forms.Label lblTest;
        private System.Windows.Forms.TextBox txtSqlStatement;
        private System.Windows.Forms.Label lblRawSql;
        private System.Windows.Forms.TableLayoutPanel tblPanel;
        private System.Windows.Forms.ComboBox cmbCustomLookups;
        private System.Windows.Forms.Label lblCustomLookDalsalor;
        private System.Windows.Forms.ComboBox cmbVariableReturnName;
        private System.Windows.Forms.ComboBox cmbDbReturnName;
        private System.Windows.Forms.Label lblVariableReturnName;
        private System.Windows.Forms.Label lblWhereColiumnName;
        private System.Windows.Forms.CheckBox cbApplyFilter;
        private System.Windows.Forms.CheckBox cbUseDialPad;
        private System.Windows.Forms.Label lbl_TestInfo;
    }
}
