/*
 * Serves a page that turns away employees without a supervisor licence and otherwise fills its
 * text from resource strings. The constructor subscribes the handlers, so Init runs Page_Init and
 * Load then runs Page_Load. Page_Load checks the licence on every request, including postbacks,
 * before anything else. Only on the first request does it call SetUpFormLanguage, which writes the
 * page title, spans, list items and link captions. Each control is kept in a private field behind
 * a virtual property, and the property's setter is synchronized.
 */
#pragma warning disable 1591

namespace DalvoRia {
    
    
    /// <summary>
    /// Because the page implements IRequiresSessionState, ASP.NET gives it read/write session state
    /// for each request. Page_Load then reads the employee key through
    /// LoginHelper.GetSessionEmployeeKey.
    /// </summary>
    public class ReportListEmpty : BaseWebForm, System.Web.SessionState.IRequiresSessionState {
        /// <summary>
        /// AccessedThroughProperty names the property that wraps this field. Code in this class
        /// reaches the control through that property, not through the field.
        /// </summary>
        [System.Runtime.CompilerServices.AccessedThroughProperty("spnMessage1")]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnMessage1;
        [System.Runtime.CompilerServices.AccessedThroughProperty("liFileSave")]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _liFileSave;
        [System.Runtime.CompilerServices.AccessedThroughProperty("liNoneForUser")]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _liNoneForUser;
        [System.Runtime.CompilerServices.AccessedThroughProperty("liNoGlobalFR")]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _liNoGlobalFR;
        [System.Runtime.CompilerServices.AccessedThroughProperty("spnLinks")]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnLinks;
        [System.Runtime.CompilerServices.AccessedThroughProperty("lnkMySecurityRole")]
        private global::System.Web.UI.WebControls.HyperLink _lnkMySecurityRole;
        [System.Runtime.CompilerServices.AccessedThroughProperty("lnkAbout6110ZENVAFEN")]
        private global::System.Web.UI.WebControls.HyperLink _lnkAbout6110ZENVAFEN;
        [System.Runtime.CompilerServices.AccessedThroughProperty("lnkYourSiteConfig")]
        private global::System.Web.UI.WebControls.HyperLink _lnkYourSiteConfig;
        [System.Runtime.CompilerServices.AccessedThroughProperty("spnAccessDenied")]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnAccessDenied;

        /// <summary>
        /// These subscriptions make Page_Init and Page_Load run. Both are private methods, so
        /// nothing else in this class calls them.
        /// </summary>
        public ReportListEmpty() {
            this.Init += new System.EventHandler(this.Page_Init);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        
        /// <summary>
        /// spnMessage1 control.
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnMessage1 {
            get {
                return this._spnMessage1;
            }
            // The Synchronized setter locks the page instance while it assigns the field. The
            // getter takes no lock. The same pattern repeats for every control property here.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._spnMessage1 = value;
            }
        }
        
        /// <summary>
        /// liFileSave control.
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl liFileSave {
            get {
                return this._liFileSave;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._liFileSave = value;
            }
        }
        
        /// <summary>
        /// liNoneForUser control.
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl liNoneForUser {
            get {
                return this._liNoneForUser;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._liNoneForUser = value;
            }
        }
        
        /// <summary>
        /// liNoGlobalFR control.
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl liNoGlobalFR {
            get {
                return this._liNoGlobalFR;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._liNoGlobalFR = value;
            }
        }
        
        /// <summary>
        /// spnLinks control.
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnLinks {
            get {
                return this._spnLinks;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._spnLinks = value;
            }
        }
        
        /// <summary>
        /// lnkMySecurityRole control.
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.HyperLink lnkMySecurityRole {
            get {
                return this._lnkMySecurityRole;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._lnkMySecurityRole = value;
            }
        }
        
        /// <summary>
        /// lnkAbout6110ZENVAFEN control.
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.HyperLink lnkAbout6110ZENVAFEN {
            get {
                return this._lnkAbout6110ZENVAFEN;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._lnkAbout6110ZENVAFEN = value;
            }
        }
        
