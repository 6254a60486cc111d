/*
 * An ASP.NET Web Forms page where a signed-in employee picks a date on a calendar, sees that day's
 * shifts in a grid, and selects one to show its breaks and jobs. Page_Load checks every request
 * before anything else runs. It sends the user to sign-in when the token cookie or session token
 * is missing, or when the login state is not logged in, and to an error page when the permission
 * check fails. It also points all three data sources at the application connection string.
 * Selecting a shift first confirms that the shift still exists, then stores its key in
 * Session["selectedShiftID"] and binds the break and job grids.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web.Security;
using System.Web.DynamicData;
using System.Web.SessionState;
using System.Web;
using System.Web.ClientServices;
using System.Web.ClientServices.Providers;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.Adapters;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
using System.Web.Routing;
using System.Globalization;
using System.Threading;

public class AddShifts2 : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected Label LabelPageName;
    protected System.Web.UI.WebControls.Calendar Calendar1;
    protected Label Label1;
    protected Label LabelNoteShifts;
    protected GridView myShiftsGridView;
    protected Panel Panel1;
    protected GridView breakGridView;
    protected GridView jobGridView;
    protected Panel BreakJobPanel;
    protected SqlDataSource SqlDataSource1;
    protected SqlDataSource SqlDataSource2;
    protected SqlDataSource SqlDataSource3;

    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    /// <summary>
    /// Uses Session["userLanguage"] as a culture name. CreateSpecificCulture turns a neutral name
    /// such as "fr" into a specific culture, so dates and numbers can be formatted. The UI culture
    /// keeps the name as given, for resource lookup. When no language is stored, the thread keeps
    /// its default cultures.
    /// </summary>
    protected override void InitializeCulture()
    {
        if (Session["userLanguage"] != null)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(Session["userLanguage"].ToString());
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(Session["userLanguage"].ToString());
        }
        base.InitializeCulture();
    }
    
    protected void Page_Load(object sender, EventArgs e)
    {

        if (CookiesCS.CookieExists("ZENVAFENWebEmployeePortalToken") == false || (Object)Session["ZENVAFENWebEmployeePortalToken"] == null)
        {
            Response.Redirect("/authorizationserver?ReturnUrl=%2femployeeportal%2f"); //sign-in page
        }

        // Do they have permission
        EmployeePermissions privs = (EmployeePermissions)Session["permissions"];
        if (privs.MayViewOtherEmployeesofSchedule == false)
        {
            Session["errorMsg"] = Resources.PageCommon.InsufficientPermissions;
            Response.Redirect("ErrorMsg.aspx");
        }

        //******* SqlDataSource control has a property called ConnectionString which is not populated by default(for security reasons). 
        //But anytime you change the ConnectionString property of a SqlDataSource control at design-time(using IDE), 
        //it saves the connection string name in a property called ConnectionStringField, hence connection strings are not lost after recompiling the application.
        SqlDataSource1.ConnectionString = Application["connectionString"].ToString();
        SqlDataSource2.ConnectionString = Application["connectionString"].ToString();
        SqlDataSource3.ConnectionString = Application["connectionString"].ToString();

        // Stops browsers and proxies from storing this schedule page.
        Response.Cache.SetNoStore();
        Session["previousPage"] = Request.Url.ToString();
        this.Page.MaintainScrollPositionOnPostBack = true;
        //Ensure this is setup
        if (ApplicationUtilities.IsEmployeeCCSEnabled(Session["employeeID"].ToString()) == false)
        {
            Session["LoginState"] = Resources.PageCommon.LoggedOut;
        }
        if ((string)Session["LoginState"] != (string)Resources.PageCommon.LoggedIn)
        {
            Response.Redirect("/authorizationserver?ReturnUrl=%2femployeeportal%2f"); //sign-in page
        }

        // Only on the first GET: default the calendar to the server's current date and hide the
        // details panel. On postbacks the user's selection is kept.
        if (!IsPostBack)
        {
            Calendar1.SelectedDate = ApplicationUtilities.GetServerCurrentDateTime().Date;
            BreakJobPanel.Visible = false;
        }
    }

    /// <summary>
    /// Returns to the list view: shows the shift panel, hides break and job details, and clears the
    /// row selection.
    /// </summary>
    protected void ResetPage()
    {
        myShiftsGridView.DataBind();

        Panel1.Visible = true;
        BreakJobPanel.Visible = false;

        myShiftsGridView.DataBind();

        myShiftsGridView.SelectedIndex = -1;
    }
    /// <summary>
    /// The selected row's data key is used as the TimeEventID. If the query returns no row, the
    /// user is sent to the error page. Response.Redirect(url) ends the response, so the panel and
    /// session updates below never run for a shift that has been removed.
    /// </summary>
    protected void MyShiftsGridView_SelectedIndexChanged(object sender, EventArgs e)
    {
        //ensure that the timeevent is still in CCS
        using (SqlConnection tmpConn = new SqlConnection(Application["connectionString"].ToString()))
        {
            tmpConn.Open();
            //before we proceed lets ensure that our time event still exists
            using (SqlCommand tmpCmd = new SqlCommand("SELECT [EmployeeID] FROM [ZENVAFENData].[dbo].[tblCCS_ShiftTimeEvent] Where [TimeEventID] = @TimeEventID", tmpConn))
            {
                tmpCmd.Parameters.Add(new SqlParameter("@TimeEventID", myShiftsGridView.DataKeys[myShiftsGridView.SelectedIndex].Value));
                using (SqlDataReader tmpReader = tmpCmd.ExecuteReader())
                {
                    tmpReader.Read();
                    if (tmpReader.HasRows == false)
                    {
                        //if missing, display page missing
                        Session["errorMsg"] = Resources.PageCommon.CannotComplete+Resources.PageCommon.ShiftUnavailable;
                        Response.Redirect("ErrorMsg.aspx");
                    }
                }
            }
        }

        BreakJobPanel.Visible = true;
        Session["selectedShiftID"] = myShiftsGridView.DataKeys[myShiftsGridView.SelectedIndex].Value; //we need this to continue...

        ShowShiftDetails();
    }
    /// <summary>
    /// Runs after every bind of the shift grid, so the details panel is hidden whenever the list is
    /// refreshed.
    /// </summary>
    protected void GridView1_DataBound(object sender, EventArgs e)
    {
        BreakJobPanel.Visible = false;
        if (myShiftsGridView.Rows.Count >= 1)
        {
            myShiftsGridView.Visible = true;
            Label1.Text = GetLocalResourceObject("ClickSelect").ToString();
            LabelNoteShifts.Visible = true;
            //sort out shift
            foreach (GridViewRow row in myShiftsGridView.Rows)
            {
                // Puts the first character of the row's second data key and ". " in front of cell
                // 1. For example, key "Morning" with cell "08:00" gives "M. 08:00". A
                // one-character or empty key is used whole, giving "A. 08:00" or ". 08:00".
                if (myShiftsGridView.DataKeys[row.RowIndex].Values[1].ToString().Length > 1)
                {
                    row.Cells[1].Text = (myShiftsGridView.DataKeys[row.RowIndex].Values[1].ToString().Remove(1) + ". " + row.Cells[1].Text);
                }
                else
                {
                    row.Cells[1].Text = (myShiftsGridView.DataKeys[row.RowIndex].Values[1] + ". " + row.Cells[1].Text);
                }
            }
        }
        else
        {
            myShiftsGridView.Visible = false;
            Label1.Text = Resources.PageCommon.NoShiftsScheduled;
            LabelNoteShifts.Visible = false;
        }
    }
    /// <summary>
    /// Dates before the server's current date are moved forward to it. For example, picking the 8th
    /// when today is the 10th selects the 10th. The grid is then rebound, and its page and
    /// selection are reset.
    /// </summary>
    protected void Calendar1_SelectionChanged(object sender, EventArgs e)
    {
        DateTime CurrentDateTime = ApplicationUtilities.GetServerCurrentDate();

        //dont allow selection of days prior to today...
        if (Calendar1.SelectedDate < CurrentDateTime)
        {
            Calendar1.SelectedDate = CurrentDateTime;
        }

        myShiftsGridView.DataBind();
        myShiftsGridView.PageIndex = 0; //get back to top of gridview
        myShiftsGridView.SelectedIndex = -1;
    }
    /// <summary>
    /// Rebinds both detail grids so they show data for the newly selected shift.
    /// </summary>
    protected void ShowShiftDetails()
    {
        //now that we have a shift select let the bind the breaks and job gridview
        breakGridView.DataBind();
        jobGridView.DataBind();
    }
}
