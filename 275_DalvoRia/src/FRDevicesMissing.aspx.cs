/*
 * Shows a missing-device message page: on the first request it reads the "Msg" query value,
 * HTML-encodes it and shows it with line breaks in place of colons, next to resource-text
 * descriptions and a link. It also reads the "Header" query value as a flag that defaults to true.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Resources;

namespace DalvoRia
{
    public class FRDevicesMissing : BaseWebForm, System.Web.SessionState.IRequiresSessionState
    {
        protected HtmlGenericControl titlePage;
        protected HtmlGenericControl spnDescription;
        protected HtmlGenericControl spnError;
        protected HtmlGenericControl spnLinks;
        protected HyperLink lnkAbout6110ZENVAFEN;
        protected HtmlForm Form1;
        protected HtmlGenericControl spnAccessDenied;

        public FRDevicesMissing()
        {
            this.Load += new EventHandler(Page_Load);
            this.Init += new EventHandler(Page_Init);
        }

        protected new ASP.global_asax ApplicationInstance => (ASP.global_asax)Context.ApplicationInstance;

        protected new System.Web.Profile.DefaultProfile Profile => (System.Web.Profile.DefaultProfile)Context.Profile;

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
            string strResult;
            bool blnHeader;
            
            // Postbacks skip this setup, so the query values are read only on the first request.
            if (!IsPostBack)
            {
                strResult = Request.QueryString["Msg"];
                SetUpFormLanguage(strResult);

                strResult = Request.QueryString["Header"];
                blnHeader = true;

                // TryParse sets the flag to false when it fails, so it is reset to true; a missing
                // value or "yes" gives true, "False" gives false.
                if (!bool.TryParse(strResult, out blnHeader))
                {
                    blnHeader = true;
                }
            }

        }
        
        public void SetUpFormLanguage(string strError)
        {
            spnDescription.InnerHtml = ZENVAFENWebstrings.MissingDeviceDescription;

            spnLinks.InnerHtml = ZENVAFENWebstrings._369;

            // Encoding comes before the replace, so markup in the query value shows as text while
            // the added breaks stay markup; null becomes empty, and "A:B" becomes "A<br>B".
            strError = HttpUtility.HtmlEncode(strError ?? string.Empty);

            strError = strError.Replace(":", "<br>");

            spnError.InnerHtml = strError;

            lnkAbout6110ZENVAFEN.Text = ZENVAFENWebstrings._73;
        }
    }
}
