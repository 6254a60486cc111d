/*
 * Lets a signed-in employee change their own password on a Web Forms page. The first request
 * checks page access in Page_Init and fills the localized labels. The "cpr" query value then picks
 * which message Page_Load shows. Saving runs its checks in a fixed order: the old password's hash,
 * the confirmation match, the validators and token cookie, password strength, and not matching the
 * username. Only after all of these pass does it call CommonLoginController.ChangePassword. On
 * success it redirects to the same path with cpr=false, so the next load shows the success label;
 * on any failure it shows an error, hides the success label and clears the fields it names.
 */
using System;

using static jaltaRen.Framework.Common.Security.SecurityUtils;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Web;

public partial class webforms_myoptions_changemypassword : System.Web.UI.Page
{
    protected void Page_Init(object sender, EventArgs e)
    {
        // The access check runs only on the first request, so postbacks are not re-checked here.
        if (!Page.IsPostBack)
        {
            DalvoRia.SecurityHelperCS.CheckAccessToPage(DalvoRia.SecurityHelperCS.GetSecurityRolePropertiesFromSession().AccessWebSite);
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            SetUpFormLanguage();
		}
        // This runs on postbacks too. Boolean.TryParse ignores case, so cpr=True shows the
        // default-password prompt, while an unparsable value such as cpr=yes leaves cpr false and
        // shows the changed message.
        if (Request.QueryString["cpr"] != null)
        {
            bool cpr = false;
            Boolean.TryParse(Request.QueryString["cpr"], out cpr);
            if (cpr)
            {
                lblErrorMessage.InnerText = Resources.ZENVAFENWebstrings.ChangeDefaultPassword;
                lblErrorMessage.Visible = true;
            }
            else
            {
                lblErrorMessage.Visible = false;
                lblPasswordChanged.InnerText = Resources.ZENVAFENWebstrings._893;
                lblPasswordChanged.Visible = true;
            }
        }
    }

    void SetUpFormLanguage()
    {
        Page.Title = Resources.ZENVAFENWebstrings.ChangePassword;

        txtOldPassword.Attributes["Placeholder"] = Resources.ZENVAFENWebstrings._888;
        txtNewPassword.Attributes["Placeholder"] = Resources.ZENVAFENWebstrings._889;
        txtNewPassword.ToolTip = Resources.ZENVAFENWebstrings.ChangePasswordStrengthRequirements;
        txtConfirmNewPassword.Attributes["Placeholder"] = Resources.ZENVAFENWebstrings._890;
        lblConfirmNewPassword.Text = Resources.ZENVAFENWebstrings._890;
        lblNewPassword.Text = Resources.ZENVAFENWebstrings._889;
        lblOldPassword.Text = Resources.ZENVAFENWebstrings._888;
        btnSavePassword.Text = Resources.ZENVAFENWebstrings._191;
        btnCancelChangePassword.Text = Resources.ZENVAFENWebstrings._110;
        lblPasswordChanged.InnerHtml = Resources.ZENVAFENWebstrings._893;
    }

