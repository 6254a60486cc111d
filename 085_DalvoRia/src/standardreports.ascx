<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.StandardReports" %>
<%@ Register Src="~/dualmodedateselector.ascx" TagName="DualModeDateSelector" TagPrefix="uc" %>
<%@ Register Src="~/usercontrols/VoiceReportFilter.ascx" TagName="usercontrols_VoiceReportFilter" TagPrefix="uc" %>
<%@ Register Src="~/ReportDistributionSettings.ascx" TagName="ReportDistributionSettings" TagPrefix="uc" %>
<%@ Register Src="~/Base/usercontrols/ScheduledFooterUC.ascx" TagName="usercontrols_ScheduledFooterUC" TagPrefix="uc" %>
<%@ Register TagPrefix="pf" Namespace="DalvoRia" Assembly="jaltaRen" %>
<%@ Register TagPrefix="ajaxToolkit" Namespace="AjaxControlToolkit" Assembly="AjaxControlToolkit" %>

<a id="aParameters" runat="server"></a>
<span id="tabParameters" runat="server"></span>
<a id="aFilters" runat="server"></a>
<span id="tabFilters" runat="server"></span>
<a id="aDistribution" runat="server"></a>
<span id="tabDistribution" runat="server"></span>
<span id="spnReportType" runat="server"></span>
<asp:DropDownList ID="cboReportType" runat="server" />
<span id="spnDeviceTypeName" runat="server"></span>
<asp:CheckBox ID="chkSelectAll" runat="server" />
<label id="lblAutoDistributionLabel" runat="server"></label>
<asp:ListBox ID="cboSingleDevice" runat="server" />
<asp:ListBox ID="cboGroupDevice" runat="server" />
<span id="spnStartDate" runat="server"></span>
<uc:DualModeDateSelector ID="DualModeDateSelectorStart" runat="server" />
<span id="spnEndDate" runat="server"></span>
<uc:DualModeDateSelector ID="DualModeDateSelectorEnd" runat="server" />
<span id="calendar" runat="server"></span>
<asp:CheckBox ID="chkPerDay" runat="server" />
<span id="rowPerDay" runat="server"></span>
<asp:CheckBox ID="chkRunForEachNode" runat="server" />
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
<asp:Label ID="lblShiftMode" runat="server" />
<label id="lblShiftMode_hidden" runat="server"></label>
<asp:RadioButton ID="defaultShift" runat="server" />
<asp:RadioButton ID="agpShift" runat="server" />
<span id="rowShiftMode" runat="server"></span>
<span id="spnOutputLanguage" runat="server"></span>
<asp:DropDownList ID="cboOutputLanguage" runat="server" />
<span id="spnRenderType" runat="server"></span>
<asp:RadioButtonList ID="rdoRenderTypes" runat="server" />
<uc:usercontrols_VoiceReportFilter ID="filter" runat="server" />
<uc:ReportDistributionSettings ID="ucMailDistribution" runat="server" />
<uc:usercontrols_ScheduledFooterUC ID="schedreportsfooter" runat="server" />
<input type="submit" id="btnSubmit" runat="server" />
<input type="reset" id="btnReset" runat="server" />
<asp:UpdatePanel ID="updatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:CustomValidator ID="customValidateAllServer" runat="server" />
<asp:CustomValidator ID="valRequiredFieldSingleDevice" runat="server" />
<asp:CustomValidator ID="valRequiredFieldGroupDevice" runat="server" />
<pf:PFCheckBoxListValidator ID="ucValWeekdays" runat="server" />
<asp:CompareValidator ID="compareValidateIntervals" runat="server" ControlToValidate="cboEndInterval" ControlToCompare="cboStartInterval" Operator="GreaterThanEqual" Type="Integer" />
<ajaxToolkit:UpdatePanelAnimationExtender ID="upae" runat="server" TargetControlID="updatePanel" />
