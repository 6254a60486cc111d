<%@ Control Language="C#" AutoEventWireup="true" Inherits="DalvoRia.FlexibleReports" %>
<%@ Register Src="~/usercontrols/FlexGridDeviceSelection.ascx" TagName="usercontrols_FlexGridDeviceSelection" TagPrefix="uc" %>
<%@ Register Src="~/dualmodedateselector.ascx" TagName="DualModeDateSelector" TagPrefix="uc" %>
<%@ Register Src="~/ReportDistributionSettings.ascx" TagName="ReportDistributionSettings" TagPrefix="uc" %>
<%@ Register Src="~/Base/usercontrols/ScheduledFooterUC.ascx" TagName="usercontrols_ScheduledFooterUC" TagPrefix="uc" %>
<%@ Register TagPrefix="pf" Namespace="DalvoRia" Assembly="jaltaRen" %>

<input type="hidden" id="submitBox" runat="server" />
<input type="hidden" id="checkboxarray" runat="server" />
<input type="hidden" id="lastelem" runat="server" />
<a id="aParameters" runat="server"></a>
<a id="aDistribution" runat="server"></a>
<span id="tabDistribution" runat="server"></span>
<span id="spnReportType" runat="server"></span>
<asp:DropDownList ID="cboReportType" runat="server" />
<span id="spnDeviceTypeName" runat="server"></span>
<uc:usercontrols_FlexGridDeviceSelection ID="ucDevices" runat="server" />
<span id="spnStartDate" runat="server"></span>
<uc:DualModeDateSelector ID="DualModeDateSelectorStart" runat="server" />
<span id="calendarStart" runat="server"></span>
<span id="spnEndDate" runat="server"></span>
<uc:DualModeDateSelector ID="DualModeDateSelectorEnd" runat="server" />
<span id="calendarEnd" runat="server"></span>
<span id="calendar" runat="server"></span>
<asp:CheckBox ID="chkPerDay" runat="server" />
<span id="rowPerDay" runat="server"></span>
<span id="spnStartHour" runat="server"></span>
<asp:DropDownList ID="cboStartInterval" runat="server" />
<span id="spnEndHour" runat="server"></span>
<asp:DropDownList ID="cboEndInterval" runat="server" />
<span id="spnPeriodInterval" runat="server"></span>
<asp:RadioButtonList ID="rdoReportPeriodInteval" runat="server" />
<span id="spnDaysToInclude" runat="server"></span>
<asp:CheckBoxList ID="listChkDays" runat="server" />
<asp:HyperLink ID="lnkReportMode" runat="server" />
<asp:RadioButton ID="rdoDefault" runat="server" />
<asp:RadioButton ID="rdoOverMidnight" runat="server" />
<span id="spnRenderType" runat="server"></span>
<asp:RadioButtonList ID="rdoRenderTypes" runat="server" />
<uc:ReportDistributionSettings ID="ucMailDistribution" runat="server" />
<span id="distribution" runat="server"></span>
<uc:usercontrols_ScheduledFooterUC ID="schedreportsfooter" runat="server" />
<input type="submit" id="btnSubmit" runat="server" />
<input type="reset" id="btnReset" runat="server" />
<span id="submitBtns" runat="server"></span>
<pf:PFCheckBoxListValidator ID="ucValWeekdays" runat="server" />
<asp:CompareValidator ID="compareValidateIntervals" runat="server" ControlToValidate="cboEndInterval" ControlToCompare="cboStartInterval" Operator="GreaterThanEqual" Type="Integer" />
<asp:CustomValidator ID="customValidateAllServer" runat="server" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
