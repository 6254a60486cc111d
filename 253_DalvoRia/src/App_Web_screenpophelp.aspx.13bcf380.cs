using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls.WebParts;

namespace DalvoRia
{
    /// <summary>
    /// This help page derives from SecurityFreeBaseWebForm and implements IRequiresSessionState, so
    /// session state is available while the page renders.
    /// </summary>
    public class webforms_enterprisemanager_ScreenPopHelp : SecurityFreeBaseWebForm, System.Web.SessionState.IRequiresSessionState
    { 

        #region "Auto-generated fields"
        private global::System.Web.UI.HtmlControls.HtmlTitle _titlePage;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnHelpScreenPop;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnMessage1;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnTitleVariable;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnTitleIQ;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnTitleDescription;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell1_1;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell1_2;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell1_3;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell2_1;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell2_2;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell2_3;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell3_1;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell3_2;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell3_3;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell4_1;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell4_2;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell4_3;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell5_1;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell5_2;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell5_3;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell6_1;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell6_2;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell6_3;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell7_1;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell7_2;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell7_3;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell8_1;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell8_2;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell8_3;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell9_1;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell9_2;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCell9_3;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnHowToType;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnTypeTheURL;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnImportanVariables;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnForExample;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnIfJohnExe;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnHowToTypeWeb;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnTypeTheURL2;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnForExample2;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnIfJohnCalls;
        private System.Web.UI.HtmlControls.HtmlForm _form1;

        /// <summary>
        /// titlePage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlTitle titlePage
        {
            get
            {
                return this._titlePage;
            }
            set
            {
                this._titlePage = value;
            }
        }

        /// <summary>
        /// spnHelpScreenPop control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnHelpScreenPop
        {
            get
            {
                return this._spnHelpScreenPop;
            }
            set
            {
                this._spnHelpScreenPop = value;
            }
        }

        /// <summary>
        /// spnMessage1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnMessage1
        {
            get
            {
                return this._spnMessage1;
            }
            set
            {
                this._spnMessage1 = value;
            }
        }

        /// <summary>
        /// spnTitleVariable control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnTitleVariable
        {
            get
            {
                return this._spnTitleVariable;
            }
            set
            {
                this._spnTitleVariable = value;
            }
        }

        /// <summary>
        /// spnTitleIQ control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnTitleIQ
        {
            get
            {
                return this._spnTitleIQ;
            }
            set
            {
                this._spnTitleIQ = value;
            }
        }

        /// <summary>
        /// spnTitleDescription control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnTitleDescription
        {
            get
            {
                return this._spnTitleDescription;
            }
            set
            {
                this._spnTitleDescription = value;
            }
        }

        /// <summary>
        /// spnCell1_1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell1_1
        {
            get
            {
                return this._spnCell1_1;
            }
            set
            {
                this._spnCell1_1 = value;
            }
        }

        /// <summary>
        /// spnCell1_2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell1_2
        {
            get
            {
                return this._spnCell1_2;
            }
            set
            {
                this._spnCell1_2 = value;
            }
        }

        /// <summary>
        /// spnCell1_3 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell1_3
        {
            get
            {
                return this._spnCell1_3;
            }
            set
            {
                this._spnCell1_3 = value;
            }
        }

        /// <summary>
        /// spnCell2_1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell2_1
        {
            get
            {
                return this._spnCell2_1;
            }
            set
            {
                this._spnCell2_1 = value;
            }
        }

        /// <summary>
        /// spnCell2_2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell2_2
        {
            get
            {
                return this._spnCell2_2;
            }
            set
            {
                this._spnCell2_2 = value;
            }
        }

        /// <summary>
        /// spnCell2_3 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell2_3
        {
            get
            {
                return this._spnCell2_3;
            }
            set
            {
                this._spnCell2_3 = value;
            }
        }

        /// <summary>
        /// spnCell3_1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell3_1
        {
            get
            {
                return this._spnCell3_1;
            }
            set
            {
                this._spnCell3_1 = value;
            }
        }

        /// <summary>
        /// spnCell3_2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell3_2
        {
            get
            {
                return this._spnCell3_2;
            }
            set
            {
                this._spnCell3_2 = value;
            }
        }

