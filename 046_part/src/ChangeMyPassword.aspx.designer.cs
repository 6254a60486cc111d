//------------------------------------------------------------------------------
// Fields of the controls that the markup beside this class declares, as the page
// compiler would generate them; only the controls that the code uses.
//------------------------------------------------------------------------------

public partial class webforms_myoptions_changemypassword
{
    protected global::System.Web.UI.WebControls.Button btnCancelChangePassword;
    protected global::System.Web.UI.WebControls.Button btnSavePassword;
    protected global::System.Web.UI.WebControls.Label lblConfirmNewPassword;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblErrorMessage;
    protected global::System.Web.UI.WebControls.Label lblNewPassword;
    protected global::System.Web.UI.WebControls.Label lblOldPassword;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblPasswordChanged;
    protected global::System.Web.UI.WebControls.TextBox txtConfirmNewPassword;
    protected global::System.Web.UI.WebControls.TextBox txtNewPassword;
    protected global::System.Web.UI.WebControls.TextBox txtOldPassword;
}
