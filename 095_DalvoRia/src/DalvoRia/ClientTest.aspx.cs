/*
 * Sets a page title and a success label from a resource class when the page is first requested.
 * The constructor attaches the Init and Load handlers. Init calls the empty InitializeComponent,
 * and Load fills in both controls only when the request is not a postback.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace DalvoRia
{
    public class ClientTest : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        public ClientTest()
        {
            this.Load += new EventHandler(Page_Load);
            this.Init += new EventHandler(Page_Init);
        }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                // The cast throws InvalidCastException if the current profile is not a
                // DefaultProfile.
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Both controls must be assigned before Load runs, or Page_Load throws a
        /// NullReferenceException.
        /// </summary>
        protected virtual HtmlGenericControl pageTitle { get; set; }
        protected virtual HtmlGenericControl lblSuccess { get; set; }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
        }

        private void Page_Init(object sender, EventArgs e)
        {
            InitializeComponent();
        }

        private void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The title joins the two resource strings with " - ", so title "T" and success
                // "S" give "T - S".
                pageTitle.InnerHtml = string.Format("{0} - {1}", Resources.ZENVAFENWebstrings.ClientTestTitle, Resources.ZENVAFENWebstrings.Success);
                SetUpFormLanguage();
            }
        }

        public void SetUpFormLanguage()
        {
            lblSuccess.InnerHtml = Resources.ZENVAFENWebstrings.Success;
        }
    }
}
