using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace My
{
    [GeneratedCode("MyTemplate", "14.0.0.0"), EditorBrowsable(EditorBrowsableState.Never)]
    internal class MyComputer : Microsoft.VisualBasic.Devices.ServerComputer
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerHidden]
        public MyComputer() : base()
        {
        }
    }
    [HideModuleName, GeneratedCode("MyTemplate", "14.0.0.0"), StandardModule]
    internal sealed class MyProject
    {
        private readonly static ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<MyComputer>();
        [System.ComponentModel.Design.HelpKeyword("My.Computer")]
        internal static MyComputer Computer
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                MyComputer instance;
                
                instance = m_ComputerObjectProvider.GetInstance;
                return instance;
            }
        }
        private readonly static ThreadSafeObjectProvider<Microsoft.VisualBasic.ApplicationServices.WebUser> m_UserObjectProvider = new ThreadSafeObjectProvider<Microsoft.VisualBasic.ApplicationServices.WebUser>();
        [System.ComponentModel.Design.HelpKeyword("My.User")]
        internal static Microsoft.VisualBasic.ApplicationServices.WebUser User
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                Microsoft.VisualBasic.ApplicationServices.WebUser instance;
                
                instance = m_UserObjectProvider.GetInstance;
                return instance;
            }
        }
        [System.ComponentModel.Design.HelpKeyword("My.Request")]
        internal static global::System.Web.HttpRequest Request
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return global::System.Web.HttpContext.Current?.Request;
            }
        }
        [System.ComponentModel.Design.HelpKeyword("My.Response")]
        internal static global::System.Web.HttpResponse Response
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return global::System.Web.HttpContext.Current?.Response;
            }
        }
        [System.ComponentModel.Design.HelpKeyword("My.Application.Log")]
        internal static Microsoft.VisualBasic.Logging.AspLog Log
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                Microsoft.VisualBasic.Logging.AspLog instance;
                
                instance = m_LogObjectProvider.GetInstance;
                return instance;
            }
        }
        private readonly static ThreadSafeObjectProvider<Microsoft.VisualBasic.Logging.AspLog> m_LogObjectProvider = new ThreadSafeObjectProvider<Microsoft.VisualBasic.Logging.AspLog>();
        
        [EditorBrowsable(EditorBrowsableState.Never), ComVisible(false)]
        internal sealed class ThreadSafeObjectProvider<T>
            where T : new()
        {
            internal T GetInstance
            {
                [System.Diagnostics.DebuggerHidden]
                get
                {
                    T instance;
                    
                    instance = m_Context.Value;
                    if (instance == null)
                    {
                        instance = new T();
                        m_Context.Value = instance;
                    }
                    return instance;
                }
            }
            
            private readonly Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context;
            
            [EditorBrowsable(EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerHidden]
            public ThreadSafeObjectProvider() : base()
            {
                m_Context = new Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();
            }
        }
    }
}

namespace DalvoRia
{
    public class errorhandler : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        
        [global::System.Runtime.CompilerServices.AccessedThroughProperty("MyErrorHandler")]
        private global::DalvoRia.errorhandler1 _MyErrorHandler;
        
        protected virtual global::DalvoRia.errorhandler1 MyErrorHandler
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._MyErrorHandler;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._MyErrorHandler = value;
            }
        }
        
        public errorhandler()
        {
            this.Load += new System.EventHandler(this.Page_Load);
            this.Init += new System.EventHandler(this.Page_Init);
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        public new global::MasterPage Master
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return ((global::MasterPage)(base.Master));
            }
        }
        
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }

        private void Page_Init(object sender, global::System.EventArgs e)
        {
            this.InitializeComponent();
        }
        
        private void Page_Load(object sender, global::System.EventArgs e)
        {
            if (!this.IsPostBack)
            {
                if ((!this.Page.ClientScript.IsStartupScriptRegistered("ProtectTop")))
                {
                    this.Page.ClientScript.RegisterStartupScript(typeof(global::System.Web.UI.Page), "ProtectTop", ClientCodeHelper.GetProtectTopScript());
                }
                this.SetUpFormLanguage();
            }
        }
        
        public void SetUpFormLanguage()
        {
            string lLangCode;
            lLangCode = Utility.getSessionLangCode();
            this.UICulture = lLangCode;
            this.Culture = lLangCode;
            this.Page.Title = global::Resources.ZENVAFENWebstrings._88;
        }
    }
}
