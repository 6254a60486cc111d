/*
 * Confirms that a report was submitted, and sets up the page's text and back link on its first
 * load. SetUpFormLanguage fills the title, the message and both link captions from resource
 * strings. SetUpBackPage reads the "redirecturl" request value, decodes it and passes it to
 * IsLocalBackUrl. The back link uses that value only when it passes the check: a relative URL, or
 * an absolute http/https URL on the current request's host and port.
 */
namespace DalvoRia
{
    public class reportssubmitted : BaseSecurityAccessReporting, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl spnMessagePart1;

        protected System.Web.UI.WebControls.HyperLink lnkReportInbox;

        protected System.Web.UI.WebControls.HyperLink lnkBack;

        public reportssubmitted()
        {
            this.Load += new System.EventHandler(Page_Load);
            this.Init += new System.EventHandler(Page_Init);
        }

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        public new MasterPage Master
        {
            get
            {
                return (MasterPage)base.Master;
            }
        }

        #region " Web Form Designer Generated Code "

        // This call is required by the Web Form Designer.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }

        private void Page_Init(object sender, System.EventArgs e)
        {
            // CODEGEN: This method call is required by the Web Form Designer
            // Do not modify it using the code editor.
            InitializeComponent();
        }

        #endregion

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Page loaded
            // check if the event was a postback
            if (!Page.IsPostBack)
            {
                // On postbacks these steps are skipped, so texts and the link target are assigned
                // only on the first request.
                SetUpFormLanguage();
                SetUpBackPage();
            }
        }

        private void SetUpBackPage()
        {
            string strBackUrl = System.Web.HttpUtility.UrlDecode(Request.Params["redirecturl"]);

            // When the check fails, NavigateUrl keeps whatever the page markup gave it.
            if (IsLocalBackUrl(strBackUrl))
            {
                this.lnkBack.NavigateUrl = strBackUrl;
            }
        }

        private bool IsLocalBackUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }

            foreach (char c in url)
            {
                // && binds before ||, so any control character or any whitespace other than a
                // plain space (tab, non-breaking space) rejects the URL.
                if (char.IsControl(c) || char.IsWhiteSpace(c) && c != ' ')
                {
                    return false;
                }
            }

            // Browsers may read a leading backslash, "//" or "/\" as a link to another host, so
            // these are refused before the relative test would accept them.
            if (url[0] == ' ' || url[0] == '\\' || url.StartsWith("//") || url.StartsWith("/\\"))
            {
                return false;
            }

            System.Uri uri;
            // A string that is not an absolute URI, such as "inbox.aspx?id=3", succeeds here and
            // is accepted.
            if (System.Uri.TryCreate(url, System.UriKind.Relative, out uri))
            {
                return true;
            }

            if (System.Uri.TryCreate(url, System.UriKind.Absolute, out uri))
            {
                return (uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps)
                    && string.Equals(uri.Authority, Request.Url.Authority, System.StringComparison.OrdinalIgnoreCase);
            }

            return false;
        }

        public void SetUpFormLanguage()
        {
            this.Page.Title = Resources.ZENVAFENWebstrings._316;
            // InnerHtml renders any markup in the resource string as HTML.
            spnMessagePart1.InnerHtml = Resources.ZENVAFENWebstrings._317;
            lnkBack.Text = Resources.ZENVAFENWebstrings._320;
            lnkReportInbox.Text = Resources.ZENVAFENWebstrings._321;
        }
    }
}
