/*
 * Runs the flexible-report request form: the user picks one of their own or a shared report
 * definition, chooses devices, dates, time intervals, period interval, weekdays, report mode and
 * output type, and the form saves one or more report requests. On the first request Page_Load
 * fills the lists, restores saved choices from cookies and calls
 * SetupDeviceOptionsForSelectedReport, which reads the selected report's RDL file and enables only
 * the inputs that file supports. Those enabled flags later decide which parameters
 * GetCurrentReportParameters emits, so the two methods must stay in step. Device types, the RDL
 * path and the on-demand flag live in ViewState between postbacks. On submit,
 * btnSubmit_ServerClick checks the validators and the device selection, then either saves
 * on-demand requests through SubmitReport or a scheduled entry through SubmitScheduled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Reporting;

namespace DalvoRia {
    
    
    public class FlexibleReports : System.Web.UI.UserControl {
        
        /// <summary>
        /// Backing fields for the controls declared in the markup. Each is read and written only
        /// through the matching virtual property below, and those setters re-attach any event
        /// handler when the control is assigned.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlInputHidden _submitBox;
        private global::System.Web.UI.HtmlControls.HtmlInputHidden _checkboxarray;
        private global::System.Web.UI.HtmlControls.HtmlInputHidden _lastelem;
        private global::System.Web.UI.HtmlControls.HtmlAnchor _aParameters;
        private global::System.Web.UI.HtmlControls.HtmlAnchor _aDistribution;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _tabDistribution;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnReportType;
        private global::System.Web.UI.WebControls.DropDownList _cboReportType;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnDeviceTypeName;
        private DalvoRia.usercontrols_FlexGridDeviceSelection _ucDevices;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnStartDate;
        private global::DualModeDateSelector _DualModeDateSelectorStart;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _calendarStart;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnEndDate;
        private global::DualModeDateSelector _DualModeDateSelectorEnd;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _calendarEnd;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _calendar;
        private global::System.Web.UI.WebControls.CheckBox _chkPerDay;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _rowPerDay;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnStartHour;
        private global::System.Web.UI.WebControls.DropDownList _cboStartInterval;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnEndHour;
        private global::System.Web.UI.WebControls.DropDownList _cboEndInterval;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnPeriodInterval;
        private global::System.Web.UI.WebControls.RadioButtonList _rdoReportPeriodInteval;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnDaysToInclude;
        private global::System.Web.UI.WebControls.CheckBoxList _listChkDays;
        private global::System.Web.UI.WebControls.HyperLink _lnkReportMode;
        private global::System.Web.UI.WebControls.RadioButton _rdoDefault;
        private global::System.Web.UI.WebControls.RadioButton _rdoOverMidnight;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnRenderType;
        private global::System.Web.UI.WebControls.RadioButtonList _rdoRenderTypes;
        private DalvoRia.ReportDistributionSettings _ucMailDistribution;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _distribution;
        private DalvoRia.usercontrols_ScheduledFooterUC _schedreportsfooter;
        private global::System.Web.UI.HtmlControls.HtmlInputSubmit _btnSubmit;
        private global::System.Web.UI.HtmlControls.HtmlInputReset _btnReset;
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _submitBtns;
        private DalvoRia.PFCheckBoxListValidator _ucValWeekdays;
        private global::System.Web.UI.WebControls.CompareValidator _compareValidateIntervals;
        private global::System.Web.UI.WebControls.CustomValidator _customValidateAllServer;
        private global::System.Web.UI.WebControls.ValidationSummary _ValidationSummary1;
        
        public const string CHECKED_ITEMS = "CHECKED_ITEMS";
        
        /// <summary>
        /// Collects server-side error text for customValidateDates_ServerValidate. The constructor
        /// creates it, so every instance of this control starts with an empty message.
        /// </summary>
        protected DalvoRia.PFServerSideValidator MyServerValidator;
        
        /// <summary>
        /// Plain field, not kept in ViewState, so its value lasts only for one request; the
        /// constructor resets it to false.
        /// </summary>
        private bool m_SupressEarliestReportDate;
        
        /// <summary>
        /// Hooks Page_Load to the Load event, because nothing else in this class wires it.
        /// </summary>
        public FlexibleReports() {
            this.Load += new System.EventHandler(this.Page_Load);
            this.MyServerValidator = new DalvoRia.PFServerSideValidator();
            this.m_SupressEarliestReportDate = false;
        }
        
        /// <summary>
        /// submitBox control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlInputHidden submitBox {
            get {
                return this._submitBox;
            }
            set {
                this._submitBox = value;
            }
        }
        
        /// <summary>
        /// checkboxarray control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlInputHidden checkboxarray {
            get {
                return this._checkboxarray;
            }
            set {
                this._checkboxarray = value;
            }
        }
        
        /// <summary>
        /// lastelem control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlInputHidden lastelem {
            get {
                return this._lastelem;
            }
            set {
                this._lastelem = value;
            }
        }
        
        /// <summary>
        /// aParameters control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlAnchor aParameters {
            get {
                return this._aParameters;
            }
            set {
                this._aParameters = value;
            }
        }
        
        /// <summary>
        /// aDistribution control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlAnchor aDistribution {
            get {
                return this._aDistribution;
            }
            set {
                this._aDistribution = value;
            }
        }
        
        /// <summary>
        /// tabDistribution control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl tabDistribution {
            get {
                return this._tabDistribution;
            }
            set {
                this._tabDistribution = value;
            }
        }
        
        /// <summary>
        /// spnReportType control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnReportType {
            get {
                return this._spnReportType;
            }
            set {
                this._spnReportType = value;
            }
        }
        
        /// <summary>
        /// cboReportType control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.DropDownList cboReportType {
            get {
                return this._cboReportType;
            }
            set {
                // Detaches the handler from the old list before attaching it to the new one, so
                // the selection-change handler stays subscribed only to the current control and is
                // never added twice when the property is set again.
                if ((this._cboReportType != null)) {
                    this._cboReportType.SelectedIndexChanged -= new System.EventHandler(this.cboReportType_SelectedIndexChanged);
                }
                this._cboReportType = value;
                if ((this._cboReportType != null)) {
                    this._cboReportType.SelectedIndexChanged += new System.EventHandler(this.cboReportType_SelectedIndexChanged);
                }
            }
        }
        
        /// <summary>
        /// spnDeviceTypeName control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnDeviceTypeName {
            get {
                return this._spnDeviceTypeName;
            }
            set {
                this._spnDeviceTypeName = value;
            }
        }
        
        /// <summary>
        /// ucDevices control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual DalvoRia.usercontrols_FlexGridDeviceSelection ucDevices {
            get {
                return this._ucDevices;
            }
            set {
                this._ucDevices = value;
            }
        }
        
        /// <summary>
        /// spnStartDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnStartDate {
            get {
                return this._spnStartDate;
            }
            set {
                this._spnStartDate = value;
            }
        }
        
        /// <summary>
        /// DualModeDateSelectorStart control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::DualModeDateSelector DualModeDateSelectorStart {
            get {
                return this._DualModeDateSelectorStart;
            }
            set {
                this._DualModeDateSelectorStart = value;
            }
        }
        
        /// <summary>
        /// calendarStart control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl calendarStart {
            get {
                return this._calendarStart;
            }
            set {
                this._calendarStart = value;
            }
        }
        
        /// <summary>
        /// spnEndDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnEndDate {
            get {
                return this._spnEndDate;
            }
            set {
                this._spnEndDate = value;
            }
        }
        
        /// <summary>
        /// DualModeDateSelectorEnd control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::DualModeDateSelector DualModeDateSelectorEnd {
            get {
                return this._DualModeDateSelectorEnd;
            }
            set {
                this._DualModeDateSelectorEnd = value;
            }
        }
        
        /// <summary>
        /// calendarEnd control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl calendarEnd {
            get {
                return this._calendarEnd;
            }
            set {
                this._calendarEnd = value;
            }
        }
        
        /// <summary>
        /// calendar control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl calendar {
            get {
                return this._calendar;
            }
            set {
                this._calendar = value;
            }
        }
        
        /// <summary>
        /// chkPerDay control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.CheckBox chkPerDay {
            get {
                return this._chkPerDay;
            }
            set {
                this._chkPerDay = value;
            }
        }
        
        /// <summary>
        /// rowPerDay control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl rowPerDay {
            get {
                return this._rowPerDay;
            }
            set {
                this._rowPerDay = value;
            }
        }
        
        /// <summary>
        /// spnStartHour control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnStartHour {
            get {
                return this._spnStartHour;
            }
            set {
                this._spnStartHour = value;
            }
        }
        
        /// <summary>
        /// cboStartInterval control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.DropDownList cboStartInterval {
            get {
                return this._cboStartInterval;
            }
            set {
                this._cboStartInterval = value;
            }
        }
        
        /// <summary>
        /// spnEndHour control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnEndHour {
            get {
                return this._spnEndHour;
            }
            set {
                this._spnEndHour = value;
            }
        }
        
        /// <summary>
        /// cboEndInterval control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.DropDownList cboEndInterval {
            get {
                return this._cboEndInterval;
            }
            set {
                this._cboEndInterval = value;
            }
        }
        
        /// <summary>
        /// spnPeriodInterval control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnPeriodInterval {
            get {
                return this._spnPeriodInterval;
            }
            set {
                this._spnPeriodInterval = value;
            }
        }
        
        /// <summary>
        /// rdoReportPeriodInteval control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.RadioButtonList rdoReportPeriodInteval {
            get {
                return this._rdoReportPeriodInteval;
            }
            set {
                this._rdoReportPeriodInteval = value;
            }
        }
        
        /// <summary>
        /// spnDaysToInclude control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnDaysToInclude {
            get {
                return this._spnDaysToInclude;
            }
            set {
                this._spnDaysToInclude = value;
            }
        }
        
        /// <summary>
        /// listChkDays control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.CheckBoxList listChkDays {
            get {
                return this._listChkDays;
            }
            set {
                this._listChkDays = value;
            }
        }
        
        /// <summary>
        /// lnkReportMode control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.HyperLink lnkReportMode {
            get {
                return this._lnkReportMode;
            }
            set {
                this._lnkReportMode = value;
            }
        }
        
        /// <summary>
        /// rdoDefault control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.RadioButton rdoDefault {
            get {
                return this._rdoDefault;
            }
            set {
                // Same detach-then-attach pattern, so a change of the default-mode radio button
                // recomputes the interval validator.
                if ((this._rdoDefault != null)) {
                    this._rdoDefault.CheckedChanged -= new System.EventHandler(this.rdoDefault_CheckedChanged);
                }
                this._rdoDefault = value;
                if ((this._rdoDefault != null)) {
                    this._rdoDefault.CheckedChanged += new System.EventHandler(this.rdoDefault_CheckedChanged);
                }
            }
        }
        
        /// <summary>
        /// rdoOverMidnight control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.RadioButton rdoOverMidnight {
            get {
                return this._rdoOverMidnight;
            }
            set {
                // Same pattern for the over-midnight radio button; both radios call the same
                // ChangeIntervalValidator logic.
                if ((this._rdoOverMidnight != null)) {
                    this._rdoOverMidnight.CheckedChanged -= new System.EventHandler(this.rdoOverMidnight_CheckedChanged);
                }
                this._rdoOverMidnight = value;
                if ((this._rdoOverMidnight != null)) {
                    this._rdoOverMidnight.CheckedChanged += new System.EventHandler(this.rdoOverMidnight_CheckedChanged);
                }
            }
        }
        
        /// <summary>
        /// spnRenderType control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnRenderType {
            get {
                return this._spnRenderType;
            }
            set {
                this._spnRenderType = value;
            }
        }
        
        /// <summary>
        /// rdoRenderTypes control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.RadioButtonList rdoRenderTypes {
            get {
                return this._rdoRenderTypes;
            }
            set {
                this._rdoRenderTypes = value;
            }
        }
        
        /// <summary>
        /// ucMailDistribution control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual DalvoRia.ReportDistributionSettings ucMailDistribution {
            get {
                return this._ucMailDistribution;
            }
            set {
                this._ucMailDistribution = value;
            }
        }
        
        /// <summary>
        /// distribution control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl distribution {
            get {
                return this._distribution;
            }
            set {
                this._distribution = value;
            }
        }
        
        /// <summary>
        /// schedreportsfooter control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual DalvoRia.usercontrols_ScheduledFooterUC schedreportsfooter {
            get {
                return this._schedreportsfooter;
            }
            set {
                this._schedreportsfooter = value;
            }
        }
        
        /// <summary>
        /// btnSubmit control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlInputSubmit btnSubmit {
            get {
                return this._btnSubmit;
            }
            set {
                // Wires the submit button's server click to btnSubmit_ServerClick, the only path
                // that saves reports.
                if ((this._btnSubmit != null)) {
                    this._btnSubmit.ServerClick -= new System.EventHandler(this.btnSubmit_ServerClick);
                }
                this._btnSubmit = value;
                if ((this._btnSubmit != null)) {
                    this._btnSubmit.ServerClick += new System.EventHandler(this.btnSubmit_ServerClick);
                }
            }
        }
        
        /// <summary>
        /// btnReset control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlInputReset btnReset {
            get {
                return this._btnReset;
            }
            set {
                this._btnReset = value;
            }
        }
        
        /// <summary>
        /// submitBtns control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl submitBtns {
            get {
                return this._submitBtns;
            }
            set {
                this._submitBtns = value;
            }
        }
        
        /// <summary>
        /// ucValWeekdays control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual DalvoRia.PFCheckBoxListValidator ucValWeekdays {
            get {
                return this._ucValWeekdays;
            }
            set {
                this._ucValWeekdays = value;
            }
        }
        
        /// <summary>
        /// compareValidateIntervals control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.CompareValidator compareValidateIntervals {
            get {
                return this._compareValidateIntervals;
            }
            set {
                this._compareValidateIntervals = value;
            }
        }
        
        /// <summary>
        /// customValidateAllServer control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.CustomValidator customValidateAllServer {
            get {
                return this._customValidateAllServer;
            }
            set {
                if ((this._customValidateAllServer != null)) {
                    // The server validator's event goes to customValidateDates_ServerValidate,
                    // whose name differs from the control's name; keep both sides in mind when
                    // renaming.
                    this._customValidateAllServer.ServerValidate -= new System.Web.UI.WebControls.ServerValidateEventHandler(this.customValidateDates_ServerValidate);
                }
                this._customValidateAllServer = value;
                if ((this._customValidateAllServer != null)) {
                    this._customValidateAllServer.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.customValidateDates_ServerValidate);
                }
            }
        }
        
        /// <summary>
        /// ValidationSummary1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1 {
            get {
                return this._ValidationSummary1;
            }
            set {
                this._ValidationSummary1 = value;
            }
        }
        
        /// <summary>
        /// Profile property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                // Casts the context profile; if the profile is of another type the cast throws
                // InvalidCastException.
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// ApplicationInstance property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected new ASP.global_asax ApplicationInstance {
            get {
                // Casts the running application object to the site's global application type; any
                // other type makes the cast throw.
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Stored in ViewState. When nothing was stored, Convert.ToInt32 of null gives 0, so the
        /// getter returns the enum value 0 rather than failing.
        /// </summary>
        public jaltaRen.Lookup.Languages CreatedLanguage {
            get {
                return (jaltaRen.Lookup.Languages)Convert.ToInt32(this.ViewState["CreatedLanguage"]);
            }
            set {
                this.ViewState["CreatedLanguage"] = value;
            }
        }
        
        /// <summary>
        /// Holds the device types read from the selected report's RDL file, in ViewState so it
        /// survives postbacks. It stays null until a report loads without error, yet
        /// CheckDeviceSelection and GetCurrentReportParameters read it, so a report must have been
        /// set up first.
        /// </summary>
        public List<int> DeviceTypes {
            get {
                return (List<int>)this.ViewState["DeviceTypes"];
            }
            set {
                this.ViewState["DeviceTypes"] = value;
            }
        }
        
        /// <summary>
        /// Lazily writes an empty string into ViewState on first read, so callers never get null
        /// back. SetupDeviceOptionsForSelectedReport sets it to the report's RDL path.
        /// </summary>
        public string CurrentRDLFile {
            get {
                if (this.ViewState["CurrentRDLFile"] == null) {
                    this.ViewState["CurrentRDLFile"] = string.Empty;
                }
                return Convert.ToString(this.ViewState["CurrentRDLFile"]);
            }
            set {
                this.ViewState["CurrentRDLFile"] = value;
            }
        }
        
        /// <summary>
        /// Only reads and writes the plain field, so a value set during one request is gone on the
        /// next.
        /// </summary>
        public bool SupressEarliestReportDate {
            get {
                return this.m_SupressEarliestReportDate;
            }
            set {
                this.m_SupressEarliestReportDate = value;
            }
        }
        
        /// <summary>
        /// Defaults to true: the first read when nothing is stored writes true into ViewState.
        /// SetProperties changes it only when the query string carries onDemand.
        /// </summary>
        public bool OnDemand {
            get {
                if (this.ViewState["ReportsOnDemand"] == null) {
                    this.ViewState["ReportsOnDemand"] = true;
                }
                return Convert.ToBoolean(this.ViewState["ReportsOnDemand"]);
            }
            set {
                this.ViewState["ReportsOnDemand"] = value;
            }
        }
        
        /// <summary>
        /// First request: read the mode, stop if the user has no reports, fill and restore the
        /// form, then hide parts for the mode. Postback: only restore the submit button's disabled
        /// state from the hidden field.
        /// </summary>
        private void Page_Load(object sender, EventArgs e) {
            Utility.SetNoCacheForPage();
            // Assigned on every request, postbacks included, so the weekday validator has its list
            // before validation runs after Load.
            this.ucValWeekdays.CheckBoxList = this.listChkDays;
            if (!this.IsPostBack) {
                this.SetProperties();
                // LoadAvailableReports runs here and again in BindReports, so the report list is
                // loaded twice on a first request. When it is empty the redirect with endResponse
                // true ends the request, and none of the binding below runs.
                if (!this.ReportListEmpty()) {
                    this.BindStartAndEndIntervals();
                    // Runs after the two interval lists are bound, so they already hold items when
                    // the values saved in cookies are applied.
                    ReportHelper.SetCookieValuesForStartAndEndIntervals(this.cboStartInterval, this.cboEndInterval);
                    // Besides setting texts, this binds the report, period and weekday lists,
                    // checks every weekday and configures inputs for the first report.
                    this.SetUpFormLanguage();
                    // Must follow SetUpFormLanguage: BindWeekDays checks every day, and this line
                    // then replaces those checks with the days saved in the cookie. In the reverse
                    // order the cookie values would be lost.
                    Utility.SetValuesFromDayOfWeekStringToCheckBoxList(Cookies.GetCookieReportingDayString(), this.listChkDays);
                    // Must come after SetUpFormLanguage, because
                    // SetupDeviceOptionsForSelectedReport makes the calendar visible on success;
                    // running last lets scheduled mode hide it again.
                    this.BindOnDemand();
                    this.btnSubmit.Disabled = true;
                } else {
                    this.Response.Redirect("/ZENVAFENWeb/webforms/reportlistempty.aspx?pageTitleKey=FlexibleReporting&sectionTitleKey=3", true);
                }
            } else {
                // Reads the hidden field straight from the posted form under its rendered name, in
                // which the dollar sign separates a naming container with ID reports from the
                // field's own ID. Hosting the control under another ID changes that key.
                this.submitBox.Value = this.Request.Params["reports$submitBox"];
                // An empty value keeps the button disabled. Otherwise the Visual Basic conversion
                // accepts True or False in any case, or a number, where any nonzero value means
                // true; for example "False" enables the button and "1" disables it. Any other text
                // throws InvalidCastException.
                if (this.submitBox.Value.Length <= 0) {
                    this.btnSubmit.Disabled = true;
                } else {
                    this.btnSubmit.Disabled = Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(this.submitBox.Value);
                }
            }
        }
        
        /// <summary>
        /// Acts only when the query string has an onDemand key. A value that bool.TryParse rejects
        /// falls back to true: onDemand=false gives scheduled mode, while onDemand=no gives
        /// on-demand mode. Without the key the stored value, or the default true, stays.
        /// </summary>
        private void SetProperties() {
            if (this.Request.QueryString["onDemand"] != null) {
                bool onDemand;
                if (!bool.TryParse(this.Request.QueryString["onDemand"], out onDemand)) {
                    onDemand = true;
                }
                this.OnDemand = onDemand;
            }
        }
        
        /// <summary>
        /// On-demand mode shows the calendar, the distribution tab and the per-day row. Scheduled
        /// mode hides those and shows the schedule footer instead.
        /// </summary>
        private void BindOnDemand() {
            this.calendar.Visible = this.OnDemand;
            this.calendar.Visible = this.OnDemand;
            this.tabDistribution.Visible = this.OnDemand;
            this.rowPerDay.Visible = this.OnDemand;
            this.schedreportsfooter.Visible = !this.OnDemand;
        }
        
        /// <summary>
        /// Builds a query for reports whose owner is the session user, joined by OR with reports
        /// flagged as shared, so the user sees their own reports plus every shared one.
        /// </summary>
        private FlexibleReportCollection LoadAvailableReports() {
            return new FlexibleReportCollection()
                .Where(FlexibleReport.Properties.User, LoginHelper.GetSessionUserKey())
                .Where(FlexibleReport.Properties.IsShared, true, jaltaRen.Common.CombinationOperator.Or)
                .Load();
        }
        
        private bool ReportListEmpty() {
            FlexibleReportCollection reports = this.LoadAvailableReports();
            // True when the user has no reports at all; Page_Load then redirects away.
            return reports.Count <= 0;
        }
        
        private FlexibleReport GetSpecificFlexibleReport(Guid pkey) {
            // An empty Guid returns null without a lookup; callers treat null as no report and
            // change nothing.
            if (pkey.Equals(Guid.Empty)) {
                return null;
            }
            return Entity<FlexibleReport>.GetByID(pkey);
        }
        
        /// <summary>
        /// Turns the controls on or off to match the selected report's RDL file. With no selection
        /// every input and both validators are disabled. With a selection the file is loaded and
        /// each input is enabled only if the file declares the matching parameter. A missing file
        /// hides the form parts instead.
        /// </summary>
        private void SetupDeviceOptionsForSelectedReport() {
            // A negative index means nothing is selected, as with an empty list.
            if (this.cboReportType.SelectedIndex < 0) {
                this.rdoReportPeriodInteval.Enabled = false;
                this.cboStartInterval.Enabled = false;
                this.cboEndInterval.Enabled = false;
                this.rdoDefault.Enabled = false;
                this.rdoOverMidnight.Enabled = false;
                this.listChkDays.Enabled = false;
                this.ucValWeekdays.Enabled = false;
                this.compareValidateIntervals.Enabled = false;
                // Only the device selector is cleared here; the DeviceTypes value in ViewState
                // keeps whatever an earlier report stored.
                this.ucDevices.DeviceTypes = null;
            } else {
                // The list's values are report IDs bound in BindReports, so the selected value is
                // parsed back into a Guid.
                FlexibleReport report = this.GetSpecificFlexibleReport(new Guid(this.cboReportType.SelectedItem.Value));
                // If the report is not found, no control changes and the form keeps the state of
                // the previous report.
                if (report != null) {
                    try {
                        // Stored before the file is opened, so the path is kept even if loading
                        // then fails.
                        this.CurrentRDLFile = report.RdlDocument;
                        jaltaRen.RDL.RDLDocument document = new jaltaRen.RDL.RDLDocument();
                        document.LoadFromFile(report.RdlDocument);
                        // Each of the following inputs is enabled only when the RDL declares the
                        // matching where parameter. Both mode radio buttons follow the same
                        // ReportMode parameter.
                        this.rdoReportPeriodInteval.Enabled = document.SupportsWhereParameter(jaltaRen.RDL.ReportParameterTypes.FKReportPeriodInterval);
                        this.cboStartInterval.Enabled = document.SupportsWhereParameter(jaltaRen.RDL.ReportParameterTypes.FKLowTimeInterval);
                        this.cboEndInterval.Enabled = document.SupportsWhereParameter(jaltaRen.RDL.ReportParameterTypes.FKHighTimeInterval);
                        this.rdoDefault.Enabled = document.SupportsWhereParameter(jaltaRen.RDL.ReportParameterTypes.ReportMode);
                        this.rdoOverMidnight.Enabled = document.SupportsWhereParameter(jaltaRen.RDL.ReportParameterTypes.ReportMode);
                        // Captured before the list is re-enabled. When the weekdays go from
                        // disabled to enabled, the cookie's saved days are restored below; when
                        // they were already enabled, the user's current ticks are kept.
                        bool daysWereDisabled = !this.listChkDays.Enabled;
                        this.listChkDays.Enabled = document.SupportsWhereParameter(jaltaRen.RDL.ReportParameterTypes.IncludeDays);
                        this.ucValWeekdays.Enabled = this.listChkDays.Enabled;
                        if (daysWereDisabled) {
                            Utility.SetValuesFromDayOfWeekStringToCheckBoxList(Cookies.GetCookieReportingDayString(), this.listChkDays);
                        }
                        // The compare validator is only switched on here, never off; switching it
                        // off happens in ChangeIntervalValidator and in the no-selection branch
                        // above.
                        if (this.cboEndInterval.Enabled) {
                            this.compareValidateIntervals.Enabled = true;
                        }
                        // The report's device types go into ViewState and to the device selector.
                        // This same list later sets how many selections CheckDeviceSelection
                        // expects and fills the DeviceTypes parameter.
                        this.DeviceTypes = document.DeviceTypes();
                        this.ucDevices.IsFlexibleReporting = true;
                        this.ucDevices.DeviceTypes = this.DeviceTypes;
                        this.calendar.Visible = true;
                        this.submitBtns.Visible = true;
                        this.listChkDays.Visible = true;
                        this.ucDevices.ClearErrorSection();
                    } catch (FileNotFoundException) {
                        this.calendar.Visible = false;
                        this.submitBtns.Visible = false;
                        this.listChkDays.Visible = false;
                        this.ucDevices.DisplayRDLFileNotFound(report.RdlDocument);
                    }
                }
            }
        }
        
        private void BindStartAndEndIntervals() {
            // Both interval lists are bound to the same table of time intervals, so they offer the
            // same items.
            DataTable intervals = jaltaRen.Lookup.Utility.getAllTimeIntervals(SiteConfig.getConnectionString());
            this.cboStartInterval.DataSource = intervals;
            this.cboEndInterval.DataSource = intervals;
            this.cboStartInterval.DataBind();
            this.cboEndInterval.DataBind();
        }
        
        /// <summary>
        /// Binds report names as text and IDs as values, then selects the first entry so
        /// SetupDeviceOptionsForSelectedReport always has a report to read.
        /// </summary>
        private void BindReports() {
            FlexibleReportCollection reports = this.LoadAvailableReports();
            if (reports != null) {
                this.cboReportType.DataTextField = "Name";
                this.cboReportType.DataValueField = "ID";
                this.cboReportType.DataSource = reports;
                this.cboReportType.DataBind();
                this.cboReportType.SelectedIndex = 0;
            }
        }
        
        /// <summary>
        /// Builds a two-column table with one row per positive member of the period-interval enum.
        /// The text is translated into the session language, and the first option is preselected,
        /// so at least one positive member must exist.
        /// </summary>
        private void BindReportPeriodInterval() {
            DataTable table = new DataTable();
            table.Columns.Add("pkey", typeof(int));
            table.Columns.Add("text", typeof(string));
            jaltaRen.Lookup.Translation.FRPeriodInterval translator = new jaltaRen.Lookup.Translation.FRPeriodInterval(Utility.GetLookupLanguageEnumForSessionLangCode());
            foreach (object interval in Enum.GetValues(typeof(jaltaRen.Lookup.FlexibleReportPeriodIntervals))) {
                int key = Convert.ToInt32(interval);
                // Enum members with value zero or less are skipped and never shown as options.
                if (key > 0) {
                    DataRow row = table.NewRow();
                    row["pkey"] = key;
                    row["text"] = translator.getSingleStringValueForKey(key);
                    table.Rows.Add(row);
                }
            }
            this.rdoReportPeriodInteval.DataSource = table;
            this.rdoReportPeriodInteval.DataTextField = "text";
            this.rdoReportPeriodInteval.DataValueField = "Pkey";
            this.rdoReportPeriodInteval.DataBind();
            // Preselecting the first item means SelectedItem is set when
            // GetCurrentReportParameters reads its text.
            this.rdoReportPeriodInteval.Items[0].Selected = true;
        }
        
        /// <summary>
        /// Fills the weekday list from the lookup, laid out in a row with text on the right, then
        /// ticks every box. Page_Load may then replace those ticks with cookie values. The list
        /// positions matter to GetCurrentReportParameters.
        /// </summary>
        private void BindWeekDays() {
            this.listChkDays.DataSource = LookupHelper.getAllWeekDaysAbrvName();
            this.listChkDays.DataTextField = "WeekDayName";
            this.listChkDays.TextAlign = TextAlign.Right;
            this.listChkDays.RepeatDirection = RepeatDirection.Horizontal;
            this.listChkDays.DataBind();
            Utility.CheckAllCheckBoxesForList(this.listChkDays);
        }
        
        /// <summary>
        /// Sets every label, button and validator text from the resource strings, then binds the
        /// lists and configures the inputs. It is public; calling it again rebinds the lists and
        /// resets their selections.
        /// </summary>
        public void SetUpFormLanguage() {
            this.chkPerDay.Text = Resources.ZENVAFENWebstrings._1691;
            this.btnSubmit.Value = Resources.ZENVAFENWebstrings._80;
            this.btnReset.Value = Resources.ZENVAFENWebstrings._81;
            this.spnStartDate.InnerHtml = Resources.ZENVAFENWebstrings._280;
            this.spnEndDate.InnerHtml = Resources.ZENVAFENWebstrings._281;
            this.spnStartHour.InnerHtml = Resources.ZENVAFENWebstrings._284;
            this.spnEndHour.InnerHtml = Resources.ZENVAFENWebstrings._285;
            this.spnPeriodInterval.InnerHtml = Resources.ZENVAFENWebstrings._286;
            this.spnDaysToInclude.InnerHtml = Resources.ZENVAFENWebstrings._288;
            this.compareValidateIntervals.ErrorMessage = Resources.ZENVAFENWebstrings._312;
            this.ValidationSummary1.HeaderText = Resources.ZENVAFENWebstrings._241;
            this.rdoDefault.Text = Resources.ZENVAFENWebstrings._515;
            this.rdoOverMidnight.Text = Resources.ZENVAFENWebstrings._516;
            this.lnkReportMode.Text = Resources.ZENVAFENWebstrings._517;
            this.lnkReportMode.ToolTip = Resources.ZENVAFENWebstrings._519;
            this.ucValWeekdays.ErrorMessage = Resources.ZENVAFENWebstrings._314;
            this.aParameters.InnerText = Resources.ZENVAFENWebstrings._659;
            this.aDistribution.InnerText = Resources.ZENVAFENWebstrings._373;
            this.spnReportType.InnerHtml = Resources.ZENVAFENWebstrings._279;
            this.spnRenderType.InnerHtml = Resources.ZENVAFENWebstrings.RenderType;
            // Order matters: BindReports must run before SetupDeviceOptionsForSelectedReport,
            // which reads the selected report. BindWeekDays runs before it too, so the weekday
            // list holds items when the cookie values are restored there.
            this.BindReportPeriodInterval();
            this.BindReports();
            this.BindWeekDays();
            this.SetupDeviceOptionsForSelectedReport();
        }
        
        /// <summary>
        /// Reruns the whole configuration for the newly chosen report on each selection change.
        /// </summary>
        public void cboReportType_SelectedIndexChanged(object sender, EventArgs e) {
            this.SetupDeviceOptionsForSelectedReport();
        }
        
        /// <summary>
        /// Server check that the start date is not after the end date. Only the date parts are
        /// compared, so times of day are ignored: start on day 10 and end on day 9 gives Compare
        /// &gt; 0 and fails, while both on day 10 passes.
        /// </summary>
        private void customValidateDates_ServerValidate(object source, ServerValidateEventArgs args) {
            bool isValid = true;
            this.MyServerValidator.HeaderText = ResourceHelper.getResString(241, new string[0]);
            if (DateTime.Compare(this.DualModeDateSelectorStart.SelectedDate.Date, this.DualModeDateSelectorEnd.SelectedDate.Date) > 0) {
                this.MyServerValidator.AppendErrorMessage(ResourceHelper.getResString(313, new string[0]));
                isValid = false;
            }
            // The message comes from the per-instance collector, so it holds only this request's
            // errors.
            this.customValidateAllServer.ErrorMessage = this.MyServerValidator.ErrorMessage;
            args.IsValid = isValid;
        }
        
        /// <summary>
        /// Turns one selected device into a report parameter. The entry's text must hold a value
        /// and a display text joined by "|": "42|Sales" gives value "42" and display "Sales".
        /// Without "|", IndexOf returns -1 and Substring throws ArgumentOutOfRangeException.
        /// </summary>
        private ReportParameter GetDeviceParameter(KeyValuePair<int, string> pair) {
            jaltaRen.Lookup.DeviceTypes deviceType = (jaltaRen.Lookup.DeviceTypes)pair.Key;
            int separator = pair.Value.IndexOf("|");
            string value = pair.Value.Substring(0, separator);
            // The display text is what remains after removing the value and its "|" from the
            // string.
            string display = pair.Value.Replace(value + "|", "");
            string name;
            // Maps each device type to the parameter name the report expects; the names do not
            // always repeat the enum names in full.
            switch (deviceType) {
                case jaltaRen.Lookup.DeviceTypes.AccountCode:
                    name = "FKDevice_AccountCode";
                    break;
                case jaltaRen.Lookup.DeviceTypes.Agent:
                    name = "FKDevice_Agent";
                    break;
                case jaltaRen.Lookup.DeviceTypes.AgentGroup:
                    name = "FKDevice_AgentGroup";
                    break;
                case jaltaRen.Lookup.DeviceTypes.DNIS:
                    name = "FKDevice_DNIS";
                    break;
                case jaltaRen.Lookup.DeviceTypes.DNISGroup:
                    name = "FKDevice_DNISGroup";
                    break;
                case jaltaRen.Lookup.DeviceTypes.Employee:
                    name = "FKDevice_Employee";
                    break;
                case jaltaRen.Lookup.DeviceTypes.EmployeeGroup:
                    name = "FKDevice_EmployeeGroup";
                    break;
                case jaltaRen.Lookup.DeviceTypes.MakeBusyReasonCode:
                    name = "FKDevice_MakeBusyRC";
                    break;
                case jaltaRen.Lookup.DeviceTypes.Queue:
                    name = "FKDevice_Queue";
                    break;
                case jaltaRen.Lookup.DeviceTypes.QueueGroup:
                    name = "FKDevice_QueueGroup";
                    break;
                case jaltaRen.Lookup.DeviceTypes.Trunk:
                    name = "FKDevice_Trunk";
                    break;
                case jaltaRen.Lookup.DeviceTypes.TrunkGroup:
                    name = "FKDevice_TrunkGroup";
                    break;
                case jaltaRen.Lookup.DeviceTypes.VoiceExtension:
                    name = "FKDevice_VoiceExt";
                    break;
                case jaltaRen.Lookup.DeviceTypes.VoiceExtensionGroup:
                    name = "FKDevice_VoiceExtGroup";
                    break;
                default:
                    // A device type without a mapping gives null, and GetCurrentReportParameters
                    // then leaves that device out.
                    return null;
            }
            return new ReportParameter { Name = name, IsFilter = false, Value = value, Display = display };
        }
        
        /// <summary>
        /// Gathers the report's parameters: first one per mapped selected device, then one per
        /// enabled input, then the device-type list. The enabled flags set in
        /// SetupDeviceOptionsForSelectedReport decide which inputs are included.
        /// </summary>
        private Parameters GetCurrentReportParameters() {
            Parameters parameters = new Parameters();
            // The selection is keyed by device type, so it holds at most one entry per type.
            Dictionary<int, string> selectedDevices = this.ucDevices.GetSelectedDevicesForFlex();
            foreach (KeyValuePair<int, string> pair in selectedDevices) {
                ReportParameter deviceParameter = this.GetDeviceParameter(pair);
                if (deviceParameter != null) {
                    parameters.Add(deviceParameter);
                }
            }
            if (this.rdoReportPeriodInteval.Enabled) {
                // Reads SelectedItem.Text, which works because BindReportPeriodInterval preselects
                // the first option.
                parameters.Add(new ReportParameter {
                    Name = "FKReportPeriodInterval",
                    IsFilter = false,
                    Value = this.rdoReportPeriodInteval.SelectedValue,
                    Display = this.rdoReportPeriodInteval.SelectedItem.Text
                });
            }
            // The start list's enabled state alone decides whether both interval parameters are
            // added; the end list's own flag is not checked here.
            if (this.cboStartInterval.Enabled) {
                parameters.Add(new ReportParameter {
                    Name = "FKLowTimeInterval",
                    IsFilter = false,
                    Value = this.cboStartInterval.SelectedValue,
                    Display = this.cboStartInterval.SelectedItem.Text
                });
                parameters.Add(new ReportParameter {
                    Name = "FKHighTimeInterval",
                    IsFilter = false,
                    Value = this.cboEndInterval.SelectedValue,
                    Display = this.cboEndInterval.SelectedItem.Text
                });
            }
            // This block depends on rdoDefault being enabled, and rdoDefault is enabled only when
            // the RDL supports the ReportMode parameter (see
            // SetupDeviceOptionsForSelectedReport). Keep that coupling in mind before changing
            // either side.
            if (this.rdoDefault.Enabled) {
                // The mode is 1 when the default button is checked and 2 otherwise, so it is 2
                // even if neither radio is checked.
                int reportMode = this.rdoDefault.Checked ? 1 : 2;
                string reportModeText = this.rdoDefault.Checked ? this.rdoDefault.Text : this.rdoOverMidnight.Text;
                parameters.Add(new ReportParameter {
                    Name = "ReportMode",
                    IsFilter = false,
                    Value = reportMode.ToString(),
                    Display = reportModeText
                });
            }
            // The weekday list needs at least seven items, since positions 0 to 6 are read.
            if (this.listChkDays.Enabled) {
                // Each tick becomes 1 or 0 through Convert.ToInt16, and the first list item is
                // moved to the end. If only items 0 and 1 are ticked the value is "1,0,0,0,0,0,1".
                // The same string serves as value and display.
                string includeDays = string.Format("{0},{1},{2},{3},{4},{5},{6}",
                    Convert.ToInt16(this.listChkDays.Items[1].Selected),
                    Convert.ToInt16(this.listChkDays.Items[2].Selected),
                    Convert.ToInt16(this.listChkDays.Items[3].Selected),
                    Convert.ToInt16(this.listChkDays.Items[4].Selected),
                    Convert.ToInt16(this.listChkDays.Items[5].Selected),
                    Convert.ToInt16(this.listChkDays.Items[6].Selected),
                    Convert.ToInt16(this.listChkDays.Items[0].Selected));
                parameters.Add(new ReportParameter {
                    Name = "IncludeDays",
                    IsFilter = false,
                    Value = includeDays,
                    Display = includeDays
                });
            }
            // Always added, whatever the inputs. The value joins the types with commas and the
            // display with comma and space: types 3 and 7 give "3,7" and "3, 7". DeviceTypes must
            // be set, since string.Join throws on null.
            parameters.Add(new ReportParameter {
                Name = "DeviceTypes",
                IsFilter = false,
                Value = string.Join(",", this.DeviceTypes),
                Display = string.Join(", ", this.DeviceTypes)
            });
            return parameters;
        }
        
        /// <summary>
        /// Creates a new report entity and fills it from the session user, the selected report and
        /// the form. The caller gives the date range; SubmitScheduled overwrites some of the fields
        /// after this returns.
        /// </summary>
        private Report PrepareReport(DateTime startDate, DateTime enddate) {
            Report report = Entity<Report>.New();
            report.Created = DateTime.Now;
            report.CreatedBy = LoginHelper.GetSessionUserName();
            report.EmployeeKey = LoginHelper.GetSessionUserKey();
            report.EndDate = enddate;
            report.FlatRequestDate = DateTime.Today;
            report.FlexibleReport = new Guid(this.cboReportType.SelectedItem.Value);
            report.FlexibleReportName = this.cboReportType.SelectedItem.Text;
            report.ForecastOptions = null;
            report.Language = LoginHelper.GetUserLanguageEnumKey();
            report.LastModified = DateTime.Now;
            report.LastModifiedBy = LoginHelper.GetSessionUserName();
            // Mail and print settings are set only in on-demand mode; scheduled requests keep the
            // entity's defaults for them.
            if (this.OnDemand) {
                if (this.ucMailDistribution.MailSelected) {
                    report.MailState = jaltaRen.Lookup.States.Enabled;
                    // Each recipient is set only when filled in, so a group, a contact, a specific
                    // address and an employee can all be set at once, or none.
                    if (!this.ucMailDistribution.ContactGroupKey.Equals(Guid.Empty)) {
                        report.MailGroup = this.ucMailDistribution.ContactGroupKey;
                    }
                    if (!this.ucMailDistribution.ContactKey.Equals(Guid.Empty)) {
                        report.MailContact = this.ucMailDistribution.ContactKey;
                    }
                    if (this.ucMailDistribution.SpecificEmailAddress.Length > 0) {
                        report.MailSpecificAddress = this.ucMailDistribution.SpecificEmailAddress;
                    }
                    if (!this.ucMailDistribution.EmployeeKey.Equals(Guid.Empty)) {
                        report.MailEmployee = this.ucMailDistribution.EmployeeKey;
                    }
                } else {
                    report.MailState = jaltaRen.Lookup.States.Disabled;
                }
                report.PrintState = this.ucMailDistribution.PrintSelected ? jaltaRen.Lookup.States.Enabled : jaltaRen.Lookup.States.Disabled;
            }
            // The output type is the chosen render option's position plus one: the first option
            // gives 1. With nothing chosen the index is -1, which gives 0.
            report.OutputType = checked(this.rdoRenderTypes.SelectedIndex + 1);
            report.ReportID = 0;
            report.ReportDeviceType = 0;
            // Parameters are built from the current form state, so each per-day report made in
            // SubmitReport gets the same set.
            report.ReportParameters = this.GetCurrentReportParameters();
            report.RequestDate = DateTime.Now;
            report.State = jaltaRen.Lookup.States.Enabled;
            report.StartDate = startDate;
            report.User = LoginHelper.GetSessionUserKey();
            return report;
        }
        
        /// <summary>
        /// Without per-day, saves one report that covers the whole range after validating it. With
        /// per-day, saves one report per day, both ends included: days 1 to 3 give three reports,
        /// (1,1), (2,2) and (3,3). Then it stores the weekday and interval choices in cookies and
        /// redirects.
        /// </summary>
        public void SubmitReport() {
            if (!this.chkPerDay.Checked) {
                Report report = this.PrepareReport(this.DualModeDateSelectorStart.SelectedDate.Date, this.DualModeDateSelectorEnd.SelectedDate.Date);
                report.Validate();
                report.Save();
            } else {
                DateTime day = this.DualModeDateSelectorStart.SelectedDate.Date;
                DateTime endDate = this.DualModeDateSelectorEnd.SelectedDate.Date;
                // If the start is after the end the loop never runs, but the server date check
                // rejects that case before submit.
                while (DateTime.Compare(day.Date, endDate) <= 0) {
                    Report report = this.PrepareReport(day, day);
                    report.Save();
                    day = day.AddDays(1d);
                }
            }
            // Cookies are written only for inputs the current report uses, so choices for disabled
            // inputs are not saved.
            if (this.listChkDays.Enabled) {
                Cookies.setCookieReportingDayString(Utility.CreateValueStringForCheckBoxList(this.listChkDays));
            }
            if (this.cboStartInterval.Enabled) {
                ReportHelper.WriteCookieValuesForStartAndEndIntervals(this.cboStartInterval, this.cboEndInterval);
            }
            // The current URL is URL-encoded and passed as the redirecturl query value, so the
            // confirmation page can link back to this form.
            string redirectParameter = string.Format("&{0}={1}", "redirecturl", HttpUtility.UrlEncode(HttpContext.Current.Request.Url.ToString()));
            // endResponse false lets the request finish normally instead of being cut off by a
            // thread abort.
            this.Response.Redirect("/ZENVAFENWeb/webforms/reporting/reportssubmitted.aspx?pageTitleKey=316&sectionTitleKey=2" + redirectParameter, false);
        }
        
        private void rdoDefault_CheckedChanged(object sender, EventArgs e) {
            this.ChangeIntervalValidator();
        }
        
        private void rdoOverMidnight_CheckedChanged(object sender, EventArgs e) {
            this.ChangeIntervalValidator();
        }
        
        /// <summary>
        /// The interval comparison runs only in default mode while the start interval is in use;
        /// choosing over-midnight mode or a report without intervals turns it off.
        /// </summary>
        private void ChangeIntervalValidator() {
            this.compareValidateIntervals.Enabled = this.rdoDefault.Checked && this.cboStartInterval.Enabled;
        }
        
        /// <summary>
        /// Counts entries and does not compare types: the selection must hold as many device types
        /// as the report declares. Since the selection has at most one entry per type, this usually
        /// means every declared type got one selection.
        /// </summary>
        private bool CheckDeviceSelection() {
            Dictionary<int, string> selectedDevices = this.ucDevices.GetSelectedDevicesForFlex();
            return this.DeviceTypes.Count == selectedDevices.Count;
        }
        
        /// <summary>
        /// The submit button causes validation by default, so Page.IsValid is already known when
        /// this runs. Bad input shows an alert instead of saving anything.
        /// </summary>
        protected void btnSubmit_ServerClick(object sender, EventArgs e) {
            bool isValidDeviceSelection = this.CheckDeviceSelection();
            if (this.Page.IsValid && isValidDeviceSelection) {
                // With no report selected nothing is saved and no message is shown.
                if (this.cboReportType.SelectedIndex >= 0) {
                    if (this.OnDemand) {
                        this.SubmitReport();
                    } else {
                        this.SubmitScheduled();
                    }
                }
            } else {
                this.PrepareValidationErrorMessageScript(isValidDeviceSelection);
            }
        }
        
        /// <summary>
        /// Builds a JavaScript alert: the header text, then the incomplete-device message if
        /// needed, then the message of each failed validator, all joined without separators. It is
        /// registered once under a fixed key, with script tags added.
        /// </summary>
        private void PrepareValidationErrorMessageScript(bool isValidDeviceSelection) {
            StringBuilder script = new StringBuilder();
            script.Append("alert('");
            script.Append(Resources.ZENVAFENWebstrings._241);
            if (!isValidDeviceSelection) {
                script.Append(Resources.ZENVAFENWebstrings.FlexDeviceSelectionIncomplete);
            }
            // Walks every validator on the page, not only this control's, so failures from other
            // controls on the page also show up in the alert.
            foreach (IValidator validator in this.Page.Validators) {
                if (!validator.IsValid) {
                    script.Append(validator.ErrorMessage);
                }
            }
            script.Append("')");
            this.Page.ClientScript.RegisterClientScriptBlock(typeof(Page), "FlexAlertMessage", script.ToString(), true);
        }
        
        /// <summary>
        /// Saves one scheduled request tied to the session's active schedule. The date range covers
        /// the full span a SQL datetime allows, and both request dates are set to its minimum after
        /// PrepareReport. Only the interval cookies are saved here, not the weekday cookie.
        /// </summary>
        private void SubmitScheduled() {
            // OnDemand is false on this path, so PrepareReport leaves the mail and print settings
            // at their defaults.
            Report report = this.PrepareReport(System.Data.SqlTypes.SqlDateTime.MinValue.Value, System.Data.SqlTypes.SqlDateTime.MaxValue.Value);
            report.Schedule = ScheduledReportsHelper.getSessionActiveScheduleID();
            report.FlatRequestDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            report.RequestDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            report.Save();
            if (this.cboStartInterval.Enabled) {
                ReportHelper.WriteCookieValuesForStartAndEndIntervals(this.cboStartInterval, this.cboEndInterval);
            }
            this.Response.Redirect("/ZENVAFENWeb/webforms/scheduledreports/schedreportsubmitted.aspx?pageTitleKey=42&sectionTitleKey=3", false);
        }
    }
}
