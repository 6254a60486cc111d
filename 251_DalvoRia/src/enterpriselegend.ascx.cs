namespace DalvoRia
{
    /// <summary>
    /// Legend panel whose output is cached for 600 seconds per session (VaryByCustom "session"), so
    /// the handlers below run only when the cache has no copy for that session.
    /// </summary>
    public class EnterpriseLegend : System.Web.UI.UserControl
    {
        #region Controls Instantiation Methods

        protected System.Web.UI.HtmlControls.HtmlGenericControl lblGoodDesc;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblBadDesc;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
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

        #endregion

        protected System.Web.UI.HtmlControls.HtmlGenericControl lblLegend;

        /// <summary>
        /// AutoEventWireup is false in the markup, so Page_Load and Page_Init run only because they
        /// are attached here.
        /// </summary>
        public EnterpriseLegend()
        {
            this.Load += new System.EventHandler(Page_Load);
            this.Init += new System.EventHandler(Page_Init);
        }

        #region Web Form Designer Generated Code

        // This call is required by the designer.
        [System.Diagnostics.DebuggerStepThrough]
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

        /// <summary>
        /// Texts are set only on the first request; on postback the controls keep their InnerHtml
        /// from view state.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Put user code to initialize the page here
            if (!IsPostBack)
            {
                // Call sub to setup appropriate language
                SetupFormLanguage();
            }
        }

        /// <summary>
        /// Both strings are assigned as InnerHtml, so the resource text is rendered as markup
        /// rather than encoded.
        /// </summary>
        private void SetupFormLanguage()
        {
            // Set form language based on resources file

            lblGoodDesc.InnerHtml = Resources.ZENVAFENWebstrings._1704;
            lblBadDesc.InnerHtml = Resources.ZENVAFENWebstrings._1702;
        }
    }
}
