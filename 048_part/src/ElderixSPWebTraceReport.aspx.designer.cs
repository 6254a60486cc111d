//------------------------------------------------------------------------------
// Fields of the controls that the markup beside this class declares, as the page
// compiler would generate them; only the controls that the code uses.
//------------------------------------------------------------------------------

public partial class webforms_reporting_ElderixSPWebTraceReport
{
    protected global::System.Web.UI.WebControls.GridView dg_InboundTrace;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnDesc;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnDisplayTime;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnName;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnPhoneNumber;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnTitle;
    protected global::System.Web.UI.WebControls.SqlDataSource sqldsCustomers;
    protected global::System.Web.UI.WebControls.Label title;
}