        /// <summary>
        /// lnkYourSiteConfig control.
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.HyperLink lnkYourSiteConfig {
            get {
                return this._lnkYourSiteConfig;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._lnkYourSiteConfig = value;
            }
        }
        
        /// <summary>
        /// Profile property.
        /// </summary>
        protected new global::System.Web.Profile.DefaultProfile Profile {
            // This hides the base Profile and casts Context.Profile to DefaultProfile. If the
            // configured profile is a different type, the cast throws InvalidCastException.
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// ApplicationInstance property.
        /// </summary>
        protected new global::ASP.global_asax ApplicationInstance {
            // This casts the running application object to the global_asax class. Any other
            // application type makes the cast throw.
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Master property.
        /// </summary>
        public new global::DalvoRia.MasterPage Master {
            // This hides base.Master with a typed version. If the page has no master page, the
            // cast of null gives null. If it uses a master page of another type, the cast throws.
            get {
                return ((global::DalvoRia.MasterPage)(base.Master));
            }
        }
        
        /// <summary>
        /// This method is empty. Page_Init calls it, so anything added here runs during Init,
        /// before Page_Load.
        /// </summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
        }
        
        private void Page_Init(object sender, System.EventArgs e) {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// spnAccessDenied control.
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnAccessDenied {
            get {
                return this._spnAccessDenied;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._spnAccessDenied = value;
            }
        }
        
        /// <summary>
        /// The licence check comes before the postback test. A user without a licence is therefore
        /// redirected even on postbacks, and the form text is never set up for them.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e) {
            jaltaRen.Configuration.BusinessObjects.EmployeeSupervisorLicenseType ClassLevel;
            ClassLevel = LicenseHelper.GetSupervisorLicenseType(LoginHelper.GetSessionEmployeeKey());
            // Only None (no supervisor licence) is turned away. Every other licence type sees the page.
            if ((ClassLevel == jaltaRen.Configuration.BusinessObjects.EmployeeSupervisorLicenseType.None)) {
                // Response.Redirect with only a URL ends the response. The rest of Page_Load,
                // including SetUpFormLanguage, does not run after it.
                base.Response.Redirect("/ZENVAFENWeb/webforms/accessdenied.aspx");
            }
            // The texts are assigned only when the page is first requested. Postbacks skip this
            // block.
            if ((this.IsPostBack == false)) {
                this.SetUpFormLanguage();
            }
        }
        
        /// <summary>
        /// This is public, but it dereferences every control property, so it must run after the
        /// control tree has assigned them. A call before that fails with a null reference. Each
        /// value comes from the Resources.ZENVAFENWebstrings class, which looks up the string for
        /// the current culture.
        /// </summary>
        public void SetUpFormLanguage() {
            this.Page.Title = Resources.ZENVAFENWebstrings.NoReportsAvailable;
            // Assigning InnerHtml renders the resource text as markup without HTML encoding. Any
            // tags in the resource string therefore reach the browser as HTML.
            this.spnMessage1.InnerHtml = Resources.ZENVAFENWebstrings._365;
            this.liFileSave.InnerHtml = Resources.ZENVAFENWebstrings.FRFileSave;
            this.liNoneForUser.InnerHtml = Resources.ZENVAFENWebstrings.NoFRAvail;
            this.liNoGlobalFR.InnerHtml = Resources.ZENVAFENWebstrings.NoFRShared;
            this.spnLinks.InnerHtml = Resources.ZENVAFENWebstrings._369;
            // Only the link captions are set here. This method leaves each HyperLink's NavigateUrl
            // as it stands.
            this.lnkMySecurityRole.Text = Resources.ZENVAFENWebstrings._18;
            this.lnkAbout6110ZENVAFEN.Text = Resources.ZENVAFENWebstrings._73;
            this.lnkYourSiteConfig.Text = Resources.ZENVAFENWebstrings._70;
        }
    }
}

#pragma warning restore 1591
