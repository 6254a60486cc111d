/*
 * Lets a signed-in employee pick a display language, keep it in the session and save it to the
 * user preferences table, then return to the page that last stored its URL in
 * Session["previousPage"]. Page_Load repeats the portal's token and login checks and preselects
 * the dropdown from the session language. InitializeCulture applies that language to formatting
 * and resources before any control code runs. Button1_Click turns the culture name into a numeric
 * language key and either updates the user's existing preference row or inserts a new one.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using jaltaRen.CCS.Common;

public partial class Preferences : System.Web.UI.Page
{
    /// <summary>
    /// Runs before Page_Load, so the language saved on the previous postback already governs this
    /// request; CreateSpecificCulture turns a neutral name such as nl into a specific culture for
    /// number and date formatting, while the UI culture keeps the name as given for resource
    /// lookup.
    /// </summary>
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
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect ends the request, so the rest of Page_Load runs only when both the
        // token cookie and the session token are present.
        if (!CookiesCS.CookieExists("ZENVAFENWebEmployeePortalToken") || Session["ZENVAFENWebEmployeePortalToken"] == null)
        {
            Response.Redirect("/authorizationserver?ReturnUrl=%2femployeeportal%2f");
        }
        Response.Cache.SetNoStore();
        Page.MaintainScrollPositionOnPostBack = true;
        // An employee whose CCS access is off is marked logged out in the session, which sends
        // them through the redirect just below.
        if (!ApplicationUtilities.IsEmployeeCCSEnabled(Session["employeeID"].ToString()))
        {
            Session["LoginState"] = Resources.PageCommon.LoggedOut;
        }
        if ((string)(Session["LoginState"]) != Resources.PageCommon.LoggedIn)
        {
            Response.Redirect("/authorizationserver?ReturnUrl=%2femployeeportal%2f");
        }
        if (!IsPostBack)
        {
            // Maps the stored culture to the dropdown item's position, so this depends on the list
            // items being in this order; any other value, including pt-BR and zh-CHS, selects
            // position 1, the en-US item.
            switch (Session["userLanguage"].ToString())
            {
                case "nl":
                    DropDownList1.SelectedIndex = 0;
                    break;
                case "en-US":
                    DropDownList1.SelectedIndex = 1;
                    break;
                case "en-GB":
                    DropDownList1.SelectedIndex = 2;
                    break;
                case "fr-CA":
                    DropDownList1.SelectedIndex = 3;
                    break;
                case "fr-FR":
                    DropDownList1.SelectedIndex = 4;
                    break;
                case "es-ES":
                    DropDownList1.SelectedIndex = 5;
                    break;
                case "es-CL":
                    DropDownList1.SelectedIndex = 6;
                    break;
                default:
                    DropDownList1.SelectedIndex = 1;
                    break;
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Session["userLanguage"] = DropDownList1.SelectedValue;
        // Stays 0 when the selected value matches none of the cases below, and that 0 is then
        // written as the language key.
        int languageID = 0;

        switch (Session["userLanguage"].ToString())
        {
            case "nl":
                languageID = 9;
                break;
            case "en-US":
                languageID = 1;
                break;
            case "en-GB":
                languageID = 5;
                break;
            case "fr-CA":
                languageID = 2;
                break;
            case "fr-FR":
                languageID = 13;
                break;
            case "es-ES":
                languageID = 3;
                break;
            case "es-CL":
                languageID = 14;
                break;
            case "pt-BR":
                languageID = 16;
                break;
            case "zh-CHS":
                languageID = 15;
                break;
        }

        int result;

        using (SqlConnection sqlConn = new SqlConnection(Application["connectionString"].ToString()))
        {
            sqlConn.Open();
            using (SqlCommand sqlCmd = new SqlCommand(@"SELECT [FKUser] FROM [ZENVAFENData].[dbo].[tblConfig_Attributes_User_Preferences] WHERE [FKUser] = @FKUser", sqlConn))
            {
                sqlCmd.Parameters.Add(new SqlParameter("@FKUser", Session["userID"].ToString()));
                bool hasPreferences;
                // The reader is disposed before the command is reused, because an open reader
                // blocks further commands on the same connection unless multiple active result
                // sets are enabled.
                using (SqlDataReader sqlDR = sqlCmd.ExecuteReader())
                {
                    hasPreferences = sqlDR.HasRows;
                }
                if (hasPreferences)
                {
                    sqlCmd.CommandText = "UPDATE [ZENVAFENData].[dbo].[tblConfig_Attributes_User_Preferences] SET [FKLanguage] = " + languageID + " WHERE [FKUser] = @FKUser";
                    result = sqlCmd.ExecuteNonQuery();
                }
                else
                {
                    // Insert preferences record.
                    sqlCmd.CommandText = "INSERT INTO [ZENVAFENData].[dbo].[tblConfig_Attributes_User_Preferences] ([Pkey], [FKUser], [FKLanguage], [ItemsToList], [HammerEmployeeAssociation]) VALUES (@PreferenceID, @FKUser, " +
                                          languageID + ", 25, 0)";
                    // The new row gets a fresh GUID key and, besides the language, the fixed
                    // values 25 and 0 for the other two columns; @FKUser is still bound from the
                    // SELECT.
                    sqlCmd.Parameters.Add(new SqlParameter("@PreferenceID", Guid.NewGuid().ToString()));
                    result = sqlCmd.ExecuteNonQuery();
                }
            }
        }

        // Either branch should affect exactly one row; any other count sends the user to the error
        // page, with previousPage pointed back at this page.
        if (result != 1)
        {
            Session["errorMsg"] = String.Concat(Resources.PageCommon.CannotComplete, Resources.PageCommon.SavingPreferencesError);
            Session["previousPage"] = "Preferences.aspx";
            Response.Redirect("ErrorMsg.aspx");
        }
        // Reached only on success, since the error redirect ends the request; Preferences never
        // sets previousPage on load, so this returns to whichever page last recorded itself.
        Response.Redirect((string)Session["previousPage"]);
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Cancel leaves both the session language and the database unchanged.
        Response.Redirect((string)Session["previousPage"]);
    }
}
