/*
 * Shows the availability periods held in session, lets the employee pick an effective date, and on
 * store writes a request row plus one period row per entry to the database. Page_Load checks the
 * login, binds the session list to the grid and warns when a pending request would be replaced.
 * ButtonStore_Click uses one connection to update or insert the request row, replace the periods
 * and then, on its own connection, save the notes. It then sets the session flag, broadcasts the
 * change and redirects. Session keys "employeeID", "availability", "employeeNotes" and
 * "availabilityRequestExists" are shared with other pages.
 */
using System;
using System.Text;
using System.Data.SqlClient;

using jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects;
using jaltaRen.CCS.Common;
using jaltaRen.EmployeePortalLib;

public partial class Availability_ConfirmAvailability : System.Web.UI.Page
{
    /// <summary>
    /// Read from session on every load, postbacks included, so ButtonStore_Click, which runs after
    /// Page_Load, stores the same list that was bound to the grid.
    /// </summary>
    private AvailabilityList _availabilityList;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Check for logout
        if (!CookiesCS.CookieExists("ZENVAFENWebEmployeePortalToken")
            || Session["ZENVAFENWebEmployeePortalToken"] == null) {
            // Response.Redirect with only a URL ends the response, so the checks below do not run
            // for a logged-out user.
            Response.Redirect("/authorizationserver" + "?ReturnUrl=%2f" + "employeeportal" + "%2f");
        }
        // Get this employee status at the the server side and reload the page if it has changed.
        if (!ApplicationUtilities.IsEmployeeCCSEnabled(Session["employeeID"].ToString()))
            Session["LoginState"] = Resources.PageCommon.LoggedOut;
        // If the employee is not logged in, redirect to the login screen.
        if ((string)Session["LoginState"] != Resources.PageCommon.LoggedIn)
            Response.Redirect("/authorizationserver" + "?ReturnUrl=%2f" + "employeeportal" + "%2f");

        Master.FindControl("Menu1").Visible = false;
        // When the session holds no list or an object of another type, "as" yields null and an
        // empty list is used, so the grid shows no rows and storing would write no period rows.
        this._availabilityList = this.Session["availability"] as AvailabilityList ?? new AvailabilityList();

