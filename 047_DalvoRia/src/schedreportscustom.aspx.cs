/*
 * Lists the custom reports the current security role may use and sends the user on to schedule the
 * one they pick. On first load it checks the custom-report license, validates the schedule, sets
 * the localized labels and binds the sorted report list. An empty list also redirects to access
 * denied. The button click passes the chosen report's numeric identifier and URL-encoded name in
 * the query string.
 */
namespace DalvoRia
{
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using ASP;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using jaltaRen.Framework.Common;
    using jaltaRen.Lookup;

    public partial class schedreportscustom : BaseSecurityAccessReporting, IRequiresSessionState
    {
        private Button _btnRunReport;

        public schedreportscustom()
        {
            Load += new EventHandler(Page_Load);
            Init += new EventHandler(Page_Init);
        }

        protected virtual Button btnRunReport
        {
            get { return _btnRunReport; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The setter detaches this handler from the old button before wiring the new one,
                // so a replaced button stops raising the click handler.
                EventHandler handler = new EventHandler(btnRunReport_Click);
                if (_btnRunReport != null)
                {
                    _btnRunReport.Click -= handler;
                }
                _btnRunReport = value;
                if (_btnRunReport != null)
                {
                    _btnRunReport.Click += handler;
                }
            }
        }

        protected DefaultProfile Profile
        {
            get { return (DefaultProfile)Context.Profile; }
        }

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
            InitializeComponent();
        }

        private void Page_Load(object sender, EventArgs e)
        {
            if (!LicenseHelper.IsLicensedForCustomReports())
            {
                // The single-argument redirect ends the response here, so an unlicensed user never
                // reaches the schedule check or list binding.
                Response.Redirect("/ZENVAFENWeb/webforms/accessdenied.aspx");
            }

            // Labels and the report list are filled only on the first request, not on postbacks
            // such as the button click.
            if (!IsPostBack)
            {
                ScheduledReportsHelper.CheckValidSchedule();
                SetUpFormLanguage();
            }
        }

        public void SetUpFormLanguage()
        {
            Page.Title = Resources.ZENVAFENWebstrings._402;
            spnReportType.InnerHtml = Resources.ZENVAFENWebstrings._279;
            spnMessage1.InnerHtml = Resources.ZENVAFENWebstrings._323;
            btnRunReport.Text = Resources.ZENVAFENWebstrings._324;
            BindReports();
            pageheader.SetActiveScheduleNameToPageHeader(pageheader);
        }

        private void BindReports()
        {
            DataTable dt = global::jaltaRen.Security.Utility.GetReportsForGroupClassifierForRole(SiteConfig.getConnectionString(), ReportGroupClassifier.CustomReports, LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key, NodeFamilies.Reporting);
            DataView dv = new DataView(dt);
            // Sorting on the display-text column orders the list by the names users see.
            dv.Sort = cboReportType.DataTextField;
            cboReportType.DataSource = dv;
            cboReportType.DataBind();

            if (cboReportType.Items.Count == 0)
            {
                // Passing false keeps the response running, so the caller still goes on to set the
                // page header after this redirect.
                Response.Redirect("/ZENVAFENWeb/webforms/accessdenied.aspx", false);
            }
        }

        private void btnRunReport_Click(object sender, EventArgs e)
        {
            // The item value is parsed as an integer and cast to the enum; a value of "12" becomes
            // FKReport=12 in the redirect.
            ReportIndentifiers reportIndentifier = (ReportIndentifiers)Conversions.ToInteger(cboReportType.SelectedItem.Value);
            // The report name is URL-encoded so spaces or ampersands in it cannot break the query
            // string.
            Response.Redirect("/ZENVAFENWeb/webforms/scheduledreports/schedreportsaddcustom.aspx?FKReport=" + Conversions.ToString((int)reportIndentifier) + "&Title=" + HttpUtility.UrlEncode(cboReportType.SelectedItem.Text));
        }
    }
}
