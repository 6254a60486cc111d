<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.LCReports" %>
<%@ Register TagPrefix="pf" Namespace="DalvoRia" Assembly="jaltaRen" %>
<%@ Register Src="~/dualmodedateselector.ascx" TagName="DualModeDateSelector" TagPrefix="uc" %>
<%@ Register Src="~/usercontrols/reportfilter.ascx" TagName="usercontrols_ReportFilter" TagPrefix="uc" %>
<%@ Register Src="~/ReportDistributionSettings.ascx" TagName="ReportDistributionSettings" TagPrefix="uc" %>
<%@ Register Src="~/Base/usercontrols/ScheduledFooterUC.ascx" TagName="usercontrols_ScheduledFooterUC" TagPrefix="uc" %>
<pf:PFServerSideValidator ID="MyServerValidator" runat="server" />
<input type="hidden" id="submitBox" runat="server" />
<asp:HiddenField ID="selectedTabName" runat="server" />
<a id="aParameters" runat="server"></a>
<span id="tabParameters" runat="server"></span>
<a id="aFilters" runat="server"></a>
<span id="tabFilters" runat="server"></span>
<a id="aDistribution" runat="server"></a>
<span id="tabDistribution" runat="server"></span>
<span id="spnReportType" runat="server"></span>
<asp:DropDownList ID="cboDeviceType" runat="server" />
<span id="spnDeviceTypeName" runat="server"></span>
<asp:CheckBox ID="chkSelectAll" runat="server" />
<span id="tblMain" runat="server"></span>
<span id="spnStartDate" runat="server"></span>
<uc:DualModeDateSelector ID="DualModeDateSelectorStart" runat="server" />
<span id="spnEndDate" runat="server"></span>
<uc:DualModeDateSelector ID="DualModeDateSelectorEnd" runat="server" />
<span id="calendar" runat="server"></span>
<asp:CheckBox ID="chkPerDay" runat="server" />
<span id="rowPerDay" runat="server"></span>
<span id="spnStartHour" runat="server"></span>
<asp:DropDownList ID="cboStartInterval" runat="server" />
<span id="spnEndHour" runat="server"></span>
<asp:DropDownList ID="cboEndInterval" runat="server" />
<span id="spnOutputLanguage" runat="server"></span>
<asp:DropDownList ID="cboOutputLanguage" runat="server" />
<span id="spnRenderType" runat="server"></span>
<asp:RadioButtonList ID="rdoRenderTypes" runat="server" />
<uc:usercontrols_ReportFilter ID="LifecycleFilterOptions" runat="server" />
<uc:ReportDistributionSettings ID="ucMailDistribution" runat="server" />
<uc:usercontrols_ScheduledFooterUC ID="schedreportsfooter" runat="server" />
<input type="submit" id="btnSubmit" runat="server" />
<input type="reset" id="btnReset" runat="server" />
<asp:UpdatePanel ID="updatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:CompareValidator ID="compareValidateIntervals" runat="server" ControlToValidate="cboEndInterval" ControlToCompare="cboStartInterval" Operator="GreaterThanEqual" Type="Integer" />
<asp:CustomValidator ID="customValidateAllServer" runat="server" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
