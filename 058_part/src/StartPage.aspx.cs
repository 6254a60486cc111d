/*
 * Checks that the employee is still logged in, hides the master menu, and shows the message that
 * other pages store in Session["errorMsg"] before redirecting here. Its button sends the employee
 * back to the address held in Session["previousPage"].
 */
using System;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.ClientRemoting;
using jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects;

public partial class ErrorMsg : System.Web.UI.Page
{
    protected override void InitializeCulture()
    {
        if (Session["userLanguage"] != null)
        {
            // Formatting needs a specific culture, so a neutral language such as "fr" becomes a
            // specific culture. Resource lookup, by contrast, accepts the neutral culture as
            // given.
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(Session["userLanguage"].ToString());
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Session["userLanguage"].ToString());
        }
        base.InitializeCulture();
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!CookiesCS.CookieExists("ZENVAFENWebEmployeePortalToken") || Session["ZENVAFENWebEmployeePortalToken"] == null)
        {
            Response.Redirect("/authorizationserver?ReturnUrl=%2femployeeportal%2f");
        }

        // This runs before the login-state check, so an employee who is not enabled is marked
        // logged out and redirected below.
        if (!ApplicationUtilities.IsEmployeeCCSEnabled(Session["employeeID"].ToString()))
        {
            Session["LoginState"] = Resources.PageCommon.LoggedOut;
        }

        if ((string)Session["LoginState"] != Resources.PageCommon.LoggedIn)
        {
            Response.Redirect("/authorizationserver?ReturnUrl=%2femployeeportal%2f");
        }

        Control MenuStatusBar = Master.FindControl("Menu1");
        MenuStatusBar.Visible = false;

        // Convert.ToString turns a missing message into an empty label instead of throwing.
        Label1.Text = Convert.ToString(Session["errorMsg"]);
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Pages such as the bulletin board store their own URL in Session["previousPage"] when
        // they load.
        Response.Redirect(Session["previousPage"].ToString());
    }
}