    protected void btnSavePassword_Click(object sender, EventArgs e)
    {
        lblErrorMessage.InnerText = string.Empty;
        // A missing cookie yields null here, but it only matters at the token check below, after
        // the old password and confirmation have already been checked.
        string token = DalvoRia.CookiesCS.GetCookie("ZENVAFENWebEmployeePortalToken");
        Guid EmployeeKey = DalvoRia.LoginHelperCS.GetSessionEmployeeKey();
        // The typed old password is hashed with the session employee key and compared exactly with
        // the stored hash on the employee loaded next.
        string tempHash = Employee.CreateHash(EmployeeKey, txtOldPassword.Text);
        var emp = jaltaRen.Configuration.BusinessObjects.Entity<Employee>.GetByID(DalvoRia.LoginHelperCS.GetSessionEmployeeKey());
        if (!tempHash.Equals(emp.Password))
        {
            lblErrorMessage.InnerText = Resources.ZENVAFENWebstrings._892;
            txtOldPassword.Text = string.Empty;
            lblErrorMessage.Visible = true;
            lblPasswordChanged.Visible = false;
            return;
        }
        // Both values are compared exactly, so a confirmation that differs only in letter case
        // does not count as a match.
        if (!txtNewPassword.Text.Equals(txtConfirmNewPassword.Text, StringComparison.Ordinal))
        {
            lblErrorMessage.InnerText = Resources.ZENVAFENWebstrings._891;
            lblErrorMessage.Visible = true;
            txtNewPassword.Text = string.Empty;
            txtConfirmNewPassword.Text = string.Empty;
            lblPasswordChanged.Visible = false;
            return;
        }
        // If a page validator fails or the token cookie is absent, the else branch shows the
        // fields-incomplete message even though the old password already matched.
        if (IsValid && token != null)
        {
            // validation done above for both to be the same
            if (!PasswordCheck.IsValidPassword(txtNewPassword.Text))
            {
                lblErrorMessage.InnerText = Resources.ZENVAFENWebstrings.ChangePasswordStrengthRequirements;
                lblErrorMessage.Visible = true;
                txtNewPassword.Text = string.Empty;
                txtConfirmNewPassword.Text = string.Empty;
                lblPasswordChanged.Visible = false;
                return;
            }

            // This comparison is case-sensitive, so a password that matches the user name except
            // for case is not rejected here.
            if (txtNewPassword.Text.Equals(emp.Username))
            {
                lblErrorMessage.InnerText = Resources.ZENVAFENWebstrings.ErrorPasswordSameAsUserName;
                lblErrorMessage.Visible = true;
                txtNewPassword.Text = string.Empty;
                txtConfirmNewPassword.Text = string.Empty;
                lblPasswordChanged.Visible = false;
                return;
            }

            CommonLoginController cLoginController = new CommonLoginController();
            // The controller receives the token, both passwords in plain text and the stored
            // username, and its boolean result alone decides success.
            var result = cLoginController.ChangePassword(token, txtOldPassword.Text, txtNewPassword.Text, emp.Username);
            if (result)
            {
                lblPasswordChanged.InnerText = Resources.ZENVAFENWebstrings._893; 
                lblPasswordChanged.Visible = true;
                lblErrorMessage.Visible = false;

                // The cookie is overwritten with the string "false" only if it already exists; it
                // is never created here.
                if (DalvoRia.CookiesCS.CookieExists("ChangePasswordRequired"))
                {
                    DalvoRia.CookiesCS.SetCookie("ChangePasswordRequired", "false");
                }

                // The current query is rebuilt with cpr forced to false. For example, "?a=1"
                // becomes "?cpr=false&a=1&", and "?cpr=true&a=1" becomes "?cpr=false&a=1&".
                NameValueCollection qs = HttpUtility.ParseQueryString(Request.Url.Query);
                StringBuilder str = new StringBuilder();
                str.Append("?");

                if (CollectionUtil.Contains(qs.Keys, "cpr"))
                {
                    qs["cpr"] = "false";
                }
                else
                {
                    str.Append("cpr=false&");
                }
                foreach (string key in qs.AllKeys)
                {
                    // Keys and values are re-encoded before they are appended, and the query
                    // always ends with a trailing ampersand.
                    str.Append(HttpUtility.UrlEncode(key) + "=" + HttpUtility.UrlEncode(qs[key]) + "&");
                }
                var uri = new Uri(Request.Url.AbsoluteUri);
                // GetLeftPart keeps the scheme, host and path and drops the old query and
                // fragment, so only the rebuilt query is sent.
                string url = uri.GetLeftPart(UriPartial.Path);
                // Response.Redirect ends the current response, so the success labels set above are
                // not rendered on this request; the redirected load shows them via cpr=false.
                Response.Redirect(url + str.ToString());
            }
            else
            {
                // A rejected change shows the same resource string used for a confirmation
                // mismatch.
                lblErrorMessage.InnerText = Resources.ZENVAFENWebstrings._891;
                lblErrorMessage.Visible = true;
                txtNewPassword.Text = string.Empty;
                txtConfirmNewPassword.Text = string.Empty;
                lblPasswordChanged.Visible = false;
                return;
            }
        }
        else
        {
            lblErrorMessage.InnerText = Resources.ZENVAFENWebstrings.PasswordFieldsIncomplete;
            lblErrorMessage.Visible = true;
            txtNewPassword.Text = string.Empty;
            txtConfirmNewPassword.Text = string.Empty;
            lblPasswordChanged.Visible = false;
        }
       
    }

    protected void btnCancelChangePassword_Click(object sender, EventArgs e)
    {
        // Cancel only clears the three boxes and hides both labels; nothing is sent to the
        // controller or written to cookies.
        txtNewPassword.Text = string.Empty;
        txtConfirmNewPassword.Text = string.Empty;
        txtOldPassword.Text = string.Empty;
        lblPasswordChanged.Visible = false;
        lblErrorMessage.Visible = false;
    }
}
