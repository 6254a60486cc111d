/*
 * Builds a report-request form for call reports and turns a submitted form into saved report
 * requests. On the first load, query-string values pick the report group and families, lookup
 * lists are bound, and the first report is selected. Its RDL document's Supports* flags then
 * decide which options are enabled or shown; changing the report type repeats this. On submit, the
 * server validator checks dates, time intervals and the duration range. The click handler then
 * reads the checked devices from Session[CHECKED_ITEMS], builds one or more Report entities, saves
 * them together, writes cookies and redirects. The m* fields hold only per-request state, while
 * ViewState keeps OnDemand and DeviceType across postbacks.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using jaltaRen.Lookup;
using jaltaRen.Reporting.Translation;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Reporting.Rendering;

namespace DalvoRia
{
	/// <summary>
	/// User control whose child controls are exposed through the protected virtual properties
	/// below. Its page events are wired in the constructor instead of by name.
	/// </summary>
	public class CAReports : System.Web.UI.UserControl
	{
		/// <summary>
		/// Collects the error text for one server validation pass. It is created once per control
		/// instance, so messages appended in customValidateDates_ServerValidate build up across the
		/// checks of a single request.
		/// </summary>
		protected PFServerSideValidator MyServerValidator;
		/// <summary>
		/// Device type of the selected report. It is a plain field, so on a postback it is back at
		/// its default until SetSelectedReportType or SetSelectedReportAndDeviceType runs again in
		/// that request.
		/// </summary>
		private jaltaRen.Lookup.DeviceTypes mDeviceType;
		private jaltaRen.Lookup.ReportGroupClassifier mReportGroupClassifier;
		private jaltaRen.Lookup.NodeFamilies mMediaServerFamilyForReports;
		private jaltaRen.Lookup.NodeFamilies mMediaServerFamilyForDevices;
		/// <summary>
		/// Set through SupressEarliestReportDate, and read by nothing in this class.
		/// </summary>
		private bool mSupressEarliestReportDate;
		private bool mIsExtensionCostAllocReport;
		/// <summary>
		/// Report entity for the current cboReportType selection. It is reloaded from the selected
		/// value by SetSelectedReportType or SetSelectedReportAndDeviceType, or taken from the
		/// first bound item by BindReports.
		/// </summary>
		private jaltaRen.Configuration.BusinessObjects.Reporting.ReportType mSelectedReportType;
		/// <summary>
		/// Parsed RDL file for the selected report. Its Supports* flags drive which rows, inputs
		/// and parameters the form uses, so most binding and toggle methods need it loaded first.
		/// </summary>
		private jaltaRen.Reporting.Rendering.RDLReport mSelectedRdlDoc;
		/// <summary>
		/// Comma-joined device GUIDs built by ProcessMultiSelectDevices and sent as the FKDevices
		/// value of a multi-select report.
		/// </summary>
		private string mMultiSelectDeviceIds;
		/// <summary>
		/// Semicolon-joined text taken before " - " in each checked device's label. With the
		/// display names it forms the FKDevices display text.
		/// </summary>
		private string mMultiSelectReportingNumbers;
		private string mMultiSelectDisplayNames;
		/// <summary>
		/// Session key under which the device grid keeps a Dictionary&lt;Guid, string&gt; of
		/// checked devices (id to label). The submit handler and SetCheckedItems both read it.
		/// </summary>
		public const string CHECKED_ITEMS = "CHECKED_ITEMS";

		/// <summary>
		/// Hooks Init and Load by hand and seeds the multi-select strings with empty values, so
		/// appending in ProcessMultiSelectDevices starts from nothing.
		/// </summary>
		public CAReports()
		{
			this.Init += Page_Init;
			this.Load += Page_Load;

			// Initialize variables
			MyServerValidator = new PFServerSideValidator();
			mSupressEarliestReportDate = false;
			mIsExtensionCostAllocReport = false;
			mMultiSelectDeviceIds = string.Empty;
			mMultiSelectReportingNumbers = string.Empty;
			mMultiSelectDisplayNames = string.Empty;
		}

		/// <summary>
		/// Each control wrapper below keeps the page's child control in a private field. The setter
		/// carries MethodImplOptions.Synchronized, so it locks on the instance while assigning.
		/// </summary>
		protected virtual HtmlInputHidden submitBox
		{
			get { return _submitBox; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _submitBox = value; }
		}
		private HtmlInputHidden _submitBox;

		protected virtual HiddenField isNoDeviceTypeReport
		{
			get { return _isNoDeviceTypeReport; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _isNoDeviceTypeReport = value; }
		}
		private HiddenField _isNoDeviceTypeReport;

		protected virtual HiddenField selectedTabName
		{
			get { return _selectedTabName; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _selectedTabName = value; }
		}
		private HiddenField _selectedTabName;

		protected virtual HtmlAnchor aParameters
		{
			get { return _aParameters; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _aParameters = value; }
		}
		private HtmlAnchor _aParameters;

		protected virtual HtmlGenericControl tabParameters
		{
			get { return _tabParameters; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _tabParameters = value; }
		}
		private HtmlGenericControl _tabParameters;

		protected virtual HtmlAnchor aFilters
		{
			get { return _aFilters; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _aFilters = value; }
		}
		private HtmlAnchor _aFilters;

		protected virtual HtmlGenericControl tabFilters
		{
			get { return _tabFilters; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _tabFilters = value; }
		}
		private HtmlGenericControl _tabFilters;

		protected virtual HtmlAnchor aDistribution
		{
			get { return _aDistribution; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _aDistribution = value; }
		}
		private HtmlAnchor _aDistribution;

		protected virtual HtmlGenericControl tabDistribution
		{
			get { return _tabDistribution; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _tabDistribution = value; }
		}
		private HtmlGenericControl _tabDistribution;

		protected virtual HtmlGenericControl spnReportType
		{
			get { return _spnReportType; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spnReportType = value; }
		}
		private HtmlGenericControl _spnReportType;

		/// <summary>
		/// On assignment, the SelectedIndexChanged handler is taken off the old list and put on the
		/// new one. Replacing the control therefore keeps exactly one subscription to
		/// cboReportType_SelectedIndexChanged.
		/// </summary>
		protected virtual DropDownList cboReportType
		{
			get { return _cboReportType; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler_SelectedIndexChanged = cboReportType_SelectedIndexChanged;

				if (_cboReportType != null)
				{
					_cboReportType.SelectedIndexChanged -= handler_SelectedIndexChanged;
				}

				_cboReportType = value;
				if (_cboReportType != null)
				{
					_cboReportType.SelectedIndexChanged += handler_SelectedIndexChanged;
				}
			}
		}
		private DropDownList _cboReportType;

		protected virtual HtmlGenericControl spnDeviceTypeName
		{
			get { return _spnDeviceTypeName; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spnDeviceTypeName = value; }
		}
		private HtmlGenericControl _spnDeviceTypeName;

		/// <summary>
		/// Moves the EventSetCheckedItems subscription to whichever device grid is assigned. Each
		/// time the grid reports a change, the submit button state is recalculated.
		/// </summary>
		protected virtual usercontrols_FlexGridDeviceSelection ucDevices
		{
			get { return _ucDevices; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				usercontrols_FlexGridDeviceSelection.EventSetCheckedItemsEventHandler handler_EventSetCheckedItems = ucDevices_EventSetCheckedItems;

				if (_ucDevices != null)
				{
					_ucDevices.EventSetCheckedItems -= handler_EventSetCheckedItems;
				}

				_ucDevices = value;
				if (_ucDevices != null)
				{
					_ucDevices.EventSetCheckedItems += handler_EventSetCheckedItems;
				}
			}
		}
		private usercontrols_FlexGridDeviceSelection _ucDevices;
		protected virtual HtmlGenericControl spnStartDate
		{
			get { return _spnStartDate; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spnStartDate = value; }
		}
		private HtmlGenericControl _spnStartDate;

		protected virtual DualModeDateSelector DualModeDateSelectorStart
		{
			get { return _DualModeDateSelectorStart; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _DualModeDateSelectorStart = value; }
		}
		private DualModeDateSelector _DualModeDateSelectorStart;

		protected virtual HtmlGenericControl calendarStart
		{
			get { return _calendarStart; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _calendarStart = value; }
		}
		private HtmlGenericControl _calendarStart;

		protected virtual HtmlGenericControl spnEndDate
		{
			get { return _spnEndDate; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spnEndDate = value; }
		}
		private HtmlGenericControl _spnEndDate;

		protected virtual DualModeDateSelector DualModeDateSelectorEnd
		{
			get { return _DualModeDateSelectorEnd; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _DualModeDateSelectorEnd = value; }
		}
		private DualModeDateSelector _DualModeDateSelectorEnd;

		protected virtual HtmlGenericControl calendarEnd
		{
			get { return _calendarEnd; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _calendarEnd = value; }
		}
		private HtmlGenericControl _calendarEnd;

		protected virtual HtmlGenericControl calendar
		{
			get { return _calendar; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _calendar = value; }
		}
		private HtmlGenericControl _calendar;

		protected virtual HtmlGenericControl spnStartHour
		{
			get { return _spnStartHour; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spnStartHour = value; }
		}
		private HtmlGenericControl _spnStartHour;

		protected virtual DropDownList cboStartInterval
		{
			get { return _cboStartInterval; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _cboStartInterval = value; }
		}
		private DropDownList _cboStartInterval;

		protected virtual HtmlGenericControl spnEndHour
		{
			get { return _spnEndHour; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spnEndHour = value; }
		}
		private HtmlGenericControl _spnEndHour;

		protected virtual DropDownList cboEndInterval
		{
			get { return _cboEndInterval; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _cboEndInterval = value; }
		}
		private DropDownList _cboEndInterval;

		protected virtual HtmlGenericControl spnPeriodInterval
		{
			get { return _spnPeriodInterval; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spnPeriodInterval = value; }
		}
		private HtmlGenericControl _spnPeriodInterval;

		protected virtual RadioButtonList rdoReportPeriodInteval
		{
			get { return _rdoReportPeriodInteval; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _rdoReportPeriodInteval = value; }
		}
		private RadioButtonList _rdoReportPeriodInteval;

		protected virtual HtmlGenericControl spnDaysToInclude
		{
			get { return _spnDaysToInclude; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spnDaysToInclude = value; }
		}
		private HtmlGenericControl _spnDaysToInclude;

		protected virtual CheckBoxList listChkDays
		{
			get { return _listChkDays; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _listChkDays = value; }
		}
		private CheckBoxList _listChkDays;

		protected virtual CheckBox chkPerDay
		{
			get { return _chkPerDay; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _chkPerDay = value; }
		}
		private CheckBox _chkPerDay;

		protected virtual HtmlGenericControl rowPerDay
		{
			get { return _rowPerDay; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _rowPerDay = value; }
		}
		private HtmlGenericControl _rowPerDay;

		protected virtual HtmlGenericControl spnOutputLanguage
		{
			get { return _spnOutputLanguage; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spnOutputLanguage = value; }
		}
		private HtmlGenericControl _spnOutputLanguage;

		protected virtual DropDownList cboOutputLanguage
		{
			get { return _cboOutputLanguage; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _cboOutputLanguage = value; }
		}
		private DropDownList _cboOutputLanguage;

		protected virtual HtmlGenericControl spnRenderType
		{
			get { return _spnRenderType; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spnRenderType = value; }
		}
		private HtmlGenericControl _spnRenderType;

		protected virtual RadioButtonList rdoRenderTypes
		{
			get { return _rdoRenderTypes; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _rdoRenderTypes = value; }
		}
		private RadioButtonList _rdoRenderTypes;

		protected virtual HtmlGenericControl spnDescription
		{
			get { return _spnDescription; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spnDescription = value; }
		}
		private HtmlGenericControl _spnDescription;

		protected virtual HtmlGenericControl spanDirection
		{
			get { return _spanDirection; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spanDirection = value; }
		}
		private HtmlGenericControl _spanDirection;

		protected virtual CheckBoxList chkDirection
		{
			get { return _chkDirection; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _chkDirection = value; }
		}
		private CheckBoxList _chkDirection;

		protected virtual HtmlGenericControl rowCallDir
		{
			get { return _rowCallDir; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _rowCallDir = value; }
		}
		private HtmlGenericControl _rowCallDir;

		protected virtual HtmlGenericControl calledParties
		{
			get { return _calledParties; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _calledParties = value; }
		}
		private HtmlGenericControl _calledParties;

		protected virtual HtmlGenericControl rowPartyTip
		{
			get { return _rowPartyTip; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _rowPartyTip = value; }
		}
		private HtmlGenericControl _rowPartyTip;

		protected virtual HtmlGenericControl spanACCT
		{
			get { return _spanACCT; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spanACCT = value; }
		}
		private HtmlGenericControl _spanACCT;

		protected virtual TextBox txtAccountCode
		{
			get { return _txtAccountCode; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _txtAccountCode = value; }
		}
		private TextBox _txtAccountCode;

		protected virtual HtmlGenericControl rowAcct
		{
			get { return _rowAcct; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _rowAcct = value; }
		}
		private HtmlGenericControl _rowAcct;

		protected virtual HtmlGenericControl spanDigits
		{
			get { return _spanDigits; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spanDigits = value; }
		}
		private HtmlGenericControl _spanDigits;

		protected virtual TextBox txtDigits
		{
			get { return _txtDigits; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _txtDigits = value; }
		}
		private TextBox _txtDigits;

		protected virtual HtmlGenericControl rowDigits
		{
			get { return _rowDigits; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _rowDigits = value; }
		}
		private HtmlGenericControl _rowDigits;

		protected virtual HtmlGenericControl spanDnis
		{
			get { return _spanDnis; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spanDnis = value; }
		}
		private HtmlGenericControl _spanDnis;

		protected virtual TextBox txtDnis
		{
			get { return _txtDnis; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _txtDnis = value; }
		}
		private TextBox _txtDnis;

		protected virtual HtmlGenericControl rowDnis
		{
			get { return _rowDnis; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _rowDnis = value; }
		}
		private HtmlGenericControl _rowDnis;

		protected virtual HtmlGenericControl spanExtn
		{
			get { return _spanExtn; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spanExtn = value; }
		}
		private HtmlGenericControl _spanExtn;

		protected virtual TextBox txtExtn
		{
			get { return _txtExtn; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _txtExtn = value; }
		}
		private TextBox _txtExtn;

		protected virtual HtmlGenericControl rowExtn
		{
			get { return _rowExtn; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _rowExtn = value; }
		}
		private HtmlGenericControl _rowExtn;

		protected virtual HtmlGenericControl spanTrunk
		{
			get { return _spanTrunk; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spanTrunk = value; }
		}
		private HtmlGenericControl _spanTrunk;

		protected virtual TextBox txtTrunk
		{
			get { return _txtTrunk; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _txtTrunk = value; }
		}
		private TextBox _txtTrunk;

		protected virtual HtmlGenericControl rowTrunk
		{
			get { return _rowTrunk; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _rowTrunk = value; }
		}
		private HtmlGenericControl _rowTrunk;

		protected virtual HtmlGenericControl spnDuration
		{
			get { return _spnDuration; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spnDuration = value; }
		}
		private HtmlGenericControl _spnDuration;

		/// <summary>
		/// Keeps cboDurationOperator_SelectedIndexChanged attached to the current duration operator
		/// list, so choosing the range operator can show or hide the second value box.
		/// </summary>
		protected virtual DropDownList cboDurationOperator
		{
			get { return _cboDurationOperator; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler_SelectedIndexChanged = cboDurationOperator_SelectedIndexChanged;

				if (_cboDurationOperator != null)
				{
					_cboDurationOperator.SelectedIndexChanged -= handler_SelectedIndexChanged;
				}

				_cboDurationOperator = value;
				if (_cboDurationOperator != null)
				{
					_cboDurationOperator.SelectedIndexChanged += handler_SelectedIndexChanged;
				}
			}
		}
		private DropDownList _cboDurationOperator;

		protected virtual TextBox txtDurationValue1
		{
			get { return _txtDurationValue1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _txtDurationValue1 = value; }
		}
		private TextBox _txtDurationValue1;

		protected virtual AjaxControlToolkit.MaskedEditExtender MaskedEditExtender3
		{
			get { return _MaskedEditExtender3; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _MaskedEditExtender3 = value; }
		}
		private AjaxControlToolkit.MaskedEditExtender _MaskedEditExtender3;

		protected virtual AjaxControlToolkit.MaskedEditValidator MaskedEditValidator3
		{
			get { return _MaskedEditValidator3; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _MaskedEditValidator3 = value; }
		}
		private AjaxControlToolkit.MaskedEditValidator _MaskedEditValidator3;

		protected virtual ValidationSummary validationSummary
		{
			get { return _validationSummary; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _validationSummary = value; }
		}
		private ValidationSummary _validationSummary;

		protected virtual HtmlGenericControl spanDurationAnd
		{
			get { return _spanDurationAnd; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spanDurationAnd = value; }
		}
		private HtmlGenericControl _spanDurationAnd;

		protected virtual TextBox txtDurationValue2
		{
			get { return _txtDurationValue2; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _txtDurationValue2 = value; }
		}
		private TextBox _txtDurationValue2;

		protected virtual AjaxControlToolkit.MaskedEditExtender MaskedEditExtender2
		{
			get { return _MaskedEditExtender2; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _MaskedEditExtender2 = value; }
		}
		private AjaxControlToolkit.MaskedEditExtender _MaskedEditExtender2;

		protected virtual AjaxControlToolkit.MaskedEditValidator MaskedEditValidator2
		{
			get { return _MaskedEditValidator2; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _MaskedEditValidator2 = value; }
		}
		private AjaxControlToolkit.MaskedEditValidator _MaskedEditValidator2;

		protected virtual ValidationSummary validationSummary2
		{
			get { return _validationSummary2; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _validationSummary2 = value; }
		}
		private ValidationSummary _validationSummary2;

		protected virtual HtmlGenericControl rowDuration
		{
			get { return _rowDuration; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _rowDuration = value; }
		}
		private HtmlGenericControl _rowDuration;

		protected virtual HtmlGenericControl spnCost
		{
			get { return _spnCost; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spnCost = value; }
		}
		private HtmlGenericControl _spnCost;

		/// <summary>
		/// Same rewiring as the duration operator, for cost. A change calls ToggleCostValue2.
		/// </summary>
		protected virtual DropDownList cboCostOperator
		{
			get { return _cboCostOperator; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler_SelectedIndexChanged = cboCostOperator_SelectedIndexChanged;

				if (_cboCostOperator != null)
				{
					_cboCostOperator.SelectedIndexChanged -= handler_SelectedIndexChanged;
				}

				_cboCostOperator = value;
				if (_cboCostOperator != null)
				{
					_cboCostOperator.SelectedIndexChanged += handler_SelectedIndexChanged;
				}
			}
		}
		private DropDownList _cboCostOperator;

		protected virtual TextBox txtCostValue
		{
			get { return _txtCostValue; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _txtCostValue = value; }
		}
		private TextBox _txtCostValue;

		protected virtual HtmlGenericControl spanCostAnd
		{
			get { return _spanCostAnd; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spanCostAnd = value; }
		}
		private HtmlGenericControl _spanCostAnd;

		protected virtual TextBox txtCostValue2
		{
			get { return _txtCostValue2; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _txtCostValue2 = value; }
		}
		private TextBox _txtCostValue2;

		protected virtual HtmlGenericControl rowCost
		{
			get { return _rowCost; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _rowCost = value; }
		}
		private HtmlGenericControl _rowCost;

		protected virtual HtmlGenericControl spnSortBy
		{
			get { return _spnSortBy; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spnSortBy = value; }
		}
		private HtmlGenericControl _spnSortBy;

		protected virtual DropDownList cboSorting
		{
			get { return _cboSorting; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _cboSorting = value; }
		}
		private DropDownList _cboSorting;

		protected virtual HtmlGenericControl rowSort
		{
			get { return _rowSort; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _rowSort = value; }
		}
		private HtmlGenericControl _rowSort;

		protected virtual HtmlGenericControl spnTopN
		{
			get { return _spnTopN; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spnTopN = value; }
		}
		private HtmlGenericControl _spnTopN;

		protected virtual TextBox txtTopN
		{
			get { return _txtTopN; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _txtTopN = value; }
		}
		private TextBox _txtTopN;

		protected virtual HtmlGenericControl rowTopN
		{
			get { return _rowTopN; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _rowTopN = value; }
		}
		private HtmlGenericControl _rowTopN;

		protected virtual HtmlGenericControl spnCallType
		{
			get { return _spnCallType; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spnCallType = value; }
		}
		private HtmlGenericControl _spnCallType;

		protected virtual HtmlGenericControl rowCallType
		{
			get { return _rowCallType; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _rowCallType = value; }
		}
		private HtmlGenericControl _rowCallType;

		protected virtual ListBox listCallType
		{
			get { return _listCallType; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _listCallType = value; }
		}
		private ListBox _listCallType;

		protected virtual HtmlGenericControl divCallType
		{
			get { return _divCallType; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _divCallType = value; }
		}
		private HtmlGenericControl _divCallType;

		protected virtual HtmlGenericControl spnZeroRows
		{
			get { return _spnZeroRows; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _spnZeroRows = value; }
		}
		private HtmlGenericControl _spnZeroRows;

		protected virtual CheckBox chkZeroRows
		{
			get { return _chkZeroRows; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _chkZeroRows = value; }
		}
		private CheckBox _chkZeroRows;

		protected virtual HtmlGenericControl rowIncludeZeros
		{
			get { return _rowIncludeZeros; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _rowIncludeZeros = value; }
		}
		private HtmlGenericControl _rowIncludeZeros;

		protected virtual DivisionGroupSummaryOptions ucDivOptions
		{
			get { return _ucDivOptions; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _ucDivOptions = value; }
		}
		private DivisionGroupSummaryOptions _ucDivOptions;

		protected virtual HtmlGenericControl rowDivGroupSummary
		{
			get { return _rowDivGroupSummary; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _rowDivGroupSummary = value; }
		}
		private HtmlGenericControl _rowDivGroupSummary;

		protected virtual ReportDistributionSettings ucMailDistribution
		{
			get { return _ucMailDistribution; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _ucMailDistribution = value; }
		}
		private ReportDistributionSettings _ucMailDistribution;

		protected virtual HtmlGenericControl distribution
		{
			get { return _distribution; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _distribution = value; }
		}
		private HtmlGenericControl _distribution;

		protected virtual usercontrols_ScheduledFooterUC schedreportsfooter
		{
			get { return _schedreportsfooter; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _schedreportsfooter = value; }
		}
		private usercontrols_ScheduledFooterUC _schedreportsfooter;

		/// <summary>
		/// Attaches btnSubmit_ServerClick to the current submit button, removing it from any
		/// earlier one first.
		/// </summary>
		protected virtual HtmlInputSubmit btnSubmit
		{
			get { return _btnSubmit; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler_ServerClick = btnSubmit_ServerClick;

				if (_btnSubmit != null)
				{
					_btnSubmit.ServerClick -= handler_ServerClick;
				}

				_btnSubmit = value;
				if (_btnSubmit != null)
				{
					_btnSubmit.ServerClick += handler_ServerClick;
				}
			}
		}
		private HtmlInputSubmit _btnSubmit;

		protected virtual HtmlInputReset btnReset
		{
			get { return _btnReset; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _btnReset = value; }
		}
		private HtmlInputReset _btnReset;

		protected virtual UpdatePanel updatePanel
		{
			get { return _updatePanel; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _updatePanel = value; }
		}
		private UpdatePanel _updatePanel;

		/// <summary>
		/// The custom validator's ServerValidate event is bound to
		/// customValidateDates_ServerValidate. That method checks dates, time intervals and the
		/// duration range together.
		/// </summary>
		protected virtual CustomValidator customValidateAllServer
		{
			get { return _customValidateAllServer; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				ServerValidateEventHandler handler_ServerValidate = customValidateDates_ServerValidate;

				if (_customValidateAllServer != null)
				{
					_customValidateAllServer.ServerValidate -= handler_ServerValidate;
				}

				_customValidateAllServer = value;
				if (_customValidateAllServer != null)
				{
					_customValidateAllServer.ServerValidate += handler_ServerValidate;
				}
			}
		}
		private CustomValidator _customValidateAllServer;

		protected virtual ValidationSummary ValidationSummary1
		{
			get { return _ValidationSummary1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _ValidationSummary1 = value; }
		}
		private ValidationSummary _ValidationSummary1;

		protected virtual AjaxControlToolkit.UpdatePanelAnimationExtender upae
		{
			get { return _upae; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _upae = value; }
		}
		private AjaxControlToolkit.UpdatePanelAnimationExtender _upae;
		/// <summary>
		/// Casts the request's profile object to DefaultProfile.
		/// </summary>
		protected global::System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
			}
		}

		/// <summary>
		/// Casts the running application instance to the site's global_asax type.
		/// </summary>
		protected global::ASP.global_asax ApplicationInstance
		{
			get
			{
				return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
			}
		}

		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{

		}

		/// <summary>
		/// Runs on Init, before Page_Load, and calls the empty InitializeComponent.
		/// </summary>
		private void Page_Init(object sender, EventArgs e)
		{
			//CODEGEN: This method call is required by the Web Form Designer
			//Do not modify it using the code editor.
			InitializeComponent();
		}

		/// <summary>
		/// True for an immediate request, false for adding to a schedule. The first read of an
		/// unset value writes true into ViewState, so the default survives postbacks from then on.
		/// </summary>
		public bool OnDemand
		{
			get
			{
				if (this.ViewState["ReportsOnDemand"] == null)
				{
					// default to true
					this.ViewState["ReportsOnDemand"] = true;
				}
				return Conversions.ToBoolean(this.ViewState["ReportsOnDemand"]);
			}
			set
			{
				this.ViewState["ReportsOnDemand"] = value;
			}
		}

		/// <summary>
		/// Device type kept in ViewState across postbacks. When nothing is stored, the null is
		/// converted to 0 by Conversions.ToInteger. ValidateDeviceTypeSelection writes it only when
		/// the value changes.
		/// </summary>
		public int DeviceType
		{
			get
			{
				if (this.ViewState["DeviceType"] == null)
				{
					this.ViewState["DeviceType"] = null;
				}
				return Conversions.ToInteger(this.ViewState["DeviceType"]);
			}
			set
			{
				this.ViewState["DeviceType"] = value;
			}
		}

		/// <summary>
		/// Group used by BindReports to choose which reports are listed. The setter throws on
		/// ReportGroupClassifier.Custom, so a groupType=Custom query string fails in SetProperties.
		/// </summary>
		public jaltaRen.Lookup.ReportGroupClassifier ReportGroupType
		{
			get { return mReportGroupClassifier; }
			set
			{
				if (value == ReportGroupClassifier.Custom)
				{
					throw new Exception("Custom not allowed by this user control.");
				}

				mReportGroupClassifier = value;
			}
		}

		public jaltaRen.Lookup.NodeFamilies MediaServerFamilyForReports
		{
			get { return mMediaServerFamilyForReports; }
			set { mMediaServerFamilyForReports = value; }
		}

		public bool SupressEarliestReportDate
		{
			get { return mSupressEarliestReportDate; }
			set { mSupressEarliestReportDate = value; }
		}

		public bool IsExtensionCostAllocReport
		{
			get { return mIsExtensionCostAllocReport; }
			set { mIsExtensionCostAllocReport = value; }
		}
		public jaltaRen.Lookup.NodeFamilies MediaServerFamilyForDevices
		{
			get { return mMediaServerFamilyForDevices; }
			set { mMediaServerFamilyForDevices = value; }
		}

		/// <summary>
		/// Turns off caching and, on the first request, runs the bind sequence in a fixed order.
		/// SetProperties must come first because BindOnDemand and BindReports read what it parses.
		/// Each operator combo is bound before its toggle, because the toggle converts
		/// SelectedValue to a number.
		/// </summary>
		private void Page_Load(object sender, EventArgs e)
		{
			Utility.SetNoCacheForPage();

			// Put user code to initialize the page here
			if (!IsPostBack)
			{
				// On a postback, none of this runs; control state comes from ViewState and the
				// fields set by later handlers.
				SetProperties();
				BindOnDemand();
				SetUpFormLanguage();
				BindStartAndEndIntervals();
				ReportHelper.SetCookieValuesForStartAndEndIntervals(cboStartInterval, cboEndInterval);
				BindOutputLanguages();
				BindOperatorCombo(cboDurationOperator);
				ToggleDurationValue2();
				BindOperatorCombo(cboCostOperator);
				ToggleCostValue2();
				BindCallType();
				BindCallDirection();
				// No RDL document is loaded yet at this point, so a null interval collection is
				// passed on. BindReports rebinds the list through BindBasicTabRdlOptions once the
				// first report's document is loaded.
				BindReportPeriodInterval();
				BindWeekDays();
				// Must come before ToggleSorting, because it loads mSelectedRdlDoc, which
				// ToggleSorting reads without a null check.
				BindReportsAndDevices();
				ToggleSorting();
				// Reports of the TIFFImage device type need no device pick, so the submit flag is
				// cleared and the button is enabled from the start.
				if (mDeviceType == jaltaRen.Lookup.DeviceTypes.TIFFImage)
				{
					submitBox.Value = string.Empty;
					btnSubmit.Disabled = false;
				}
			}
			else
			{
				// The __EVENTTARGET form field names the control that raised the postback.
				string eventTarget = this.Page.Request.Params.Get("__EVENTTARGET");
				// When the postback came from either operator list, the Filters tab is kept
				// selected so the user stays on the tab they were editing. The | is evaluated
				// before &&, so the null test guards both Contains calls.
				if (eventTarget != null && eventTarget.Contains(cboCostOperator.ID) | eventTarget.Contains(cboDurationOperator.ID))
				{
					selectedTabName.Value = "aFilters";
				}
			}
		}

		#region "Private procedures"

		/// <summary>
		/// Reads optional query-string settings. Enum.Parse throws on a name that is not in the
		/// enumeration, and a missing key leaves the current value as it is.
		/// </summary>
		private void SetProperties()
		{
			if (Request.QueryString["groupType"] != null)
			{
				ReportGroupType = (jaltaRen.Lookup.ReportGroupClassifier)Enum.Parse(typeof(jaltaRen.Lookup.ReportGroupClassifier), Request.QueryString["groupType"]);
			}

			if (Request.QueryString["reportNodeFamily"] != null)
			{
				MediaServerFamilyForReports = (jaltaRen.Lookup.NodeFamilies)Enum.Parse(typeof(jaltaRen.Lookup.NodeFamilies), Request.QueryString["reportNodeFamily"]);
			}

			if (Request.QueryString["deviceNodeFamily"] != null)
			{
				MediaServerFamilyForDevices = (jaltaRen.Lookup.NodeFamilies)Enum.Parse(typeof(jaltaRen.Lookup.NodeFamilies), Request.QueryString["deviceNodeFamily"]);
			}

			// TryParse writes false into onDemandValue when it fails, so the failure branch sets
			// OnDemand back to true. For example, onDemand=False gives false, while onDemand=yes
			// gives true.
			if (Request.QueryString["onDemand"] != null)
			{
				bool onDemandValue = OnDemand;
				bool blRetVal = bool.TryParse(Request.QueryString["onDemand"], out onDemandValue);
				OnDemand = onDemandValue;
				if (!blRetVal)
				{
					OnDemand = true;
				}
			}
		}

		/// <summary>
		/// An on-demand request shows the calendars, the per-day option and the distribution tab. A
		/// scheduled request hides them and shows the scheduled-report footer instead.
		/// </summary>
		private void BindOnDemand()
		{
			calendarStart.Visible = OnDemand;
			calendarEnd.Visible = OnDemand;
			distribution.Visible = OnDemand;
			rowPerDay.Visible = OnDemand;
			schedreportsfooter.Visible = !OnDemand;
			tabDistribution.Visible = OnDemand;
		}

		/// <summary>
		/// One interval table, loaded with the site connection string, feeds both the start and end
		/// lists, so the two lists offer the same values.
		/// </summary>
		private void BindStartAndEndIntervals()
		{
			DataTable dt = jaltaRen.Lookup.Utility.getAllTimeIntervals(SiteConfig.getConnectionString());
			cboStartInterval.DataSource = dt;
			cboEndInterval.DataSource = dt;
			cboStartInterval.DataBind();
			cboEndInterval.DataBind();
		}

		/// <summary>
		/// Binds every language, then lets Utility pick the selected one.
		/// </summary>
		private void BindOutputLanguages()
		{
			cboOutputLanguage.DataSource = LookupHelper.getAllLanguages();
			cboOutputLanguage.DataBind();
			Utility.SetSelectedOutputLanguage(cboOutputLanguage);
		}

		/// <summary>
		/// Builds a key/text table from the render type values above zero, with text in the session
		/// language. It binds the table to the report period radio list and selects the first item,
		/// so that list must not be empty.
		/// </summary>
		private void BindRenderTypes()
		{
			DataRow drNew;
			DataTable dtRenderTypes = new DataTable();
			dtRenderTypes.Columns.Add("pkey", System.Type.GetType("System.Int32"));
			dtRenderTypes.Columns.Add("text", System.Type.GetType("System.String"));
			jaltaRen.Lookup.Translation.RenderTypes typeRenderTypes = new jaltaRen.Lookup.Translation.RenderTypes(Utility.GetLookupLanguageEnumForSessionLangCode());

			foreach (int aRenderType in Enum.GetValues(typeof(jaltaRen.Lookup.Translation.RenderTypes)))
			{
				if (aRenderType > 0)
				{
					drNew = dtRenderTypes.NewRow();
					drNew["pkey"] = aRenderType;
					drNew["text"] = typeRenderTypes.getSingleStringValueForKey(aRenderType);
					dtRenderTypes.Rows.Add(drNew);

				}
			}
			rdoReportPeriodInteval.DataSource = dtRenderTypes;
			rdoReportPeriodInteval.DataTextField = "text";
			rdoReportPeriodInteval.DataValueField = "Pkey";
			rdoReportPeriodInteval.DataBind();
			// always default to first item
			rdoReportPeriodInteval.Items[0].Selected = true;
		}

		/// <summary>
		/// Fills a comparison-operator list with every operator value from zero up, with text in
		/// the session language. The pkey value is what ToggleDurationValue2 and ToggleCostValue2
		/// compare against.
		/// </summary>
		private void BindOperatorCombo(DropDownList cboBindThis)
		{
			DataRow drNew;
			DataTable dtComparisonOperators = new DataTable();
			dtComparisonOperators.Columns.Add("pkey", System.Type.GetType("System.Int32"));
			dtComparisonOperators.Columns.Add("text", System.Type.GetType("System.String"));
			jaltaRen.Lookup.Translation.ComparisonOperators typeComparisonOperators = new jaltaRen.Lookup.Translation.ComparisonOperators(Utility.GetLookupLanguageEnumForSessionLangCode());

			foreach (int comparisonOperator in Enum.GetValues(typeof(jaltaRen.Lookup.ComparisonOperators)))
			{
				if (comparisonOperator >= 0)
				{
					drNew = dtComparisonOperators.NewRow();
					drNew["pkey"] = comparisonOperator;
					drNew["text"] = typeComparisonOperators.getSingleStringValueForKey(comparisonOperator);
					dtComparisonOperators.Rows.Add(drNew);

				}
			}
			cboBindThis.DataSource = dtComparisonOperators;
			cboBindThis.DataTextField = "text";
			cboBindThis.DataValueField = "pkey";
			cboBindThis.DataBind();
		}

		/// <summary>
		/// Loads every call type, using Name as both text and value, and selects all of them. An
		/// untouched list therefore means "all call types" in GetReportParameters.
		/// </summary>
		private void BindCallType()
		{
			CallTypeCollection ctc = new CallTypeCollection().Load();
			listCallType.DataSource = ctc;
			listCallType.DataTextField = "Name";
			listCallType.DataValueField = "Name";
			listCallType.DataBind();
			foreach (System.Web.UI.WebControls.ListItem item in listCallType.Items)
			{
				item.Selected = true;
			}
		}

		/// <summary>
		/// Lists the call directions above zero, with translated text, and then checks every one by
		/// default.
		/// </summary>
		private void BindCallDirection()
		{
			DataTable dtCallDirections = new DataTable();
			dtCallDirections.Columns.Add("pkey", System.Type.GetType("System.Int32"));
			dtCallDirections.Columns.Add("text", System.Type.GetType("System.String"));
			DataRow drNew;
			jaltaRen.Lookup.Translation.CallDirection typeCallDirection = new jaltaRen.Lookup.Translation.CallDirection(Utility.GetLookupLanguageEnumForSessionLangCode());

			foreach (int callDirection in Enum.GetValues(typeof(jaltaRen.Lookup.CallDirection)))
			{
				if (callDirection > 0)
				{
					drNew = dtCallDirections.NewRow();
					drNew["pkey"] = callDirection;
					drNew["text"] = typeCallDirection.getSingleStringValueForKey(callDirection);
					dtCallDirections.Rows.Add(drNew);

				}
			}
			
			chkDirection.DataSource = dtCallDirections;
			chkDirection.DataTextField = "text";
			chkDirection.DataValueField = "pkey";
			chkDirection.DataBind();
			SelectAllDirections(true);
		}

		/// <summary>
		/// Sets every call direction check box to the given state.
		/// </summary>
		private void SelectAllDirections(bool value)
		{
			foreach (ListItem item in chkDirection.Items)
			{
				item.Selected = value;
			}
		}

		/// <summary>
		/// Binds the sort list from the RDL's numeric valid values, skipping negatives, with text
		/// from Translate.GetSortByValue. The default is applied only when it is above zero;
		/// otherwise the list's own first item stays selected.
		/// </summary>
		private void BindSorting(List<int> values, int DefaultValue)
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("pkey", System.Type.GetType("System.Int32"));
			dt.Columns.Add("text", System.Type.GetType("System.String"));
			DataRow drNew;
			foreach (int aValue in values)
			{
				if (aValue >= 0)
				{
					drNew = dt.NewRow();
					drNew["pkey"] = aValue;
					drNew["text"] = jaltaRen.Reporting.Translation.Translate.GetSortByValue(aValue);
					dt.Rows.Add(drNew);

				}
			}

			cboSorting.DataSource = dt;
			cboSorting.DataTextField = "text";
			cboSorting.DataValueField = "pkey";
			cboSorting.DataBind();
			if (DefaultValue > 0)
			{
				cboSorting.SelectedValue = Conversions.ToString(DefaultValue);
			}
		}

		/// <summary>
		/// Binds the period radio list from the intervals the controller returns for the RDL's
		/// supported set, in three columns. The first item is selected, so an empty result makes
		/// Items[0] throw.
		/// </summary>
		private void BindReportPeriodInterval()
		{
			DataTable dt = null;
			StringCollection scReportSupportedIntervals;
			string lstrDisplayField = "ShortDescription";
			string lstrKeyField = "Pkey";
			scReportSupportedIntervals = null;

			if (mSelectedRdlDoc != null)
			{
				scReportSupportedIntervals = mSelectedRdlDoc.SupportedReportIntervals();
			}

			SubmitReportControllerVB aVB = new SubmitReportControllerVB();

			dt = aVB.GetReportIntervals(scReportSupportedIntervals, lstrDisplayField, lstrKeyField, true);

			rdoReportPeriodInteval.DataSource = dt;
			rdoReportPeriodInteval.DataTextField = lstrDisplayField;
			rdoReportPeriodInteval.DataValueField = lstrKeyField;
			rdoReportPeriodInteval.RepeatColumns = 3;
			rdoReportPeriodInteval.DataBind();
			// always default to first item
			rdoReportPeriodInteval.Items[0].Selected = true;
		}

		/// <summary>
		/// Binds the abbreviated weekday names horizontally with labels on the right, then checks
		/// every box.
		/// </summary>
		private void BindWeekDays()
		{
			listChkDays.DataSource = LookupHelper.getAllWeekDaysAbrvName();
			listChkDays.DataTextField = "WeekDayName";
			listChkDays.TextAlign = TextAlign.Right;
			listChkDays.RepeatDirection = RepeatDirection.Horizontal;
			listChkDays.DataBind();
			// Defaulting all days to ON for calls
			Utility.CheckAllCheckBoxesForList(listChkDays);
		}

		/// <summary>
		/// Loads the reports first, because that sets mDeviceType, which the device grid is bound
		/// with.
		/// </summary>
		private void BindReportsAndDevices()
		{
			BindReports();
			BindDeviceGrid((int)mDeviceType);
		}

		/// <summary>
		/// Lists the reports for the current group and media family. When any exist, the first one
		/// becomes the selection: its device type and RDL document are loaded, then the basic and
		/// filter options are set from it.
		/// </summary>
		private void BindReports()
		{
			SubmitReportControllerVB aSubmitReportVB = new SubmitReportControllerVB();
			IEnumerable<ReportType> it;

			it = aSubmitReportVB.GetReportsForDisplayByGroupClassifier(mReportGroupClassifier, mMediaServerFamilyForReports);

			// Count() enumerates the sequence, and so does ElementAtOrDefault below. A sequence
			// that is not a stored list is therefore walked more than once.
			if (it.Count() > 0)
			{
				cboReportType.DataSource = it;
				cboReportType.DataBind();
				// always default to first item
				cboReportType.SelectedIndex = 0;
				mSelectedReportType = it.ElementAtOrDefault(0);
				mDeviceType = mSelectedReportType.ReportDeviceType;
				SetSelectedRdlDocument();
				BindBasicTabRdlOptions();
				ToggleFilterTab();
				// report can't be bound to client session or page request will have session null
				Cache["tableReports"] = it;
			}
			else
			{
				// With no report to show, the request is sent to the access-denied page, and the
				// rest of Page_Load still runs after this call.
				Response.Redirect("/ZENVAFENWeb/webforms/AccessDenied.aspx?sectionPageHeadingDisabled=True");
			}
		}

		/// <summary>
		/// Parses cboReportType.SelectedValue as a ReportIndentifiers name or number, loads that
		/// report entity and takes its device type.
		/// </summary>
		private void SetSelectedReportType()
		{
			mSelectedReportType = jaltaRen.Configuration.BusinessObjects.Reporting.ReportType.GetByReportId((jaltaRen.Lookup.ReportIndentifiers)(Conversions.ToInteger(Enum.Parse(typeof(jaltaRen.Lookup.ReportIndentifiers), cboReportType.SelectedValue))));
			mDeviceType = mSelectedReportType.ReportDeviceType;
		}

		/// <summary>
		/// Maps the report's RdlDocument file name under ~/Reporting/rdlLocation/ to a disk path
		/// and parses it into mSelectedRdlDoc. It needs mSelectedReportType set first.
		/// </summary>
		private void SetSelectedRdlDocument()
		{
			string rdlPath = Server.MapPath(System.IO.Path.Combine("~/Reporting/rdlLocation/", mSelectedReportType.RdlDocument));
			mSelectedRdlDoc = new jaltaRen.Reporting.Rendering.RDLReport(rdlPath, false);
		}

		/// <summary>
		/// Gives the device grid a one-element list, so it shows devices of only the selected
		/// report's type.
		/// </summary>
		private void BindDeviceGrid(int deviceType)
		{
			System.Collections.Generic.List<int> aDeviceType = new System.Collections.Generic.List<int>();
			aDeviceType.Add(deviceType);
			ucDevices.DeviceTypes = aDeviceType;
		}

		/// <summary>
		/// Sets every label, tab title, button caption and validator message from the resource
		/// strings. It also resets the zero-row option and the top-N box. It runs only on the first
		/// load, so the texts are kept on postbacks by ViewState.
		/// </summary>
		public void SetUpFormLanguage()
		{
			// Tell hidden container that report does not use device type 
			rowIncludeZeros.Visible = false;
			// Always Default CheckBox to checked in RDL
			chkZeroRows.Checked = true;
			chkPerDay.Text = Resources.ZENVAFENWebstrings._1691;
			btnSubmit.Value = Resources.ZENVAFENWebstrings._80;
			btnReset.Value = Resources.ZENVAFENWebstrings._81;
			spnStartDate.InnerHtml = Resources.ZENVAFENWebstrings._280;
			spnEndDate.InnerHtml = Resources.ZENVAFENWebstrings._281;
			spnStartHour.InnerHtml = Resources.ZENVAFENWebstrings._284;
			spnEndHour.InnerHtml = Resources.ZENVAFENWebstrings._285;
			spnPeriodInterval.InnerHtml = Resources.ZENVAFENWebstrings._286;
			spnOutputLanguage.InnerHtml = Resources.ZENVAFENWebstrings._287;
			ValidationSummary1.HeaderText = Resources.ZENVAFENWebstrings._241;
			aParameters.InnerText = Resources.ZENVAFENWebstrings._659;
			aDistribution.InnerText = Resources.ZENVAFENWebstrings._373;
			aFilters.InnerText = Resources.ZENVAFENWebstrings.Filter;

			// tabParameters
			spnReportType.InnerHtml = Resources.ZENVAFENWebstrings._279;
			spnDaysToInclude.InnerHtml = Resources.ZENVAFENWebstrings._288;

			// tabFilters
			spnDescription.InnerHtml = Resources.ZENVAFENWebstrings.FilterDescription;
			spanDirection.InnerHtml = Resources.ZENVAFENWebstrings.CallDirection;
			spnCallType.InnerHtml = Resources.ZENVAFENWebstrings.CallType;
			spanACCT.InnerHtml = Resources.ZENVAFENWebstrings.AccountCode;
			spanDigits.InnerHtml = Resources.ZENVAFENWebstrings.PhoneNumber;
			spanDnis.InnerHtml = Resources.ZENVAFENWebstrings.Dnis;
			spanExtn.InnerHtml = Resources.ZENVAFENWebstrings.Extension;
			spanTrunk.InnerHtml = Resources.ZENVAFENWebstrings.Trunk;
			spnDuration.InnerHtml = Resources.ZENVAFENWebstrings.Duration;
			spanDurationAnd.InnerHtml = Resources.ZENVAFENWebstrings.And;
			spnCost.InnerHtml = Resources.ZENVAFENWebstrings.Cost;
			spanCostAnd.InnerHtml = Resources.ZENVAFENWebstrings.And;
			spnSortBy.InnerHtml = Resources.ZENVAFENWebstrings.SortBy;
			spnTopN.InnerHtml = Resources.ZENVAFENWebstrings.TopN;
			spnRenderType.InnerHtml = Resources.ZENVAFENWebstrings.RenderType;
			calledParties.InnerHtml = Resources.ZENVAFENWebstrings.CallPartyTip;
			// Starting row limit. ToggleTopNRows resets it to the same value whenever a report
			// with a row limit is chosen.
			txtTopN.Text = "10000";

			// masked edit validator
			MaskedEditValidator3.EmptyValueMessage = Resources.ZENVAFENWebstrings.EnterDurationValue;
			MaskedEditValidator3.InvalidValueMessage = Resources.ZENVAFENWebstrings.DurationValueIncorrect;
			MaskedEditValidator3.TooltipMessage = Resources.ZENVAFENWebstrings.EnterDurationValue;
			MaskedEditValidator2.EmptyValueMessage = Resources.ZENVAFENWebstrings.EnterDurationValue;
			MaskedEditValidator2.InvalidValueMessage = Resources.ZENVAFENWebstrings.DurationValueIncorrect;
			MaskedEditValidator2.TooltipMessage = Resources.ZENVAFENWebstrings.EnterDurationValue;
		}

		/// <summary>
		/// On a report change, the order matters: the report entity is loaded first, then its RDL
		/// path, then the device type that the submit state and device grid use. The tab toggles
		/// run only once a document object exists.
		/// </summary>
		private void cboReportType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cboReportType.SelectedIndex >= 0)
			{
				SetSelectedReportType();
				SetSelectedRdlDocument();
				ValidateDeviceTypeSelection((int)mDeviceType);
				BindDeviceGrid((int)mDeviceType);

				// The toggles read mSelectedRdlDoc flags, which is why this null test comes before
				// them.
				if (mSelectedRdlDoc != null)
				{
					BindBasicTabRdlOptions();
					ToggleFilterTab();
					ToggleSorting();
					ToggleTopNRows();
				}
			}
		}

		/// <summary>
		/// Does the same as SetSelectedReportType. The submit handler calls it to reload the report
		/// and device type from the list.
		/// </summary>
		private void SetSelectedReportAndDeviceType()
		{
			mSelectedReportType = jaltaRen.Configuration.BusinessObjects.Reporting.ReportType.GetByReportId((jaltaRen.Lookup.ReportIndentifiers)(Conversions.ToInteger(Enum.Parse(typeof(jaltaRen.Lookup.ReportIndentifiers), cboReportType.SelectedValue))));
			mDeviceType = mSelectedReportType.ReportDeviceType;
		}

		/// <summary>
		/// Enables the time, day and period inputs by the RDL flags, then rebinds the period list
		/// to the report's intervals. When days apply, the checked days are restored from the
		/// reporting-day cookie, overriding the all-checked default.
		/// </summary>
		private void BindBasicTabRdlOptions()
		{
			cboStartInterval.Enabled = mSelectedRdlDoc.SupportsStartEndTimes;
			cboEndInterval.Enabled = mSelectedRdlDoc.SupportsStartEndTimes;
			listChkDays.Enabled = (mSelectedRdlDoc.SupportsDaysOfWeek | mSelectedRdlDoc.SupportsWeekDays);
			rdoReportPeriodInteval.Enabled = mSelectedRdlDoc.SupportsReportPeriod;
			BindReportPeriodInterval();
			if (listChkDays.Enabled)
			{
				Utility.SetValuesFromDayOfWeekStringToCheckBoxList(Cookies.GetCookieReportingDayString(), listChkDays);
			}
		}

		/// <summary>
		/// Shows and enables the row limit only when the RDL has one, and then puts the limit back
		/// to 10000.
		/// </summary>
		private void ToggleTopNRows()
		{
			rowTopN.Visible = mSelectedRdlDoc.SupportsNumberOfRows;
			txtTopN.Enabled = mSelectedRdlDoc.SupportsNumberOfRows;
			if (txtTopN.Enabled)
			{
				txtTopN.Text = Conversions.ToString(10000);
			}
		}

		/// <summary>
		/// When the RDL has a Sorting parameter, its valid values and first default value are
		/// parsed as integers, and non-numeric entries are skipped. For example, valid values
		/// "1","2","x" with default "2" bind two items with 2 selected.
		/// </summary>
		private void ToggleSorting()
		{
			rowSort.Visible = mSelectedRdlDoc.SupportsSorting;
			if (mSelectedRdlDoc.SupportsSorting)
			{
				int iDefaultValue;
				ParameterProperties mParamProps;
				StringCollection scValidValues;
				StringCollection scDefaultValues;
				List<int> piValidValues;

				// FirstOrDefault returns null when no parameter is named Sorting, and the next
				// line reads from the result.
				mParamProps = mSelectedRdlDoc.ParameterProperties.Where(x => x.Name == "Sorting").FirstOrDefault();
				scValidValues = mParamProps.ValidValues;
				scDefaultValues = mParamProps.DefaultValues;
				piValidValues = new List<int>();
				iDefaultValue = 0;

				foreach (string item in scValidValues)
				{
					var value = item; int number = 0;
					if (int.TryParse(value, out number))
					{
						piValidValues.Add(int.Parse(item));
					}

				}
				// Only the first default value counts, and only when it parses, so iDefaultValue
				// stays 0 otherwise and BindSorting then leaves the first item selected.
				if (scDefaultValues != null && scDefaultValues.Count > 0)
				{
					var value = scDefaultValues[0];
					int number = 0;
					if (int.TryParse(value, out number))
					{
						iDefaultValue = int.Parse(scDefaultValues[0]);
					}
				}

				BindSorting(piValidValues, iDefaultValue);
				cboSorting.Enabled = true;
			}
			else // clear it out because it may have been set but not wanted in new RDL
			{
				// When the new report has no sorting, the old items are removed and the list is
				// disabled, so no value from an earlier report stays selected.
				cboSorting.Items.Clear();
				cboSorting.SelectedIndex = -1;
				cboSorting.Enabled = false;
			}
		}

		/// <summary>
		/// Clears the selection, then selects the item whose value is the enumeration's integer.
		/// When no item has that value, nothing is selected.
		/// </summary>
		private void SetDefaultOperator(DropDownList combo, jaltaRen.Lookup.ComparisonOperators eDefault)
		{
			combo.SelectedIndex = -1;
			ListItem item = combo.Items.FindByValue(Conversions.ToString((int)eDefault));
			if (item != null)
				item.Selected = true;
		}

		/// <summary>
		/// Matches each filter row and input to the RDL's Supports* flag. The party tip row shows
		/// when any of the five text filters applies.
		/// </summary>
		private void ToggleFilterTab()
		{
			rowCallDir.Visible = mSelectedRdlDoc.SupportsCallDirection;
			chkDirection.Enabled = mSelectedRdlDoc.SupportsCallDirection;
			listCallType.Enabled = mSelectedRdlDoc.SupportsCallType;
			rowCallType.Visible = listCallType.Enabled;
			rowPartyTip.Visible = (mSelectedRdlDoc.SupportsAccountCodes | mSelectedRdlDoc.SupportsPhoneNumber | mSelectedRdlDoc.SupportsDnis | mSelectedRdlDoc.SupportsExtensions | mSelectedRdlDoc.SupportsTrunk);
			rowAcct.Visible = mSelectedRdlDoc.SupportsAccountCodes;
			txtAccountCode.Enabled = mSelectedRdlDoc.SupportsAccountCodes;
			rowDigits.Visible = mSelectedRdlDoc.SupportsPhoneNumber;
			txtDigits.Enabled = mSelectedRdlDoc.SupportsPhoneNumber;
			rowDnis.Visible = mSelectedRdlDoc.SupportsDnis;
			txtDnis.Enabled = mSelectedRdlDoc.SupportsDnis;
			rowExtn.Visible = mSelectedRdlDoc.SupportsExtensions;
			txtExtn.Enabled = mSelectedRdlDoc.SupportsExtensions;
			rowTrunk.Visible = mSelectedRdlDoc.SupportsTrunk;
			txtTrunk.Enabled = mSelectedRdlDoc.SupportsTrunk;
			rowDuration.Visible = mSelectedRdlDoc.SupportsDuration;
			cboDurationOperator.Enabled = mSelectedRdlDoc.SupportsDuration;
			txtDurationValue2.Enabled = mSelectedRdlDoc.SupportsDuration;
			txtDurationValue1.Enabled = mSelectedRdlDoc.SupportsDuration;
			// A newly shown duration filter starts at "greater than 00:00:00", which matches calls
			// of any length above zero seconds.
			if (cboDurationOperator.Enabled)
			{
				SetDefaultOperator(cboDurationOperator, jaltaRen.Lookup.ComparisonOperators.GreaterThan);
				txtDurationValue1.Text = "00:00:00";
				txtDurationValue2.Text = "00:00:00";
			}
			rowCost.Visible = mSelectedRdlDoc.SupportsCost;
			cboCostOperator.Enabled = mSelectedRdlDoc.SupportsCost;
			txtCostValue.Enabled = mSelectedRdlDoc.SupportsCost;
			txtCostValue2.Enabled = mSelectedRdlDoc.SupportsCost;
			// A cost filter starts at "greater than 0"; the second cost box is not reset here.
			if (cboCostOperator.Enabled)
			{
				SetDefaultOperator(cboCostOperator, jaltaRen.Lookup.ComparisonOperators.GreaterThan);
				txtCostValue.Text = Conversions.ToString(0);
			}

			rowTopN.Visible = mSelectedRdlDoc.SupportsNumberOfRows;
			txtTopN.Enabled = mSelectedRdlDoc.SupportsNumberOfRows;
			// div summary report options
			rowDivGroupSummary.Visible = mSelectedRdlDoc.SupportsAMIntervals;
		}

		/// <summary>
		/// Stores the device type in ViewState and sets the submit state. For the no-device type,
		/// the button is enabled and the hidden flags mark that no pick is needed. Any other type
		/// disables the button until devices are checked.
		/// </summary>
		private void ValidateDeviceTypeSelection(int value)
		{
			if (DeviceType != value) { DeviceType = value; }
			if (value == 31) //This is the device type for "NoDeviceType" - meaning no user selection required
			{
				btnSubmit.Disabled = false;
				isNoDeviceTypeReport.Value = "true";
				submitBox.Value = "false";
			}
			else
			{
				isNoDeviceTypeReport.Value = "false";
				btnSubmit.Disabled = true;
				submitBox.Value = "true";
			}
		}

		/// <summary>
		/// Returns false only for the operator with value 6, the one that shows the second box,
		/// when the first duration is not below the second. For example, 00:05:00 and 00:02:00 give
		/// 300 &gt;= 120 and fail.
		/// </summary>
		private bool DurationFilterIsValid()
		{
			bool retVal;

			retVal = true;
			if (Conversions.ToDouble(cboDurationOperator.SelectedValue) == 6.0 && GetDuration(txtDurationValue1.Text) >= GetDuration(txtDurationValue2.Text))
			{
				retVal = false;
			}
			return retVal;
		}
		#endregion

		#region "Event handlers"
		/// <summary>
		/// Server-side check for the whole form. It reloads the selected report and document from
		/// the list, so the submit handler that runs after validation has them. Each failed check
		/// adds its own message, and the collected text becomes the validator's ErrorMessage.
		/// </summary>
		private void customValidateDates_ServerValidate(object source, ServerValidateEventArgs args)
		{
			bool blIsValid;
			var aVB = new SubmitReportControllerVB();

			blIsValid = true;
			// ensure they are unique
			SetSelectedReportType();
			SetSelectedRdlDocument();
			MyServerValidator.HeaderText = ResourceHelper.getResString(241);
			// lets compare date and make sure they are not the same day so 
			// we can compare times
			if (DateTime.Compare(DualModeDateSelectorStart.SelectedDate.Date, DualModeDateSelectorEnd.SelectedDate.Date) == 1)
			{
				MyServerValidator.AppendErrorMessage(ResourceHelper.getResString(313));
				blIsValid = false;
			}

			// The duration range is checked only when the report supports duration.
			if (mSelectedRdlDoc.SupportsDuration && !DurationFilterIsValid())
			{

				MyServerValidator.AppendErrorMessage(Resources.ZENVAFENWebstrings.InvalidDurationFilter);
				blIsValid = false;
			}
			// Check for trace report
			if (aVB.IsTraceReport(Conversions.ToInteger(mSelectedReportType.ReportId)))
			{
				// change comparison to include seconds
				if (DateTime.Compare(DualModeDateSelectorStart.SelectedDate.Date, DualModeDateSelectorEnd.SelectedDate.Date) == 0)
				{
					// For a trace report, the intervals are compared only when both dates are the
					// same day. For any other report, a start interval above the end interval
					// fails whatever the dates are.
					if (Conversions.ToInteger(cboStartInterval.SelectedValue) > Conversions.ToInteger(cboEndInterval.SelectedValue))
					{
						blIsValid = false;
						// date: '{0}' start time: '{1}' must be less than end time: '{2}' when both dates are the same
						MyServerValidator.AppendErrorMessage(Resources.ZENVAFENWebstrings.ComparedStartDateAndTimeToEndDateTime);
					}
				}
			}
			else if (Conversions.ToInteger(cboStartInterval.SelectedValue) > Conversions.ToInteger(cboEndInterval.SelectedValue))
			{
				blIsValid = false;
				// time: '{0}' must be less than: '{1}'
				MyServerValidator.AppendErrorMessage(Resources.ZENVAFENWebstrings._312);
			}
			// Copies the text collected from every failed check into the validator, so the summary
			// shows all of them at once.
			customValidateAllServer.ErrorMessage = MyServerValidator.ErrorMessage;
			args.IsValid = blIsValid;
		}

		/// <summary>
		/// Builds and saves the report requests. TIFFImage reports give one request with no device.
		/// Multi-select reports give one request covering all checked devices. Other reports give
		/// one request per checked device. With chkPerDay checked, each of these is split into one
		/// request per day.
		/// </summary>
		private void btnSubmit_ServerClick(object sender, EventArgs e)
		{
			bool hasCheckedItems;
			ReportCollection aReportCollection;
			jaltaRen.Configuration.BusinessObjects.Reporting.Report mBaseReport = jaltaRen.Configuration.BusinessObjects.Reporting.Report.EmptyReport;
			var aVB = new SubmitReportControllerVB();

			aReportCollection = new ReportCollection();

			// Null when the device grid has not stored any selection in the session yet.
			Dictionary<Guid, string> mCheckedItems = (Dictionary<Guid, string>)Session[CHECKED_ITEMS];

			// Sometimes for multi-select reports if modified by JS will be 0
			// that is when the user clicks all to the value lamely will be zero but
			// they don't click all it will be correct amount - go figure
			hasCheckedItems = false;
			if (mCheckedItems != null)
			{
				hasCheckedItems = mCheckedItems.Count > 0;
			}

			// Page.IsValid needs validation to have run this request, and that run has set
			// mDeviceType through customValidateDates_ServerValidate. Both sides of & and | are
			// always evaluated.
			if (Page.IsValid & (hasCheckedItems | mDeviceType == jaltaRen.Lookup.DeviceTypes.TIFFImage))
			{
				// The report, device type and RDL document are reloaded from the list, because
				// fields do not survive a postback.
				SetSelectedReportAndDeviceType();
				SetSelectedRdlDocument();
				// Only the date parts of the selectors are kept; the time-of-day range travels as
				// the interval parameters instead.
				DateTime StartDate = System.DateTime.Parse(DualModeDateSelectorStart.SelectedDate.Date.ToString());
				DateTime EndDate = System.DateTime.Parse(DualModeDateSelectorEnd.SelectedDate.Date.ToString());

				// Run relevant switch-case for consumer type
				if (mDeviceType == jaltaRen.Lookup.DeviceTypes.TIFFImage)
				{
					// Guid.Empty and an empty name stand for "no device", because
					// GetReportParameters skips device parameters for TIFFImage.
					mBaseReport = PrepareReportForSubmission(Guid.Empty, string.Empty, Conversions.ToDate(StartDate.ToShortDateString()), Conversions.ToDate(EndDate.ToShortDateString()), false);
					aReportCollection.Add(mBaseReport);
				}
				else if (aVB.IsMultiSelectReport(mSelectedReportType.ReportId))
				{
					// Fetch all of the devices belonging to the report
					ProcessMultiSelectDevices(mCheckedItems);

					// Prepare stack of multi-select reports
					if (!chkPerDay.Checked)
					{
						// Must follow ProcessMultiSelectDevices, because GetReportParameters reads
						// the joined id and name strings it fills.
						mBaseReport = PrepareReportForSubmission(Guid.Empty, string.Empty, Conversions.ToDate(StartDate.ToShortDateString()), Conversions.ToDate(EndDate.ToShortDateString()), true);
						aReportCollection.Add(mBaseReport);
					}
					else
					{
						// The device arguments are empty here too; each day's report takes its
						// devices from the joined strings.
						aReportCollection.AddRange(SubmitReportPerDayInDateRange(Guid.Empty, string.Empty, StartDate, EndDate, true));
					}
				}
				else
				{
					// Prepare stack of single-select reports
					foreach (KeyValuePair<Guid, string> mEntry in mCheckedItems)
					{
						// Each checked device becomes its own request: the dictionary key becomes
						// FKDevice and the label becomes its display text.
						if (!chkPerDay.Checked)
						{
							aReportCollection.Add(PrepareReportForSubmission(mEntry.Key, Conversions.ToString(mEntry.Value), StartDate, EndDate, false));
						}
						else
						{
							aReportCollection.AddRange(SubmitReportPerDayInDateRange(mEntry.Key, Conversions.ToString(mEntry.Value), StartDate, EndDate, false));
						}
					}
				}

				// Save the entire stack - all done cool man!
				if (aReportCollection.Count > 0)
				{
					// All requests are saved in one call, and only when at least one was built.
					aReportCollection.SaveCollection();
				}

				// Remembers the checked days and the chosen intervals in cookies, so the next form
				// load can restore them.
				if (mSelectedRdlDoc.SupportsDaysOfWeek)
				{
					// sets cookie value to store which days have been checked
					Cookies.setCookieReportingDayString(Utility.CreateValueStringForCheckBoxList(listChkDays));
				}

				if (mSelectedRdlDoc.SupportsStartEndTimes)
				{
					ReportHelper.WriteCookieValuesForStartAndEndIntervals(cboStartInterval, cboEndInterval);
				}

				// The current URL is passed, encoded, as redirecturl on the on-demand confirmation
				// page.
				string strRedirectURLQueryString = string.Format("&{0}={1}", "redirecturl", HttpUtility.UrlEncode(HttpContext.Current.Request.Url.ToString()));

				// always redirect to Reports submitted page unless schedule reports then we go there
				if (OnDemand)
				{
					//done submitting request, call redirect
					Response.Redirect("/ZENVAFENWeb/webforms/reporting/reportssubmitted.aspx?pageTitleKey=316&sectionTitleKey=2" + strRedirectURLQueryString, false);

				}
				else
				{
					// Both redirects pass false, so the response is not ended here and the rest of
					// the page lifecycle still runs.
					Response.Redirect("/ZENVAFENWeb/webforms/scheduledreports/schedreportsubmitted.aspx?pageTitleKey=42&sectionTitleKey=3", false);
				}
			}
			// make sure they selected at least one device to report on
			else if (!hasCheckedItems)
			{
				// Reached when validation passed, or not, but no device is checked. The user is
				// shown an alert instead.
				PrepareValidationErrorMessageScript();
			}
			else if (!this.Page.ClientScript.IsClientScriptBlockRegistered("CustomValidation"))
			{
				// Otherwise, the validator's collected text is registered once as a client script
				// block under the CustomValidation key.
				this.Page.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "CustomValidation", customValidateAllServer.ErrorMessage, true);
			}
		}

		/// <summary>
		/// Builds alert('...') from two resource strings, both JavaScript-encoded so quotes in the
		/// text cannot end the string literal.
		/// </summary>
		private void PrepareValidationErrorMessageScript()
		{
			StringBuilder sbErrorMsg = new StringBuilder();
			string strStartScript = "alert('";
			string strEndScript = "')";

			sbErrorMsg.Append(strStartScript);
			sbErrorMsg.Append(HttpUtility.JavaScriptStringEncode(Resources.ZENVAFENWebstrings._241));
			sbErrorMsg.Append(HttpUtility.JavaScriptStringEncode(Resources.ZENVAFENWebstrings._311));
			sbErrorMsg.AppendLine(strEndScript);

			// Both register the same startup script under one key: the first covers a full postback
			// (once), the second a partial postback from the UpdatePanel.
			Page.ClientScript.RegisterStartupScript(typeof(Page), "CAAlertMessage", sbErrorMsg.ToString(), true);
			ScriptManager.RegisterStartupScript(Page, typeof(Page), "CAAlertMessage", sbErrorMsg.ToString(), true);
		}

		/// <summary>
		/// Each label is split at the first " - ": the text before it goes to the reporting numbers
		/// and the text after it to the display names, both joined with "; ". For example, "100 -
		/// Desk" and "200 - Lobby" give "100; 200" and "Desk; Lobby".
		/// </summary>
		private void ProcessMultiSelectDevices(Dictionary<Guid, string> aSelectedDeviceList)
		{
			string lstrReportingNumbers;
			string lstrTempHolder = string.Empty;
			lstrReportingNumbers = string.Empty;
			int iIndex;

			foreach (KeyValuePair<Guid, string> mEntry in aSelectedDeviceList)
			{
				// Substring below relies on this index, so every label is expected to contain " -
				// ".
				iIndex = mEntry.Value.ToString().IndexOf(" - ");

				if (lstrReportingNumbers.Length > 0)
				{
					lstrReportingNumbers = lstrReportingNumbers + "; " + mEntry.Value.ToString().Substring(0, iIndex);
				}
				else
				{
					lstrReportingNumbers = mEntry.Value.ToString().Substring(0, iIndex);
				}

				if (lstrTempHolder.Length > 0)
				{
					lstrTempHolder = lstrTempHolder + "; " + mEntry.Value.ToString().Substring(iIndex + 3);
				}
				else
				{
					lstrTempHolder = mEntry.Value.ToString().Substring(iIndex + 3);
				}
				// Every id is followed by a comma; the trailing comma is cut after the loop.
				mMultiSelectDeviceIds = mMultiSelectDeviceIds + mEntry.Key.ToString() + ",";
			}
			mMultiSelectDisplayNames = lstrTempHolder;
			mMultiSelectReportingNumbers = lstrReportingNumbers;
			// Removes the final comma, turning "a,b," into "a,b".
			mMultiSelectDeviceIds = mMultiSelectDeviceIds.Substring(0, mMultiSelectDeviceIds.Length - 1);

		}

		/// <summary>
		/// Creates a new Report entity with the parameters, RDL, report id and user. An on-demand
		/// request takes its dates, print and mail from the form and the distribution control. A
		/// scheduled request takes its schedule, print and mail from the session's active schedule.
		/// </summary>
		private jaltaRen.Configuration.BusinessObjects.Reporting.Report PrepareReportForSubmission(Guid aDeviceId, string aDeviceName, System.DateTime startDate, System.DateTime endDate, bool IsMultiSelect)
		{
			// Despite its name, this variable holds the Report entity being built, not a report
			// type.
			var mReportType = Entity<jaltaRen.Configuration.BusinessObjects.Reporting.Report>.New();

			mReportType.ReportParameters = GetReportParameters(aDeviceId.ToString(), aDeviceName, IsMultiSelect);
			mReportType.RDLDocument = mSelectedReportType.RdlDocument;
			mReportType.ReportID = (int)mSelectedReportType.ReportId;
			mReportType.User = LoginHelper.GetSessionUserKey();

			// Time parts are removed by round-tripping through the short date string, and
			// FlatRequestDate keeps only the request day.
			if (OnDemand)
			{
				mReportType.Schedule = Guid.Empty;
				mReportType.ScheduleName = null;
				// strip off the time portion
				mReportType.StartDate = Conversions.ToDate(startDate.ToShortDateString());
				mReportType.EndDate = Conversions.ToDate(endDate.ToShortDateString());
				mReportType.RequestDate = DateTime.Now;
				mReportType.FlatRequestDate = mReportType.RequestDate.Date;

				// if print selected deal with this first
				if (ucMailDistribution.PrintSelected)
				{
					// A print request is marked Submitted_InProcess_Active_LeftinCache; without
					// one it is NotApplicable, and the same rule applies to mail below.
					mReportType.PrintReport = ucMailDistribution.PrintSelected;
					mReportType.PrintState = jaltaRen.Lookup.States.Submitted_InProcess_Active_LeftinCache;
				}
				else
				{
					mReportType.PrintState = jaltaRen.Lookup.States.NotApplicable;
				}

				if (ucMailDistribution.MailSelected)
				{
					mReportType.MailGroup = ucMailDistribution.ContactGroupKey;
					mReportType.MailContact = ucMailDistribution.ContactKey;
					mReportType.MailEmployee = ucMailDistribution.EmployeeKey;
					mReportType.MailSpecificAddress = ucMailDistribution.SpecificEmailAddress;
					mReportType.MailState = jaltaRen.Lookup.States.Submitted_InProcess_Active_LeftinCache;
				}
				else
				{
					mReportType.MailState = jaltaRen.Lookup.States.NotApplicable;
				}
			}
			else
			{
				// The schedule comes from the id stored in the session. A scheduled entry stores
				// SqlDateTime.MinValue as its start, end and request dates.
				var mActiveScheduledReport = ReportSchedule.GetByID(ScheduledReportsHelper.getSessionActiveScheduleID());
				mReportType.Schedule = mActiveScheduledReport.ID;
				mReportType.ScheduleName = mActiveScheduledReport.Name;

				mReportType.StartDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
				mReportType.EndDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
				mReportType.RequestDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
				mReportType.FlatRequestDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value.Date;

				// Print and mail settings are copied from the schedule only when that schedule's
				// state for them is something other than NotApplicable.
				if (!(mActiveScheduledReport.GetScheduledReportPrintState() == jaltaRen.Lookup.States.NotApplicable))
				{
					// set only if print is on report distribution.
					mReportType.PrintReport = mActiveScheduledReport.PrintReport;
					mReportType.PrintState = jaltaRen.Lookup.States.Submitted_InProcess_Active_LeftinCache;
				}
				else
				{
					mReportType.PrintState = jaltaRen.Lookup.States.NotApplicable;
				}

				if (!(mActiveScheduledReport.GetScheduledReportMailState() == jaltaRen.Lookup.States.NotApplicable))
				{
					// set only if mail is on report distribution.
					mReportType.MailGroup = mActiveScheduledReport.MailGroup;
					mReportType.MailContact = mActiveScheduledReport.MailContact;
					mReportType.MailEmployee = mActiveScheduledReport.MailEmployee;
					mReportType.MailSpecificAddress = mActiveScheduledReport.MailAddress;
					mReportType.MailState = jaltaRen.Lookup.States.Submitted_InProcess_Active_LeftinCache;
				}
				else
				{
					mReportType.MailState = jaltaRen.Lookup.States.NotApplicable;
				}
			}

			// Common fields: state, output language from the language list, timestamps, name, and
			// output type from the render type list.
			mReportType.State = jaltaRen.Lookup.States.Submitted_InProcess_Active_LeftinCache;
			mReportType.Language = (jaltaRen.Lookup.Languages)(Conversions.ToInteger(cboOutputLanguage.SelectedItem.Value));
			mReportType.Created = DateTime.Now;
			mReportType.LastModified = DateTime.Now;
			mReportType.Name = mSelectedReportType.Name;
			mReportType.OutputType = Conversions.ToInteger(rdoRenderTypes.SelectedValue);

			// Validate the report - while we are here - if it doesn't validate things
			// are just screwed up anyway !!!!
			mReportType.Validate();

			// Validate is called before returning, so an invalid entity is caught when it is built
			// rather than when the collection is saved.
			return mReportType;
		}

		/// <summary>
		/// Makes one request per calendar day from aStartDate to aEndDate inclusive, with each
		/// request's start and end both set to that day. A three-day range gives three requests; a
		/// start after the end gives none.
		/// </summary>
		private ReportCollection SubmitReportPerDayInDateRange(Guid aDeviceId, string aDisplayName, DateTime aStartDate, DateTime aEndDate, bool IsMultiSelect)
		{
			DateTime atmpStartDate;
			DateTime atmpEndDate;

			ReportCollection cReportCollection = new ReportCollection();

			atmpStartDate = aStartDate;
			// The loop variable is reset to the new start day after each pass, and the loop ends
			// once that day passes aEndDate.
			for (atmpEndDate = atmpStartDate; DateTime.Compare(atmpEndDate.Date, aEndDate) <= 0; atmpEndDate = atmpStartDate)
			{
				if (IsMultiSelect)
				{
					cReportCollection.Add(PrepareReportForSubmission(Guid.Empty, string.Empty, atmpStartDate, atmpEndDate, true));
				}
				else
				{
					// The device id is passed through a string parse, which gives back the same
					// Guid.
					cReportCollection.Add(PrepareReportForSubmission(Guid.Parse(aDeviceId.ToString()), aDisplayName, atmpStartDate, atmpEndDate, false));
				}
				atmpStartDate = atmpStartDate.AddDays(1);
			}
			return cReportCollection;
		}

		/// <summary>
		/// Turns "h:m:s", "m:s" or plain seconds into a seconds count. For example, "01:02:03"
		/// gives 3723, "02:30" gives 150 and "45" gives 45. Empty text gives 0.
		/// </summary>
		private int GetDuration(string value)
		{
			int retVal;
			if (value.Length > 0)
			{
				// The count of colon-separated parts decides whether the first number means hours,
				// minutes or seconds.
				string[] parts = value.Split(':');
				int duration = 0;
				try
				{
					if (parts.Length == 3)
					{
						duration = int.Parse(parts[0]) * 3600 + int.Parse(parts[1]) * 60 + int.Parse(parts[2]);
					}
					else if (parts.Length == 2)
					{
						duration = int.Parse(parts[0]) * 60 + int.Parse(parts[1]);
					}
					else
					{
						duration = int.Parse(parts[0]);
					}
				}
				catch (Exception)
				{
					// Any part that does not parse makes the whole value 0.
					duration = 0;
				}
				retVal = (int)duration;
			}
			else
			{
				retVal = 0;
			}
			return retVal;
		}

		/// <summary>
		/// Builds the parameter list for one request. Device parameters come first, unless the
		/// device type is TIFFImage. Then each RDL Supports* flag adds its own parameters, taken
		/// from the form controls. IsFilter marks the user filters as opposed to the report
		/// settings.
		/// </summary>
		private Parameters GetReportParameters(string DeviceID, string DeviceName, bool IsMultiSelect)
		{
			Parameters aReportParameter = new Parameters();

			// Do not set these parameters for VoiceMail Boxes or Attendant Agents
			// Make sure we are menu selecting and not request is coming from scheduled report service
			if (mDeviceType != DeviceTypes.TIFFImage)
			{
				// Multi-select requests send every checked device as one FKDevices value; single
				// requests send one FKDevice.
				if (IsMultiSelect)
				{
					aReportParameter.Add(new ReportParameter { Name = "FKDevices", IsFilter = false, Value = mMultiSelectDeviceIds.ToString(), Display = mMultiSelectReportingNumbers + " " + mMultiSelectDisplayNames });
				}
				else
				{
					aReportParameter.Add(new ReportParameter { Name = "FKDevice", IsFilter = false, Value = DeviceID, Display = DeviceName });
				}
			}

			// These parameters will always be set for every report Device Type will always be available
			if (mSelectedRdlDoc.SupportsStartEndTimes)
			{
				// Both interval parameters carry the list value and its visible text.
				aReportParameter.Add(new ReportParameter { Name = "FKHighTimeInterval", IsFilter = false, Value = cboEndInterval.SelectedValue, Display = cboEndInterval.SelectedItem.Text });
				aReportParameter.Add(new ReportParameter { Name = "FKLowTimeInterval", IsFilter = false, Value = cboStartInterval.SelectedValue, Display = cboStartInterval.SelectedItem.Text });
			}

			if (mSelectedRdlDoc.SupportsReportPeriod)
			{
				aReportParameter.Add(new ReportParameter { Name = "FKReportPeriodInterval", Value = rdoReportPeriodInteval.SelectedValue, Display = rdoReportPeriodInteval.SelectedItem.Text, IsFilter = false });
			}

			if (mSelectedRdlDoc.SupportsDaysOfWeek)
			{
				// Each day becomes 1 or 0, and item 0 is moved to the end of the string. For
				// example, with every day checked except item 0, the result is "1,1,1,1,1,1,0".
				string lIncludeDays = string.Format("{0},{1},{2},{3},{4},{5},{6}", Convert.ToInt16(listChkDays.Items[1].Selected), Convert.ToInt16(listChkDays.Items[2].Selected), Convert.ToInt16(listChkDays.Items[3].Selected), Convert.ToInt16(listChkDays.Items[4].Selected), Convert.ToInt16(listChkDays.Items[5].Selected), Convert.ToInt16(listChkDays.Items[6].Selected), Convert.ToInt16(listChkDays.Items[0].Selected));
				// Adjust for Fact Table being in Zero Based Numbering System !!!!
				aReportParameter.Add(new ReportParameter { Name = "IncludeDays", Value = lIncludeDays, Display = lIncludeDays, IsFilter = false });
			}

			if (mSelectedRdlDoc.SupportsWeekDays)
			{
				// Keeps the checked day items, using late binding to read each item's Selected
				// property.
				var lSelected = listChkDays.Items.Cast<object>().Select(item => item).Where(item => Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(item, null, "Selected", new object[] { }, null, null, null), true, false)).ToList();
				string selectedValue = string.Empty;
				string selectedText = string.Empty;

				foreach (ListItem item in lSelected)
				{
					// Each value and text is prefixed with a comma, so the strings start as ",a,b"
					// and are trimmed below.
					selectedValue = string.Format("{0},{1}", selectedValue, item.Value.ToString());
					selectedText = string.Format("{0},{1}", selectedText, item.Text);
				}

				// trim end comma
				selectedValue = selectedValue.StartsWith(",") ? selectedValue.Substring(1) : selectedValue;
				// Removes the leading comma, so ",a,b" becomes "a,b"; with nothing checked both
				// strings stay empty.
				selectedText = selectedText.StartsWith(",") ? selectedText.Substring(1) : selectedText;

				aReportParameter.Add(new ReportParameter { Name = "WeekDays", Value = selectedValue, Display = selectedText, IsFilter = false });
			}

			if (mSelectedRdlDoc.SupportsUsingAccountCodeCategories)
			{
				// Passes the enterprise-wide setting for showing account codes in categories, as
				// text.
				aReportParameter.Add(new ReportParameter { Name = "UseAccountCodeCategories", Value = Conversions.ToString(Enterprise.Get().DisplayAccountCodesInCategories), Display = Conversions.ToString(Enterprise.Get().DisplayAccountCodesInCategories), IsFilter = false });
			}

			if (mSelectedRdlDoc.SupportsMediaServer)
			{
				// The media family is sent as its integer value, with the enumeration name as the
				// display text.
				aReportParameter.Add(new ReportParameter { Name = "MediaServer", Value = Conversions.ToString((int)MediaServerFamilyForReports), Display = MediaServerFamilyForReports.ToString(), IsFilter = false });
			}

			if (mSelectedRdlDoc.SupportsAccountCodes)
			{
				// The free-text filters below pass the box text as it stands, empty included.
				aReportParameter.Add(new ReportParameter { Name = "AccountCode", Value = txtAccountCode.Text, Display = txtAccountCode.Text, IsFilter = true });
			}

			if (mSelectedRdlDoc.SupportsDnis)
			{
				aReportParameter.Add(new ReportParameter { Name = "Dnis", Value = txtDnis.Text, Display = txtDnis.Text, IsFilter = true });
			}

			if (mSelectedRdlDoc.SupportsTrunk)
			{
				aReportParameter.Add(new ReportParameter { Name = "Trunk", Value = txtTrunk.Text, Display = txtTrunk.Text, IsFilter = true });
			}

			if (mSelectedRdlDoc.SupportsPhoneNumber)
			{
				aReportParameter.Add(new ReportParameter { Name = "PhoneNumber", Value = txtDigits.Text, Display = txtDigits.Text, IsFilter = true });
			}

			if (mSelectedRdlDoc.SupportsExtensions)
			{
				aReportParameter.Add(new ReportParameter { Name = "Extension", Value = txtExtn.Text, Display = txtExtn.Text, IsFilter = true });
			}

			if (mSelectedRdlDoc.SupportsDuration)
			{
				// The operator comes from the selected position in the list, not from its value,
				// and is cast to ComparisonOperators to get its name. Both durations are sent as
				// seconds from GetDuration.
				int durationOperator = cboDurationOperator.SelectedIndex;
				string durationValue = Conversions.ToString(GetDuration(txtDurationValue1.Text));
				string durationValue2 = Conversions.ToString(GetDuration(txtDurationValue2.Text));
				aReportParameter.Add(new ReportParameter { Name = "Duration", Value = durationValue, Value2 = durationValue2, Operator = ((jaltaRen.Lookup.ComparisonOperators)durationOperator).ToString() });
			}

			if (mSelectedRdlDoc.SupportsCost)
			{
				// Cost uses the same operator rule as duration, but the values are passed as raw
				// text.
				int costOperator = cboCostOperator.SelectedIndex;
				string costValue = txtCostValue.Text;
				string costValue2 = txtCostValue2.Text;
				aReportParameter.Add(new ReportParameter { Name = "Cost", Value = costValue, Value2 = costValue2, Operator = ((jaltaRen.Lookup.ComparisonOperators)costOperator).ToString() });
			}

			if (mSelectedRdlDoc.SupportsSorting)
			{
				// Sends the selected sort key; SelectedItem is null when the list has no items.
				aReportParameter.Add(new ReportParameter { Name = "Sorting", Value = cboSorting.SelectedValue, Display = cboSorting.SelectedItem.ToString(), IsFilter = true });
			}

			if (mSelectedRdlDoc.SupportsAMIntervals)
			{
				// The division summary thresholds and the AM/PM interval bounds come from the
				// options control, each sent as text.
				aReportParameter.Add(new ReportParameter { Name = "OutCallsGreaterThan", Value = Conversions.ToString(ucDivOptions.CallCount), Display = Conversions.ToString(ucDivOptions.CallCount), IsFilter = true });
				aReportParameter.Add(new ReportParameter { Name = "AverageTotalTalk", Value = Conversions.ToString(ucDivOptions.AverageTalk), Display = Conversions.ToString(ucDivOptions.AverageTalk), IsFilter = true });
				aReportParameter.Add(new ReportParameter { Name = "AMLowInterval", Value = Conversions.ToString(ucDivOptions.AMStart), Display = Conversions.ToString(ucDivOptions.AMStart), IsFilter = true });
				aReportParameter.Add(new ReportParameter { Name = "AMHighInterval", Value = Conversions.ToString(ucDivOptions.AMEnd), Display = Conversions.ToString(ucDivOptions.AMEnd), IsFilter = true });
				aReportParameter.Add(new ReportParameter { Name = "PMLowInterval", Value = Conversions.ToString(ucDivOptions.PMStart), Display = Conversions.ToString(ucDivOptions.PMStart), IsFilter = true });
				aReportParameter.Add(new ReportParameter { Name = "PMHighInterval", Value = Conversions.ToString(ucDivOptions.PMEnd), Display = Conversions.ToString(ucDivOptions.PMEnd), IsFilter = true });
			}

			if (mSelectedRdlDoc.SupportsCallDirection)
			{
				string selectedValue = string.Empty;
				string selectedText = string.Empty;
				// Gathers the checked directions into comma-joined values and texts, using the
				// same leading-comma trim as the day list.
				foreach (ListItem item in chkDirection.Items)
				{
					if (item.Selected)
					{
						selectedValue = string.Format("{0},{1}", selectedValue, item.Value.ToString());
						selectedText = string.Format("{0},{1}", selectedText, item.Text);
					}
				}

				// trim end comma
				selectedValue = selectedValue.StartsWith(",") ? selectedValue.Substring(1) : selectedValue;
				// The direction parameter is created without IsFilter, so that flag keeps its
				// default.
				selectedText = selectedText.StartsWith(",") ? selectedText.Substring(1) : selectedText;
				aReportParameter.Add(new ReportParameter { Name = "CallDirection", Value = selectedValue, Display = selectedText });
			}

			if (mSelectedRdlDoc.SupportsCallType)
			{
				string selectedValue = string.Empty;
				string selectedText = string.Empty;
				int selectedCount = 0;
				// Counts the checked call types while joining them, so a full selection can be
				// recognised.
				foreach (ListItem item in listCallType.Items)
				{
					if (item.Selected)
					{
						selectedValue = string.Format("{0},{1}", selectedValue, item.Value);
						selectedText = string.Format("{0},{1}", selectedText, item.Text);
						selectedCount = checked(selectedCount + 1);
					}
				}
				// Last Team - All Inclusive - take out list since
				// it is All INclusive anyway and could possible hit
				// the char regex limit in the RDL
				if (listCallType.Items.Count == selectedCount)
				{
					// When every call type is checked, empty strings are sent instead of the full
					// list. For example, 5 of 5 checked sends "", while 2 of 5 sends the two
					// names; AllCallTypeCount still reports the total.
					selectedValue = string.Empty;
					selectedText = string.Empty;
				}

				// trim end comma
				selectedValue = selectedValue.StartsWith(",") ? selectedValue.Substring(1) : selectedValue;
				selectedText = selectedText.StartsWith(",") ? selectedText.Substring(1) : selectedText;
				aReportParameter.Add(new ReportParameter { Name = "CallType", Value = selectedValue, Display = selectedText });
				// The same joined call types are sent again as AllCallType, followed by the total
				// number of call types.
				aReportParameter.Add(new ReportParameter { Name = "AllCallType", Value = selectedValue, Display = selectedText });
				aReportParameter.Add(new ReportParameter { Name = "AllCallTypeCount", Value = Conversions.ToString(listCallType.Items.Count) });
			}

			if (mSelectedRdlDoc.SupportsNumberOfRows)
			{
				// The row limit is sent as the raw top-N box text.
				aReportParameter.Add(new ReportParameter { Name = "NumberOfRows", Value = txtTopN.Text });
			}

			return aReportParameter;
		}

		/// <summary>
		/// Shows the second duration box and its "and" label only for the operator with value 6.
		/// Every other operator needs a single value.
		/// </summary>
		private void ToggleDurationValue2()
		{
			if (Conversions.ToDouble(cboDurationOperator.SelectedValue) == 6.0)
			{
				txtDurationValue2.Visible = true;
				spanDurationAnd.Visible = true;
			}
			else
			{
				txtDurationValue2.Visible = false;
				spanDurationAnd.Visible = false;
			}
		}

		/// <summary>
		/// Fires on a postback from the duration operator list; Page_Load has already kept the
		/// Filters tab selected.
		/// </summary>
		protected void cboDurationOperator_SelectedIndexChanged(object sender, EventArgs e)
		{
			ToggleDurationValue2();
		}

		/// <summary>
		/// Same rule as ToggleDurationValue2, for the cost boxes.
		/// </summary>
		private void ToggleCostValue2()
		{
			if (Conversions.ToDouble(cboCostOperator.SelectedValue) == 6.0)
			{
				txtCostValue2.Visible = true;
				spanCostAnd.Visible = true;
			}
			else
			{
				txtCostValue2.Visible = false;
				spanCostAnd.Visible = false;
			}
		}

		/// <summary>
		/// Cost counterpart of the duration operator handler.
		/// </summary>
		protected void cboCostOperator_SelectedIndexChanged(object sender, EventArgs e)
		{
			ToggleCostValue2();
		}

		/// <summary>
		/// Disables the submit button when the session dictionary exists but is empty. With no
		/// dictionary stored yet, the button is left enabled.
		/// </summary>
		private void SetCheckedItems()
		{
			if (Session[CHECKED_ITEMS] == null)
			{
				btnSubmit.Disabled = false;
			}
			else
			{
				btnSubmit.Disabled = !(((Dictionary<Guid, string>)Session[CHECKED_ITEMS]).Count != 0);
			}
		}

		/// <summary>
		/// Runs whenever the device grid reports its checked items, so the submit button follows
		/// the current selection.
		/// </summary>
		private void ucDevices_EventSetCheckedItems(object sender, string sortExp)
		{
			SetCheckedItems();
		}
		#endregion
	}
}
