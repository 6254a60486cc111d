// The controls that ConfirmAvailability.aspx declares and the page's code uses.
public partial class Availability_ConfirmAvailability
{
    protected global::System.Web.UI.WebControls.DataGrid ConfirmAvailability;
    protected global::System.Web.UI.WebControls.Label LabelSpecifySingle;
    protected global::System.Web.UI.WebControls.Label LabelSpecifyMultiple;
    protected global::System.Web.UI.WebControls.Label labelWarnCancelsPreviousRequest;
    protected global::System.Web.UI.WebControls.Calendar Calendar1;
}
