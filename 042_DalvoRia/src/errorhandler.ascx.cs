/*
 * Shows the details of an exception that was saved in session under "LastError". On the first load
 * of a request (not a postback), Page_Load reads that exception and fills the label spans with
 * localized text. If an exception is present, it fills the request path and, depending on a site
 * setting, either the message and stack trace cells or a notice row. It then passes the exception
 * to Utility.ProcessException and sets a status label to a success or failure string. Finally it
 * clears the session entry and the server error, so a later load finds no exception, and shows
 * either the error rows or the no-error row.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace DalvoRia
{
    public class errorhandler1 : UserControl
    {
        /// <summary>
        /// Each underscored field backs the protected virtual property named in its attribute, and
        /// the rest of the class reaches the controls only through those properties.
        /// </summary>
        [AccessedThroughProperty("spnErrorTitle")]
        private HtmlGenericControl _spnErrorTitle;
        [AccessedThroughProperty("spnErrorPath")]
        private HtmlGenericControl _spnErrorPath;
        [AccessedThroughProperty("cellErrorpath")]
        private HtmlTableCell _cellErrorpath;
        [AccessedThroughProperty("spnErrorMessage")]
        private HtmlGenericControl _spnErrorMessage;
        [AccessedThroughProperty("cellErrorMessage")]
        private HtmlTableCell _cellErrorMessage;
        [AccessedThroughProperty("rowErrorMessage")]
        private HtmlTableRow _rowErrorMessage;
        [AccessedThroughProperty("spnStackTrace")]
        private HtmlGenericControl _spnStackTrace;
        [AccessedThroughProperty("cellStackTrace")]
        private HtmlTableCell _cellStackTrace;
        [AccessedThroughProperty("rowStackTrace")]
        private HtmlTableRow _rowStackTrace;
        [AccessedThroughProperty("spnNoErrorShown")]
        private HtmlGenericControl _spnNoErrorShown;
        [AccessedThroughProperty("rowErrorNotShown")]
        private HtmlTableRow _rowErrorNotShown;
        [AccessedThroughProperty("spnEventLog")]
        private HtmlGenericControl _spnEventLog;
        [AccessedThroughProperty("spnContact")]
        private HtmlGenericControl _spnContact;
        [AccessedThroughProperty("rowValidError")]
        private HtmlTableRow _rowValidError;
        [AccessedThroughProperty("spnNoValidError")]
        private HtmlGenericControl _spnNoValidError;
        [AccessedThroughProperty("rowNoError")]
        private HtmlTableRow _rowNoError;
        /// <summary>
        /// Holds the exception read from session in Page_Load and is null when none was stored;
        /// getErrorMessge and getStackTrace dereference it, so they may run only after Page_Load
        /// has checked it for null.
        /// </summary>
        private Exception m_WebException;

        /// <summary>
        /// Init fires before Load in the control lifecycle, so InitializeComponent always runs
        /// before Page_Load.
        /// </summary>
        public errorhandler1()
        {
            Load += Page_Load;
            Init += Page_Init;
        }
        protected virtual HtmlGenericControl spnErrorTitle
        {
            get { return _spnErrorTitle; }
            // The synchronized setter locks on the instance while storing the control; the getter
            // takes no lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _spnErrorTitle = value; }
        }
        protected virtual HtmlGenericControl spnErrorPath
        {
            get { return _spnErrorPath; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _spnErrorPath = value; }
        }
        protected virtual HtmlTableCell cellErrorpath
        {
            get { return _cellErrorpath; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _cellErrorpath = value; }
        }
        protected virtual HtmlGenericControl spnErrorMessage
        {
            get { return _spnErrorMessage; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _spnErrorMessage = value; }
        }
        protected virtual HtmlTableCell cellErrorMessage
        {
            get { return _cellErrorMessage; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _cellErrorMessage = value; }
        }
        protected virtual HtmlTableRow rowErrorMessage
        {
            get { return _rowErrorMessage; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _rowErrorMessage = value; }
        }
        protected virtual HtmlGenericControl spnStackTrace
        {
            get { return _spnStackTrace; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _spnStackTrace = value; }
        }
        protected virtual HtmlTableCell cellStackTrace
        {
            get { return _cellStackTrace; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _cellStackTrace = value; }
        }
        protected virtual HtmlTableRow rowStackTrace
        {
            get { return _rowStackTrace; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _rowStackTrace = value; }
        }
        protected virtual HtmlGenericControl spnNoErrorShown
        {
            get { return _spnNoErrorShown; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _spnNoErrorShown = value; }
        }
        protected virtual HtmlTableRow rowErrorNotShown
        {
            get { return _rowErrorNotShown; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _rowErrorNotShown = value; }
        }
        protected virtual HtmlGenericControl spnEventLog
        {
            get { return _spnEventLog; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _spnEventLog = value; }
        }
        protected virtual HtmlGenericControl spnContact
        {
            get { return _spnContact; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _spnContact = value; }
        }
        protected virtual HtmlTableRow rowValidError
        {
            get { return _rowValidError; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _rowValidError = value; }
        }
        protected virtual HtmlGenericControl spnNoValidError
        {
            get { return _spnNoValidError; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _spnNoValidError = value; }
        }
        protected virtual HtmlTableRow rowNoError
        {
            get { return _rowNoError; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _rowNoError = value; }
        }
        /// <summary>
        /// The cast throws InvalidCastException if Context.Profile is not a DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        /// <summary>
        /// The cast throws InvalidCastException if the running application object is not an
        /// ASP.global_asax.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }

        private void Page_Init(object sender, EventArgs e)
        {
            //CODEGEN: This method call is required by the Web Form Designer
            //Do not modify it using the code editor.
            InitializeComponent();
        }

        /// <summary>
        /// On a postback none of these steps run, so the session entry is neither read nor cleared.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            // Ignore Post-Back Calls
            if (!IsPostBack)
            {
                // Get Last Exception
                m_WebException = (Exception)Session["LastError"];

                // Setup Page Language
                SetUpFormLanguage();

                // Process Any Errors
                if (m_WebException != null)
                {
                    // This call sits outside the try, so an exception thrown while filling the
                    // cells is not caught here and leaves "LastError" in session.
                    SetErrorPropertiesToPage();
                    try
                    {
                        // The success text (resource 357) is written before processing and is
                        // replaced by resource 358 only if ProcessException throws, so the label
                        // reports whether processing completed.
                        spnEventLog.InnerHtml = ResourceHelper.getResString(357, new string[0]);
                        // Process The Exception
                        Utility.ProcessException(m_WebException);
                    }
                    catch (Exception ex)
                    {
                        spnEventLog.InnerHtml = ResourceHelper.getResString(358, new string[0]);
                    }
                    // ******** Clean up Any Saved Session Data ********
                    Session["LastError"] = null;
                    // The catch swallows processing failures, so the session entry and the server
                    // error are cleared in both outcomes.
                    Server.ClearError();
                }
                // Set visibility
                rowValidError.Visible = m_WebException != null;
                // The no-error row is the inverse of the valid-error row, so exactly one of the
                // two is visible.
                rowNoError.Visible = !rowValidError.Visible;
            }
        }

        /// <summary>
        /// The labels are filled before the null check, so they get their localized text on every
        /// first load, even when no exception is shown.
        /// </summary>
        public void SetUpFormLanguage()
        {
            spnErrorTitle.InnerHtml = Resources.ZENVAFENWebstrings._89;
            spnErrorPath.InnerHtml = Resources.ZENVAFENWebstrings._90;
            spnErrorMessage.InnerHtml = Resources.ZENVAFENWebstrings._91;
            spnContact.InnerHtml = Resources.ZENVAFENWebstrings._238;
            spnStackTrace.InnerHtml = Resources.ZENVAFENWebstrings._356;
            spnNoValidError.InnerHtml = Resources.ZENVAFENWebstrings._456;
            spnNoErrorShown.InnerHtml = Resources.ZENVAFENWebstrings._1349;
        }

        private void SetErrorPropertiesToPage()
        {
            // With the setting on, the message and trace go into InnerText, which HTML-encodes
            // them, and the notice row is hidden; the trace and message rows keep whatever
            // visibility the markup gives them. With it off, those rows are hidden and the notice
            // row is shown instead.
            if (SiteConfig.ShowStackTraceInBrowser())
            {
                cellStackTrace.InnerText = getStackTrace();
                cellErrorMessage.InnerText = getErrorMessge();
                rowErrorNotShown.Visible = false;
            }
            else
            {
                rowStackTrace.Visible = false;
                rowErrorMessage.Visible = false;
                rowErrorNotShown.Visible = true;
            }

            // The path cell is filled whichever way the setting points.
            cellErrorpath.InnerText = getErrorPath();
        }

        /// <summary>
        /// Exception.ToString returns the type, message, any inner exceptions and the stack trace.
        /// The message cell therefore repeats the trace as well. Message is the fallback if
        /// ToString throws.
        /// </summary>
        private string getErrorMessge()
        {
            string strErrorMessage;
            try
            {
                strErrorMessage = m_WebException.ToString();
            }
            catch (Exception ex)
            {
                strErrorMessage = m_WebException.Message;
            }
            return strErrorMessage;
        }

        /// <summary>
        /// StackTrace is null for an exception object that was never thrown.
        /// </summary>
        private string getStackTrace()
        {
            string strStackTrace;
            try
            {
                strStackTrace = m_WebException.StackTrace;
            }
            catch (Exception ex)
            {
                strStackTrace = m_WebException.StackTrace;
            }
            return strStackTrace;
        }

        /// <summary>
        /// Request.FilePath is the virtual path of the current request, without the query string or
        /// any extra path info.
        /// </summary>
        private string getErrorPath()
        {
            string strFilePath = Request.FilePath;
            return strFilePath;
        }
    }
}
