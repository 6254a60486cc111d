namespace DalvoRia {
    using System;
    
    
    /// <summary>
    ///demoexpires 的控制項後置程式碼類別。
    ///</summary>
    /// <remarks>
    ///如果要移動或重新命名這個檔案中的項目，您應該同時更新 .aspx 檔案內的 Codebehind 屬性。
    ///</remarks>
    public class demoexpires : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        ///titleForPage 控制項。
        ///</summary>
        /// <remarks>
        ///自動產生的欄位。
        ///如果要進行修改，請將欄位宣告從設計師檔案移到程式碼後置檔案。
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl titleForPage;
        
        /// <summary>
        ///pageheader 控制項。
        ///</summary>
        /// <remarks>
        ///自動產生的欄位。
        ///如果要進行修改，請將欄位宣告從設計師檔案移到程式碼後置檔案。
        ///</remarks>
        protected global::DalvoRia.pageheader pageheader;
        
        /// <summary>
        ///spnMessage1 控制項。
        ///</summary>
        /// <remarks>
        ///自動產生的欄位。
        ///如果要進行修改，請將欄位宣告從設計師檔案移到程式碼後置檔案。
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnMessage1;
        
        /// <summary>
        ///spnMessage2 控制項。
        ///</summary>
        /// <remarks>
        ///自動產生的欄位。
        ///如果要進行修改，請將欄位宣告從設計師檔案移到程式碼後置檔案。
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnMessage2;
        
        /// <summary>
        ///spnMessage3 控制項。
        ///</summary>
        /// <remarks>
        ///自動產生的欄位。
        ///如果要進行修改，請將欄位宣告從設計師檔案移到程式碼後置檔案。
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnMessage3;
        
        /// <summary>
        ///Form1 控制項。
        ///</summary>
        /// <remarks>
        ///自動產生的欄位。
        ///如果要進行修改，請將欄位宣告從設計師檔案移到程式碼後置檔案。
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        
        private string strLangCode;
        
        private string m_ProductName;
        
        public demoexpires() {
            // Both handlers are attached here so that Page_Init and Page_Load run for this page.
            this.Load += new EventHandler(Page_Load);
            this.Init += new EventHandler(Page_Init);
            // The name stays empty until SetUpFormLanguage runs, so any earlier formatting inserts
            // nothing.
            m_ProductName = string.Empty;
        }
        
        /// <summary>
        ///存取目前應用程式的設定檔物件模型。
        ///</summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(Context.Profile));
            }
        }
        
        /// <summary>
        ///存取由 ASP.NET 所建立之目前 HTTP 應用程式執行個體的基礎物件模型。
        ///</summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(Context.ApplicationInstance));
            }
        }

		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent() {
		}
		
		private void Page_Init(object sender, EventArgs e) {
			InitializeComponent();
		}

		private void Page_Load(object sender, EventArgs e) {
            // Set no cache
            Utility.SetNoCacheForPage();
			
			// Only the first request fills the message spans. Postbacks rely on view state to keep
			// them and only restore the culture, because Culture and UICulture are reset on every
			// request.
			if (!IsPostBack) {
				SetUpFormLanguage();
			} else {
                SetPageLanguage();
			}
		}

        private void SetPageLanguage() {
            // The session language code becomes both the UI culture (which resources are used) and
            // the formatting culture for this request.
            this.strLangCode = Utility.getSessionLangCode();
            UICulture = strLangCode;
            Culture = strLangCode;
        }

		public void SetUpFormLanguage() {
            bool IsBusinessReporterLicense = false;
            // This must run before any Resources.ZENVAFENWebstrings lookup below, or the strings come
            // back in the default language.
            SetPageLanguage();

			jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation license = LicenseHelper.GetLicenseManager();
			// The product name has to be chosen before InsertProductNameIntoString is called,
			// since that method reads m_ProductName.
			if (license.IsBusinessReporterAndOrCallAccountingOnly) {
				this.m_ProductName = Resources.ZENVAFENWebstrings.acct;
			} else {
				this.m_ProductName = Resources.ZENVAFENWebstrings.pdn_cca;
			}

			// The title is set whatever the licence state; the spans are filled only when an
			// expired-demo branch matches.
			titleForPage.InnerHtml = Resources.ZENVAFENWebstrings.EvaluationExpired;

			// You check the type of product running
			if (license.IsDemoExpired & IsBusinessReporterLicense) {
				// Business Reporter Demo expired
				spnMessage1.InnerHtml = InsertProductNameIntoString(Resources.ZENVAFENWebstrings.BusinessReporterDemoHasBeenCompleted);
				spnMessage2.InnerHtml = Resources.ZENVAFENWebstrings.PleaseCallToContinue;
				spnMessage3.InnerHtml = string.Format("<A HREF=\"/ZENVAFENWeb/webforms/newhelp/registernow.aspx\">{0}</A>", Resources.ZENVAFENWebstrings.RegisterNow);
			} else if (license.IsDemoExpired & license.IsDemo) {
				// Call Accounting Demo expired
				spnMessage1.InnerHtml = InsertProductNameIntoString(Resources.ZENVAFENWebstrings.DemoPeriodIsCompleted);
				spnMessage2.InnerHtml = InsertProductNameIntoString(Resources.ZENVAFENWebstrings.CCAExpiredInstructions);
				// The non-breaking space keeps the third span from being empty.
				spnMessage3.InnerHtml = "&nbsp;";
			}
		}

		#region Language Setup for Pages

		/// <summary>
		/// The resource string may hold only the {0} placeholder, which receives the product name.
		/// For example, "The {0} demo has ended" with product name "X" becomes "The X demo has
		/// ended". A {1} or higher placeholder throws FormatException.
		/// </summary>
		protected string InsertProductNameIntoString(string sResString) {
			return string.Format(sResString, this.m_ProductName);
		}

		#endregion

    }
}
