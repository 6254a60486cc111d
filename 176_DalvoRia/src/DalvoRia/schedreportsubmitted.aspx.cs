namespace DalvoRia
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.SessionState;
    
    /// <summary>
    ///Admin/Supervisor page confirming that a scheduled report was submitted.
    ///</summary>
    public class schedreportsubmitted : BaseSecurityAccessReporting, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Handlers are wired here rather than through AutoEventWireup, so Page_Init and Page_Load
        /// each run once per request only because they are attached once in the constructor.
        /// </summary>
        public schedreportsubmitted()
        {
            this.Load += new System.EventHandler(Page_Load);
            this.Init += new System.EventHandler(Page_Init);
        }

        #region Properties / Variables

        #region Properties

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnReportAddedMessage
        {
            get
            {
                return this._spnReportAddedMessage;
            }
            // Synchronized locks the whole page instance while the control reference is stored, as
            // the generated control properties below also do.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._spnReportAddedMessage = value;
            }
        }
        
        /// <summary>
        /// lnkMainMenu control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.HyperLink lnkMainMenu
        {
            get
            {
                return this._lnkMainMenu;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._lnkMainMenu = value;
            }
        }
        
        /// <summary>
        /// linkManageSchedule control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.HyperLink linkManageSchedule
        {
            get
            {
                return this._linkManageSchedule;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._linkManageSchedule = value;
            }
        }
        
        /// <summary>
        /// lnkAddReport control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.HyperLink lnkAddReport
        {
            get
            {
                return this._lnkAddReport;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._lnkAddReport = value;
            }
        }

        /// <summary>
        /// Gets profile information for the current user.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                // Cast fails at runtime if the configured profile type is not DefaultProfile.
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// Gets the <see cref="global::ASP.global_asax"/> instance for the current ASP.NET application.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                // Cast fails at runtime if the application instance is not the global_asax type.
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }


        /// <summary>
        /// Gets a reference to the <see cref="MasterPage"/> instance of the current page.
        /// </summary>
        public new MasterPage Master
        {
            get
            {
                return ((MasterPage)(base.Master));
            }
        }
        #endregion

        /// <summary>
        /// AccessedThroughProperty links this field to its property so code and tools go through
        /// the property rather than the field.
        /// </summary>
        [System.Runtime.CompilerServices.AccessedThroughProperty("spnReportAddedMessage")]
        private System.Web.UI.HtmlControls.HtmlGenericControl _spnReportAddedMessage;
        
        [System.Runtime.CompilerServices.AccessedThroughProperty("lnkMainMenu")]
        private System.Web.UI.WebControls.HyperLink _lnkMainMenu;
        
        [System.Runtime.CompilerServices.AccessedThroughProperty("linkManageSchedule")]
        private System.Web.UI.WebControls.HyperLink _linkManageSchedule;
        
        [System.Runtime.CompilerServices.AccessedThroughProperty("lnkAddReport")]
        private System.Web.UI.WebControls.HyperLink _lnkAddReport;
        
        #endregion
        
        #region Event Handlers

        /// <summary>
        /// Kept empty; Page_Init still calls it so initialization code can be added in one place.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
        }

        private void Page_Init(object sender, System.EventArgs e)
        {
            InitializeComponent();
        }
        
        /// <summary>
        ///Custom code desribing the event handler when the page loads.
        ///</summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Validation and text setup run only on the first request; on postback the controls
            // keep their values from view state, so the schedule is not re-checked.
            if (!IsPostBack)
            {
                // The schedule is checked before any text is set, so whatever this call does on an
                // invalid schedule happens before the confirmation message is shown.
                ScheduledReportsHelper.CheckValidSchedule();               
                SetUpFormLanguage();
            }
        }

        public void SetUpFormLanguage()
        {
            // The same resource string is used for the browser title and the master page header
            // title, so changing it changes both.
            Page.Title = Resources.ZENVAFENWebstrings._1195;
            // InnerHtml is assigned, so any markup in the resource string is rendered as HTML
            // rather than shown as text.
            spnReportAddedMessage.InnerHtml = Resources.ZENVAFENWebstrings._414;

            // Set Page Links
            ScheduledReportsHelper.SetNavPageLinkText(lnkMainMenu, linkManageSchedule, lnkAddReport);

            // Master is the typed MasterPage cast from base.Master; this line fails at runtime if
            // the page is given a different master page.
            Master.PageheaderControlSectionName = Resources.ZENVAFENWebstrings._42;
            Master.PageheaderControlTitle = Resources.ZENVAFENWebstrings._1195;
        }
        #endregion
    }
}
