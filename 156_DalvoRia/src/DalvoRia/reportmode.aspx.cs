/*
 * Fills a page's static text once, on the first request rather than on postbacks: a title, help
 * text, ten messages, two report names and two time ranges. The constructor attaches Page_Init and
 * Page_Load. Page_Init runs the empty InitializeComponent. Page_Load calls SetUpFormLanguage,
 * which writes each string into an HTML element reached through a property over a private field.
 * Messages come from the ZENVAFENWebstrings resource class, report names from a ReportNames table
 * built for a language enum, and time ranges from today's date formatted as clock times.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using jaltaRen.Framework;
using jaltaRen.Common;
using jaltaRen.Lookup;
using jaltaRen.Lookup.Translation;
using System.Resources;
using Resources;

namespace DalvoRia
{
    /// <summary>
    /// Implementing IRequiresSessionState makes ASP.NET give this handler read-write session state
    /// for each request, so session data is loaded before Page_Load and SetUpFormLanguage run.
    /// </summary>
    public class reportmode : BaseSecurityAccessWebSite, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Handlers are attached here rather than in markup, so removing either line stops that
        /// handler from running. Page_Load then no longer fills any text and the elements keep
        /// whatever the markup holds.
        /// </summary>
        public reportmode()
        {
            this.Init += new System.EventHandler(Page_Init);
            this.Load += new System.EventHandler(Page_Load);
        }

        #region Properties
        /// <summary>
        /// Hides the inherited Profile member with a typed view of the current context's profile.
        /// The direct cast throws InvalidCastException if the configured profile object is not a
        /// DefaultProfile.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        /// <summary>
        /// Gives typed access to the running application object by casting it to the class compiled
        /// from Global.asax. Like Profile, it throws on a mismatched type instead of returning
        /// null.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}
        #endregion
        #region Event Handlers
        /// <summary>
        /// Runs during the Init stage, before Load, so anything InitializeComponent set up would
        /// exist by the time SetUpFormLanguage runs. InitializeComponent is currently empty.
        /// </summary>
        private void Page_Init(System.Object sender, System.EventArgs e)
        {
            //CODEGEN: This method call is required by the Web Form Designer
            //Do not modify it using the code editor.
            InitializeComponent();
        }

        private void Page_Load(System.Object sender, System.EventArgs e)
        {
            // On postbacks the text is not assigned again, so any later change to these elements
            // must not depend on this method running on every request.
            if (!IsPostBack)
            {
                SetUpFormLanguage();
            }
        }
        #endregion
        #region Form Overrides
        /// <summary>
        /// Every value is written through InnerHtml, which replaces the element's children with the
        /// assigned markup. Each element ends up holding exactly the string given here, and a null
        /// lookup result would leave it empty.
        /// </summary>
        public void SetUpFormLanguage()
        {
            // A single lookup table serves both report-name reads below; it is built for the
            // language enum that Utility returns, so the two names follow that language while the
            // other strings follow the resource class.
            jaltaRen.Lookup.Translation.ReportNames tbl = new jaltaRen.Lookup.Translation.ReportNames(Utility.GetLookupLanguageEnumForSessionLangCode());
            // The page title and the help heading deliberately receive the same resource string,
            // _518.
            titlePage.InnerHtml = Resources.ZENVAFENWebstrings._518;
            spnHelpReportMode.InnerHtml = Resources.ZENVAFENWebstrings._518;
            spnMessage1.InnerHtml = Resources.ZENVAFENWebstrings._523;
            spnMessage2.InnerHtml = Resources.ZENVAFENWebstrings._524;
            spnMessage3.InnerHtml = Resources.ZENVAFENWebstrings._525;
            spnMessage4.InnerHtml = Resources.ZENVAFENWebstrings._526;
            // Key 23 supplies the first report's name; the value shown depends entirely on the
            // table contents for the chosen language.
            spnReport1.InnerHtml = tbl.getSingleStringValueForKey(23);
            // DateTime.Now.Date is today at midnight, so AddHours(8) and AddHours(16) give 08:00
            // and 16:00 today. ToShortTimeString drops the date and uses the current culture's
            // pattern, yielding for example "08:00 - 16:00" or "8:00 AM - 4:00 PM".
            spnTime1.InnerHtml = DateTime.Now.Date.AddHours(8).ToShortTimeString() + " - " + DateTime.Now.Date.AddHours(16).ToShortTimeString();
            spnDays1.InnerHtml = Resources.ZENVAFENWebstrings._527;
            spnReport2.InnerHtml = tbl.getSingleStringValueForKey(29);
            // AddHours(18) gives 18:00 and AddHours(6) gives 06:00 on the same day, so the end
            // value is earlier than the start. Only the clock text is shown and the two are never
            // compared, so the result reads "18:00 - 06:00", an evening-to-morning window.
            spnTime2.InnerHtml = DateTime.Now.Date.AddHours(18).ToShortTimeString() + " - " + DateTime.Now.Date.AddHours(6).ToShortTimeString();
            spnDays2.InnerHtml = Resources.ZENVAFENWebstrings._528;
            // Messages 5 to 10 follow the two report blocks in order, using resources _529 through
            // _534.
            spnMessage5.InnerHtml = Resources.ZENVAFENWebstrings._529;
            spnMessage6.InnerHtml = Resources.ZENVAFENWebstrings._530;
            spnMessage7.InnerHtml = Resources.ZENVAFENWebstrings._531;
            spnMessage8.InnerHtml = Resources.ZENVAFENWebstrings._532;
            spnMessage9.InnerHtml = Resources.ZENVAFENWebstrings._533;
            spnMessage10.InnerHtml = Resources.ZENVAFENWebstrings._534;
        }
        #endregion

        #region Web Form Designer generated code
        /// <summary>
        /// DebuggerStepThrough makes the debugger step over this method; the body is empty, so
        /// calling it from Page_Init has no effect at run time.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }
        #endregion

        #region Designer Fields
        /// <summary>
        /// Each designer property wraps one private field. The getter returns the field as is, so
        /// it is null until the page assigns the control. The setter is marked Synchronized, which
        /// for an instance member means each assignment locks on the page object.
        /// </summary>
        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl titlePage
        {
            get
            {
                return _titlePage;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _titlePage = value;
            }
        }
        /// <summary>
        /// AccessedThroughProperty is metadata naming the property that wraps this field; it does
        /// not change how the field is read or written here.
        /// </summary>
        [System.Runtime.CompilerServices.AccessedThroughProperty("titlePage")]
        private System.Web.UI.HtmlControls.HtmlGenericControl _titlePage;

        /// <summary>
        /// Receives the same string as titlePage in SetUpFormLanguage.
        /// </summary>
        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnHelpReportMode
        {
            get
            {
                return _spnHelpReportMode;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _spnHelpReportMode = value;
            }
        }
        [System.Runtime.CompilerServices.AccessedThroughProperty("spnHelpReportMode")]
        private System.Web.UI.HtmlControls.HtmlGenericControl _spnHelpReportMode;

        /// <summary>
        /// spnMessage1 to spnMessage4 hold resources _523 to _526, written before the report
        /// blocks.
        /// </summary>
        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnMessage1
        {
            get
            {
                return _spnMessage1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _spnMessage1 = value;
            }
        }
        [System.Runtime.CompilerServices.AccessedThroughProperty("spnMessage1")]
        private System.Web.UI.HtmlControls.HtmlGenericControl _spnMessage1;

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnMessage2
        {
            get
            {
                return _spnMessage2;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _spnMessage2 = value;
            }
        }
        [System.Runtime.CompilerServices.AccessedThroughProperty("spnMessage2")]
        private System.Web.UI.HtmlControls.HtmlGenericControl _spnMessage2;

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnMessage3
        {
            get
            {
                return _spnMessage3;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _spnMessage3 = value;
            }
        }
        [System.Runtime.CompilerServices.AccessedThroughProperty("spnMessage3")]
        private System.Web.UI.HtmlControls.HtmlGenericControl _spnMessage3;

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnMessage4
        {
            get
            {
                return _spnMessage4;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _spnMessage4 = value;
            }
        }
        [System.Runtime.CompilerServices.AccessedThroughProperty("spnMessage4")]
        private System.Web.UI.HtmlControls.HtmlGenericControl _spnMessage4;

        /// <summary>
        /// Holds the name read from the ReportNames table with key 23.
        /// </summary>
        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnReport1
        {
            get
            {
                return _spnReport1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _spnReport1 = value;
            }
        }
        [System.Runtime.CompilerServices.AccessedThroughProperty("spnReport1")]
        private System.Web.UI.HtmlControls.HtmlGenericControl _spnReport1;

        /// <summary>
        /// Holds the formatted 08:00 to 16:00 range computed in SetUpFormLanguage.
        /// </summary>
        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnTime1
        {
            get
            {
                return _spnTime1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _spnTime1 = value;
            }
        }
        [System.Runtime.CompilerServices.AccessedThroughProperty("spnTime1")]
        private System.Web.UI.HtmlControls.HtmlGenericControl _spnTime1;

        /// <summary>
        /// Holds resource _527, shown beside the first report's time range.
        /// </summary>
        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnDays1
        {
            get
            {
                return _spnDays1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _spnDays1 = value;
            }
        }
        [System.Runtime.CompilerServices.AccessedThroughProperty("spnDays1")]
        private System.Web.UI.HtmlControls.HtmlGenericControl _spnDays1;

        /// <summary>
        /// Holds the name read from the ReportNames table with key 29.
        /// </summary>
        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnReport2
        {
            get
            {
                return _spnReport2;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _spnReport2 = value;
            }
        }
        [System.Runtime.CompilerServices.AccessedThroughProperty("spnReport2")]
        private System.Web.UI.HtmlControls.HtmlGenericControl _spnReport2;

        /// <summary>
        /// Holds the formatted 18:00 to 06:00 range, whose end time is earlier in the day than its
        /// start.
        /// </summary>
        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnTime2
        {
            get
            {
                return _spnTime2;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _spnTime2 = value;
            }
        }
        [System.Runtime.CompilerServices.AccessedThroughProperty("spnTime2")]
        private System.Web.UI.HtmlControls.HtmlGenericControl _spnTime2;

        /// <summary>
        /// Holds resource _528, shown beside the second report's time range.
        /// </summary>
        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnDays2
        {
            get
            {
                return _spnDays2;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _spnDays2 = value;
            }
        }
        [System.Runtime.CompilerServices.AccessedThroughProperty("spnDays2")]
        private System.Web.UI.HtmlControls.HtmlGenericControl _spnDays2;

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnMessage5
        {
            get
            {
                return _spnMessage5;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _spnMessage5 = value;
            }
        }
        [System.Runtime.CompilerServices.AccessedThroughProperty("spnMessage5")]
        private System.Web.UI.HtmlControls.HtmlGenericControl _spnMessage5;

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnMessage6
        {
            get
            {
                return _spnMessage6;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _spnMessage6 = value;
            }
        }
        [System.Runtime.CompilerServices.AccessedThroughProperty("spnMessage6")]
        private System.Web.UI.HtmlControls.HtmlGenericControl _spnMessage6;

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnMessage7
        {
            get
            {
                return _spnMessage7;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _spnMessage7 = value;
            }
        }
        [System.Runtime.CompilerServices.AccessedThroughProperty("spnMessage7")]
        private System.Web.UI.HtmlControls.HtmlGenericControl _spnMessage7;

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnMessage8
        {
            get
            {
                return _spnMessage8;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _spnMessage8 = value;
            }
        }
        [System.Runtime.CompilerServices.AccessedThroughProperty("spnMessage8")]
        private System.Web.UI.HtmlControls.HtmlGenericControl _spnMessage8;

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnMessage9
        {
            get
            {
                return _spnMessage9;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _spnMessage9 = value;
            }
        }
        [System.Runtime.CompilerServices.AccessedThroughProperty("spnMessage9")]
        private System.Web.UI.HtmlControls.HtmlGenericControl _spnMessage9;

        /// <summary>
        /// spnMessage10 is the last element SetUpFormLanguage writes, taking resource _534.
        /// </summary>
        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnMessage10
        {
            get
            {
                return _spnMessage10;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _spnMessage10 = value;
            }
        }
        [System.Runtime.CompilerServices.AccessedThroughProperty("spnMessage10")]
        private System.Web.UI.HtmlControls.HtmlGenericControl _spnMessage10;

        /// <summary>
        /// Wraps the page's server-side form element with the same getter and synchronized setter
        /// pattern as the text elements.
        /// </summary>
        protected virtual System.Web.UI.HtmlControls.HtmlForm Form1
        {
            get
            {
                return _Form1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Form1 = value;
            }
        }
        [System.Runtime.CompilerServices.AccessedThroughProperty("Form1")]
        private System.Web.UI.HtmlControls.HtmlForm _Form1;

        #endregion
    }
}
