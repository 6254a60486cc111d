/*
 * Lists open trade and take-shift bids on the signed-in employee's future shifts and lets the
 * employee accept or reject one of them. ResetPage rebuilds the grid's query from the session
 * employee and the server date and hides the detail controls. Selecting a row loads the notes and
 * shows the accept and reject buttons, each of which first shows a confirmation step. The confirm
 * handlers update the bulletin board row and the shift status rows on one connection and then
 * notify the CCS server through ApplicationUtilities. Any action that finds the bid gone redirects
 * to ErrorMsg.aspx with a withdrawn message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using System.Text;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects;

public partial class ReviewOthersBids : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect ends the request, so the later checks run only when both the token
        // cookie and the session token are present.
        if (!CookiesCS.CookieExists("ZENVAFENWebEmployeePortalToken") || Session["ZENVAFENWebEmployeePortalToken"] == null)
        {
            Response.Redirect("/authorizationserver?ReturnUrl=%2femployeeportal%2f");
        }
        // Ensure we have a valid SqlDataSource that uses the correct connection string.
        SqlDataSource1.ConnectionString = Application["connectionString"].ToString();
        Response.Cache.SetNoStore();
        // Recording this URL is what lets pages such as Preferences return here.
        Session["previousPage"] = Request.Url.ToString();
        Page.MaintainScrollPositionOnPostBack = true;
        if (!ApplicationUtilities.IsEmployeeCCSEnabled(Session["employeeID"].ToString())) {
            Session["LoginState"] = Resources.PageCommon.LoggedOut;
        }
        if ((string)(Session["LoginState"]) != Resources.PageCommon.LoggedIn)
        {
            Response.Redirect("/authorizationserver?ReturnUrl=%2femployeeportal%2f");
        }
        if (!IsPostBack)
        {
            // Hides the master page's Menu1 and builds the grid once; after that, the page changes
            // only through the event handlers.
            Master.FindControl("Menu1").Visible = false;
            ResetPage();
        }
    }
    protected override void InitializeCulture()
    {
        // Verify we have a user.
        if (Session["userLanguage"] != null)
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(Session["userLanguage"].ToString());
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Session["userLanguage"].ToString());
        }
        base.InitializeCulture();
    }
    /// <summary>
    /// Returns the page to list view: every detail and confirmation control is hidden, only Button1
    /// stays shown, and the grid is rebound with no row selected.
    /// </summary>
    protected void ResetPage()
    {
        Label1.Visible = false;
        Label2.Visible = false;
        labelAcceptOrReject.Visible = false;
        Label4.Visible = false;
        Label5.Visible = false;
        TextBox1.Visible = false;
        TextBox2.Visible = false;
        buttonClose.Visible = false;
        buttonReject.Visible = false;
        buttonYesReject.Visible = false;
        buttonNo.Visible = false;
        buttonAccept.Visible = false;
        Button7.Visible = false;
        Button1.Visible = true;
           
        DateTime serverDate = ApplicationUtilities.GetServerCurrentDate();
        // Any existing EmployeeID parameter is removed before it is added again, so repeated calls
        // to ResetPage don't stack parameters with the same name.
        Parameter employeeParameter = SqlDataSource1.SelectParameters["EmployeeID"];
        if (employeeParameter != null)
        {
            SqlDataSource1.SelectParameters.Remove(employeeParameter);
        }
        SqlDataSource1.SelectParameters.Add("EmployeeID", Convert.ToString(Session["employeeID"]));
        // The server date is written in the invariant yyyy-MM-ddTHH:mm:ss form so SQL Server reads
        // it the same way whatever culture InitializeCulture set. Shifts must start after that
        // moment, and so must the bidder's shift, if there is one. The RequestState values are
        // embedded as plain numbers.
        SqlDataSource1.SelectCommand = "SELECT [TimeEventID], [StartDateTime], [EndDateTime], [bFirstName], [bLastName], [bStartDateTime], [bEndDateTime], " +
                                              "[RequestState], [bEmployeeID], [bTimeEventID] " + 
                                              "FROM [vwCCS_ShiftBulletinBoard] WHERE ((([RequestState] = " + (byte)RequestState.Trade + ") OR ([RequestState] = " + (byte)RequestState.TakeShift + ")) " +
                                                  "AND ([EmployeeID] = @EmployeeID) " + 
                                                  "AND ([StartDateTime] > '" + serverDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "') " +
                                                  "AND (([bStartDateTime] > '" + serverDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "') OR ([bStartDateTime] IS NULL))) " +
                                                  "ORDER BY [StartDateTime]";
        GridView1.DataBind();
        GridView1.SelectedIndex = -1;
        
    }
    protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Selecting a row swaps the list buttons for the notes boxes and the accept, reject and
        // close buttons, then loads the notes for the shift and bidder pair taken from DataKeys
        // Values 0 and 1.
        Label1.Visible = true;
        Label2.Visible = true;
        TextBox1.Visible = true;
        TextBox2.Visible = true;
        labelAcceptOrReject.Visible = true;
        buttonClose.Visible = true;
        buttonReject.Visible = true;
        buttonAccept.Visible = true;
        Button1.Visible = false;
        buttonYesReject.Visible = false;
        buttonNo.Visible = false;
        Button7.Visible = false;
        Label4.Visible = false;
        Label5.Visible = false;

        using (SqlConnection sqlConn = new SqlConnection(Application["connectionString"].ToString()))
        {
            sqlConn.Open();
            // Descending RowID means the single Read below takes the row with the highest RowID
            // when the pair has several rows.
            using (SqlCommand sqlCmd = new SqlCommand(@"SELECT [EmployeeNotes], [BidNotes] FROM [ZENVAFENData].[dbo].[vwCCS_ShiftBulletinBoard] WHERE (([TimeEventID] = @TimeEventID) AND ([bEmployeeID] = @BidEmployeeID)) ORDER BY RowID DESC", sqlConn))
            {
                sqlCmd.Parameters.Add(new SqlParameter("@TimeEventID", GridView1.DataKeys[GridView1.SelectedIndex].Values[0].ToString()));
                sqlCmd.Parameters.Add(new SqlParameter("@BidEmployeeID", GridView1.DataKeys[GridView1.SelectedIndex].Values[1].ToString()));
                using (SqlDataReader sqlDR = sqlCmd.ExecuteReader())
                {
                    sqlDR.Read();
                    // No row means the bid is gone; the reader is closed before the redirect ends
                    // the request.
                    if (!sqlDR.HasRows) {
                        sqlDR.Close();
                        Session["errorMsg"] = String.Concat(Resources.PageCommon.CannotComplete, Resources.PageCommon.BidWithdrawn);
                        Response.Redirect("ErrorMsg.aspx");
                    }

                    // Null notes are shown as empty text rather than leaving the previous
                    // selection's notes in the box.
                    if (!sqlDR.IsDBNull(0)) { TextBox1.Text = sqlDR.GetString(0); }
                    else { TextBox1.Text = String.Empty; }
                    if (!sqlDR.IsDBNull(1)) { TextBox2.Text = sqlDR.GetString(1); }
                    else { TextBox2.Text = String.Empty; }
                }
            }
        }
    }
    protected void GridView1_PageIndexChanged(object sender, EventArgs e)
    {
        // Paging or sorting clears the selection, so the details of a row that is no longer in
        // view are hidden.
        ResetPage();
    }
    protected void GridView1_Sorted(object sender, EventArgs e)
    {
        ResetPage();
    }
    protected void GridView1_DataBound(object sender, EventArgs e)
    {
        // Visually account for the fact that we have no shifts.
        if (GridView1.Rows.Count < 1)
        {
            Label3.Visible = true;
        }

        // Cell 5 of each row becomes an initial plus the cell's own text: DataKeys Values[3] is
        // cut to its first character followed by a period, so "Sam" with cell text "Lee" shows "S.
        // Lee", while a one-character value is kept without a period.
        for (int x = 0; x < GridView1.Rows.Count; x++ )
        {
            StringBuilder initial = new StringBuilder(GridView1.DataKeys[x].Values[3].ToString());
            if (initial.Length > 1)
            {
                initial.Remove(1, initial.Length - 1);
                initial.Append(".");
            }

            string lastName = GridView1.Rows[x].Cells[5].Text;
            initial.Append(" ").Append(lastName);
            GridView1.Rows[x].Cells[5].Text = initial.ToString();

            // Convert the request state from SQL to something that can be read.
            string requestState = Strings.RequestStateUnknown;
            // DataKeys Values[4] holds the request state as a number; any state other than
            // TakeShift or Trade shows the unknown text in cell 6.
            RequestState rideType = (RequestState)Convert.ToByte(GridView1.DataKeys[x].Values[4]);
            if (rideType == RequestState.TakeShift)
            {
                requestState = Strings.RequestStateTakeShift;
            }
            else if (rideType == RequestState.Trade)
            {
                requestState = Strings.RequestStateTrade;
            }
            GridView1.Rows[x].Cells[6].Text = requestState;
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Leaves for the start page without changing anything.
        Response.Redirect("StartPage.aspx");
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Redraws the list view and drops the current selection.
        ResetPage();
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        // First step of rejecting: hides the accept, reject and close buttons and shows the yes
        // and no confirmation pair with Label4.
        labelAcceptOrReject.Visible = false;
        buttonClose.Visible = false;
        buttonReject.Visible = false;
        buttonAccept.Visible = false;
        buttonYesReject.Visible = true;
        buttonNo.Visible = true;
        Label4.Visible = true;
    }
    protected void ButtonYesReject_Click(object sender, EventArgs e)
    {
        // Ensure the bidder hasn't withdrawn his request.
        int result;
        using (SqlConnection sqlConn = new SqlConnection(Application["connectionString"].ToString()))
        {
            sqlConn.Open();

            // Update the bid.
            string timeEventID = GridView1.DataKeys[GridView1.SelectedIndex].Values[0].ToString();
            // Changes only the row for this shift and bidder; zero rows affected means the bid no
            // longer exists, and the redirect then ends the request before any shift is touched.
            using (SqlCommand sqlCmd = new SqlCommand(@"UPDATE [tblCCS_ShiftBulletinBoard] SET [RequestState] = " + (int)(RequestState.BidRejected) + " " +
                                                                                                   "WHERE (([TimeEventID] = @TimeEventID) AND ([BidEmployeeID] = @BidEmployeeID))", sqlConn))
            {
                sqlCmd.Parameters.Add(new SqlParameter("@TimeEventID", timeEventID));
                sqlCmd.Parameters.Add(new SqlParameter("@BidEmployeeID", GridView1.DataKeys[GridView1.SelectedIndex].Values[1].ToString()));
                result = sqlCmd.ExecuteNonQuery();
                if (result < 1)
                {
                    Session["errorMsg"] = String.Concat(Resources.PageCommon.CannotComplete, Resources.PageCommon.BidWithdrawn);
                    Response.Redirect("ErrorMsg.aspx");    
                }
                
                // The command keeps its earlier parameters, so @TimeEventID still names the posted
                // shift whose BidStatus is set to 1.
                sqlCmd.CommandText = "UPDATE [tblCCS_ShiftTimeEvent] SET [BidStatus] = 1 WHERE [TimeEventID] = @TimeEventID";
                sqlCmd.ExecuteNonQuery();
            
                // Swing ins? Need to update the Shift they are attempting to swing into.
                if (GridView1.DataKeys[GridView1.SelectedIndex].Values[2].ToString() != String.Empty)
                {
                    // A non-empty Values[2] is the bidder's own shift, bound as @BidTimeEventID;
                    // it is unlocked with BidStatus 0, and the CCS server gets an UnlockShift
                    // message whose ShiftID is parsed from that string with new Guid.
                    string shiftID = GridView1.DataKeys[GridView1.SelectedIndex].Values[2].ToString();
                    sqlCmd.CommandText = "UPDATE [tblCCS_ShiftTimeEvent] SET [Locked] = 0, [BidStatus] = 0 WHERE [TimeEventID] = @BidTimeEventID";
                    sqlCmd.Parameters.Add(new SqlParameter("@BidTimeEventID", GridView1.DataKeys[GridView1.SelectedIndex].Values[2].ToString()));
                    sqlCmd.ExecuteNonQuery();

                    // Send message.
                    EmployeePortalMessage message = new EmployeePortalMessage(PortalEventType.UnlockShift);
                    message.ShiftID = new Guid(shiftID);
                    ApplicationUtilities.SendCCSServerMessage(message);
                }
            }
        }

        // Back to list view; the rejected bid drops out of the grid because its RequestState is no
        // longer Trade or TakeShift.
        ResetPage();
    }
    protected void ButtonNo_Click(object sender, EventArgs e)
    {
        // Cancels either confirmation step, accept or reject, by redrawing the list view.
        ResetPage();
    }

    // Accept bid
    protected void Button6_Click(object sender, EventArgs e)
    {
        // First step of accepting: hides the accept, reject and close buttons and shows Button7,
        // the no button and Label5.
        labelAcceptOrReject.Visible = false;
        buttonClose.Visible = false;
        buttonReject.Visible = false;
        buttonAccept.Visible = false;
        buttonNo.Visible = true;
        Button7.Visible = true;
        Label5.Visible = true;
    }
    protected void ButtonYesAccept_Click(object sender, EventArgs e)
    {
        using (SqlConnection sqlConn = new SqlConnection(Application["connectionString"].ToString()))
        {
            sqlConn.Open();

            // Update this bid row.
            using (SqlCommand sqlCmd = new SqlCommand(@"UPDATE [tblCCS_ShiftBulletinBoard] SET [RequestState] = " + (int)(RequestState.BidAccepted) + ", [SubmissionDateTime] = @SubmissionDateTime WHERE (([TimeEventID] = @TimeEventID) " + 
                                                                                                        "AND ([BidEmployeeID] = @BidEmployeeID) " + 
                                                                                                        "AND ([RequestState] = " + (int)RequestState.Trade + " OR [RequestState] = " + (int)RequestState.TakeShift + "))", sqlConn))
            {
                // The RequestState condition makes this update match nothing if the bid was
                // already accepted, rejected or withdrawn, and the row count check below turns
                // that into the withdrawn message. SubmissionDateTime comes from the web server's
                // local clock through DateTime.Now.
                sqlCmd.Parameters.Add(new SqlParameter("@SubmissionDateTime", DateTime.Now));
                sqlCmd.Parameters.Add(new SqlParameter("@TimeEventID", GridView1.DataKeys[GridView1.SelectedIndex].Values[0].ToString()));
                sqlCmd.Parameters.Add(new SqlParameter("@BidEmployeeID", GridView1.DataKeys[GridView1.SelectedIndex].Values[1].ToString()));

                int result = sqlCmd.ExecuteNonQuery();
                if (result < 1)
                {
                    Session["errorMsg"] = String.Concat(Resources.PageCommon.CannotComplete, Resources.PageCommon.BidWithdrawn);
                    Response.Redirect("ErrorMsg.aspx");
                }

                // Update shift status.
                sqlCmd.CommandText = "UPDATE [tblCCS_ShiftTimeEvent] SET [BidStatus] = 3 WHERE [TimeEventID] = @TimeEventID";
                // The posted shift, and the bidder's shift as well when Values[2] is set, both get
                // BidStatus 3.
                sqlCmd.ExecuteNonQuery();
                if (GridView1.DataKeys[GridView1.SelectedIndex].Values[2].ToString() != String.Empty)
                {
                    sqlCmd.CommandText = "UPDATE [tblCCS_ShiftTimeEvent] SET [BidStatus] = 3 WHERE [TimeEventID] = @BidTimeEventID";
                    sqlCmd.Parameters.Add(new SqlParameter("@BidTimeEventID", GridView1.DataKeys[GridView1.SelectedIndex].Values[2].ToString()));
                    sqlCmd.ExecuteNonQuery();
                }

                // Reject all other bids on this Shift.
                sqlCmd.CommandText = "UPDATE [tblCCS_ShiftBulletinBoard] SET [RequestState] = " + (int)(RequestState.BidRejected) + " " +
                                     "WHERE (([TimeEventID] = @TimeEventID) AND " + 
                                            "([BidEmployeeID] <> @BidEmployeeID) AND " + 
                                            "([RequestState] = " + (int)RequestState.Trade + " OR [RequestState] = " + (int)RequestState.TakeShift + "))";
                // Every other open bid on the same shift is set to BidRejected, so only the
                // accepted bid remains open.
                sqlCmd.ExecuteNonQuery();

                EmployeePortalMessage message = new EmployeePortalMessage(PortalEventType.ShiftBidAcceptReject);
                // These casts need DataKeys Values 0 and 1 to hold Guid values; the message names
                // the shift and the accepted bidder.
                message.ShiftID = (Guid)GridView1.DataKeys[GridView1.SelectedIndex].Values[0];
                message.BidderID = (Guid)GridView1.DataKeys[GridView1.SelectedIndex].Values[1];
                ApplicationUtilities.SendCCSServerMessage(message);
            }
        }

        // Rebinding drops the accepted bid and the bids just rejected from the grid.
        ResetPage();
    }
}
