using System;
using System.ComponentModel;
using System.Web;
using System.Web.Configuration;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.VisualBasic.CompilerServices;

namespace DalvoRia
{
    /// <summary>
    ///		Page that loads the forecasting smart client.
    /// </summary>
    public class Forecasting : BaseSecurityAccessForecasting, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl titlePage;

        protected pageheader pageheader;

        protected System.Web.UI.HtmlControls.HtmlGenericControl spnSystemMessages;

        protected System.Web.UI.HtmlControls.HtmlTableCell cellSystemMessages;

        protected System.Web.UI.HtmlControls.HtmlTable tblWarnings;

        protected System.Web.UI.WebControls.Label lblTrustedSitesWarning;

        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected string WebServiceURI;

        protected string ClassIDPrefix = string.Empty;

        protected string LanguageCode;

        protected int LanguageId;

        protected bool Debug;

        protected string ServerLocation;

        public Forecasting()
        {
            // Handlers are attached in the constructor so that both events fire for this page.
            this.Init += Page_Init;
            this.Load += Page_Load;
        }

        #region " Web Form Designer Generated Code "
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }

        #endregion
        private void Page_Init(object sender, EventArgs e)
        {
            //CODEGEN: This method call is required by the Web Form Designer
            //Do not modify it using the code editor.
            InitializeComponent();
        }


        /// <summary>
        /// This method gets called every time the page loads.
        /// It sets up the page for the visitor,
        /// and determines if it needs to do other things, like run Javascript
        /// to test the client's runtime version
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Load(object sender, EventArgs e)
        {
            var web = new SystemMessageManager();

            if ( ! IsPostBack )
            {
                SetUpFormLanguage();

                // A request with no query string is a first visit: it runs the client-side check,
                // which sends the result back in a query string.
                if ( ! Request.QueryString.HasKeys() )
                {
                    // Check to see if minimum CLR version will run
                    WriteScript();
                }
                else
                {

                    // Check the querystring values, test these for correct
                    // Detected version settings and display proper message to user
                    bool b;
                    try
                    {
                        // Conversions.ToBoolean accepts "true"/"false" in any case as well as
                        // numeric strings, so the script's lowercase JavaScript booleans parse
                        // here.
                        b = Conversions.ToBoolean( Request.QueryString[ "bHasMinCLRVersion" ] );
                    }
                    catch ( Exception ex )
                    {
                        // A missing, empty or unparsable flag is treated as the runtime being
                        // absent, so the critical warning is shown.
                        b = false;
                    }
                    // The warning table is filled only when the check fails; otherwise it is
                    // hidden.
                    if ( ! b )
                    {
                        // Load Message containers
                        // Check Minimum CLR Version
                        string clrInstructions = "<a href=\"http://www.microsoft.com/net/download.aspx\">" + Resources.ZENVAFENWebstrings._1073 + "</a>";
                        // The first placeholder of the message takes the required runtime version
                        // and the second takes the download link.
                        string sClrMessage = string.Format( Resources.ZENVAFENWebstrings._1782, SiteConfig.getMinimumRequiredRuntime().ToString(), clrInstructions );
                        web.AddSystemMessage( new SystemMessageManager.SystemMessage( Resources.ZENVAFENWebstrings._1073, sClrMessage, SystemMessageManager.SystemMessage.SeverityLevel.Critical ) );

                        cellSystemMessages.Controls.Add( web.CreateTable() );
                    }
                    else
                    { tblWarnings.Visible = false; }
                }


            }
            // These values are set on every request, postbacks included, because the page markup
            // reads them on each render.
            this.ServerLocation = Utility.GetHttp() + Request.Url.Host + "/";
            this.WebServiceURI = this.ServerLocation + "webservices/ForecastingWebService.asmx";
            LanguageId = (int)Utility.getSessionLangCodeAsEnum();
            LanguageCode = Utility.getSessionLangCode().ToString();
            Debug = SiteConfig.DebugSmartClientObjects();
        }

        public void SetUpFormLanguage()
        {
            this.titlePage.InnerHtml = Resources.ZENVAFENWebstrings._1856;
        }

        /// <summary>
        /// Writes the javascript to check for not having a required CLR version
        /// </summary>
        public void WriteScript()
        {
            // Only this value's trailing asterisk is added here; baseURL is built but never read
            // in this method.
            string baseURL = Utility.GetBaseURL(Request.Url.ToString()) + "*";



            string sClientScript;
            string minCLRVersion = SiteConfig.getMinimumRequiredRuntime().ToString();

            sClientScript = "<script language=javascript>";
            sClientScript += "document.onreadystatechange = fnInit;";
            sClientScript += "function fnInit() {";
            sClientScript += "    if (document.readyState==\"complete\") {";
            sClientScript += " var bHasMinRuntime = false;";
            sClientScript += " var requiredRuntime ='" + minCLRVersion + "';";
            // The runtime counts as present only when the browser's user-agent string contains the
            // configured minimum version text as a substring.
            sClientScript += "  if(navigator.userAgent.indexOf(requiredRuntime)>-1){bHasMinRuntime=true;}";
            // The redirect adds a query string, so the next load takes the branch that reads
            // bHasMinCLRVersion instead of writing this script again.
            sClientScript += "        window.location=\"Forecasting.aspx?bHasMinCLRVersion=\" + bHasMinRuntime;";
            sClientScript += "         }";
            sClientScript += "    }";
            sClientScript += "</script>";

            Page.ClientScript.RegisterClientScriptBlock(typeof(Page), "systemCheck", sClientScript);
            lblTrustedSitesWarning.Text = Resources.ZENVAFENWebstrings.ReportInboxTrustedSites;
        }
    }
}
