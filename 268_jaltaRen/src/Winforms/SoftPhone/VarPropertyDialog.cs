/*
 * Shows a fixed list of parameter names in a two-column grid, lets the user type a value beside
 * each, and returns the pairs as a dictionary. The constructor adds one row per name, and the name
 * column is read-only. Clicking OK commits any open edit, so the Values property, read after the
 * dialog closes, includes the last typed value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Utils;

namespace jaltaRen.WinForms.SoftPhone
{
    public class VarPropertyDialog : System.Windows.Forms.Form
    {
        public VarPropertyDialog(List<string> lstParameters)
        {
            InitializeComponent();

            foreach (string parameter in lstParameters)
            {
                // Each name gets its own row, in the order the list supplies them.
                DataRow row = grdVarValues.DataRows.AddNew();
                row.Cells[colParameter.FieldName].Value = parameter;
                // Starting every value cell at an empty string gives Values non-null text to
                // convert even if the user never touches that row.
                row.Cells[colValue.FieldName].Value = string.Empty;
                // Ending the edit commits the new row to the grid's DataRows.
                row.EndEdit();
            }
        }
        /// <summary>
        /// Values of the parameters.
        /// </summary>
        [Browsable(false)]
        public Dictionary<string, string> Values
        {
            get
            {
                Dictionary<string, string> oValues = new Dictionary<string, string>(grdVarValues.DataRows.Count);
                foreach (DataRow oRow in grdVarValues.DataRows)
                {
                    // The name is the key, so duplicate names in the constructor's list make this
                    // Add throw when Values is read.
                    oValues.Add(oRow.Cells[colParameter.FieldName].Value.ToString()
                        , oRow.Cells[colValue.FieldName].Value.ToString());
                }
                return oValues;
            }
        }
 
        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (DataRow oRow in grdVarValues.DataRows)
            {
                // A row still in edit mode holds text not yet committed to the cell; ending the
                // edit here, before the OK result closes the form, keeps that text.
                if (oRow.IsBeingEdited)
                {
                    oRow.EndEdit();
                }
            }
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer Code

        private System.ComponentModel.IContainer components;
        private Xceed.Grid.GridControl grdVarValues;

        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        private Xceed.Grid.Column colParameter;
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private Xceed.Grid.Column colValue;
        private Xceed.Grid.DataCell celldataRowTemplate1column11;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
        private System.Windows.Forms.Label label1;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VarPropertyDialog));
            this.grdVarValues = new Xceed.Grid.GridControl();
            this.colParameter = new Xceed.Grid.Column();
            this.colValue = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.grdVarValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // grdVarValues
            // 
            this.grdVarValues.Columns.Add(this.colParameter);
            this.grdVarValues.Columns.Add(this.colValue);
            this.grdVarValues.DataRowTemplate = this.dataRowTemplate1;
            this.grdVarValues.FixedColumnSplitter.Visible = false;
            this.grdVarValues.FixedHeaderRows.Add(this.groupByRow1);
            this.grdVarValues.FixedHeaderRows.Add(this.columnManagerRow1);
            resources.ApplyResources(this.grdVarValues, "grdVarValues");
            this.grdVarValues.Name = "grdVarValues";
            this.grdVarValues.SingleClickEdit = true;
            // 
            // colParameter
            // 
            this.colParameter.CanBeGrouped = false;
            this.colParameter.CanBeSorted = false;
            this.colParameter.ReadOnly = true;
            resources.ApplyResources(this.colParameter, "colParameter");
            this.colParameter.Initialize("Parameter", typeof(string));
            // 
            // colValue
            // 
            this.colValue.CanBeGrouped = false;
            this.colValue.CanBeSorted = false;
            resources.ApplyResources(this.colValue, "colValue");
            this.colValue.Initialize("Value", typeof(string));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.celldataRowTemplate1column1.Initialize("Parameter");
            // 
            // celldataRowTemplate1column11
            // 
            this.celldataRowTemplate1column11.Initialize("Value");
            // 
            // groupByRow1
            // 
            this.groupByRow1.Visible = false;
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.cellcolumnManagerRow1column1.Initialize("Parameter");
            this.cellcolumnManagerRow1column11.Initialize("Value");
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // VarPropertyDialog
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grdVarValues);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VarPropertyDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.grdVarValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
