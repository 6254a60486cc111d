/*
 * Web user control that lets a signed-in employee view and edit weekly availability periods.
 * Page_Load redirects to the authorization server when the portal token cookie or session entry is
 * missing. It then takes the list from the "availability" session entry. On first load it replaces
 * that list with the employee's rows from the database and stores it back in session. The add and
 * remove handlers edit this list and rebind the list box, so list box positions match list
 * positions.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using jaltaRen.EmployeePortalLib;

public partial class usercontrols_AvailabilityControl : System.Web.UI.UserControl
{
    private AvailabilityList _availabilityList;
    /// <summary>
    /// Exposes the list as edited by this control's handlers so the host page can read it.
    /// </summary>
    public AvailabilityList UpdatedAvailabilityList
    {
        get { return _availabilityList; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!CookiesCS.CookieExists("ZENVAFENWebEmployeePortalToken") ||
            (Session["ZENVAFENWebEmployeePortalToken"] == null))
        {
            Response.Redirect("/authorizationserver?ReturnUrl=%2femployeeportal%2f");
        }

        // Falls back to an empty list when session holds no list or holds another type.
        _availabilityList = (Session["availability"] as AvailabilityList) ?? new AvailabilityList();

        // On postbacks the database is not read again, so edits made through the handlers are not
        // replaced by stored rows.
        if (IsPostBack) return;

        //load the employee's availability from the database
        FillInAvailability();

        //create listbox with user availability
        Session["availability"] = _availabilityList;

        LBExistingAvailability.DataSource = _availabilityList;
        LBExistingAvailability.DataBind();
    }

    /// <summary>
    /// The day is the dropdown's selected index cast to DayOfWeek, so index 0 gives Sunday and 1
    /// gives Monday; the dropdown's item order must follow that enum.
    /// </summary>
    protected void BAddAvailability_Click(object sender, EventArgs e)
    {
        TimeSpan startTime, endTime;
        //create time based on full day or part day
        if (RBFull.Checked)
        {
            // A full day is stored as a zero start and a zero end.
            startTime = new TimeSpan(0);
            endTime = new TimeSpan(0);
        }
        else
        {
            try
            {
                // Each dropdown value is parsed as a date/time string, and only its time of day is
                // kept.
                startTime = Convert.ToDateTime(DDLStartTime.SelectedValue).TimeOfDay;
                endTime = Convert.ToDateTime(DDLEndTime.SelectedValue).TimeOfDay;
            }
            catch (Exception exception)
            {
                // On a parse failure, the exception text is written to the response and the
                // exception is rethrown.
                StringBuilder errMessage = new StringBuilder("Failed to convert time.  ");
                errMessage.Append(exception);
                Response.Write(errMessage.ToString());
                throw;
            }
        }

        //create new availability period
        AvailabilityRequestPeriods newAvailabilityRequestPeriods = new AvailabilityRequestPeriods((DayOfWeek)DDLWorkDay.SelectedIndex, startTime, endTime);

        //save into our availability list
        _availabilityList.Add(newAvailabilityRequestPeriods);

        //bind our new list
        LBExistingAvailability.DataSource = _availabilityList;
        LBExistingAvailability.DataBind();

    }

    protected void BRemoveAvailability_Click(object sender, EventArgs e)
    {
        // Walks backward so each RemoveAt leaves the indexes still to be checked unchanged; with
        // items 1 and 3 selected, removing 3 first keeps 1 in place.
        for (int i = LBExistingAvailability.Items.Count - 1; i >= 0; i--)
        {
            if (LBExistingAvailability.Items[i].Selected)
            {
                ((List<AvailabilityRequestPeriods>)_availabilityList).RemoveAt(i);
            }

        }
        //bind our new list
        LBExistingAvailability.DataSource = _availabilityList;
        LBExistingAvailability.DataBind();
    }

    /// <summary>
    /// The time dropdowns are disabled for a full day because the add handler ignores them then.
    /// </summary>
    protected void RB_CheckedChanged(object sender, EventArgs e)
    {
        if (RBFull.Checked)
        {
            DDLStartTime.Enabled = false;
            DDLEndTime.Enabled = false;
        }
        else
        {
            DDLStartTime.Enabled = true;
            DDLEndTime.Enabled = true;
        }
    }

    private void FillInAvailability()
    {
        // Starts a fresh list so database rows are not appended to an earlier list.
        _availabilityList = new AvailabilityList();
        //get connection
        using (SqlConnection conn = new SqlConnection((Application["connectionString"].ToString())))
        {
            // Open the database connection
            conn.Open();

            using (
                SqlCommand cmd = new SqlCommand(
                    "SELECT [DayOfWeek], [StartTimeOfDay], [EndTimeOfDay] FROM [tblCCS_EmployeeAvailability] WHERE EmployeeID = @EmployeeID",
                    conn))
            {
                // Input parameters
                cmd.Parameters.Add(new SqlParameter("@EmployeeID", (Guid)Session["employeeID"]));

                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    // With no rows the list stays empty.
                    if (rdr == null || !rdr.HasRows)
                    {
                        return;
                    }

                    // Iterate through the rows that are returned.
                    while (rdr.Read())
                    {
                        // The day is read as a byte, and the times as tick counts; 09:00 is
                        // 324000000000 ticks.
                        AvailabilityRequestPeriods available = new AvailabilityRequestPeriods(
                                               (DayOfWeek)rdr.GetByte(0),
                                               TimeSpan.FromTicks(rdr.GetInt64(1)),
                                               TimeSpan.FromTicks(rdr.GetInt64(2)));
                        _availabilityList.Add(available);
                    }
                }
            } //end using sql command
        } //end using sql connection
    }
}
