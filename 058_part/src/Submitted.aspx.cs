/*
 * Shows the user's shift-trade bulletin-board entries for the request state stored in
 * Session["requestState"], whether the user is the first employee (EmployeeID) or the second
 * (bEmployeeID). Page_Load checks the token and login state, then builds SqlDataSource1's query
 * for that state; GridView1's DataBound handler adds name initials or an empty-list message.
 * Selecting a row reveals three notes boxes and, for submitted requests, enables Button3 only once
 * a shift involved has started. Button3 followed by Button4 hides the entry for this user,
 * releases the related shift and notifies the server. ResetPage returns the page to the plain list
 * after each step.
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
using System.Xml.Linq;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Globalization;
using System.Threading;
using jaltaRen.CCS.ClientRemoting;
using jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects;
using jaltaRen.CCS.Common;

public partial class Submitted : System.Web.UI.Page
{
    /// <summary>
    /// Same culture setup as RemoveShifts2: when the session holds a language, it sets the
    /// formatting and resource cultures before controls are built.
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
        // Response.Redirect with only a URL ends the request, so everything below runs only with
        // both the cookie and the session token present.
        if (!CookiesCS.CookieExists("ZENVAFENWebEmployeePortalToken") || Session["ZENVAFENWebEmployeePortalToken"] == null)
        {
            Response.Redirect("/authorizationserver?ReturnUrl=%2femployeeportal%2f");
        }
        SqlDataSource1.ConnectionString = Application["connectionString"].ToString();

        Response.Cache.SetNoStore();
        Session["previousPage"] = Request.Url.ToString();

        this.Page.MaintainScrollPositionOnPostBack = true;

        if (!ApplicationUtilities.IsEmployeeCCSEnabled(Session["employeeID"].ToString()))
        {
            Session["LoginState"] = Resources.PageCommon.LoggedOut;
        }

        if ((string)Session["LoginState"] != Resources.PageCommon.LoggedIn)
        {
            Response.Redirect("/authorizationserver?ReturnUrl=%2femployeeportal%2f");
        }

        // The select command is rebuilt on every request, postbacks included, so paging, sorting
        // and ResetPage rebind with the same request state. Any state other than Submitted or
        // Denied uses the Approved query.
        switch ((RequestState)Session["requestState"])
        {
            case RequestState.Submitted:
                // Each query keeps rows where the user is the first employee and ViewState bit 1
                // is clear, or the second employee and bit 2 is clear. Rows with ViewState 3 or
                // more are dropped. For example, ViewState 2 still shows to the first employee but
                // no longer to the second.
                SqlDataSource1.SelectCommand = "SELECT [TimeEventID], [StartDateTime], [EndDateTime], [FirstName], [LastName], [bStartDateTime], [bEndDateTime], [bTimeEventID], [bEmployeeID], [ViewState], [bFirstName], [bLastName], [RowID] FROM [vwCCS_ShiftBulletinBoard] WHERE (([RequestState] = " + (int)RequestState.Submitted + ") AND ([ViewState] < 3) AND ((([EmployeeID] = '" + Session["employeeID"] +
                    "') AND ([ViewState] <> 1)) OR (([bEmployeeID] = '" + Session["employeeID"] + "') AND ([ViewState] <> 2)))) ORDER BY [StartDateTime]";
                break;
            case RequestState.Denied:
                SqlDataSource1.SelectCommand = "SELECT [TimeEventID], [StartDateTime], [EndDateTime], [FirstName], [LastName], [bStartDateTime], [bEndDateTime], [bTimeEventID], [bEmployeeID], [ViewState], [bFirstName], [bLastName], [RowID] FROM [vwCCS_ShiftBulletinBoard] WHERE (([RequestState] = " + (int)RequestState.Denied + ") AND ([ViewState] < 3) AND ((([EmployeeID] = '" + Session["employeeID"] +
                    "') AND ([ViewState] <> 1)) OR (([bEmployeeID] = '" + Session["employeeID"] + "') AND ([ViewState] <> 2)))) ORDER BY [StartDateTime]";
                LabelPageName.Text = "DENIED REQUESTS";
                break;
            default:
                SqlDataSource1.SelectCommand = "SELECT [TimeEventID], [StartDateTime], [EndDateTime], [FirstName], [LastName], [bStartDateTime], [bEndDateTime], [bTimeEventID], [bEmployeeID], [ViewState], [bFirstName], [bLastName], [RowID] FROM [vwCCS_ShiftBulletinBoard] WHERE (([RequestState] = " + (int)RequestState.Approved + ") AND ([ViewState] < 3) AND ((([EmployeeID] = '" + Session["employeeID"] +
                    "') AND ([ViewState] <> 1)) OR (([bEmployeeID] = '" + Session["employeeID"] + "') AND ([ViewState] <> 2)))) ORDER BY [StartDateTime]";
                LabelPageName.Text = "APPROVED REQUESTS";
                break;
        }

        if (!IsPostBack)
        {
            Control m = Master.FindControl("Menu1");
            m.Visible = false;
            ResetPage();
        }

    }

    /// <summary>
    /// Collapses the page back to the list: every detail label, notes box and action button is
    /// hidden except Button1, and the grid is rebound with no selection.
    /// </summary>
    protected void ResetPage()
    {
        Label1.Visible = false;
        Label2.Visible = false;
        Label4.Visible = false;
        Label5.Visible = false;
        Label6.Visible = false;
        Label7.Visible = false;
        Label9.Visible = false;
        TextBox1.Visible = false;
        TextBox2.Visible = false;
        TextBox3.Visible = false;
        Button2.Visible = false;
        Button3.Visible = false;
        Button4.Visible = false;
        Button5.Visible = false;
        Button1.Visible = true;

        GridView1.DataBind();
        GridView1.SelectedIndex = -1;
    }

    /// <summary>
    /// Shows the detail area for the chosen entry with Button2 and Button3, and hides the
    /// confirmation controls in case a previous selection left them visible.
    /// </summary>
    protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
    {
        Label1.Visible = true;
        Label2.Visible = true;
        Label4.Visible = true;
        TextBox1.Visible = true;
        TextBox2.Visible = true;
        TextBox3.Visible = true;
        Button2.Visible = true;
        Button3.Visible = true;
        Button1.Visible = false;
        Button4.Visible = false;
        Button5.Visible = false;
        Label5.Visible = false;
        Label6.Visible = false;
        Label7.Visible = false;

        // A shift start's Date (midnight) is compared with the current date and time, so a shift
        // starting later today already counts. For example, a 22:00 start today gives midnight
        // today, which is before a current time of 09:00.
        DateTime sysDate = ApplicationUtilities.GetServerCurrentDateTime();

        // Only submitted requests limit Button3. It is enabled, with Label9 shown, once the first
        // shift (cell 3) has reached its start day, or once the proposed shift (cell 5) has, when
        // key value 2 is not empty. Other states leave Button3.Enabled as it was.
        if ((RequestState)Session["requestState"] == RequestState.Submitted)
        {
            DateTime selectedShiftStartDateTime = Convert.ToDateTime(GridView1.SelectedRow.Cells[3].Text);
            if ((selectedShiftStartDateTime.Date < sysDate) // current shift already started or has ended and has not been moved to the old shifts
            || (GridView1.DataKeys[GridView1.SelectedIndex].Values[2].ToString() != String.Empty) &&  (Convert.ToDateTime(GridView1.SelectedRow.Cells[5].Text).Date < sysDate))  // proposed shift has started or has ended and has not been moved to the old shifts
            {
                Button3.Enabled = true;
                Label9.Visible = true;
            }
            else
            {
                Button3.Enabled = false;
                Label9.Visible = false;
            }
        }

        using (SqlConnection conn = new SqlConnection(Application["connectionString"].ToString()))
        {
            conn.Open();
            // Notes from both employees and the supervisor are read from the newest bulletin-board
            // row (highest RowID) for this shift and second employee; only the first row returned
            // is used.
            using (SqlCommand command = new SqlCommand("SELECT [EmployeeNotes], [BidNotes], [SupervisorNotes] FROM [ZENVAFENData].[dbo].[vwCCS_ShiftBulletinBoard] WHERE (([TimeEventID] = @timeEventID) AND ([bEmployeeID] = @bEmployeeID)) ORDER BY RowID DESC", conn))
            {
                command.Parameters.AddWithValue("@timeEventID", GridView1.DataKeys[GridView1.SelectedIndex].Values[0].ToString());
                command.Parameters.AddWithValue("@bEmployeeID", GridView1.DataKeys[GridView1.SelectedIndex].Values[1].ToString());
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    // Each NULL column clears its box, so text from a previously selected entry
                    // does not remain.
                    reader.Read();
                    if (!reader.IsDBNull(0))
                    {
                        TextBox1.Text = reader.GetString(0);
                    }
                    else
                    {
                        TextBox1.Text = String.Empty;
                    }
                    if (!reader.IsDBNull(1))
                    {
                        TextBox2.Text = reader.GetString(1);
                    }
                    else
                    {
                        TextBox2.Text = String.Empty;
                    }
                    if (!reader.IsDBNull(2))
                    {
                        TextBox3.Text = reader.GetString(2);
                    }
                    else
                    {
                        TextBox3.Text = String.Empty;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Paging or sorting changes which rows are shown, so the selection and detail area are reset.
    /// </summary>
    protected void GridView1_PageIndexChanged(object sender, EventArgs e)
    {
        ResetPage();
    }

    protected void GridView1_Sorted(object sender, EventArgs e)
    {
        ResetPage();
    }

    protected void GridView1_DataBound(object sender, EventArgs e)
    {
        // An empty result shows a state-specific message in Label3, with the same Approved
        // fallback as the query in Page_Load.
        if (GridView1.Rows.Count < 1)
        {
            switch ((RequestState)Session["requestState"])
            {
                case RequestState.Submitted:
                    Label3.Text = GetLocalResourceObject("NoRequestsSubmitted").ToString();
                    break;
                case RequestState.Denied:
                    Label3.Text = GetLocalResourceObject("NoRequestsDenied").ToString();
                    break;
                default:
                    Label3.Text = GetLocalResourceObject("NoRequestsApproved").ToString();
                    break;
            }
            Label3.Visible = true;            
        }
        else
        {
            //truncate names
            foreach (GridViewRow row in GridView1.Rows)
            {
                // Prefixes the name cells with an initial taken from data key values 4 and 5. A
                // value longer than one character is cut to its first character, so "Xyz" turns
                // cell 1 "Abc" into "X. Abc". A one-character or empty value is used whole; an
                // empty value gives ". Abc".
                if (GridView1.DataKeys[row.RowIndex].Values[4].ToString().Length > 1)
                {
                    row.Cells[1].Text = GridView1.DataKeys[row.RowIndex].Values[4].ToString().Remove(1) + ". " + row.Cells[1].Text;
                }
                else
                {
                    row.Cells[1].Text = GridView1.DataKeys[row.RowIndex].Values[4].ToString() + ". " + row.Cells[1].Text;
                }
                if (GridView1.DataKeys[row.RowIndex].Values[5].ToString().Length > 1)
                {
                    row.Cells[4].Text = GridView1.DataKeys[row.RowIndex].Values[5].ToString().Remove(1) + ". " + row.Cells[4].Text;
                }
                else
                {
                    row.Cells[4].Text = GridView1.DataKeys[row.RowIndex].Values[5].ToString() + ". " + row.Cells[4].Text;
                }
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("StartPage.aspx");
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        ResetPage();
    }

    /// <summary>
    /// Asks for confirmation: Button2 and Button3 give way to Button4, which performs the removal,
    /// and Button5, which resets. The label shown depends on the request state, with the same
    /// Approved fallback.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        Button2.Visible = false;
        Button3.Visible = false;
        Button4.Visible = true;
        Button5.Visible = true;

        switch ((RequestState)Session["requestState"])
        {
            case RequestState.Submitted:
                Label5.Visible = true;
                break;
            case RequestState.Denied:
                Label6.Visible = true;
                break;
            default:
                Label7.Visible = true;
                break;
        }

        Label9.Visible = false;
    }

    /// <summary>
    /// Sets the current user's ViewState bit on the row to take the entry off their list. It then
    /// releases the related shift, when there is one, by setting its BidStatus and Locked to 0, and
    /// notifies the server about that shift.
    /// </summary>
    protected void Button4_Click(object sender, EventArgs e)
    {
        using (SqlConnection conn = new SqlConnection(Application["connectionString"].ToString()))
        {
            conn.Open();
            using (SqlCommand command = new SqlCommand("", conn))
            {
                // The row's current ViewState, held as a byte key, is the starting value. The
                // UPDATE ORs it into the stored value again, so bits already set stay set.
                int portalEvent = (byte)GridView1.DataKeys[GridView1.SelectedIndex].Values[3];
                // Key value 1 holds the second employee's ID. A match means the current user is
                // that employee and gets bit 2; otherwise they are the first employee and get bit
                // 1. For example, ViewState 2 plus a later removal by the first employee gives 3,
                // which the Page_Load queries no longer list to either side.
                if ((Guid)GridView1.DataKeys[GridView1.SelectedIndex].Values[1] == (Guid)Session["EmployeeID"])
                {
                    portalEvent |= 2; // delete but archive employee2's bulletin board entry
                    command.CommandText = "UPDATE [tblCCS_ShiftBulletinBoard] SET [ViewState] = [ViewState] | @viewState WHERE ([RowID] = @rowID)";
                    command.Parameters.AddWithValue("@viewState", portalEvent);
                    command.Parameters.AddWithValue("@rowID", GridView1.DataKeys[GridView1.SelectedIndex].Values[6].ToString());
                    command.ExecuteNonQuery();
                    // Only an entry with a proposed shift (key value 2) has a shift of the second
                    // employee to release. The parameters from the first UPDATE stay on the
                    // command but this statement does not use them.
                    if (GridView1.DataKeys[GridView1.SelectedIndex].Values[2].ToString() != String.Empty)
                    {
                        command.CommandText = "UPDATE [tblCCS_ShiftTimeEvent] SET [BidStatus] = 0, [Locked] = 0 WHERE ([TimeEventID] = @timeEventID)";
                        command.Parameters.AddWithValue("@timeEventID", GridView1.DataKeys[GridView1.SelectedIndex].Values[2].ToString());
                        command.ExecuteNonQuery();

                        EmployeePortalMessage m = new EmployeePortalMessage(PortalEventType.BidStatusUpdated);
                        m.ShiftID = (Guid)GridView1.DataKeys[GridView1.SelectedIndex].Values[2];
                        ApplicationUtilities.SendCCSServerMessage(m);
                    }
                }
                else
                {
                    portalEvent |= 1; // delete but archive employee1's bulletin board entry
                    command.CommandText = "UPDATE [tblCCS_ShiftBulletinBoard] SET [ViewState] = [ViewState] | @viewState WHERE ([RowID] = @rowID)";
                    command.Parameters.AddWithValue("@viewState", portalEvent);
                    command.Parameters.AddWithValue("@rowID", GridView1.DataKeys[GridView1.SelectedIndex].Values[6].ToString());
                    command.ExecuteNonQuery();
                    // On this branch the first employee's own shift (key value 0) is always
                    // released.
                    command.CommandText = "UPDATE [tblCCS_ShiftTimeEvent] SET [BidStatus] = 0, [Locked] = 0 WHERE ([TimeEventID] = @timeEventID)";
                    command.Parameters.AddWithValue("@timeEventID", GridView1.DataKeys[GridView1.SelectedIndex].Values[0].ToString());
                        command.ExecuteNonQuery();

                    EmployeePortalMessage m = new EmployeePortalMessage(PortalEventType.BidStatusUpdated);
                        m.ShiftID = (Guid)GridView1.DataKeys[GridView1.SelectedIndex].Values[0];
                        ApplicationUtilities.SendCCSServerMessage(m);
                    }
            }
        }

        // Rebinding drops the removed row from the list and hides the detail controls.
        ResetPage();
    }

    protected void Button5_Click(object sender, EventArgs e)
    {
        ResetPage();
    }
}
