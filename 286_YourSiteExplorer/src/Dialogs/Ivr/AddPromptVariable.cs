/*
 * Collects a name, variable type and description for a new custom call variable, and builds the
 * variable only if no existing call variable already has that name. The type list is filled from
 * the enum values at construction. The OK button is disabled while the name is empty. On success
 * the caller reads NewVariable after a DialogResult of OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Elderix.Routing.Workflow.Common.Variable;

namespace YourSiteExplorer.Dialogs.Ivr
{
    public partial class AddPromptVariable : Syncfusion.Windows.Forms.Office2007Form
    {

        public AddPromptVariable()
            : base()
        {
            InitializeComponent();
            this.initData();
        }
        private void initData()
        {
            cmbDeviceType.DataSource = Enum.GetValues(typeof(VariableType));

        }

        public CallVariable NewVariable
        {
            get; private set;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {

            // The name match is exact and case-sensitive, so "Total" and "total" count as
            // different names.
            CallVariable duplicateVariable = LookUpManager.CallVariableAll.Find(delegate(CallVariable p) { return p.Name == txtName.Text; });

            if (duplicateVariable == null)
            {
                NewVariable = CallVariable.New();
                NewVariable.Name = txtName.Text;
                NewVariable.VariableType = (VariableType)cmbDeviceType.SelectedValue;
                NewVariable.CategoryType = CategoryType.Custom;
                NewVariable.Description = txtDescription.Text;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {

                // On a duplicate the dialog stays open and this click leaves NewVariable unset, so
                // the user can change the name and try again.
                MessageBox.Show(global::YourSiteExplorer.Properties.Resources.DuplicateCallVariableName_Text, global::YourSiteExplorer.Properties.Resources.DuplicateCallVariableName_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }




        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            this.btnOK.Enabled = txtName.Text != string.Empty;
        }
    }
}
