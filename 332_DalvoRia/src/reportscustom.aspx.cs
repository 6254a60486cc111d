/*
 * Web Forms page that lists the custom reports the current security role may run and sends the
 * user to a report viewer page for the one chosen. Each request first checks the custom-report
 * license and redirects unlicensed users to an access-denied page. On the first request it sets
 * localized labels and the page header, then binds the dropdown from a report table sorted by its
 * display text. Clicking the run button builds a query string from the selected item's value and
 * text and redirects. The button's property setter is what attaches the click handler, so the
 * button must be assigned through that property.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Microsoft.VisualBasic.CompilerServices;
using jaltaRen.Lookup;
using jaltaRen.Lookup.Translation;
using NodeFamilies = jaltaRen.Lookup.NodeFamilies;
using jaltaRen.Security;
using System.Data;

namespace DalvoRia
{
    public class reportscustom : BaseSecurityAccessReporting, System.Web.SessionState.IRequiresSessionState
    {
        [System.Runtime.CompilerServices.AccessedThroughProperty("spnMessage1")]
        private System.Web.UI.HtmlControls.HtmlGenericControl _spnMessage1;
        [System.Runtime.CompilerServices.AccessedThroughProperty("spnReportType")]
        private System.Web.UI.HtmlControls.HtmlGenericControl _spnReportType;
        [System.Runtime.CompilerServices.AccessedThroughProperty("cboReportType")]
        private System.Web.UI.WebControls.DropDownList _cboReportType;
        [System.Runtime.CompilerServices.AccessedThroughProperty("btnRunReport")]
        private System.Web.UI.WebControls.Button _btnRunReport;

        /// <summary>
        /// Getter creates an empty dictionary on first access and stores it in ViewState, so later
        /// reads return that same instance and it travels with the page's view state across
        /// postbacks.
        /// </summary>
        public Dictionary<int, string> RDLReports
        {
            get
            {
                if (ViewState["CustomRDLReports"] == null)
                    ViewState["CustomRDLReports"] = new Dictionary<int, string>();
                return (Dictionary<int, string>)ViewState["CustomRDLReports"];
            }
            set { ViewState["CustomRDLReports"] = value; }
        }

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

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnReportType
        {
            get
            {
                return _spnReportType;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _spnReportType = value;
            }
        }

        protected virtual System.Web.UI.WebControls.DropDownList cboReportType
        {
            get
            {
                return _cboReportType;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _cboReportType = value;
            }
        }

        protected virtual System.Web.UI.WebControls.Button btnRunReport
        {
            get
            {
                return _btnRunReport;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // The old button is detached before the new one is attached, so reassigning the
                // property neither leaves the previous button calling the handler nor subscribes
                // the handler twice; an equal delegate built from the same method and instance is
                // what -= removes.
                EventHandler handler = new EventHandler(btnRunReport_Click);
                if (_btnRunReport != null)
                    _btnRunReport.Click -= handler;
                _btnRunReport = value;
                if (_btnRunReport != null)
                    _btnRunReport.Click += handler;
            }
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }
        private void Page_Init(object sender, System.EventArgs e)
        {
            //Required by the Web Form Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Init is raised before Load, so the designer initialization runs before the license check
        /// and form setup.
        /// </summary>
        public reportscustom()
        {
            Load += new System.EventHandler(Page_Load);
            Init += new System.EventHandler(Page_Init);
        }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }
    
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        public new MasterPage Master
        {
            get
            {
                return (MasterPage)base.Master;
            }
        }

        private void Page_Load(System.Object sender, System.EventArgs e)
        {
            // Runs on every request, postbacks included; this Response.Redirect overload ends the
            // response, so nothing below it executes for unlicensed users.
            if (!LicenseHelper.IsLicensedForCustomReports())
            {
                Response.Redirect("/ZENVAFENWeb/webforms/accessdenied.aspx");
            }

            // Labels and dropdown items are only set on the first request; postbacks rely on view
            // state to keep them.
            if ((!IsPostBack))
            {
                SetUpFormLanguage();
            }

        }

        public void SetUpFormLanguage()
        {
            // Sets up the form with language, titles, headings
            Page.Title = Resources.ZENVAFENWebstrings._40;
            spnReportType.InnerHtml = Resources.ZENVAFENWebstrings._279;
            spnMessage1.InnerHtml = Resources.ZENVAFENWebstrings._323;
            btnRunReport.Text = Resources.ZENVAFENWebstrings._324;

            //Sets up Page Header
            Master.PageheaderControlSectionName = Resources.ZENVAFENWebstrings._3;  //Reporting
            Master.PageheaderControlTitle = Resources.ZENVAFENWebstrings._40;  //Custom Reports


            // Fills Report drop Down
            BindReports();
        }

        private void BindReports()
        {
            ReportNames EnumerationService = new ReportNames(Utility.GetLookupLanguageEnumForSessionLangCode());
            // Reports of the Custom classifier for the role key held in session, within the
            // BusinessUnit node family.
            var reports = jaltaRen.Security.Utility.GetReportsForGroupClassifierForRole(SiteConfig.getConnectionString(), ReportGroupClassifier.Custom, LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key,
           NodeFamilies.BusinessUnit);
            DataView dv = new DataView(reports);
            // Sorting on the dropdown's DataTextField orders the list by the text users see, so
            // that field must name a column of the returned table.
            dv.Sort = cboReportType.DataTextField;
            cboReportType.DataSource = dv;
            cboReportType.DataBind();

            // A role with no custom reports is turned away; passing false lets the page finish its
            // lifecycle instead of ending the response at once.
            if (cboReportType.Items.Count == 0)
            {
                Response.Redirect("/ZENVAFENWeb/webforms/accessdenied.aspx", false);
            }
        }

        private void btnRunReport_Click(System.Object sender, System.EventArgs e)
        {

            // The selected value is parsed to an integer and cast to the enum, then cast back to
            // int for the URL, so a value of "12" gives FKReport=12.
            var ReportID = (ReportIndentifiers)Conversions.ToInteger(cboReportType.SelectedItem.Value);
            String Url = "/ZENVAFENWeb";
            // The page and section title keys 40 and 3 match the resources used for this page's
            // own header; the report name is URL-encoded, so "Sales & Costs" becomes
            // "Sales+%26+Costs" and cannot split the query string.
            Url = Url + "/webforms/reporting/customrdl.aspx?pageTitleKey=40&sectionTitleKey=3&FKReport=" + Conversions.ToString((int)ReportID) + "&Title=" + HttpUtility.UrlEncode(cboReportType.SelectedItem.Text) + "";
            Response.Redirect(Url);
        }

    }
}