        /// <summary>
        /// spnCell3_3 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell3_3
        {
            get
            {
                return this._spnCell3_3;
            }
            set
            {
                this._spnCell3_3 = value;
            }
        }

        /// <summary>
        /// spnCell4_1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell4_1
        {
            get
            {
                return this._spnCell4_1;
            }
            set
            {
                this._spnCell4_1 = value;
            }
        }

        /// <summary>
        /// spnCell4_2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell4_2
        {
            get
            {
                return this._spnCell4_2;
            }
            set
            {
                this._spnCell4_2 = value;
            }
        }

        /// <summary>
        /// spnCell4_3 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell4_3
        {
            get
            {
                return this._spnCell4_3;
            }
            set
            {
                this._spnCell4_3 = value;
            }
        }

        /// <summary>
        /// spnCell5_1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell5_1
        {
            get
            {
                return this._spnCell5_1;
            }
            set
            {
                this._spnCell5_1 = value;
            }
        }

        /// <summary>
        /// spnCell5_2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell5_2
        {
            get
            {
                return this._spnCell5_2;
            }
            set
            {
                this._spnCell5_2 = value;
            }
        }

        /// <summary>
        /// spnCell5_3 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell5_3
        {
            get
            {
                return this._spnCell5_3;
            }
            set
            {
                this._spnCell5_3 = value;
            }
        }

        /// <summary>
        /// spnCell6_1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell6_1
        {
            get
            {
                return this._spnCell6_1;
            }
            set
            {
                this._spnCell6_1 = value;
            }
        }

        /// <summary>
        /// spnCell6_2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell6_2
        {
            get
            {
                return this._spnCell6_2;
            }
            set
            {
                this._spnCell6_2 = value;
            }
        }

        /// <summary>
        /// spnCell6_3 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell6_3
        {
            get
            {
                return this._spnCell6_3;
            }
            set
            {
                this._spnCell6_3 = value;
            }
        }

        /// <summary>
        /// spnCell7_1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell7_1
        {
            get
            {
                return this._spnCell7_1;
            }
            set
            {
                this._spnCell7_1 = value;
            }
        }

        /// <summary>
        /// spnCell7_2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell7_2
        {
            get
            {
                return this._spnCell7_2;
            }
            set
            {
                this._spnCell7_2 = value;
            }
        }

        /// <summary>
        /// spnCell7_3 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell7_3
        {
            get
            {
                return this._spnCell7_3;
            }
            set
            {
                this._spnCell7_3 = value;
            }
        }

        /// <summary>
        /// spnCell8_1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell8_1
        {
            get
            {
                return this._spnCell8_1;
            }
            set
            {
                this._spnCell8_1 = value;
            }
        }

        /// <summary>
        /// spnCell8_2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell8_2
        {
            get
            {
                return this._spnCell8_2;
            }
            set
            {
                this._spnCell8_2 = value;
            }
        }

        /// <summary>
        /// spnCell8_3 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell8_3
        {
            get
            {
                return this._spnCell8_3;
            }
            set
            {
                this._spnCell8_3 = value;
            }
        }

        /// <summary>
        /// spnCell9_1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell9_1
        {
            get
            {
                return this._spnCell9_1;
            }
            set
            {
                this._spnCell9_1 = value;
            }
        }

        /// <summary>
        /// spnCell9_2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell9_2
        {
            get
            {
                return this._spnCell9_2;
            }
            set
            {
                this._spnCell9_2 = value;
            }
        }

        /// <summary>
        /// spnCell9_3 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCell9_3
        {
            get
            {
                return this._spnCell9_3;
            }
            set
            {
                this._spnCell9_3 = value;
            }
        }

        /// <summary>
        /// spnHowToType control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnHowToType
        {
            get
            {
                return this._spnHowToType;
            }
            set
            {
                this._spnHowToType = value;
            }
        }

        /// <summary>
        /// spnTypeTheURL control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnTypeTheURL
        {
            get
            {
                return this._spnTypeTheURL;
            }
            set
            {
                this._spnTypeTheURL = value;
            }
        }

        /// <summary>
        /// spnImportanVariables control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnImportanVariables
        {
            get
            {
                return this._spnImportanVariables;
            }
            set
            {
                this._spnImportanVariables = value;
            }
        }

