using System;
using System.Data;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.ClientRemoting;
using jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects;
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Maintainability is acceptable.")]
public partial class BulletinBoard2 : System.Web.UI.Page
{
    /// <summary>
    /// Establishes the correct culture needed to display information in the browser using
    /// the default locale.
    /// </summary>
    protected override void InitializeCulture()
    {
        // Specific culture drives number and date formatting; the neutral-capable culture drives
        // which resource strings are chosen.
        if (Session["userLanguage"] != null)
        {
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(Session["userLanguage"].ToString());
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Session["userLanguage"].ToString());
        }
        base.InitializeCulture();
    }
    /// <summary>
    /// Occurs when the employee logs on and runs the Bulletin Board.aspx portal.
    /// 
    /// Redirects to the authorization server if authentication fails.
    /// Redirects to the authorization server if the employee session is not logged in.
    /// Redirects to the error page if the employee does not have sufficient permissions.
    /// 
    /// Sets the connection strings of the datasources that retrieve the bulletin board requests.
    /// </summary>
    /// <param name="sender">System Object.</param>
    /// <param name="e">System Event Type.</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Authentication is checked before permissions, since the permissions object is read from
        // session next.
        if (!CookiesCS.CookieExists("ZENVAFENWebEmployeePortalToken") || Session["ZENVAFENWebEmployeePortalToken"] == null)
        {
            Response.Redirect("/authorizationserver?ReturnUrl=%2femployeeportal%2f");
        }

        // Employees without shift-trade rights are sent to the error page with the reason stored
        // in session.
        if (!((EmployeePermissions)Session["permissions"]).MayTradeShifts)
        {
            Session["errorMsg"] = Resources.PageCommon.InsufficientPermissions;
            Response.Redirect("ErrorMsg.aspx");
        }

        // All four data sources take the connection string at run time, on every request including
        // postbacks, so it must be set before any grid binds.
        SqlDataSource1.ConnectionString = Application["connectionString"].ToString();
        SqlDataSource2.ConnectionString = Application["connectionString"].ToString();
        SqlDataSource3.ConnectionString = Application["connectionString"].ToString();
        SqlDataSource4.ConnectionString = Application["connectionString"].ToString();

        // Prevents the browser from caching the page, so going back shows current shift
        // availability rather than a stale list.
        Response.Cache.SetNoStore();

        // Recorded so the error page's return button comes back to this board.
        Session["previousPage"] = Request.Url.ToString();

        // Keeps the scroll position across the many postbacks the grids and wizard cause.
        this.Page.MaintainScrollPositionOnPostBack = true;

        // Both warning texts are set on every load, but their visibility is set separately when a
        // started shift is chosen.
        labelShiftAlreadyStarted.ForeColor = Color.Red;
        labelShiftAlreadyStarted.Text = "* " + Resources.PageCommon.ShiftAlreadyStarted;
        Label28.ForeColor = Color.Red;
        Label28.Text = "* " + Resources.PageCommon.ShiftAlreadyStarted;

        // An employee disabled since login is logged out here and redirected by the next check.
        if (!ApplicationUtilities.IsEmployeeCCSEnabled(Session["employeeID"].ToString()))
        {
            Session["LoginState"] = Resources.PageCommon.LoggedOut;
        }

        if ((string)Session["LoginState"] != Resources.PageCommon.LoggedIn)
        {
            Response.Redirect("/authorizationserver?ReturnUrl=%2femployeeportal%2f");
        }

        // Defaults the calendar to the server's current date only on first load, so a date the
        // user picked survives postbacks.
        if (!IsPostBack)
        {
            Calendar1.SelectedDate = ApplicationUtilities.GetServerCurrentDate();
        }
    }
    /// <summary>
    /// Calls various reset operations on the control objects in this aspx page. 
    /// Ie, resetting the master zones menus visibilities, and resetting shift-trade gridview.
    /// </summary>
    protected void ResetPage()
    {
        // Returns the page to the board view: menu and shift list shown, wizard hidden and back at
        // its first step, selections and notes cleared.
        Control MenuStatusBar = Master.FindControl("Menu1");
        MenuStatusBar.Visible = true;
        Panel1.Visible = true;
        Wizard1.Visible = false;
        // Rebinds so shifts taken during the wizard drop out of the list.
        GridView1.DataBind();
        GridView1.SelectedIndex = -1;
        Wizard1.ActiveStepIndex = 0;
        gridViewMyShiftsToTrade.SelectedIndex = -1;
        TextBox1.Text = string.Empty;
        labelShiftAlreadyStarted.Visible = false;
        Label28.Visible = false;
        getNextWizardButton().Enabled = true;
    }
    /// <summary>
    /// Called when an available shift is selected on the employee-portal page.
    /// Checks if the shift selected is currently available. If so continues 
    /// by forming the shift-trade wizard from which the employee will specify the details
    /// of the shift-trade.
    /// </summary>
    /// <param name="sender">System Object.</param>
    /// <param name="e">System Event Type.</param>
    protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Rereads the shift from the database so a shift that was removed after the grid was drawn
        // is caught.
        using (SqlConnection conn = new SqlConnection(Application["connectionString"].ToString()))
        {

            conn.Open();
            string query = "SELECT [EmployeeID], [EmployeeNotes], [ScheduleID] "
                + "FROM [ZENVAFENData].[dbo].[tblCCS_ShiftTimeEvent] Where [TimeEventID] = @TimeEventID";

            using (SqlCommand cmd = new SqlCommand(query, conn))
            {
                cmd.Parameters.AddWithValue("@TimeEventID", GridView1.DataKeys[GridView1.SelectedIndex].Value.ToString());

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // check if queried shift is still available.
                    reader.Read();
                    // No row means the posted shift is gone; the redirect ends the request, so the
                    // reader values below are never read.
                    if (!reader.HasRows)
                    {
                        reader.Close();
                        Session["errorMsg"] = Resources.PageCommon.CannotComplete + Resources.PageCommon.ShiftUnavailable;
                        Response.Redirect("ErrorMsg.aspx");
                    }

                    // check if the shift has already started.
                    DateTime shiftStartTime = Convert.ToDateTime(GridView1.SelectedRow.Cells[2].Text);
                    // A shift at or past its start cannot be bid on; the warning is shown and the
                    // wizard is not opened.
                    if (shiftStartTime <= ApplicationUtilities.GetServerCurrentDateTime())
                    {
                        labelShiftAlreadyStarted.Visible = true;
                        return;
                    }

                    Session["selectedScheduleID"] = reader.GetGuid(2); // Schedule ID

                    // Notes are optional; when null the session holds an empty string.
                    if (!reader.IsDBNull(1))
                    {
                        Session["biddeeNotes"] = reader.GetString(1); // Biddee notes
                    }
                    else
                    {
                        Session["biddeeNotes"] = string.Empty;
                    }

                    // Retrieve name of shift biddee and store for use in later pages.
                    cmd.CommandText = "SELECT [FirstName], [LastName] from [tblConfig_Employee] " 
                        + "WHERE [Pkey] = @Pkey";
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@Pkey", reader.GetGuid(0));
                }

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // Assumes the posting employee still has a record; a missing row would make
                    // the read fail.
                    reader.Read();
                    Session["biddeeName"] = reader.GetString(0) + " " + reader.GetString(1); // Biddee name
                }

                // hide portal page panels and show trade-wizard controls.
                Control MenuStatusBar = Master.FindControl("Menu1");
                MenuStatusBar.Visible = false;
                Panel1.Visible = false;
                Wizard1.ActiveStepIndex = 0;
                Wizard1.Visible = true;
                // Kept in session for later steps; the data key is the shift's time event ID.
                Session["selectedShiftID"] = GridView1.DataKeys[GridView1.SelectedIndex].Value;

                ShowShiftDetails();
            }
        }
    }
    /// <summary>
    /// Called after the Available-Shifts gridview is bound.
    /// Checks if any shift requests are available for trade.
    /// Hides or hydrates gridviews based upon this query.
    /// </summary>
    /// <param name="sender">System Object.</param>
    /// <param name="e">System Event Type.</param>
    protected void GridView1_DataBound(object sender, EventArgs e)
    {
        // An empty list hides the grid, leaving the calendar and the no-shifts message.
        if (GridView1.Rows.Count < 1)
        {
            GridView1.Visible = false;
            Calendar1.Visible = true;
            labelNoShifts.Visible = true;
            labelClickToViewShiftDetails.Visible = false;
        }
        else
        {
            //prefixes the name in the column cell with the employee's first initial.
            GridView1.Visible = true;
            labelNoShifts.Visible = false;
            labelClickToViewShiftDetails.Visible = true;
            foreach (System.Web.UI.WebControls.GridViewRow row in GridView1.Rows)
            {
                // Second data key is the first name, shortened to its initial. Example: "Maria"
                // with cell "Lopez" shows "M. Lopez"; a one-letter or empty name is used whole.
                if (GridView1.DataKeys[row.RowIndex].Values[1].ToString().Length > 1)
                {
                    row.Cells[1].Text = GridView1.DataKeys[row.RowIndex].Values[1].ToString().Remove(1) + ". " + row.Cells[1].Text;
                }
                else
                {
                    row.Cells[1].Text = GridView1.DataKeys[row.RowIndex].Values[1].ToString() + ". " + row.Cells[1].Text;
                }
            }
        }
    }
    /// <summary>
    /// Called when the calendar selection is changed. 
    /// Changes the querrystring of the Available-shifts gridview.
    /// </summary>
    /// <param name="sender">System Object.</param>
    /// <param name="e">System Event Type.</param>
    protected void Calendar1_SelectionChanged(object sender, EventArgs e)
    {
        // don't let the user go back before today's date
        DateTime now = ApplicationUtilities.GetServerCurrentDate();
        // Dates before today are moved up to today, so past shifts cannot be browsed.
        if (Calendar1.SelectedDate < now)
        {
            Calendar1.SelectedDate = now;
        }

        // Resets paging and selection because the earlier page and row may not exist for the new
        // date.
        GridView1.PageIndex = 0;
        GridView1.Visible = true;
        GridView1.SelectedIndex = -1;
    }
    /// <summary>
    /// Called when a shift is selected from the employee specific shift-swap list.
    /// This portion alllows the employee to exchange the shift they have requested
    /// to trade for this shift and vice versa.
    /// 
    /// Checks if the selected shift has already started.
    /// </summary>
    /// <param name="sender">System Object.</param>
    /// <param name="e">System Event Type.</param>
    protected void GridView4_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index -1 means no shift is offered in exchange, so nothing is checked.
        if (gridViewMyShiftsToTrade.SelectedIndex > -1)
        {
            // check if the shift has already started
            DateTime shiftStartTime =
                Convert.ToDateTime(gridViewMyShiftsToTrade.SelectedRow.Cells[1].Text);

            // A started shift cannot be offered; Next is disabled and the warning stays visible,
            // which step 2 also checks.
            if (shiftStartTime <= ApplicationUtilities.GetServerCurrentDateTime())
            {
                Label28.Visible = true;
                getNextWizardButton().Enabled = false;
            }
            else
            {
                getNextWizardButton().Enabled = true;
                Label28.Visible = false;
                // Selecting a valid shift advances the wizard directly to confirmation.
                Wizard1.ActiveStepIndex = Wizard1.ActiveStepIndex + 1;
            }
        }
    }
    /// <summary>
    /// Fills various labels with the shift information as part of the loading process of 
    /// the shift-trade wizard portal.
    /// </summary>
    protected void ShowShiftDetails()
    {
        labelEmployee.Text = GetLocalResourceObject("Employee") + ": " + HttpUtility.HtmlEncode(Session["biddeeName"]);

        labelStartTime.Text = Resources.PageCommon.StartTime + ":    " + GridView1.SelectedRow.Cells[2].Text;
        labelEndTime.Text = Resources.PageCommon.EndTime + ":      " + GridView1.SelectedRow.Cells[3].Text;
        labelShiftType.Text = Resources.PageCommon.ShiftType + ":     " + GridView1.SelectedRow.Cells[4].Text;
        labelScheduleName.Text = Resources.PageCommon.Schedule + ": " + GridView1.SelectedRow.Cells[5].Text;

        // Notes are HTML-encoded because they are employee-entered text shown in a label.
        labelNotes.Text = HttpUtility.HtmlEncode(Session["biddeeNotes"].ToString());

        // The two detail grids are rebound for the newly selected shift.
        GridView2.DataBind();
        GridView3.DataBind();
    }
    /// <summary>
    /// Calls the local resetPage on Cancel, when the employee cancels the shift-request/trade wizard.
    /// </summary>
    /// <param name="sender">System Object.</param>
    /// <param name="e">System Event Type.</param>
    protected void Wizard1_CancelButtonClick(object sender, EventArgs e)
    {
        ResetPage();
    }
    /// <summary>
    /// Sets the no-shift-requested value for the requested-shift gridview, thus disallowing 
    /// the employee to request one in return.
    /// </summary>
    /// <param name="sender">System Object.</param>
    /// <param name="e">System Event Type.</param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Clearing the selection makes the bid one with no shift offered in exchange.
        gridViewMyShiftsToTrade.SelectedIndex = -1;
    }
    /// <summary>
    /// Prepares each step of the wizard as it becomes active.
    /// 
    /// Currently this consists of three steps:
    /// Binding the employee's own shifts that may be offered in exchange.
    /// Showing the details of the shift offered in exchange, if any.
    /// Hydrating the last step to create an aggregated report of the sub of the wizard's 
    /// functional steps.
    /// 
    /// </summary>
    /// <param name="sender">System Object.</param>
    /// <param name="e">System Event Type.</param>
    protected void Wizard1_ActiveStepChanged(object sender, EventArgs e)
    {
        // Step indices: 0 shift details, 1 choose own shift, 2 confirmation, 3 final summary.
        if (Wizard1.ActiveStepIndex == 1)
        {
            // My Shifts To Trade
            Label28.Visible = false;
            gridViewMyShiftsToTrade.DataBind();
            // Rebinding may keep an old row index, so the selection is cleared to start with no
            // exchange.
            gridViewMyShiftsToTrade.SelectedIndex = -1;
        }
        else if (Wizard1.ActiveStepIndex == 2)
        {
            // A visible started-shift warning means the chosen shift is invalid, so the wizard is
            // held back on step 1.
            if (Label28.Visible)
            {
                Wizard1.ActiveStepIndex--;
                return;
            }
            PanelShiftDetails.Visible = false;
            // Confirmation
            if (gridViewMyShiftsToTrade.SelectedIndex >= 0) // they are trading a shift as well
            {
                Label10.Text = GetLocalResourceObject("SwapShift").ToString();
                Label11.Text = Resources.PageCommon.StartTime + ":    " + gridViewMyShiftsToTrade.SelectedRow.Cells[1].Text;
                Label12.Text = Resources.PageCommon.EndTime + ":      " + gridViewMyShiftsToTrade.SelectedRow.Cells[2].Text;
                Label13.Text = Resources.PageCommon.ShiftType + ":     " + gridViewMyShiftsToTrade.SelectedRow.Cells[3].Text;
                Label14.Text = Resources.PageCommon.Schedule + ": " + gridViewMyShiftsToTrade.SelectedRow.Cells[4].Text;

                PanelShiftDetails.Visible = true;
            }
        }
        else if (Wizard1.ActiveStepIndex == 3)
        {
            // Final aggregated report of the trades.
            Label21.Visible = false;
            // All exchange labels start hidden and are shown only when a shift is offered.
            Label22.Visible = false;
            Label23.Visible = false;
            Label24.Visible = false;
            Label25.Visible = false;
            Label26.Visible = false;

            // Step 1 detail formation
            Label16.Text = Resources.PageCommon.StartTime + ":    " + GridView1.SelectedRow.Cells[2].Text;
            Label17.Text = Resources.PageCommon.EndTime + ":      " + GridView1.SelectedRow.Cells[3].Text;
            Label18.Text = Resources.PageCommon.ShiftType + ":     " + GridView1.SelectedRow.Cells[4].Text;
            Label19.Text = Resources.PageCommon.Schedule + ": " + GridView1.SelectedRow.Cells[5].Text;
            // Biddee notes, like the exchange notes below, are encoded because users typed them.
            Label20.Text = Resources.PageCommon.Notes + ":    " + HttpUtility.HtmlEncode(Session["biddeeNotes"]);

            // Step 2 detail formation
            if (gridViewMyShiftsToTrade.SelectedIndex < 0)  // no shifts to trade.
            {
                Label15.Text = string.Format(GetLocalResourceObject("EmptyBidConfirmation").ToString(), HttpUtility.HtmlEncode(Session["biddeeName"]));
            }
            else
            {
                Label15.Text = string.Format(GetLocalResourceObject("SwapBidConfirmation").ToString(), HttpUtility.HtmlEncode(Session["biddeeName"]));
                Label22.Text = Resources.PageCommon.StartTime + ":    " + gridViewMyShiftsToTrade.SelectedRow.Cells[1].Text;
                Label23.Text = Resources.PageCommon.EndTime + ":      " + gridViewMyShiftsToTrade.SelectedRow.Cells[2].Text;
                Label24.Text = Resources.PageCommon.ShiftType + ":     " + gridViewMyShiftsToTrade.SelectedRow.Cells[3].Text;
                Label25.Text = Resources.PageCommon.Schedule + ": " + gridViewMyShiftsToTrade.SelectedRow.Cells[4].Text;
                Label26.Text = Resources.PageCommon.Notes + ":    " + HttpUtility.HtmlEncode(TextBox1.Text);

                Label21.Visible = true;
                Label22.Visible = true;
                Label23.Visible = true;
                Label24.Visible = true;
                Label25.Visible = true;
                Label26.Visible = true;
            }
        }
    }
    /// <summary>
    /// Handles the finish step of the shift-trade-wizard. Makes sure that the request-shift-status
    /// has not changed (other employee has requested or traded for the shift) before commiting
    /// bid-status changes to the database.
    /// </summary>
    /// <param name="sender">System Object.</param>
    /// <param name="e">System Event Type.</param>
    protected void Wizard1_FinishButtonClick(object sender, WizardNavigationEventArgs e)
    {
        // Check to see if trade is still available.
        BidStatus status = CCSDataQuery.GetBidStatus(GridView1.DataKeys[GridView1.SelectedIndex].Value.ToString(),
                Application["connectionString"].ToString());
        if (status != BidStatus.Pending)
        {
            Session["errorMsg"] = Resources.PageCommon.CannotComplete + Resources.PageCommon.ShiftUnavailable;
            Response.Redirect("ErrorMsg.aspx");
        }

        using (SqlConnection conn = new SqlConnection(Application["connectionString"].ToString()))
        {
            conn.Open();

            // A plain bid is stored as pending for the poster to accept.
            if (gridViewMyShiftsToTrade.SelectedIndex < 0)  // no shifts to trade.
            {
                using (SqlCommand cmd = new SqlCommand("INSERT INTO [ZENVAFENData].[dbo].[tblCCS_ShiftBulletinBoard] "
                    + "([TimeEventID], [EmployeeID], [BidEmployeeID], [BidNotes], [RequestState], [ViewState]) "
                    + "VALUES (@TimeEventID, @EmployeeID, @BidEmployeeID, @BidNotes, " + (int)BidStatus.Pending
                    + ", 0)", conn))
                {
                    cmd.Parameters.AddWithValue("@TimeEventID", GridView1.DataKeys[GridView1.SelectedIndex].Value.ToString());
                    // Third data key of the available-shifts grid is the employee who posted the
                    // shift.
                    cmd.Parameters.AddWithValue("@EmployeeID", GridView1.DataKeys[GridView1.SelectedIndex].Values[2].ToString());
                    cmd.Parameters.AddWithValue("@BidEmployeeID", Session["employeeID"].ToString());
                    cmd.Parameters.AddWithValue("@BidNotes", TextBox1.Text);
                    cmd.ExecuteNonQuery();
                }
            }
            else // shifts to trade
            {
                // Check to see if the shift offered in exchange is still open.
                status = CCSDataQuery.GetBidStatus(gridViewMyShiftsToTrade.DataKeys[gridViewMyShiftsToTrade.SelectedIndex].Value.ToString(),
                        Application["connectionString"].ToString());
                if (status != BidStatus.None)
                {
                    Session["errorMsg"] = Resources.PageCommon.CannotComplete + Resources.PageCommon.ShiftUnavailable;
                    Response.Redirect("ErrorMsg.aspx");
                }

                // A swap is stored as committed right away, unlike a plain bid.
                using (SqlCommand cmd = new SqlCommand("INSERT INTO [ZENVAFENData].[dbo].[tblCCS_ShiftBulletinBoard] "
                    + "([TimeEventID], [EmployeeID], [BidID], [BidEmployeeID], [BidNotes], [RequestState], [ViewState]) "
                    + "VALUES (@TimeEventID, @EmployeeID, @BidID, @BidEmployeeID, @BidNotes, " + (int)BidStatus.Commited
                    + ", 0)", conn))
                {
                    cmd.Parameters.AddWithValue("@TimeEventID", GridView1.DataKeys[GridView1.SelectedIndex].Value.ToString());
                    cmd.Parameters.AddWithValue("@EmployeeID", GridView1.DataKeys[GridView1.SelectedIndex].Values[2].ToString());
                    cmd.Parameters.AddWithValue("@BidID", gridViewMyShiftsToTrade.DataKeys[gridViewMyShiftsToTrade.SelectedIndex].Value.ToString());
                    cmd.Parameters.AddWithValue("@BidEmployeeID", Session["employeeID"].ToString());
                    cmd.Parameters.AddWithValue("@BidNotes", TextBox1.Text);
                    cmd.ExecuteNonQuery();

                    // Marks the offered shift as committed and locked so it cannot be offered
                    // again; this runs separately from the insert, with no transaction.
                    cmd.CommandText = "UPDATE [tblCCS_ShiftTimeEvent] SET [BidStatus] = " + (int)BidStatus.Commited
                        + ", [Locked] = 1 WHERE [TimeEventID] = @BidID";

                    cmd.ExecuteNonQuery();
                }

                // Alert the Schedule Manager of the trade.
                EmployeePortalMessage epm = new EmployeePortalMessage(PortalEventType.DataSync);
                // Only swaps notify the scheduler; plain bids send no message.
                epm.ShiftID = (Guid)gridViewMyShiftsToTrade.DataKeys[gridViewMyShiftsToTrade.SelectedIndex].Value;
                ApplicationUtilities.SendCCSServerMessage(epm);
            }
        }

        // Returns to the start page after saving.
        Response.Redirect("~/StartPage.aspx");
    }
    /// <summary>
    /// Disables next-button when necessary (no shift-traded if the shift has already started).
    /// </summary>
    /// <param name="sender">System Object.</param>
    /// <param name="e">System Event Type.</param>
    protected void Wizard1_NextButtonClick(object sender, WizardNavigationEventArgs e)
    {
        // Cancels Next while the button is disabled, so a started shift cannot go forward.
        if (!getNextWizardButton().Enabled)
        {
            e.Cancel = true;
        }
    }
    /// <summary>
    /// Grabs the next-button for the shift-trade-wizard control.
    /// </summary>
    /// <returns>The next button of the shift trade wizard.</returns>
    private Button getNextWizardButton()
    {
        // These IDs are the Wizard's built-in start navigation template and Next button; renaming
        // them breaks this lookup.
        Control step = Wizard1.FindControl("StartNavigationTemplateContainerID");
        return ((Button)step.FindControl("StartNextButton"));
    }
}
