// The controls that SupervisorNotes.aspx declares and the page's code uses.
public partial class Availability_SupervisorNotes
{
    protected global::System.Web.UI.WebControls.GridView LastAvailabilityRequest;
    protected global::System.Web.UI.WebControls.Label labelRequestStatus;
    protected global::System.Web.UI.WebControls.Label labelEffectiveDate;
    protected global::System.Web.UI.WebControls.Panel panelSupervisorNotes;
    protected global::System.Web.UI.WebControls.TextBox textBoxSupervisorNotes;
}
