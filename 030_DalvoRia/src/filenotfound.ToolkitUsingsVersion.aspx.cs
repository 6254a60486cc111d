/*
 * Builds the not-found page. On the first request it fills the labels from resource strings, shows
 * the requested path and writes a warning to the event log. Postbacks only set the page title.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Web.Configuration;
using ZalraRen.Net.Toolkit;
using ZalraRen.Net;

namespace DalvoRia {
    public partial class webforms_filenotfound : BaseWebForm
    {
        public webforms_filenotfound()
        {
            // Hooking Page_Load to the Load event here makes it run on every request.
            this.Load += new EventHandler(Page_Load);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.Title = Resources.ZENVAFENWebstrings.file_not_found;

            String pageAddress = null;

            if (!IsPostBack)
            {
                lblMessageTitle.Text = Resources.ZENVAFENWebstrings.TrialWarningMessage;
                lblMessageExplanation.Text = string.Format(Resources.ZENVAFENWebstrings.TrialWarningExplanation, Resources.ZENVAFENWebstrings.ContactCenterManagement);
                try
                {
                    // ASP.NET custom-error redirects carry the original path in aspxerrorpath, and
                    // Request.Params searches it with form, cookie and server values.
                    pageAddress = Request.Params["aspxerrorpath"];
                    // HtmlEncode makes a path such as /a<b>.aspx appear as text instead of markup.
                    lblPageAddress.Text = string.Format(Resources.ZENVAFENWebstrings.PageAddress, HttpUtility.HtmlEncode(pageAddress));
                }
                catch (Exception ex)
                {
                    // If reading or formatting fails, the label shows the bare resource text with
                    // no address.
                    lblPageAddress.Text = Resources.ZENVAFENWebstrings.PageAddress;
                }

                // A logging failure is swallowed so the page still renders, and a null address is
                // logged as an empty string.
                try
                {
                    // Log consequent invalid requests.
                    Utility.WriteErrorToNTEventLog(String.Format("Invalid page requested (404). Page address was: {0}", pageAddress), "", System.Diagnostics.EventLogEntryType.Warning);
                }
                catch (Exception ex){}
            }
        }
    }
}
