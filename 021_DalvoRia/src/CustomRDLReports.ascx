<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.CustomRDLReports" %>
<%@ Register Src="~/dualmodedateselector.ascx" TagName="DualModeDateSelector" TagPrefix="uc" %>
<%@ Register Src="~/ReportDistributionSettings.ascx" TagName="ReportDistributionSettings" TagPrefix="uc" %>
<%@ Register TagPrefix="pf" Namespace="DalvoRia" Assembly="jaltaRen" %>
<%@ Register Src="~/usercontrols/FlexGridDeviceSelection.ascx" TagName="usercontrols_FlexGridDeviceSelection" TagPrefix="uc" %>

<uc:usercontrols_FlexGridDeviceSelection ID="ucDevices" runat="server" />
<input type="hidden" id="submitBox" runat="server" />
<a id="aParameters" runat="server"></a>
<a id="aDistribution" runat="server"></a>
<span id="tabDistribution" runat="server"></span>
<span id="spnStartDate" runat="server"></span>
<uc:DualModeDateSelector ID="DualModeDateSelectorStart" runat="server" />
<span id="spnEndDate" runat="server"></span>
<uc:DualModeDateSelector ID="DualModeDateSelectorEnd" runat="server" />
<span id="calendar" runat="server"></span>
<asp:CheckBox ID="chkPerDay" runat="server" />
<span id="spnStartHour" runat="server"></span>
<asp:DropDownList ID="cboStartInterval" runat="server" />
<span id="spnEndHour" runat="server"></span>
<asp:DropDownList ID="cboEndInterval" runat="server" />
<asp:CheckBox ID="chkExtendedHoursDisabled" runat="server" />
<asp:DropDownList ID="cboExtendedHours" runat="server" />
<span id="Custom500ExtendedHours" runat="server"></span>
<asp:RadioButtonList ID="rdoReportPeriodInteval" runat="server" />
<span id="spnDaysToInclude" runat="server"></span>
<asp:CheckBoxList ID="listChkDays" runat="server" />
<span id="spnRenderType" runat="server"></span>
<asp:RadioButtonList ID="rdoRenderTypes" runat="server" />
<asp:DropDownList ID="cboSorting" runat="server" />
<span id="sortRow" runat="server"></span>
<uc:ReportDistributionSettings ID="ucMailDistribution" runat="server" />
<input type="reset" id="btnReset" runat="server" />
<pf:PFCheckBoxListValidator ID="ucValWeekdays" runat="server" />
<asp:CompareValidator ID="compareValidateIntervals" runat="server" ControlToValidate="cboEndInterval" ControlToCompare="cboStartInterval" Operator="GreaterThanEqual" Type="Integer" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<input type="submit" id="btnSubmit" runat="server" />
