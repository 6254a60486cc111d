//------------------------------------------------------------------------------
// Fields of the controls that the markup beside this class declares, as the page
// compiler would generate them; only the controls that the code uses.
//------------------------------------------------------------------------------

public partial class ErrorMsg
{
    protected global::System.Web.UI.WebControls.Label Label1;
}
