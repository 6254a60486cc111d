/*
 * Runs the instructions page. The constructor hooks Init and Load, and Init runs
 * InitializeComponent. On every request, Load clears the dirty flag and sets the title from
 * resource strings. Only on the first request does it also fill the heading and steps from
 * resources and restore the tree's scroll position from the query string.
 */
namespace DalvoRia {
    using System;
    using System.Diagnostics;
    
    
    public partial class WallSignInstructions {
        
        /// <summary>
        /// Both handlers are attached by hand, and ASP.NET raises Init before Load.
        /// </summary>
        public WallSignInstructions() {
            this.Load += new EventHandler(Page_Load);
            this.Init += new EventHandler(Page_Init);
        }
        
        [DebuggerStepThrough]
        private void InitializeComponent() {
        }
        
        private void Page_Init(object sender, EventArgs e) {
            InitializeComponent();
        }
        
        private void Page_Load(object sender, EventArgs e) {
            this.SetIsDirty(false);
            // On postbacks the text setup and scroll restore are skipped.
            if (!this.IsPostBack) {
                SetUpFormLanguage();
                // Raw query-string values are passed on unchanged and may be null when the keys
                // are absent.
                pfWallSignTree.SetScrollPosition(this.Request.QueryString["LeftScroll"], this.Request.QueryString["TopScroll"]);
            }
            this.Page.Title = Resources.ZENVAFENWebstrings._1598;
        }
        
        private void SetUpFormLanguage() {
            mainInstruction.InnerHtml = Resources.ZENVAFENWebstrings._1288;
            aEnterprise.InnerText = Resources.ZENVAFENWebstrings._1289;
            step1.InnerHtml = Resources.ZENVAFENWebstrings._1446;
            step2.InnerHtml = Resources.ZENVAFENWebstrings._1293;
            step3.InnerHtml = Resources.ZENVAFENWebstrings._1294;
            step4.InnerHtml = Resources.ZENVAFENWebstrings._1295;
            step5.InnerHtml = Resources.ZENVAFENWebstrings._1296;
            step6.InnerHtml = Resources.ZENVAFENWebstrings._1297;
        }
    }
}