        /// <summary>
        /// spnForExample control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnForExample
        {
            get
            {
                return this._spnForExample;
            }
            set
            {
                this._spnForExample = value;
            }
        }

        /// <summary>
        /// spnIfJohnExe control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnIfJohnExe
        {
            get
            {
                return this._spnIfJohnExe;
            }
            set
            {
                this._spnIfJohnExe = value;
            }
        }

        /// <summary>
        /// spnHowToTypeWeb control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnHowToTypeWeb
        {
            get
            {
                return this._spnHowToTypeWeb;
            }
            set
            {
                this._spnHowToTypeWeb = value;
            }
        }

        /// <summary>
        /// spnTypeTheURL2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnTypeTheURL2
        {
            get
            {
                return this._spnTypeTheURL2;
            }
            set
            {
                this._spnTypeTheURL2 = value;
            }
        }

        /// <summary>
        /// spnForExample2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnForExample2
        {
            get
            {
                return this._spnForExample2;
            }
            set
            {
                this._spnForExample2 = value;
            }
        }

        /// <summary>
        /// spnIfJohnCalls control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnIfJohnCalls
        {
            get
            {
                return this._spnIfJohnCalls;
            }
            set
            {
                this._spnIfJohnCalls = value;
            }
        }

        /// <summary>
        /// form1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlForm form1
        {
            get
            {
                return this._form1;
            }
            set
            {
                this._form1 = value;
            }
        }
        #endregion

        /// <summary>
        /// Page_Load is wired up by hand in the constructor. If AutoEventWireup were also enabled
        /// on the markup, the handler could run twice on each request.
        /// </summary>
        public webforms_enterprisemanager_ScreenPopHelp() {
            this.Load += new EventHandler(Page_Load);
        }

        /// <summary>
        /// Gets the strongly typed application instance.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected new ASP.global_asax ApplicationInstance {
            get {
                // This cast assumes the running application instance is ASP.global_asax. Under any
                // other application class it would throw InvalidCastException.
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Gets the strongly typed profile.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                // This cast assumes the profile provider returns DefaultProfile. Under any other
                // profile type it would throw InvalidCastException.
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
            // Fill the text only on the first request. Without this guard a postback would assign
            // every span again; the InnerHtml values are expected to survive through view state,
            // so the guard saves work without changing what the page shows.
            if (!this.IsPostBack)
            {
                SetUpFormLanguage();
            }
        }

