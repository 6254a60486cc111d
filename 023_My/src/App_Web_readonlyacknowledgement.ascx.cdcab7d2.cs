/*
 * Shows a stored response body read-only under a bold heading. Setting ResponseID saves the GUID
 * as a string in ViewState and loads the response straight away through GetResponse. GetResponse
 * builds an ExchangeResponse from that ID and the site connection string, and its Body fills
 * lblResponseText. The heading is filled only on the first, non-postback request.
 */
namespace DalvoRia {
    
    
    public class ReadOnlyAcknowledgement : System.Web.UI.UserControl {
        
        [global::System.Runtime.CompilerServices.AccessedThroughProperty("lblBodyTag")]
        private System.Web.UI.HtmlControls.HtmlGenericControl _lblBodyTag;
        
        /// <summary>
        /// lblBodyTag control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblBodyTag {
            get {
                return this._lblBodyTag;
            }
            // The synchronized setter locks on the control instance while the field is assigned.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._lblBodyTag = value;
            }
        }
        
        [global::System.Runtime.CompilerServices.AccessedThroughProperty("lblResponseText")]
        private System.Web.UI.HtmlControls.HtmlGenericControl _lblResponseText;
        
        /// <summary>
        /// lblResponseText control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblResponseText {
            get {
                return this._lblResponseText;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._lblResponseText = value;
            }
        }
        
        /// <summary>
        /// Profile 屬性的自動產生屬性。
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// ApplicationInstance 屬性的自動產生屬性。
        /// </summary>
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
        }
        
        private void Page_Init(object sender, System.EventArgs e) {
            InitializeComponent();
        }
        
        /// <summary>
        /// ViewState key under which ResponseID keeps its GUID in string form.
        /// </summary>
        const string S_ID = "ID";

        public System.Guid ResponseID {
            get {
         // Returns Guid.Empty when nothing is stored. Otherwise it parses the stored string, so a
         // value set on an earlier request comes back after a postback.
         return ((object)this.ViewState[S_ID] == null) ? default(System.Guid) : new System.Guid(this.ViewState[S_ID].ToString());
            }
            set {
                // The value must be stored before GetResponse runs, because GetResponse reads the
                // ID back from ViewState rather than from the setter argument.
                this.ViewState[S_ID] = value.ToString();
                GetResponse();
                }
        }


        public ReadOnlyAcknowledgement() {
            // Both handlers are hooked here, so InitializeComponent runs at Init and the heading
            // logic runs at Load.
            Init += new System.EventHandler(Page_Init);
            Load += new System.EventHandler(Page_Load);
        }
        private void Page_Load(object sender, System.EventArgs e) {
            // Postbacks are skipped, so the heading text is assigned only once per first request.
            if ((!IsPostBack)) {
                this.lblBodyTag.InnerHtml = ClientCodeHelper.HTMLBold(Resources.ZENVAFENWebstrings._1048);
            }
        }

        private void GetResponse() {
            jaltaRen.Configuration.Business.ExchangeResponse settings;
            // Only the ResponseID setter calls this method, so the ViewState entry is already
            // present when it is read.
            System.Guid ID = new System.Guid(ViewState[S_ID].ToString());
            settings = new jaltaRen.Configuration.Business.ExchangeResponse(ID, SiteConfig.getConnectionString());

            // Body is assigned as markup, so any tags in it render rather than appear as text.
            this.lblResponseText.InnerHtml = settings.Body;
            // The object is disposed only after Body has been copied into the label.
            settings.Dispose();
            settings = null;
        }
    }
}
