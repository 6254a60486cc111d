//------------------------------------------------------------------------------
// Fields of the controls that the markup beside this class declares, as the page
// compiler would generate them; only the controls that the code uses.
//------------------------------------------------------------------------------

namespace DalvoRia
{
    public partial class ReportDistributionSettings
    {
        protected global::System.Web.UI.WebControls.DropDownList cboContactGroups;
        protected global::System.Web.UI.WebControls.DropDownList cboContacts;
        protected global::System.Web.UI.WebControls.DropDownList cboEmployeeEmails;
        protected global::System.Web.UI.WebControls.CheckBox chkEmailAddress;
        protected global::System.Web.UI.WebControls.CheckBox chkExcelprint;
        protected global::System.Web.UI.WebControls.CheckBox chkMailContact;
        protected global::System.Web.UI.WebControls.CheckBox chkMailEmployee;
        protected global::System.Web.UI.WebControls.CheckBox chkMailGroups;
        protected global::System.Web.UI.WebControls.Label lblMailOptionsTitle;
        protected global::System.Web.UI.WebControls.TextBox txtSpecifyEmailAddress;
        protected global::System.Web.UI.WebControls.CustomValidator valReportDistSettings;
    }
}
