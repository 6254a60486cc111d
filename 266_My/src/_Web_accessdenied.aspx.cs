/*
 * Fills a page's heading, message, list items and two link captions with localized strings when
 * the page is first requested. The constructor subscribes Page_Init and Page_Load to the page's
 * Init and Load events, so Init runs the empty InitializeComponent before Load runs. Load calls
 * SetUpFormLanguage only on a first request, not on a postback. The control fields behind the
 * protected properties are shared state. Every property that SetUpFormLanguage reads must already
 * hold a control, or the assignment throws a NullReferenceException.
 */
namespace DalvoRia {
    
    
    /// <summary>
    /// IRequiresSessionState is a marker interface: implementing it makes ASP.NET give this page
    /// read-write access to session state for the request.
    /// </summary>
    public class AccessDenied : BaseWebForm, global::System.Web.SessionState.IRequiresSessionState {
        /// <summary>
        /// Each field is tied by AccessedThroughProperty to the property of the given name, and the
        /// shown code reads and writes it only through that property.
        /// </summary>
        [global::System.Runtime.CompilerServices.AccessedThroughProperty("spnAccessDeniedTitle")]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnAccessDeniedTitle;
        [global::System.Runtime.CompilerServices.AccessedThroughProperty("spnMessage1")]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnMessage1;
        [global::System.Runtime.CompilerServices.AccessedThroughProperty("liNoPageAccess")]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _liNoPageAccess;
        [global::System.Runtime.CompilerServices.AccessedThroughProperty("liNoReports")]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _liNoReports;
        [global::System.Runtime.CompilerServices.AccessedThroughProperty("liNoDevices")]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _liNoDevices;
        [global::System.Runtime.CompilerServices.AccessedThroughProperty("liNoCustomReports")]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _liNoCustomReports;
        [global::System.Runtime.CompilerServices.AccessedThroughProperty("spnLinks")]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnLinks;
        [global::System.Runtime.CompilerServices.AccessedThroughProperty("lnkMySecurityRole")]
        private global::System.Web.UI.WebControls.HyperLink _lnkMySecurityRole;
        [global::System.Runtime.CompilerServices.AccessedThroughProperty("lnkAbout6110ZENVAFEN")]
        private global::System.Web.UI.WebControls.HyperLink _lnkAbout6110ZENVAFEN;
        [global::System.Runtime.CompilerServices.AccessedThroughProperty("spnAccessDenied")]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnAccessDenied;
        
        /// <summary>
        /// Init is raised before Load in the page life cycle, so the order of these two
        /// subscriptions does not decide which handler runs first.
        /// </summary>
        public AccessDenied() {
            this.Load += new global::System.EventHandler(this.Page_Load);
            this.Init += new global::System.EventHandler(this.Page_Init);
        }
        
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnAccessDeniedTitle {
            get {
                return this._spnAccessDeniedTitle;
            }
            // Synchronized makes each setter take a lock on this page instance, so concurrent
            // assignments to these properties are serialized, while the getters take no lock.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._spnAccessDeniedTitle = value;
            }
        }
        
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnMessage1 {
            get {
                return this._spnMessage1;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._spnMessage1 = value;
            }
        }
        
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl liNoPageAccess {
            get {
                return this._liNoPageAccess;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._liNoPageAccess = value;
            }
        }
        
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl liNoReports {
            get {
                return this._liNoReports;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._liNoReports = value;
            }
        }
        
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl liNoDevices {
            get {
                return this._liNoDevices;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._liNoDevices = value;
            }
        }
        
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl liNoCustomReports {
            get {
                return this._liNoCustomReports;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._liNoCustomReports = value;
            }
        }
        
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnLinks {
            get {
                return this._spnLinks;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._spnLinks = value;
            }
        }
        
        protected virtual global::System.Web.UI.WebControls.HyperLink lnkMySecurityRole {
            get {
                return this._lnkMySecurityRole;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._lnkMySecurityRole = value;
            }
        }
        
        protected virtual global::System.Web.UI.WebControls.HyperLink lnkAbout6110ZENVAFEN {
            get {
                return this._lnkAbout6110ZENVAFEN;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._lnkAbout6110ZENVAFEN = value;
            }
        }
        
        /// <summary>
        /// Hides the inherited Profile with a typed view. The cast throws InvalidCastException if
        /// the context's profile is not a DefaultProfile, and yields null if the profile is null.
        /// </summary>
        protected new global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Uses the same typed-cast pattern for the application object, so it throws if the running
        /// application instance is not ASP.global_asax.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Casting base.Master returns null when the page has no master page and throws if the
        /// master is of another type.
        /// </summary>
        public new MasterPage Master {
            get {
                return ((MasterPage)(base.Master));
            }
        }
        
        /// <summary>
        /// The body is empty, so Page_Init does no work beyond this call.
        /// </summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
        }
        
        private void Page_Init(object sender, global::System.EventArgs e) {
            this.InitializeComponent();
        }
        
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnAccessDenied {
            get {
                return this._spnAccessDenied;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._spnAccessDenied = value;
            }
        }
        
        private void Page_Load(object sender, global::System.EventArgs e) {
            // IsPostBack is false on the first request for the page, so the texts are assigned
            // then. On a postback this request does not assign them again.
            if (!(this.IsPostBack)) {
                this.SetUpFormLanguage();
            }
        }
        
        /// <summary>
        /// Makes ten assignments from nine resource entries, because entry _315 is used twice. It
        /// is public, so other code can call it again to reassign every text.
        /// </summary>
        public void SetUpFormLanguage() {
            // The same entry _315 feeds both the browser title and the visible heading, so
            // changing that one resource changes both.
            this.Page.Title = global::Resources.ZENVAFENWebstrings._315;
            this.spnAccessDeniedTitle.InnerHtml = global::Resources.ZENVAFENWebstrings._315;
            // InnerHtml writes the string into the element without HTML encoding, so any markup
            // inside these resource strings is rendered as markup.
            this.spnMessage1.InnerHtml = global::Resources.ZENVAFENWebstrings._365;
            this.liNoPageAccess.InnerHtml = global::Resources.ZENVAFENWebstrings._366;
            this.liNoReports.InnerHtml = global::Resources.ZENVAFENWebstrings._367;
            this.liNoCustomReports.InnerHtml = global::Resources.ZENVAFENWebstrings._368;
            this.liNoDevices.InnerHtml = global::Resources.ZENVAFENWebstrings._735;
            this.spnLinks.InnerHtml = global::Resources.ZENVAFENWebstrings._369;
            // Setting Text changes only the link caption. This method does not set the NavigateUrl
            // of either link.
            this.lnkMySecurityRole.Text = global::Resources.ZENVAFENWebstrings._18;
            this.lnkAbout6110ZENVAFEN.Text = global::Resources.ZENVAFENWebstrings._73;
        }
    }
}
