using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace DalvoRia
{
    /// <summary>
    /// Page for the flexible report designer; access checks come from BaseSecurityAccessReporting,
    /// and IRequiresSessionState gives the handler read-write session access.
    /// </summary>
    public class reportsflexrep : BaseSecurityAccessReporting, IRequiresSessionState
    {
        private FlexibleReports _reports;

        public reportsflexrep()
        {
            // Handlers are wired here rather than by AutoEventWireup, so each runs once per
            // request; wiring them again in markup would run them twice.
            this.Load += new System.EventHandler(Page_Load);
            this.Init += new System.EventHandler(Page_Init);
        }

        #region " Web Form Designer Generated Code "

        // This call is required by the Web Form Designer.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }

        private new void Page_Init(System.Object sender, System.EventArgs e)
        {
            //CODEGEN: This method call is required by the Web Form Designer
            //Do not modify it using the code editor.
            InitializeComponent();
        }

        #endregion

        #region " Global Properties "
        protected virtual FlexibleReports reports
        {
            get { return _reports; }
            set { _reports = value; }
        }
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }


        /// <summary>
        /// Casts assume the site's global.asax compiles to ASP.global_asax; any other application
        /// type throws InvalidCastException.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance => (ASP.global_asax)Context.ApplicationInstance;

        /// <summary>
        /// Hides the base Master so the header properties can be set; a different master page
        /// throws InvalidCastException.
        /// </summary>
        public new MasterPage Master => (MasterPage)base.Master;
        #endregion

        #region " WEB CONTROLS EVENTS "
        /// <summary>
        /// Page Load sets up the translated texts on the first load
        /// </summary>
        /// <param name="sender">reporting sender</param>
        /// <param name="e">Event Arguments</param>
        /// <remarks></remarks>
        /// 
        private void Page_Load(System.Object sender, System.EventArgs e)
        {
            // Texts are set only on the first load; postbacks keep them through view state.
            if (!IsPostBack)
            {
                SetUpFormLanguage();
            }
        }

        /// <summary>
        /// Set up translations
        /// </summary>
        /// <remarks></remarks>
        /// 
        public void SetUpFormLanguage()
        {
            // The browser title and the header title share one resource string, so they always
            // match.
            Page.Title = Resources.ZENVAFENWebstrings.FlexibleReporting;

            // Fill in master page text
            Master.PageheaderControlSectionName = Resources.ZENVAFENWebstrings._3;
            Master.PageheaderControlTitle = Resources.ZENVAFENWebstrings.FlexibleReporting;
        }

        #endregion


    }
}
