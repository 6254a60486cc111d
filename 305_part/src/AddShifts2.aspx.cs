using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using jaltaRen.CCS.Common;

public partial class AddShifts2 : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Both the portal cookie and the session token must be present; missing either sends the
        // user back to sign in before anything else runs.
        if (!CookiesCS.CookieExists("ZENVAFENWebEmployeePortalToken") || Session["ZENVAFENWebEmployeePortalToken"] == null)
        {
            Response.Redirect("/authorizationserver?ReturnUrl=%2femployeeportal%2f");
        }
        // Ensure we have a valid SqlDataSource that uses the correct connection string.
        SqlDataSource1.ConnectionString = Application["connectionString"].ToString();
        SqlDataSource2.ConnectionString = Application["connectionString"].ToString();
        SqlDataSource3.ConnectionString = Application["connectionString"].ToString();
        Response.Cache.SetNoStore();
        // Error and preference pages redirect back to this URL, so it is recorded on every load.
        Session["previousPage"] = Request.Url.ToString();
        Page.MaintainScrollPositionOnPostBack = true;
        // An employee whose CCS access is off is treated as logged out, which lets the login-state
        // check below reject them.
        if (!ApplicationUtilities.IsEmployeeCCSEnabled(Session["employeeID"].ToString())) {
            Session["LoginState"] = Resources.PageCommon.LoggedOut;
        }
        if ((string)(Session["LoginState"]) != Resources.PageCommon.LoggedIn)
        {
            Response.Redirect("/authorizationserver?ReturnUrl=%2femployeeportal%2f");
        }
        if (!IsPostBack)
        {
            // The first load shows today's shifts by server time, not the browser's clock.
            Calendar1.SelectedDate = ApplicationUtilities.GetServerCurrentDateTime().Date;
            BreakJobPanel.Visible = false;
        }
    }
    protected override void InitializeCulture()
    {
        // Verify we have a user.
        if (Session["userLanguage"] != null)
        {
            // CurrentCulture needs a specific culture for dates and numbers, while
            // CurrentUICulture can take a neutral one such as "nl" for resource lookup.
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(Session["userLanguage"].ToString());
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Session["userLanguage"].ToString());
        }
        // Culture must be set here, before controls load, or the localized resources would resolve
        // in the default culture.
        base.InitializeCulture();
    }
    // This should be called after a complete shift has been made.
    protected void ResetPage()
    {
        // Rebinding raises the grid's DataBound handler, which hides the break and job panel
        // again.
        myShiftsGridView.DataBind();
        Panel1.Visible = true;
        // This resets us.
        BreakJobPanel.Visible = false;
        // This closes any details we might be showing.
        myShiftsGridView.DataBind();
        // This unselects the current shift.
        myShiftsGridView.SelectedIndex = -1;
    }
    protected void MyShiftsGridView_SelectedIndexChanged(object sender, EventArgs e)
    {
        // First, need to verify that the chosen Shift is still available.
        using (SqlConnection sqlConn = new SqlConnection(Application["connectionString"].ToString()))
        {
            sqlConn.Open();
            using (SqlCommand sqlCmd = new SqlCommand(@"SELECT [EmployeeID] FROM [ZENVAFENData].[dbo].[tblCCS_ShiftTimeEvent] Where [TimeEventID] = @TimeEventID", sqlConn))
            {
                // The selected row's data key is the shift's TimeEventID.
                sqlCmd.Parameters.Add(new SqlParameter("@TimeEventID", myShiftsGridView.DataKeys[myShiftsGridView.SelectedIndex].Value));
                using (SqlDataReader sqlDR = sqlCmd.ExecuteReader())
                {
                    // An empty result means the shift was removed after the grid was drawn, so the
                    // user is sent to the error page instead of seeing details.
                    sqlDR.Read();
                    if (!sqlDR.HasRows)
                    {
                        // Message the user.
                        Session["errorMsg"] = String.Concat(Resources.PageCommon.CannotComplete, Resources.PageCommon.ShiftUnavailable);
                        Response.Redirect("ErrorMsg.aspx");
                    }
                }
            }
        }


        BreakJobPanel.Visible = true;
        // The break and job data sources read this session value, so it must be set before they
        // are bound.
        Session["selectedShiftID"] = myShiftsGridView.DataKeys[myShiftsGridView.SelectedIndex].Value;
        ShowShiftDetails();
    }
    protected void GridView1_DataBound(object sender, EventArgs e)
    {
        // Any rebind of the shift grid hides stale break and job details for a previously selected
        // shift.
        BreakJobPanel.Visible = false;
        // Visually account for the fact that we have no shifts.
        if (myShiftsGridView.Rows.Count >= 1)
        {
            myShiftsGridView.Visible = true;
            Label1.Text = GetLocalResourceObject("ClickSelect").ToString();
            LabelNoteShifts.Visible = true;
        }
        else
        {
            myShiftsGridView.Visible = false;
            Label1.Text = Resources.PageCommon.NoShiftsScheduled;
            LabelNoteShifts.Visible = false;
        }
    }
    protected void Calendar1_SelectionChanged(object sender, EventArgs e)
    {
        // Verify that the date is not in the past because that would produce a blank grid.
        DateTime serverCurrentDateTime = ApplicationUtilities.GetServerCurrentDate();
        // Dates before today are moved to today rather than showing an empty grid.
        if (Calendar1.SelectedDate < serverCurrentDateTime)
        {
            // Just change the date to today in those cases.
            Calendar1.SelectedDate = serverCurrentDateTime;
        }

        myShiftsGridView.DataBind();
        // Paging and selection are reset so an index from the previous day can't point at a
        // different shift.
        myShiftsGridView.PageIndex = 0;
        myShiftsGridView.SelectedIndex = -1;
    }
    protected void ShowShiftDetails()
    {
        breakGridView.DataBind();
        jobGridView.DataBind();
    }
}
