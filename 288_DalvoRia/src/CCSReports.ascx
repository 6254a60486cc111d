<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.CCSReports" %>
<%@ Register Src="~/WFSDeviceGrid.ascx" TagName="WFSDeviceGrid" TagPrefix="uc" %>
<%@ Register Src="~/dualmodedateselector.ascx" TagName="DualModeDateSelector" TagPrefix="uc" %>
<%@ Register Src="~/ReportDistributionSettings.ascx" TagName="ReportDistributionSettings" TagPrefix="uc" %>
<%@ Register Src="~/Base/usercontrols/ScheduledFooterUC.ascx" TagName="usercontrols_ScheduledFooterUC" TagPrefix="uc" %>
<%@ Register TagPrefix="pf" Namespace="DalvoRia" Assembly="jaltaRen" %>
<input type="hidden" id="submitBox" runat="server" />
<a id="aParameters" runat="server"></a>
<a id="aFilters" runat="server"></a>
<span id="tabFilters" runat="server"></span>
<a id="aDistribution" runat="server"></a>
<span id="tabDistribution" runat="server"></span>
<span id="spnReportType" runat="server"></span>
<asp:DropDownList ID="cboReportType" runat="server" />
<uc:WFSDeviceGrid ID="ucDevices" runat="server" />
<span id="spnStartDate" runat="server"></span>
<uc:DualModeDateSelector ID="DualModeDateSelectorStart" runat="server" />
<span id="calendarStart" runat="server"></span>
<span id="spnEndDate" runat="server"></span>
<uc:DualModeDateSelector ID="DualModeDateSelectorEnd" runat="server" />
<span id="calendarEnd" runat="server"></span>
<span id="calendarControls" runat="server"></span>
<span id="spnStartHour" runat="server"></span>
<asp:DropDownList ID="cboStartInterval" runat="server" />
<span id="spnEndHour" runat="server"></span>
<asp:DropDownList ID="cboEndInterval" runat="server" />
<span id="spnPeriodInterval" runat="server"></span>
<asp:RadioButtonList ID="rdoReportPeriodInteval" runat="server" />
<span id="spnOutputLanguage" runat="server"></span>
<asp:DropDownList ID="cboOutputLanguage" runat="server" />
<span id="spnRenderType" runat="server"></span>
<asp:RadioButtonList ID="rdoRenderTypes" runat="server" />
<span id="spnDescription" runat="server"></span>
<span id="filterLabel" runat="server"></span>
<span id="spanName" runat="server"></span>
<input type="checkbox" id="chkAllCoverage" runat="server" />
<asp:CheckBoxList ID="chkNameCoverage" runat="server" />
<table><tr id="SummaryCoverage_Name" runat="server"><td></td></tr></table>
<span id="divCoverageSummary" runat="server"></span>
<span id="spn_Notes" runat="server"></span>
<input type="checkbox" id="chkNotes" runat="server" />
<table><tr id="ShowNotes" runat="server"><td></td></tr></table>
<span id="spn_UnavailTypes" runat="server"></span>
<input type="checkbox" id="chkUnavailableAllNone" runat="server" />
<table><tr id="ShowUnavailable" runat="server"><td></td></tr></table>
<span id="spn_ShiftTypes" runat="server"></span>
<input type="checkbox" id="chkShiftAllNone" runat="server" />
<asp:CheckBoxList ID="chkShiftTypes" runat="server" />
<table><tr id="ShowShiftTypes" runat="server"><td></td></tr></table>
<span id="spn_BreakTypes" runat="server"></span>
<input type="checkbox" id="chkBreakAllNone" runat="server" />
<asp:CheckBoxList ID="chkBreakTypes" runat="server" />
<table><tr id="ShowBreaks" runat="server"><td></td></tr></table>
<span id="spn_TimeOfftypes" runat="server"></span>
<input type="checkbox" id="chkTimeOffAllNone" runat="server" />
<asp:CheckBoxList ID="chkTimeOffTypes" runat="server" />
<table><tr id="ShowTimeOffTypes" runat="server"><td></td></tr></table>
<span id="spn_Jobs" runat="server"></span>
<input type="checkbox" id="chkFilterJobs" runat="server" />
<asp:CheckBoxList ID="chkJobs" runat="server" />
<table><tr id="ShowJobTypes" runat="server"><td></td></tr></table>
<span id="divDetailedScheduleByEmployee" runat="server"></span>
<uc:ReportDistributionSettings ID="ucMailDistribution" runat="server" />
<span id="distribution" runat="server"></span>
<uc:usercontrols_ScheduledFooterUC ID="schedreportsfooter" runat="server" />
<input type="submit" id="btnSubmit" runat="server" />
<input type="reset" id="btnReset" runat="server" />
<input type="hidden" id="checkedItems" runat="server" />
<asp:CompareValidator ID="compareValidateIntervals" runat="server" ControlToValidate="cboEndInterval" ControlToCompare="cboStartInterval" Operator="GreaterThanEqual" Type="Integer" />
<asp:CustomValidator ID="customValidateAllServer" runat="server" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:CustomValidator ID="customValidateSubmitButton" runat="server" OnServerValidate="ServerSubmitValidate" />
<asp:CustomValidator ID="customValidateEventsRequired" runat="server" OnServerValidate="ServerSubmitValidateEvents" />
<pf:PFServerSideValidator ID="MyServerValidator" runat="server" />
