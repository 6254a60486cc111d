// The controls that Preferences.aspx declares and the page's code uses.
public partial class Preferences
{
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
}