        this.ConfirmAvailability.DataSource = this._availabilityList;
        this.ConfirmAvailability.DataBind();
        // With two or more rows only the "multiple" label stays visible; with zero or one row only
        // the "single" label stays.
        if (this.ConfirmAvailability.Items.Count > 1)
            this.LabelSpecifySingle.Visible = false;
        else
            this.LabelSpecifyMultiple.Visible = false;
        // Queries the database on every load and, as a side effect, rewrites the session flag
        // "availabilityRequestExists".
        this.labelWarnCancelsPreviousRequest.Visible = this.PreviousRequestExists();
        // Only the first load sets today; on postbacks the calendar keeps the user's chosen date.
        if (!this.IsPostBack)
            this.Calendar1.SelectedDate = DateTime.Today;
    }

    protected void Calendar1_SelectionChanged(object sender, EventArgs e)
    {
        // A selection earlier than the server's current date is replaced by that date, so a day
        // three days back becomes the server date.
        DateTime currentDate = ApplicationUtilities.GetServerCurrentDate();
        // Prevent the user from selecting a date in the past.
        if (this.Calendar1.SelectedDate < currentDate)
            Calendar1.SelectedDate = currentDate;
    }

    protected void ButtonCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/ChangeAvailability.aspx");
    }

    protected void ButtonStore_Click(object sender, EventArgs e)
    {
        // The statements below run one by one with no transaction, so if a later one throws, the
        // earlier writes stay in place.
        using (SqlConnection sqlConnection = new SqlConnection(this.Application["connectionString"].ToString())) {
            sqlConnection.Open();

            Boolean existingRequest;

            using (SqlCommand testRequestExistsCommand = new SqlCommand("SELECT [EmployeeID] FROM [tblCCS_EmployeeAvailabilityRequest] WHERE [EmployeeID] = @EmployeeID", sqlConnection)) {
                testRequestExistsCommand.Parameters.Add(new SqlParameter("@EmployeeID", this.Session["employeeID"]));
                using (SqlDataReader theReader = testRequestExistsCommand.ExecuteReader()) {
                    theReader.Read();
                    // HasRows is true when the query returned at least one row, whatever Read
                    // returned.
                    existingRequest = theReader.HasRows;
                }
            }
            if (existingRequest) {
                // Old periods must be removed before InsertAvailabilityRequests adds the new ones,
                // or both sets would remain for this employee.
                using (SqlCommand deleteAvailabilityPeriodsCommand = new SqlCommand("DELETE FROM [tblCCS_EmployeeAvailabilityRequestPeriods] WHERE [EmployeeID] = @EmployeeID", sqlConnection)) {
                    deleteAvailabilityPeriodsCommand.Parameters.Add(new SqlParameter("@EmployeeID", this.Session["employeeID"]));
                    deleteAvailabilityPeriodsCommand.ExecuteNonQuery();
                }
                // Note: setting the SubmissionDateTime column in the update string is equivalent
                // to deleting the old request and re-submitting it as new.
                string updateString = "UPDATE [tblCCS_EmployeeAvailabilityRequest] " +
                    "SET [EffectiveDate] = @EffectiveDate, " +
                    "[EmployeeNotes] = NULL, " +
                    "[SupervisorNotes] = NULL, " +
                    "[IsApproved] = NULL, " +
                    "[SupervisorNotesViewed] = 0, " +
                    "[SubmissionDateTime] = @SubmissionDateTime " +
                    "WHERE [EmployeeID] = @EmployeeID";
                // UpdateAvailabilityRequest supplies @EffectiveDate, @EmployeeID and
                // @SubmissionDateTime, so both the UPDATE and the INSERT string must use exactly
                // those names.
                UpdateAvailabilityRequest(sqlConnection, updateString);
            }
            else {
                string updateString = "INSERT INTO [tblCCS_EmployeeAvailabilityRequest] " +
                    "([EmployeeID], [EffectiveDate], [IsApproved], [SupervisorNotes], [EmployeeNotes], [SupervisorNotesViewed], [SubmissionDateTime]) VALUES " +
                    "(@EmployeeID, @EffectiveDate, NULL, NULL, NULL, 0, @SubmissionDateTime)";
                UpdateAvailabilityRequest(sqlConnection, updateString);
            }

            // Runs on the same open connection, after the request row exists.
            InsertAvailabilityRequests(sqlConnection);
            // Update any notes from the employee saved on this page.
            this.UpdateEmployeeNotes();
            this.Session["availabilityRequestExists"] = true;
        }
        // Called after the connection is disposed; it broadcasts, then redirects away from this
        // page.
        this.BroadcastChangesAndRedirect();
    }

    /// <summary>
    /// Returns true only when the employee's first matching row has IsApproved NULL and a non-null
    /// EffectiveDate; the result is also stored in session.
    /// </summary>
    protected Boolean PreviousRequestExists()
    {
        using (SqlConnection sqlConnection = new SqlConnection(this.Application["connectionString"].ToString())) {
            sqlConnection.Open();
            // Determine if this employee is in the availability request table.
            using (SqlCommand checkIfUserInTableCommand = new SqlCommand("SELECT [EffectiveDate] FROM [tblCCS_EmployeeAvailabilityRequest] WHERE ([EmployeeID] = @EmployeeID AND [IsApproved] IS NULL)", sqlConnection)) {
                checkIfUserInTableCommand.Parameters.Add(new SqlParameter("@EmployeeID", this.Session["employeeID"]));
                using (SqlDataReader theReader = checkIfUserInTableCommand.ExecuteReader()) {
                    theReader.Read();
                    // On an empty result Read returns false and HasRows is false, so the flag
                    // becomes false; with several rows only the first is checked.
                    if (theReader.HasRows) // If there is a pending request.
                        // If there is a pending request, do not allow a new one unless the old one has been denied.
                        this.Session["availabilityRequestExists"] = !theReader.IsDBNull(0);
                    else // If there is not a pending request, allow a new one to be created even if there are currently preferences stored on the server.
                        this.Session["availabilityRequestExists"] = false;
                }
            }
        }
        // The flag is set on both branches above, so this unboxing cast always finds a Boolean.
        return (Boolean)this.Session["availabilityRequestExists"];
    }

    private void UpdateEmployeeNotes()
    {
        using (SqlConnection sqlConnection = new SqlConnection(this.Application["connectionString"].ToString())) {
            sqlConnection.Open();
            using (SqlCommand sqlCommand = new SqlCommand("SELECT [EmployeeNotes] FROM [tblCCS_EmployeeAvailabilityRequest] " +
                "WHERE [EmployeeID] = @EmployeeID", sqlConnection)) {
                sqlCommand.Parameters.Add(new SqlParameter("@EmployeeID", this.Session["employeeID"]));
                Boolean foundEmployeeNotes;
                using (SqlDataReader theReader = sqlCommand.ExecuteReader()) {
                    // HasRows only shows that the request row exists, not that its notes are
                    // non-null. After ButtonStore_Click the row exists, so the UPDATE branch runs,
                    // and a null session note writes DBNull, clearing the notes.
                    foundEmployeeNotes = theReader.HasRows;
                }

                // Update any notes from the employee saved on this page.
                string employeeNotes = (string)this.Session["employeeNotes"];
                if (foundEmployeeNotes) {
                    // The same command is reused: @EmployeeID stays in its parameters and only
                    // @EmployeeNotes is added.
                    sqlCommand.CommandText = "UPDATE [tblCCS_EmployeeAvailabilityRequest] " +
                        "SET [EmployeeNotes] = @EmployeeNotes" +
                        " WHERE [EmployeeID] = @EmployeeID";
                    sqlCommand.Parameters.Add(new SqlParameter("@EmployeeNotes", (object)employeeNotes ?? DBNull.Value));
                    sqlCommand.ExecuteNonQuery();
                }
                else if (!string.IsNullOrEmpty(employeeNotes)) {
                    // Reached only when no request row exists and the notes are non-empty; the
                    // other columns are left out of this INSERT.
                    sqlCommand.CommandText = "INSERT INTO [tblCCS_EmployeeAvailabilityRequest] ([EmployeeID], " +
                        "[EmployeeNotes], [SupervisorNotes], [SupervisorNotesViewed]) VALUES (@EmployeeID" +
                        ", @EmployeeNotes, '', 0)";
                    sqlCommand.Parameters.Add(new SqlParameter("@EmployeeNotes", employeeNotes));
                    sqlCommand.ExecuteNonQuery();
                }
            }
        }
    }

    private void BroadcastChangesAndRedirect()
    {
        EmployeePortalMessage messageReceived = new EmployeePortalMessage(PortalEventType.AvailabilityChanged);

        // The unboxing cast requires the session employee ID to be a boxed Guid, or it throws
        // InvalidCastException.
        messageReceived.EmployeeID = (Guid)this.Session["employeeID"];
        ApplicationUtilities.SendCCSServerMessage(messageReceived);

        Response.Redirect("~/StartPage.aspx");
    }

    private void UpdateAvailabilityRequest(SqlConnection sqlConnection, string updateString)
    {
        using (SqlCommand checkIfUserInTableCommand = new SqlCommand(updateString, sqlConnection)) {
            // Insert the new availability request, clearing any values that would be difficult to keep track of that have to do with
            // overwriting the previous request.
            checkIfUserInTableCommand.Parameters.Add(new SqlParameter("@EffectiveDate", Calendar1.SelectedDate.Date));
            checkIfUserInTableCommand.Parameters.Add(new SqlParameter("@EmployeeID", this.Session["employeeID"]));
            // DateTime.Now is the web server's local clock, not
            // ApplicationUtilities.GetServerCurrentDate.
            checkIfUserInTableCommand.Parameters.Add(new SqlParameter("@SubmissionDateTime", DateTime.Now));
            checkIfUserInTableCommand.ExecuteNonQuery();
        }
    }

    private void InsertAvailabilityRequests(SqlConnection sqlConnection)
    {
        // One command is reused for every period; its text is rebuilt the same way on each pass.
        using (SqlCommand insertAvailabilityRequestPeriodsCommand = new SqlCommand(string.Empty, sqlConnection)) {
            foreach (AvailabilityRequestPeriods availabilityRequestPeriod in this._availabilityList) {
                StringBuilder insertString = new StringBuilder();
                insertString.Append("INSERT INTO [tblCCS_EmployeeAvailabilityRequestPeriods] ");
                insertString.Append("([EmployeeID], [DayOfWeek], [StartTimeOfDay], [EndTimeOfDay]) VALUES (");
                insertString.Append("@EmployeeID, @DayOfWeek, @StartTimeOfDay, @EndTimeOfDay");
                insertString.Append(")");
                insertAvailabilityRequestPeriodsCommand.CommandText = insertString.ToString();
                // Without clearing, each pass would add another set of parameters with the same
                // names.
                insertAvailabilityRequestPeriodsCommand.Parameters.Clear();
                insertAvailabilityRequestPeriodsCommand.Parameters.Add(new SqlParameter("@EmployeeID", this.Session["employeeID"]));
                // The enum is stored as its number, Sunday 0 through Saturday 6.
                insertAvailabilityRequestPeriodsCommand.Parameters.Add(new SqlParameter("@DayOfWeek", (Int32)availabilityRequestPeriod.DayOfWeek));
                // Times are stored as ticks: 9:00 is 9 × 36,000,000,000 = 324,000,000,000.
                insertAvailabilityRequestPeriodsCommand.Parameters.Add(new SqlParameter("@StartTimeOfDay", availabilityRequestPeriod.StartTime.Ticks));
                insertAvailabilityRequestPeriodsCommand.Parameters.Add(new SqlParameter("@EndTimeOfDay", availabilityRequestPeriod.EndTime.Ticks));
                insertAvailabilityRequestPeriodsCommand.ExecuteNonQuery();
            }
        }
    }
}
