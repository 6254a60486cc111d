//------------------------------------------------------------------------------
// Fields of the controls that the markup beside this class declares, as the page
// compiler would generate them; only the controls that the code uses.
//------------------------------------------------------------------------------

public partial class BulletinBoard2
{
    protected global::System.Web.UI.WebControls.Calendar Calendar1;
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::System.Web.UI.WebControls.GridView GridView2;
    protected global::System.Web.UI.WebControls.GridView GridView3;
    protected global::System.Web.UI.WebControls.Label Label10;
    protected global::System.Web.UI.WebControls.Label Label11;
    protected global::System.Web.UI.WebControls.Label Label12;
    protected global::System.Web.UI.WebControls.Label Label13;
    protected global::System.Web.UI.WebControls.Label Label14;
    protected global::System.Web.UI.WebControls.Label Label15;
    protected global::System.Web.UI.WebControls.Label Label16;
    protected global::System.Web.UI.WebControls.Label Label17;
    protected global::System.Web.UI.WebControls.Label Label18;
    protected global::System.Web.UI.WebControls.Label Label19;
    protected global::System.Web.UI.WebControls.Label Label20;
    protected global::System.Web.UI.WebControls.Label Label21;
    protected global::System.Web.UI.WebControls.Label Label22;
    protected global::System.Web.UI.WebControls.Label Label23;
    protected global::System.Web.UI.WebControls.Label Label24;
    protected global::System.Web.UI.WebControls.Label Label25;
    protected global::System.Web.UI.WebControls.Label Label26;
    protected global::System.Web.UI.WebControls.Label Label28;
    protected global::System.Web.UI.WebControls.Panel Panel1;
    protected global::System.Web.UI.WebControls.Panel PanelShiftDetails;
    protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
    protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource2;
    protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource3;
    protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource4;
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    protected global::System.Web.UI.WebControls.Wizard Wizard1;
    protected global::System.Web.UI.WebControls.GridView gridViewMyShiftsToTrade;
    protected global::System.Web.UI.WebControls.Label labelClickToViewShiftDetails;
    protected global::System.Web.UI.WebControls.Label labelEmployee;
    protected global::System.Web.UI.WebControls.Label labelEndTime;
    protected global::System.Web.UI.WebControls.Label labelNoShifts;
    protected global::System.Web.UI.WebControls.Label labelNotes;
    protected global::System.Web.UI.WebControls.Label labelScheduleName;
    protected global::System.Web.UI.WebControls.Label labelShiftAlreadyStarted;
    protected global::System.Web.UI.WebControls.Label labelShiftType;
    protected global::System.Web.UI.WebControls.Label labelStartTime;
}
