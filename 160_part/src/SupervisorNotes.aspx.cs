using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;

using jaltaRen.EmployeePortalLib;

/// <summary>
/// This page manages the changing availability when the supervisor asked the
/// employee to adjust the schedule.
/// </summary>
public partial class Availability_SupervisorNotes : System.Web.UI.Page
{
    #region oft used methods

    // This class will buffer the list of availabilities that the employee/supervisor is
    // requesting.
    private AvailabilityList m_availabilityRequest;

    #endregion
    #region event handlers

    protected void Page_Load(object sender, EventArgs e)
    {
        // Check for logout
        if (!CookiesCS.CookieExists("ZENVAFENWebEmployeePortalToken")
            || Session["ZENVAFENWebEmployeePortalToken"] == null) {
            Response.Redirect("/authorizationserver" + "?ReturnUrl=%2f" + "employeeportal" + "%2f");
        }
        // Get this employee status at the the server side and reload the page if it has changed.
        if (!ApplicationUtilities.IsEmployeeCCSEnabled(Session["employeeID"].ToString()))
            Session["LoginState"] = Resources.PageCommon.LoggedOut;
        // If the employee is not logged in, redirect to the login screen.
        if ((String)Session["LoginState"] != Resources.PageCommon.LoggedIn)
            Response.Redirect("/authorizationserver" + "?ReturnUrl=%2f" + "employeeportal" + "%2f");

        // Make sure body is only initialized once
        if (this.IsPostBack)
            return;

        Master.FindControl("Menu1").Visible = false;

        // Must run before UpdateAvailabilityAlert, which uses its result to set the viewed flag.
        Boolean setViewed = ShowSupervisorUpdate();
        // Writes 0 as well as 1, so each view of a still-pending request resets the flag to
        // unviewed.
        UpdateAvailabilityAlert(setViewed);
        FillInAvailabilityList();
        GetSupervisorNotes();
        UpdateTime();
    }

