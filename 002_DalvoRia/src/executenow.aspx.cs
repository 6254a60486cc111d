/*
 * Web Forms page that runs the session's active report schedule at once for a user-chosen start
 * and end date. The constructor hooks Init and Load. The first load checks the active schedule and
 * fills every label from localized resources. On postback, the server validator rejects a start
 * date later than the end date and builds an alert script as its error message. The Execute click
 * handler loads the schedule by the session's schedule ID and runs it only when the page is valid.
 * The status message is hidden on each load and shown again after a click.
 */
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Configuration.BusinessObjects;
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.SessionState;

namespace DalvoRia
{
    /// <summary>
    /// Allows user to manually execute a schedule and specify what
    /// time periods to use when it becomes due for execution
    /// </summary>
    public class executenow : BaseSecurityAccessReporting, IRequiresSessionState
    {

        #region Page Controls

        protected HtmlGenericControl divMessage1;
        protected HtmlGenericControl divStartDate;
        protected global::DualModeDateSelector DualModeDateSelectorStart;
        protected HtmlGenericControl divEndDate;
        protected global::DualModeDateSelector DualModeDateSelectorEnd;
        private Button _cmdExecute;
        protected HtmlGenericControl divStatusMessage;
        private CustomValidator _customValidateAllServer;
        protected TextBox txtHidden;
        protected usercontrols_ScheduledFooterUC ucFooter;

        protected virtual Button cmdExecute
        {
            get
            {
                return _cmdExecute;
            }
            set
            {
                // Detaching the handler from the old button and attaching it to the new one keeps
                // exactly one Click subscription per assignment. Removal works because delegates
                // to the same instance method compare equal.
                EventHandler handler = new EventHandler(cmdExecute_Click);
                if (_cmdExecute != null)
                {
                    _cmdExecute.Click -= handler;
                }
                _cmdExecute = value;
                if (_cmdExecute != null)
                {
                    _cmdExecute.Click += handler;
                }
            }
        }

        protected virtual CustomValidator customValidateAllServer
        {
            get
            {
                return _customValidateAllServer;
            }
            set
            {
                // Same pattern as the button: the validation handler moves with the validator, so
                // it is never attached twice.
                ServerValidateEventHandler handler = new ServerValidateEventHandler(customValidateDates_ServerValidate);
                if (_customValidateAllServer != null)
                {
                    _customValidateAllServer.ServerValidate -= handler;
                }
                _customValidateAllServer = value;
                if (_customValidateAllServer != null)
                {
                    _customValidateAllServer.ServerValidate += handler;
                }
            }
        }

        public new global::DalvoRia.MasterPage Master
        {
            get
            {
                // The cast throws InvalidCastException if the page runs under a master page of
                // another type.
                return (global::DalvoRia.MasterPage)base.Master;
            }
        }

        #endregion

        public executenow()
        {
            // Init and Load handlers are attached here explicitly rather than matched by method
            // name.
            this.Init += new EventHandler(Page_Init);
            this.Load += new EventHandler(Page_Load);
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
        }

        #region Page Events

        /// <summary>
        /// Handles the Init event of the Page control
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data</param>
        private void Page_Init(object sender, System.EventArgs e)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles the Load event of the Page control
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data</param>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Schedule check and text setup run only on the first request, not on postbacks.
            if (!IsPostBack)
            {
                ScheduledReportsHelper.CheckValidSchedule();
                SetUpFormLanguage();
            }

            // Load runs before postback event handlers, so the Execute click handler can still
            // turn this back on in the same request.
            divStatusMessage.Visible = false;
        }

        #endregion

        #region Form Setup

        /// <summary>
        /// Sets up the form with it's appropriate language text.
        /// </summary>
        public void SetUpFormLanguage()
        {
            Page.Title = Resources.ZENVAFENWebstrings._420;
            divStartDate.InnerHtml = Resources.ZENVAFENWebstrings._280;
            divEndDate.InnerHtml = Resources.ZENVAFENWebstrings._281;
            cmdExecute.Text = Resources.ZENVAFENWebstrings._80;
            divMessage1.InnerHtml = Resources.ZENVAFENWebstrings._422;
            divStatusMessage.InnerText = Resources.ZENVAFENWebstrings._423;

            // Set up the bar footer controls
            this.Master.RightHandText = ClientCodeHelper.HTMLBold(ResourceHelper.getResString(381)) + "&nbsp;" + ScheduledReportsHelper.getSessionActiveScheduleName();

            // Headings
            this.Master.PageheaderControlSectionName = Resources.ZENVAFENWebstrings._420;
            this.Master.PageheaderControlTitle = Resources.ZENVAFENWebstrings._359;

        }

        #endregion

        #region Validators

        /// <summary>
        /// Custom validator validating that the dates specified for the particular
        /// schedule are valid
        /// </summary>
        /// <param name="source">The source of the event</param>
        /// <param name="args">The <see cref="System.Web.UI.WebControls.ServerValidateEventArgs"/> instance containing the event data</param>
        private void customValidateDates_ServerValidate(object source, ServerValidateEventArgs args)
        {

            bool isValid = true;
            string isInvalidErrorMessage;
            StringBuilder valMessage = new StringBuilder();

            isInvalidErrorMessage = ResourceHelper.getResString(313);

            // The error message is a script block showing an alert: a header line, then one "- "
            // line per failed check, each ending in an escaped \n so the JavaScript string holds a
            // real newline.
            valMessage.Append("<SCRIPT>alert('");
            valMessage.Append(ResourceHelper.getResString(241));
            valMessage.Append("\\n");

            // Only the date parts are compared, so times are ignored. A start one day after the
            // end gives 1 and is invalid; equal dates give 0 and pass.
            if (DateTime.Compare(DualModeDateSelectorStart.SelectedDate.Date, DualModeDateSelectorEnd.SelectedDate.Date) == 1)
            {
                isValid = false;
                valMessage.Append("- ");
                valMessage.Append(isInvalidErrorMessage);
                valMessage.Append("\\n");
            }

            valMessage.Append("')</SCRIPT>");
            // The message is assigned even when valid; the validator only displays it when IsValid
            // is false.
            customValidateAllServer.ErrorMessage = valMessage.ToString();
            args.IsValid = isValid;
        }

        #endregion

        #region Events

        private void cmdExecute_Click(object sender, EventArgs e)
        {
            // IsValid is false when the date validator rejected the range, and then no schedule is
            // run.
            if (Page.IsValid)
            {
                // Uses the same session schedule ID that was checked on first load.
                ReportSchedule selectedSchedule = Entity<ReportSchedule>.GetByID(ScheduledReportsHelper.getSessionActiveScheduleID());
                // The full SelectedDate values, including any time part, are passed to the
                // schedule.
                selectedSchedule.ExecuteScheduleNow(DualModeDateSelectorStart.SelectedDate, DualModeDateSelectorEnd.SelectedDate);
            }

            // The status message is shown after every click, whether or not the schedule was
            // executed.
            divStatusMessage.Visible = true;
        }

        #endregion

    }
}
