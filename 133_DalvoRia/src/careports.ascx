<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.CAReports" %>
<%@ Register Src="~/dualmodedateselector.ascx" TagName="DualModeDateSelector" TagPrefix="uc" %>
<%@ Register TagPrefix="ajaxToolkit" Namespace="AjaxControlToolkit" Assembly="AjaxControlToolkit" %>
<%@ Register Src="~/divisiongroupsummaryoptions.ascx" TagName="DivisionGroupSummaryOptions" TagPrefix="uc" %>
<%@ Register Src="~/ReportDistributionSettings.ascx" TagName="ReportDistributionSettings" TagPrefix="uc" %>
<%@ Register Src="~/Base/usercontrols/ScheduledFooterUC.ascx" TagName="usercontrols_ScheduledFooterUC" TagPrefix="uc" %>
<%@ Register Src="~/usercontrols/FlexGridDeviceSelection.ascx" TagName="usercontrols_FlexGridDeviceSelection" TagPrefix="uc" %>

<uc:usercontrols_FlexGridDeviceSelection ID="ucDevices" runat="server" />
<input type="hidden" id="submitBox" runat="server" />
<asp:HiddenField ID="isNoDeviceTypeReport" runat="server" />
<asp:HiddenField ID="selectedTabName" runat="server" />
<a id="aParameters" runat="server"></a>
<span id="tabParameters" runat="server"></span>
<a id="aFilters" runat="server"></a>
<span id="tabFilters" runat="server"></span>
<a id="aDistribution" runat="server"></a>
<span id="tabDistribution" runat="server"></span>
<span id="spnReportType" runat="server"></span>
<asp:DropDownList ID="cboReportType" runat="server" />
<span id="spnDeviceTypeName" runat="server"></span>
<span id="spnStartDate" runat="server"></span>
<uc:DualModeDateSelector ID="DualModeDateSelectorStart" runat="server" />
<span id="calendarStart" runat="server"></span>
<span id="spnEndDate" runat="server"></span>
<uc:DualModeDateSelector ID="DualModeDateSelectorEnd" runat="server" />
<span id="calendarEnd" runat="server"></span>
<span id="calendar" runat="server"></span>
<span id="spnStartHour" runat="server"></span>
<asp:DropDownList ID="cboStartInterval" runat="server" />
<span id="spnEndHour" runat="server"></span>
<asp:DropDownList ID="cboEndInterval" runat="server" />
<span id="spnPeriodInterval" runat="server"></span>
<asp:RadioButtonList ID="rdoReportPeriodInteval" runat="server" />
<span id="spnDaysToInclude" runat="server"></span>
<asp:CheckBoxList ID="listChkDays" runat="server" />
<asp:CheckBox ID="chkPerDay" runat="server" />
<span id="rowPerDay" runat="server"></span>
<span id="spnOutputLanguage" runat="server"></span>
<asp:DropDownList ID="cboOutputLanguage" runat="server" />
<span id="spnRenderType" runat="server"></span>
<asp:RadioButtonList ID="rdoRenderTypes" runat="server" />
<span id="spnDescription" runat="server"></span>
<span id="spanDirection" runat="server"></span>
<asp:CheckBoxList ID="chkDirection" runat="server" />
<span id="rowCallDir" runat="server"></span>
<span id="calledParties" runat="server"></span>
<span id="rowPartyTip" runat="server"></span>
<span id="spanACCT" runat="server"></span>
<asp:TextBox ID="txtAccountCode" runat="server" />
<span id="rowAcct" runat="server"></span>
<span id="spanDigits" runat="server"></span>
<asp:TextBox ID="txtDigits" runat="server" />
<span id="rowDigits" runat="server"></span>
<span id="spanDnis" runat="server"></span>
<asp:TextBox ID="txtDnis" runat="server" />
<span id="rowDnis" runat="server"></span>
<span id="spanExtn" runat="server"></span>
<asp:TextBox ID="txtExtn" runat="server" />
<span id="rowExtn" runat="server"></span>
<span id="spanTrunk" runat="server"></span>
<asp:TextBox ID="txtTrunk" runat="server" />
<span id="rowTrunk" runat="server"></span>
<span id="spnDuration" runat="server"></span>
<asp:DropDownList ID="cboDurationOperator" runat="server" />
<asp:TextBox ID="txtDurationValue1" runat="server" />
<ajaxToolkit:MaskedEditExtender ID="MaskedEditExtender3" runat="server" TargetControlID="txtDurationValue2" />
<ajaxToolkit:MaskedEditValidator ID="MaskedEditValidator3" runat="server" ControlToValidate="txtDurationValue2" ControlExtender="MaskedEditExtender3" />
<asp:ValidationSummary ID="validationSummary" runat="server" />
<span id="spanDurationAnd" runat="server"></span>
<asp:TextBox ID="txtDurationValue2" runat="server" />
<ajaxToolkit:MaskedEditExtender ID="MaskedEditExtender2" runat="server" TargetControlID="txtDurationValue1" />
<ajaxToolkit:MaskedEditValidator ID="MaskedEditValidator2" runat="server" ControlToValidate="txtDurationValue1" ControlExtender="MaskedEditExtender2" />
<asp:ValidationSummary ID="validationSummary2" runat="server" />
<span id="rowDuration" runat="server"></span>
<span id="spnCost" runat="server"></span>
<asp:DropDownList ID="cboCostOperator" runat="server" />
<asp:TextBox ID="txtCostValue" runat="server" />
<span id="spanCostAnd" runat="server"></span>
<asp:TextBox ID="txtCostValue2" runat="server" />
<span id="rowCost" runat="server"></span>
<span id="spnSortBy" runat="server"></span>
<asp:DropDownList ID="cboSorting" runat="server" />
<span id="rowSort" runat="server"></span>
<span id="spnTopN" runat="server"></span>
<asp:TextBox ID="txtTopN" runat="server" />
<span id="rowTopN" runat="server"></span>
<span id="spnCallType" runat="server"></span>
<span id="rowCallType" runat="server"></span>
<asp:ListBox ID="listCallType" runat="server" />
<div id="divCallType" runat="server"></div>
<span id="spnZeroRows" runat="server"></span>
<asp:CheckBox ID="chkZeroRows" runat="server" />
<span id="rowIncludeZeros" runat="server"></span>
<uc:DivisionGroupSummaryOptions ID="ucDivOptions" runat="server" />
<span id="rowDivGroupSummary" runat="server"></span>
<uc:ReportDistributionSettings ID="ucMailDistribution" runat="server" />
<span id="distribution" runat="server"></span>
<uc:usercontrols_ScheduledFooterUC ID="schedreportsfooter" runat="server" />
<input type="submit" id="btnSubmit" runat="server" />
<input type="reset" id="btnReset" runat="server" />
<asp:UpdatePanel ID="updatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:CustomValidator ID="customValidateAllServer" runat="server" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<ajaxToolkit:UpdatePanelAnimationExtender ID="upae" runat="server" TargetControlID="updatePanel" />
