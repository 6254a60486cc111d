using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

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
        
        public new global::DalvoRia.MasterPage Master
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return ((global::DalvoRia.MasterPage)(base.Master));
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
