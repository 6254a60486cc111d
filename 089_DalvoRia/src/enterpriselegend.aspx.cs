/*
 * Fills a legend page's title, its red and green message and description spans, and its close
 * button's caption with localized text from the ZENVAFENWebstrings resources. The constructor
 * hooks Init and Load, and Load sets the text only on the first request.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace DalvoRia
{
    public partial class EnterpriseLegend1 : BaseSecurityManageEnterpriseConfiguration, IRequiresSessionState
    {
        /// <summary>
        /// Handlers are attached here so ASP.NET calls Page_Init and then Page_Load in lifecycle
        /// order.
        /// </summary>
        public EnterpriseLegend1()
        {
            this.Init += Page_Init;
            this.Load += Page_Load;
        }
        /// <summary>
        /// ASP.NET assigns these control properties from the page markup, so they are null until
        /// the control tree is built.
        /// </summary>
        protected virtual HtmlGenericControl spnLegendTitle { get; set; }


        protected virtual HtmlGenericControl spnRedMessage { get; set; }


        protected virtual HtmlGenericControl spnRedDescription { get; set; }


        protected virtual HtmlGenericControl spnGreenMessage { get; set; }


        protected virtual HtmlGenericControl spnGreenDescription { get; set; }


        protected virtual HtmlInputButton btnClose { get; set; }


        protected virtual HtmlForm Form1 { get; set; }

        /// <summary>
        /// The cast throws InvalidCastException if the context profile is not a DefaultProfile.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((global::System.Web.Profile.DefaultProfile)this.Context.Profile);
            }
        }

        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }

        private void Page_Init(object sender, EventArgs e)
        {
            //CODEGEN: This method call is required by the Web Form Designer
            //Do not modify it using the code editor.
            InitializeComponent();
        }

        private void Page_Load(object sender, EventArgs e)
        {
            //You MUST put this logic inside this if statement
            if ((!IsPostBack))
            {
                SetUpFormLanguage();
            }
        }

        public void SetUpFormLanguage()
        {
            // sets button and Legend labels
            btnClose.Value = Resources.ZENVAFENWebstrings._159;
            // InnerHtml inserts each resource string as raw markup without encoding, so any HTML
            // tags in the resources render as HTML.
            spnLegendTitle.InnerHtml = Resources.ZENVAFENWebstrings._1706;
            spnRedMessage.InnerHtml = Resources.ZENVAFENWebstrings._1702;
            spnRedDescription.InnerHtml = Resources.ZENVAFENWebstrings._1703;
            spnGreenMessage.InnerHtml = Resources.ZENVAFENWebstrings._1704;
            spnGreenDescription.InnerHtml = Resources.ZENVAFENWebstrings._1705;
        }
    }
}
