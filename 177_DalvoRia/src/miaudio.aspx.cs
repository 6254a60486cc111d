using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace DalvoRia
{
    public partial class miaudio : Page
    {
        #region Component Designer generated code

        #region initialize components
        private void InitializeComponent()
        {
        }

        #endregion

        private void Page_Init(object sender, EventArgs e)
        {
            //
            // CODEGEN: This call is required by the Web Forms Designer.
            //
            InitializeComponent();
        }

        #endregion
        public void SetUpFormLanguage()
        {
            string sessLangCode = Utility.getSessionLangCode();
            // Culture and UICulture are set before any resource string is read, because the
            // generated Resources.ZENVAFENWebstrings properties look up strings in the current UI
            // culture.
            UICulture = sessLangCode;
            Culture = sessLangCode;

            this.pageTitle.InnerHtml = Resources.ZENVAFENWebstrings.MiAudioPageTitle;
            this.lblDescription.InnerHtml = Resources.ZENVAFENWebstrings.MiAudioPageDescription;
            // The link text is the edition name and its version, separated by one space.
            this.lnkMiAudioDesktopEdition.Text = String.Format( "{0} {1}", Resources.ZENVAFENWebstrings.ElderixMiAudioDesktopEdition, Resources.ZENVAFENWebstrings.MiAudioDesktopEditionCurrentVersion );
            this.lblTranslationNotice.InnerHtml = Resources.ZENVAFENWebstrings.MiAUDIOInstallWebpageTranslationMessage;
        }
        protected void Page_Load(object sender, EventArgs e)
        {

            // The texts are set only on the first request. On a postback, view state restores
            // them, so they stay in the language that was chosen when the page first loaded.
            if (!IsPostBack)
            {
                SetUpFormLanguage();
            }
        }
    }
}