        /// <summary>
        /// Fills every text element of the help page. Nine table rows each hold three spans: column
        /// 1 is the placeholder token, column 2 is the call types it applies to, and column 3 is
        /// what it holds. Everything except the tokens comes from the ZENVAFENWebstrings resources, so
        /// the wording follows the request culture.
        /// </summary>
        protected void SetUpFormLanguage()
        {
            // InnerHtml is set without encoding, so resource strings may carry markup such as line
            // breaks or emphasis. For the same reason, any resource text put here is rendered as
            // HTML and is not escaped.
            this.spnHelpScreenPop.InnerHtml = Resources.ZENVAFENWebstrings.SPHelpTitle;
            this.spnMessage1.InnerHtml = Resources.ZENVAFENWebstrings.SPMessage1;
            this.spnTitleVariable.InnerHtml = Resources.ZENVAFENWebstrings.SPVariable;
            this.spnTitleIQ.InnerHtml = Resources.ZENVAFENWebstrings.SPIntelligentQueue;
            // The description column heading uses the resource named _124. It is taken as it
            // stands; its text is not shown here.
            this.spnTitleDescription.InnerHtml = Resources.ZENVAFENWebstrings._124;

            // The tokens are literal strings rather than resources because they must be typed
            // exactly as shown in a screen-pop address in any language. Translating them would
            // show users text that the substitution does not recognise.
            this.spnCell1_1.InnerHtml = "%PFCALLERNAME%";
            this.spnCell2_1.InnerHtml = "%PFANI%";
            this.spnCell3_1.InnerHtml = "%PFDNIS%";
            this.spnCell4_1.InnerHtml = "%PFVERIFIEDCOLLECTEDDIGITS%";
            this.spnCell5_1.InnerHtml = "%Queue%";
            this.spnCell6_1.InnerHtml = "%ReceivingAgent%";
            this.spnCell7_1.InnerHtml = "%ReceivingExtension%";
            this.spnCell8_1.InnerHtml = "%SendingAgent%";
            this.spnCell9_1.InnerHtml = "%SendingExtension%";

            // Rows 1, 2, 3 and 5 share SPANIDNIS in the call-type column, so editing that resource
            // changes all four rows at once. Row 4 has its own call-type resource because the
            // collected-digits token applies to a different kind of call.
            this.spnCell1_2.InnerHtml = Resources.ZENVAFENWebstrings.SPANIDNIS;
            this.spnCell1_3.InnerHtml = Resources.ZENVAFENWebstrings.SPCallerNameAsProvided;
            this.spnCell2_2.InnerHtml = Resources.ZENVAFENWebstrings.SPANIDNIS;
            this.spnCell2_3.InnerHtml = Resources.ZENVAFENWebstrings.SPCallerNumberANI;
            this.spnCell3_2.InnerHtml = Resources.ZENVAFENWebstrings.SPANIDNIS;
            this.spnCell3_3.InnerHtml = Resources.ZENVAFENWebstrings.SPDNIS;
            this.spnCell4_2.InnerHtml = Resources.ZENVAFENWebstrings.SPCollectCallerEnteredDigits;
            this.spnCell4_3.InnerHtml = Resources.ZENVAFENWebstrings.SPTheDigitsEntered;
            this.spnCell5_2.InnerHtml = Resources.ZENVAFENWebstrings.SPANIDNIS;
            this.spnCell5_3.InnerHtml = Resources.ZENVAFENWebstrings.SPNameOfTheQueue;
            // Rows 6 to 9, the agent and extension tokens, share the resource named _1121 in the
            // call-type column. Like SPANIDNIS, one edit to it changes all four rows together.
            this.spnCell6_2.InnerHtml = Resources.ZENVAFENWebstrings._1121;
            this.spnCell6_3.InnerHtml = Resources.ZENVAFENWebstrings.ScreenPopHelpReceivingAgentDescription;
            this.spnCell7_2.InnerHtml = Resources.ZENVAFENWebstrings._1121;
            this.spnCell7_3.InnerHtml = Resources.ZENVAFENWebstrings.ScreenPopHelpReceivingExtensionDescription;
            this.spnCell8_2.InnerHtml = Resources.ZENVAFENWebstrings._1121;
            this.spnCell8_3.InnerHtml = Resources.ZENVAFENWebstrings.ScreenPopHelpSendingAgentDescription;
            this.spnCell9_2.InnerHtml = Resources.ZENVAFENWebstrings._1121;
            this.spnCell9_3.InnerHtml = Resources.ZENVAFENWebstrings.ScreenPopHelpSendingExtensionDescription;
            this.spnHowToType.InnerHtml = Resources.ZENVAFENWebstrings.SPHowToTypeTheValue;
            this.spnTypeTheURL.InnerHtml = Resources.ZENVAFENWebstrings.SPTypeTheURLOfTheExe;
            this.spnImportanVariables.InnerHtml = Resources.ZENVAFENWebstrings.SPImportantVariables;
            // SPForExample fills both spnForExample and spnForExample2, so the program example and
            // the web-page example share one heading text. Changing it affects both sections.
            this.spnForExample.InnerHtml = Resources.ZENVAFENWebstrings.SPForExample;
            // SPIfJohnSmith and SPIfJohnSmith2 hold the worked examples for the program launch and
            // the web-page launch. They are kept apart so that each example can show its own
            // address format.
            this.spnIfJohnExe.InnerHtml = Resources.ZENVAFENWebstrings.SPIfJohnSmith;
            this.spnHowToTypeWeb.InnerHtml = Resources.ZENVAFENWebstrings.SPHowToType;
            this.spnTypeTheURL2.InnerHtml = Resources.ZENVAFENWebstrings.SPTypeTheURLOfTheWeb;
            this.spnForExample2.InnerHtml = Resources.ZENVAFENWebstrings.SPForExample;
            this.spnIfJohnCalls.InnerHtml = Resources.ZENVAFENWebstrings.SPIfJohnSmith2;
        } 
   }
}
