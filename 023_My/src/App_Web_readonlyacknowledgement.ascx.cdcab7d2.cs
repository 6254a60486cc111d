namespace My {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "14.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal class MyComputer : Microsoft.VisualBasic.Devices.ServerComputer {
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public MyComputer() {
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "14.0.0.0")]
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    [global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    internal sealed class MyProject {
        
        private static readonly ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<MyComputer>();
        
        private static readonly ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.WebUser> m_UserObjectProvider = new ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.WebUser>();
        
        private static readonly ThreadSafeObjectProvider<global::Microsoft.VisualBasic.Logging.AspLog> m_LogObjectProvider = new ThreadSafeObjectProvider<global::Microsoft.VisualBasic.Logging.AspLog>();
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Computer")]
        internal static MyComputer Computer {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                return m_ComputerObjectProvider.GetInstance;
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.User")]
        internal static global::Microsoft.VisualBasic.ApplicationServices.WebUser User {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                return m_UserObjectProvider.GetInstance;
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Request")]
        internal static global::System.Web.HttpRequest Request {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                global::System.Web.HttpContext httpContext = global::System.Web.HttpContext.Current;
                return ((httpContext != null) ? httpContext.Request : null);
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Response")]
        internal static global::System.Web.HttpResponse Response {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                global::System.Web.HttpContext httpContext = global::System.Web.HttpContext.Current;
                return ((httpContext != null) ? httpContext.Response : null);
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Application.Log")]
        internal static global::Microsoft.VisualBasic.Logging.AspLog Log {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                return m_LogObjectProvider.GetInstance;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
        internal sealed class ThreadSafeObjectProvider<T> where T : new() {
            private readonly global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context;
            
            internal T GetInstance {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    T Instance = this.m_Context.Value;
                    if ((Instance == null)) {
                        Instance = new T();
                        this.m_Context.Value = Instance;
                    }
                    return Instance;
                }
            }
            
            [global::System.Diagnostics.DebuggerHidden()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public ThreadSafeObjectProvider() {
                this.m_Context = new global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();
            }
        }
    }
}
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
        
        const string S_ID = "ID";

        public System.Guid ResponseID {
            get {
         return ((object)this.ViewState[S_ID] == null) ? default(System.Guid) : new System.Guid(this.ViewState[S_ID].ToString());
            }
            set {
                this.ViewState[S_ID] = value.ToString();
                GetResponse();
                }
        }


        public ReadOnlyAcknowledgement() {
            Init += new System.EventHandler(Page_Init);
            Load += new System.EventHandler(Page_Load);
        }
        private void Page_Load(object sender, System.EventArgs e) {
            if ((!IsPostBack)) {
                this.lblBodyTag.InnerHtml = ClientCodeHelper.HTMLBold(DalvoRia.Resources.ZENVAFENWebstrings._1048);
            }
        }

        private void GetResponse() {
            jaltaRen.Configuration.Business.ExchangeResponse settings;
            System.Guid ID = new System.Guid(ViewState[S_ID].ToString());
            settings = new jaltaRen.Configuration.Business.ExchangeResponse(ID, SiteConfig.getConnectionString());

            this.lblResponseText.InnerHtml = settings.Body;
            settings = null;
        }
    }
}
