// The controls that cdrreports.ascx declares and CDRReports' code uses.
namespace DalvoRia
{
    public partial class CDRReports
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden submitBox;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor aParameters;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor aFilters;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tabFilters;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor aDistribution;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tabDistribution;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnReportType;
        protected global::System.Web.UI.WebControls.DropDownList cboDeviceType;
        protected global::System.Web.UI.WebControls.CheckBox chkSelectAll;
        protected global::System.Web.UI.WebControls.CheckBox chkOneForEachMediaServer;
        protected global::System.Web.UI.WebControls.GridView gridDevice;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnStartDate;
        protected global::DualModeDateSelector DualModeDateSelectorStart;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnEndDate;
        protected global::DualModeDateSelector DualModeDateSelectorEnd;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl calendar;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnStartHour;
        protected global::System.Web.UI.WebControls.DropDownList cboStartInterval;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnEndHour;
        protected global::System.Web.UI.WebControls.DropDownList cboEndInterval;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnOutputLanguage;
        protected global::System.Web.UI.WebControls.DropDownList cboOutputLanguage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnRenderType;
        protected global::System.Web.UI.WebControls.RadioButtonList rdoRenderTypes;
        protected global::usercontrols_CDRFilters filter;
        protected global::DalvoRia.ReportDistributionSettings ucMailDistribution;
        protected global::DalvoRia.usercontrols_ScheduledFooterUC schedreportsfooter;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit btnSubmit;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton btnReset;
        protected global::System.Web.UI.WebControls.CompareValidator compareValidateIntervals;
        protected global::System.Web.UI.WebControls.CustomValidator customValidateAllServer;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    }
}