    protected void ButtonBack_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/StartPage.aspx");
    }

    #endregion
    #region misc methods

    /// <summary>
    /// Shows the stored effective date; when there is no row or the date is null, the label is
    /// emptied.
    /// </summary>
    private void UpdateTime()
    {
        string availabilityString = "SELECT [EffectiveDate] FROM " +
                    "[CCMDATA].[DBO].[tblCCS_EmployeeAvailabilityRequest] WHERE [EmployeeID] = @EmployeeID";

        using (SqlConnection sqlConnection = new SqlConnection(this.Application["connectionString"].ToString()))
        using (SqlCommand readAvailability = new SqlCommand(availabilityString, sqlConnection))
        {
            readAvailability.Parameters.Add(new SqlParameter("@EmployeeID", this.Session["employeeID"]));
            sqlConnection.Open();
            using (SqlDataReader theReader = readAvailability.ExecuteReader())
            {
                Boolean hasRow = theReader.Read();

                if (!hasRow || theReader.IsDBNull(0))
                {
                    labelEffectiveDate.Text = string.Empty;
                }
                else
                    labelEffectiveDate.Text = String.Format(Resources.PageCommon.AvailabilityRequestEffectiveDate, theReader.GetDateTime(0));
            }
        }
    }

    private void UpdateAvailabilityAlert(Boolean setViewed)
    {
        // The value is only ever "1" or "0", so joining it into the SQL cannot carry any other
        // text.
        string choice = setViewed ? "1" : "0";
        // This code will do the following: in the availability request table, check for this employee's
        // row in the table.  If it is approved, or denied set the SupervisorNotesViewed field to 1 so
        // that the supervisor screen does not alert on this employee's request anymore.  It should still
        // remain in the SupervisorNotes screen so that the supervisor and the employee can see their
        // communication for that last request.

        string availabilityString = "UPDATE [CCMDATA].[DBO].[tblCCS_EmployeeAvailabilityRequest] SET [SupervisorNotesViewed] = " + choice +
            " WHERE [EmployeeID] = @EmployeeID";

        using (SqlConnection sqlConnection = new SqlConnection(this.Application["connectionString"].ToString()))
        using (SqlCommand readAvailability = new SqlCommand(availabilityString, sqlConnection))
        {
            readAvailability.Parameters.Add(new SqlParameter("@EmployeeID", this.Session["employeeID"]));
            sqlConnection.Open();
            readAvailability.ExecuteNonQuery();
        }
    }

    private void FillInAvailabilityList()
    {
        // Make sure we are reinstantiating this every time we load or refresh this page.
        m_availabilityRequest = new AvailabilityList();

        string readEmployeeAvailabilityString = "SELECT [DayOfWeek], [StartTimeOfDay], " +
             "[EndTimeOfDay] FROM [CCMDATA].[DBO].[tblCCS_EmployeeAvailabilityRequestPeriods] WHERE [EmployeeID] = @EmployeeID";

        using (SqlConnection sqlConnection = new SqlConnection(this.Application["connectionString"].ToString()))
        using (SqlCommand readDefaultAvailabilityCommand = new SqlCommand(readEmployeeAvailabilityString, sqlConnection))
        {
            readDefaultAvailabilityCommand.Parameters.Add(new SqlParameter("@EmployeeID", this.Session["employeeID"]));
            sqlConnection.Open();
            using (SqlDataReader theReader = readDefaultAvailabilityCommand.ExecuteReader())
            {
                while (theReader.Read())
                {
                    // DayOfWeek is read as a byte column; GetByte throws if the stored type
                    // differs.
                    Int32 temporaryInteger = theReader.GetByte(0);
                    // Ticks back to a time of day, the reverse of the insert on the confirm page;
                    // for example 342,000,000,000 ticks gives 09:30.
                    TimeSpan temporaryStartTime = TimeSpan.FromTicks(theReader.GetInt64(1));
                    TimeSpan temporaryEndTime = TimeSpan.FromTicks(theReader.GetInt64(2));
                    AvailabilityRequestPeriods temporaryAvailabilityRequestPeriods = new AvailabilityRequestPeriods((DayOfWeek)temporaryInteger, temporaryStartTime, temporaryEndTime);
                    m_availabilityRequest.Add(temporaryAvailabilityRequestPeriods);
                }
            }
        }

        // Now bind this data into the datagrid.
        this.LastAvailabilityRequest.DataSource = this.m_availabilityRequest;
        this.LastAvailabilityRequest.DataBind();
    }

     /// <summary>
     /// Show supervisor's notes. Decide wether the request has been approved or denied.
     /// </summary>
     /// <returns>"true" if the request has been approved or denied</returns>
    protected Boolean ShowSupervisorUpdate()
    {
        Boolean setViewed = false;

        using (SqlConnection sqlConnection = new SqlConnection(this.Application["connectionString"].ToString()))
        {
            sqlConnection.Open();
            using (SqlCommand theCommand = new SqlCommand("SELECT [EffectiveDate], [IsApproved] FROM " +
                "[tblCCS_EmployeeAvailabilityRequest] WHERE [EmployeeID] = @EmployeeID", sqlConnection))
            {
                theCommand.Parameters.Add(new SqlParameter("@EmployeeID", this.Session["employeeID"]));
                using (SqlDataReader theReader = theCommand.ExecuteReader())
                {
                    // HasRows below holds whether or not Read() found a row; Read() is needed
                    // before the column reads.
                    theReader.Read();
                    if (theReader.HasRows)
                    {
                        if (theReader.IsDBNull(0)) // If the effective date is null, then it was viewed, so all we need the screen to do is show that status of request
                        {
                            this.labelRequestStatus.Visible = false;
                            this.Session["availabilityRequestExists"] = false;
                        }
                        else if (theReader.IsDBNull(1)) // Nothing to show because the supervisor has not approved it.
                        {
                            this.labelRequestStatus.Text = Resources.PageCommon.Status
                                + Resources.PageCommon.AvailabilityRequest;
                            this.labelRequestStatus.Visible = true;
                        }
                        else if (theReader.GetBoolean(1)) // Show approved.
                        {
                            this.labelRequestStatus.Text = Resources.PageCommon.Status + Resources.PageCommon.AvailabilityRequestApproved
                                    + string.Format(Resources.PageCommon.AvailabilityRequestBeginOn,
                                        string.Format("{0:D}", theReader.GetDateTime(0)));
                            this.labelRequestStatus.Visible = true;
                            // The approved status text already contains the date in long form
                            // ({0:D}), so the separate label would repeat it.
                            this.labelEffectiveDate.Visible = false; // hide the effective date though because it's already in the above string
                            setViewed = true;
                            this.Session["availabilityRequestExists"] = false;
                        }
                        else // Show Denied.
                        {
                            this.labelRequestStatus.Text = Resources.PageCommon.Status + Resources.PageCommon.AvailabilityRequestDenied;
                            this.labelRequestStatus.Visible = true;
                            setViewed = true;
                            this.Session["availabilityRequestExists"] = false;
                        }
                    }
                    else // Hide the label popup.
                    {
                        this.labelRequestStatus.Visible = false;
                        this.Session["availabilityRequestExists"] = false;
                    }
                }
            }
        }

        return setViewed;
    }

    /// <summary>
    /// Fills the supervisor notes box, hiding the notes panel when there is no row or the notes are
    /// null.
    /// </summary>
    protected void GetSupervisorNotes()
    {
        string notesString = "SELECT [SupervisorNotes] FROM [tblCCS_EmployeeAvailabilityRequest] WHERE [EmployeeID] = @EmployeeID";

        using (SqlConnection sqlConnection = new SqlConnection(this.Application["connectionString"].ToString()))
        using (SqlCommand notesCommand = new SqlCommand(notesString, sqlConnection))
        {
            notesCommand.Parameters.Add(new SqlParameter("@EmployeeID", this.Session["employeeID"]));
            sqlConnection.Open();

            try
            {
                // The reader is not in a using block; it is closed at the end of the try, and
                // otherwise only when the connection is disposed.
                SqlDataReader theReader = notesCommand.ExecuteReader();
                theReader.Read();
                if (theReader.HasRows)
                {
                    if (!theReader.IsDBNull(0))
                        this.textBoxSupervisorNotes.Text = theReader.GetString(0);
                    else // If there are no notes, hide the notes section entirely.
                    {
                        this.panelSupervisorNotes.Visible = false;
                        this.textBoxSupervisorNotes.Text = string.Empty;
                    }
                }
                else
                {
                    this.panelSupervisorNotes.Visible = false;
                    this.textBoxSupervisorNotes.Text = string.Empty;
                }

                theReader.Close(); // Close the reader because this reader could be re-used later.
            }
            catch (SqlException)
            {
                // Only SqlException is caught; any other exception propagates out of the page
                // load.
                this.textBoxSupervisorNotes.Text = "Sorry, there was an error getting the notes";
            }
        }
    }
    #endregion
}
