/*
 * A user control that shows a caption and a date label, filling both only on the first request.
 * The constructor subscribes Page_Init and Page_Load. Init runs the empty InitializeComponent.
 * Load calls SetupFormLanguage when the request is not a postback, and that method sets one label
 * from a resource string and the other from the current date or a fallback resource string. The
 * two label properties wrap backing fields, which are the only state the control keeps.
 */
namespace DalvoRia {
    using System;
    
    
    /// <summary>
    ///EarliestHRD 的控制項。
    /// </summary>
    public class EarliestHRD : System.Web.UI.UserControl {
        [System.Runtime.CompilerServices.AccessedThroughProperty("lblERHD")]
        private System.Web.UI.WebControls.Label _lblERHD;
        [System.Runtime.CompilerServices.AccessedThroughProperty("lbleHRDValue")]
        private System.Web.UI.WebControls.Label _lbleHRDValue;
        public EarliestHRD() {
            // These subscriptions connect the control's Load and Init events to the private
            // handlers below, which is how SetupFormLanguage gets reached.
            this.Load += new System.EventHandler(Page_Load);
            this.Init += new System.EventHandler(Page_Init);
        }
        /// <summary>
        ///lblERHD 控制項。
        /// </summary>
        /// <remarks>
        ///自動產生的欄位。
        ///若要進行變更，請將宣告從設計工具檔案移到程式碼後置檔案。
        /// </remarks>
        protected virtual System.Web.UI.WebControls.Label lblERHD {
            get {
                return this._lblERHD;
            }
            // Synchronized makes the setter lock on the control instance, so concurrent
            // assignments to the field are serialized; the getter takes no lock.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._lblERHD = value;
            }
        }
        
        /// <summary>
        ///lbleHRDValue 控制項。
        /// </summary>
        /// <remarks>
        ///自動產生的欄位。
        ///若要進行變更，請將宣告從設計工具檔案移到程式碼後置檔案。
        /// </remarks>
        protected virtual System.Web.UI.WebControls.Label lbleHRDValue {
            get {
                return this._lbleHRDValue;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._lbleHRDValue = value;
            }
        }
        
        /// <summary>
        ///代表主要的應用程式類別 (衍生自 HttpApplication) 的 ASP.global_asax 的 ApplicationInstance。
        ///</summary>
        protected ASP.global_asax ApplicationInstance {
            get {
                // The cast throws InvalidCastException if the running application object is not of
                // type ASP.global_asax.
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        ///代表目前個人化資料之針對 DefaultProfile 類型的 Profile。
        ///</summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
        }
        
        private void Page_Init(object sender, EventArgs e) {
            this.InitializeComponent();
        }
        
        private void Page_Load(object sender, EventArgs e) {
        // Labels are assigned only on the first request; postbacks skip the call, so the text is
        // not recomputed on them.
        if (!this.IsPostBack)
		   this.SetupFormLanguage();
        }
        
        /// <summary>設定表單語言相關文字。</summary>
        private void SetupFormLanguage()
        {
            lblERHD.Text = Resources.ZENVAFENWebstrings._2226;
            DateTime dtTime = DateTime.Now;
            
            // When the timestamp equals DateTime.MinValue, the fallback resource string is shown
            // instead of a formatted date.
            if (DateTime.Compare(dtTime, DateTime.MinValue) == 0)
            {
                lbleHRDValue.Text = Resources.ZENVAFENWebstrings._2227;
            }
            else
            {
                // ToLongDateString formats by the current thread culture, so the shown date
                // follows that culture's long date pattern.
                lbleHRDValue.Text = dtTime.ToLongDateString(); ;
            }
        }
    }
}
