/*
 * Lets a signed-in employee with trade permission withdraw one of their own shifts that is
 * currently bid (BidStatus 1), from a chosen date onward. Page_Load checks the portal token,
 * permissions and login state on every request. On first load it selects the server's current date
 * and calls ResetPage, which fills GridView1 through a query built from Calendar1. Picking a row
 * loads that shift's notes, swaps the list for Wizard1 and shows the shift details. Finishing the
 * wizard clears the bid in the database and notifies the server; cancelling calls ResetPage again.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Globalization;
using System.Threading;
using jaltaRen.CCS.ClientRemoting;
using jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects;
using jaltaRen.CCS.Common;

public partial class RemoveShifts2 : System.Web.UI.Page
{
    /// <summary>
    /// Runs before controls are created, so the session's language sets both formatting
    /// (CurrentCulture, through a specific culture) and resource lookup (CurrentUICulture); without
    /// a stored language the thread keeps its default culture.
    /// </summary>
    protected override void InitializeCulture()
    {
        if (Session["userLanguage"] != null)
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(Session["userLanguage"].ToString());
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Session["userLanguage"].ToString());
        }
        base.InitializeCulture();
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect with only a URL ends the request, so the checks below run only when
        // both the token cookie and its session copy are present.
        if (!CookiesCS.CookieExists("ZENVAFENWebEmployeePortalToken") || Session["ZENVAFENWebEmployeePortalToken"] == null)
        {
            Response.Redirect("/authorizationserver?ReturnUrl=%2femployeeportal%2f");
        }
        if (!((EmployeePermissions)Session["permissions"]).MayTradeShifts)
        {
            Session["errorMsg"] = Resources.PageCommon.InsufficientPermissions;
            Response.Redirect("ErrorMsg.aspx");
        }
        SqlDataSource1.ConnectionString = Application["connectionString"].ToString();
        SqlDataSource2.ConnectionString = Application["connectionString"].ToString();
        SqlDataSource3.ConnectionString = Application["connectionString"].ToString();

        Response.Cache.SetNoStore();
        Session["previousPage"] = Request.Url.ToString();

        this.Page.MaintainScrollPositionOnPostBack = true;

        // An employee who is no longer enabled is marked logged out, which makes the following
        // LoginState check send them back to sign in.
        if (!ApplicationUtilities.IsEmployeeCCSEnabled(Session["employeeID"].ToString()))
        {
            Session["LoginState"] = Resources.PageCommon.LoggedOut;
        }

        if ((string)Session["LoginState"] != Resources.PageCommon.LoggedIn)
        {
            Response.Redirect("/authorizationserver?ReturnUrl=%2femployeeportal%2f");
        }

        if (!IsPostBack)
        {
            Calendar1.SelectedDate = ApplicationUtilities.GetServerCurrentDate();
            ResetPage();
        }
    }

    protected void ResetPage()
    {
        Control m = Master.FindControl("Menu1");
        m.Visible = true;
        Panel1.Visible = true;
        Wizard1.Visible = false;
        // Lists the employee's shifts with BidStatus 1 that start at or after midnight of the
        // selected date, earliest first. The date is written in invariant ISO form so the SQL
        // literal does not change with the user's culture from InitializeCulture.
        SqlDataSource1.SelectCommand = "SELECT [StartDateTime], [EndDateTime], [Notes], [ShiftName], [ScheduleName], [EmployeeID], [TimeEventID] FROM [vwCCS_ShiftTimeEventFromActiveSchedules] WHERE (([BidStatus] = " + 1 + ") AND ([EmployeeID] = '" + (Guid)Session["EmployeeID"] + "') AND ([StartDateTime] >= '" + Calendar1.SelectedDate.Date.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "')) ORDER BY [StartDateTime]";
        GridView1.DataBind();
        GridView1.SelectedIndex = -1;

        Wizard1.ActiveStepIndex = 0;
    }
    protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
    {
        string employeeNotes = Resources.PageCommon.Notes + ": ";

        using (SqlConnection conn = new SqlConnection(Application["connectionString"].ToString()))
        {
            conn.Open();
            using (SqlCommand command = new SqlCommand("SELECT [EmployeeNotes] FROM [ZENVAFENData].[dbo].[tblCCS_ShiftTimeEvent] Where [TimeEventID] = @timeEventID", conn))
            {
                command.Parameters.AddWithValue("@timeEventID", GridView1.DataKeys[GridView1.SelectedIndex].Value);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    // Read is called before HasRows. If the TimeEventID no longer has a row in the
                    // table, the user is sent to the error page, and the redirect ends the request
                    // before the wizard is shown.
                    reader.Read();
                    if (!reader.HasRows)
                    {
                        Session["errorMsg"] = Resources.PageCommon.CannotComplete + Resources.PageCommon.ShiftUnavailable;
                        Response.Redirect("ErrorMsg.aspx");
                    }
                    if (!reader.IsDBNull(0))
                    {
                        employeeNotes += reader.GetString(0);
                    }
                }
            }
        }


        Control m = Master.FindControl("Menu1");
        m.Visible = false;
        Panel1.Visible = false;
        Wizard1.Visible = true;
        Session["selectedShiftID"] = GridView1.DataKeys[GridView1.SelectedIndex].Value;
        ShowShiftDetails(employeeNotes);
        
    }

    protected void GridView1_DataBound(object sender, EventArgs e)
    {
        // With no rows the grid is hidden and Label1 shows the localized NoShifts text; otherwise
        // the message is cleared so it does not remain from an earlier bind.
        if (GridView1.Rows.Count < 1)
        {
            GridView1.Visible = false;
            Label1.Text = GetLocalResourceObject("NoShifts").ToString();
        }
        else
        {
            GridView1.Visible = true ;
            Label1.Text = string.Empty;
        }
    }

    protected void Calendar1_SelectionChanged(object sender, EventArgs e)
    {
        DateTime sysDate = ApplicationUtilities.GetServerCurrentDate();

        // Dates before today's server date are moved to today before the list is rebuilt, so
        // picking yesterday lists shifts from today onward.
        if (Calendar1.SelectedDate < sysDate)
        {
            Calendar1.SelectedDate = sysDate;
        }

        ResetPage();
    }

    /// <summary>
    /// Fills the wizard labels from cells 1 to 4 of the selected row, in the order start, end,
    /// shift type and schedule, then rebinds the two detail grids.
    /// </summary>
    protected void ShowShiftDetails(string employeeNotes)
    {
        Label2.Text = Resources.PageCommon.StartTime + ":    " + GridView1.SelectedRow.Cells[1].Text;
        Label3.Text = Resources.PageCommon.EndTime + ":      " + GridView1.SelectedRow.Cells[2].Text;
        Label4.Text = Resources.PageCommon.ShiftType + ":     " + GridView1.SelectedRow.Cells[3].Text;
        Label5.Text = Resources.PageCommon.Schedule + ": " + GridView1.SelectedRow.Cells[4].Text;
        Label6.Text = employeeNotes;
        GridView2.DataBind();
        GridView3.DataBind();
    }

    //wizard methods
    protected void Wizard1_FinishButtonClick(object sender, WizardNavigationEventArgs e)
    {
        int result;
        using (SqlConnection conn = new SqlConnection(Application["connectionString"].ToString()))
        {
            conn.Open();
            // The WHERE clause repeats the BidStatus 1 and owner conditions, so the update changes
            // nothing if the shift's state or owner changed after it was listed. A successful
            // update also unlocks the shift and clears the employee's notes.
            using (SqlCommand command = new SqlCommand("UPDATE [tblCCS_ShiftTimeEvent] SET [Locked] = 0, [BidStatus] = 0, [EmployeeNotes] = NULL WHERE [TimeEventID] = @timeEventID AND [BidStatus] = 1 AND [EmployeeID] = @employeeID", conn))
            {
                command.Parameters.AddWithValue("@timeEventID", GridView1.DataKeys[GridView1.SelectedIndex].Value);
                command.Parameters.AddWithValue("@employeeID", (Guid)Session["EmployeeID"]);
                result = command.ExecuteNonQuery();
            }

        }

        // Zero affected rows means those conditions no longer matched, so no message is sent and
        // the user sees the unavailable-shift error.
        if (result < 1)
        {
            Session["errorMsg"] = Resources.PageCommon.CannotComplete + Resources.PageCommon.ShiftUnavailable;
            Response.Redirect("ErrorMsg.aspx");
        }

        EmployeePortalMessage m = new EmployeePortalMessage(PortalEventType.BidStatusUpdated);
        m.ShiftID = (Guid)GridView1.DataKeys[GridView1.SelectedIndex].Value;
        ApplicationUtilities.SendCCSServerMessage(m);
        Response.Redirect("~/StartPage.aspx");
    }

    /// <summary>
    /// Cancelling keeps the chosen calendar date and returns to the refreshed list.
    /// </summary>
    protected void Wizard1_CancelButtonClick(object sender, EventArgs e)
    {
        ResetPage();
    }

}
