<%@ Control Language="C#" AutoEventWireup="true" Inherits="VWMReports" %>
<%@ Register Src="~/dualmodedateselector.ascx" TagName="DualModeDateSelector" TagPrefix="uc" %>
<%@ Register Src="~/ReportDistributionSettings.ascx" TagName="ReportDistributionSettings" TagPrefix="uc" %>
<%@ Register Src="~/Base/usercontrols/ScheduledFooterUC.ascx" TagName="usercontrols_ScheduledFooterUC" TagPrefix="uc" %>
<input type="hidden" id="submitBox" runat="server" />
<a id="aParameters" runat="server"></a>
<a id="aDistribution" runat="server"></a>
<span id="tabDistribution" runat="server"></span>
<span id="spnReportType" runat="server"></span>
<asp:DropDownList ID="cboReportType" runat="server" OnSelectedIndexChanged="cboReportType_SelectedIndexChanged" />
<span id="spnDeviceTypeName" runat="server"></span>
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
<span id="spnOutputLanguage" runat="server"></span>
<asp:DropDownList ID="cboOutputLanguage" runat="server" />
<span id="spnRenderType" runat="server"></span>
<asp:RadioButtonList ID="rdoRenderTypes" runat="server" />
<uc:ReportDistributionSettings ID="ucMailDistribution" runat="server" />
<span id="distribution" runat="server"></span>
<input type="submit" id="btnSubmit" runat="server" OnServerClick="btnSubmit_ServerClick" />
<input type="button" id="btnReset" runat="server" />
<uc:usercontrols_ScheduledFooterUC ID="SchduledFooterControl" runat="server" />
<span id="tblMain" runat="server"></span>
<asp:UpdatePanel ID="updatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:CompareValidator ID="compareValidateIntervals" runat="server" ControlToValidate="cboEndInterval" ControlToCompare="cboStartInterval" Operator="GreaterThanEqual" Type="Integer" />
<asp:CustomValidator ID="customValidateAllServer" runat="server" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
