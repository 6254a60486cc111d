<%@ Control Language="C#" AutoEventWireup="true" Inherits="VWMConditionReports" %>
<%@ Register Src="~/dualmodedateselector.ascx" TagName="DualModeDateSelector" TagPrefix="uc" %>
<%@ Register Src="~/ReportDistributionSettings.ascx" TagName="ReportDistributionSettings" TagPrefix="uc" %>
<%@ Register Src="~/Base/usercontrols/ScheduledFooterUC.ascx" TagName="usercontrols_ScheduledFooterUC" TagPrefix="uc" %>

<a id="aParameters" runat="server"></a>
<a id="aDistribution" runat="server"></a>
<span id="tabDistribution" runat="server"></span>
<span id="spnReportType" runat="server"></span>
<asp:DropDownList ID="cboReportType" runat="server" />
<span id="CallFlowFilterLabel" runat="server"></span>
<asp:DropDownList ID="cboCallFlow" runat="server" OnSelectedIndexChanged="cboCallFlow_SelectedIndexChanged" />
<span id="BranchLabel" runat="server"></span>
<asp:CheckBox ID="chkShowAll" runat="server" OnCheckedChanged="chkShowAll_CheckedChanged" />
<iframe id="iframeNoConditions" runat="server"></iframe>
<asp:GridView ID="gridDevice" runat="server" OnPageIndexChanging="gridDevice_PageIndexChanging" OnSorting="gridDevice_Sorting" OnRowDataBound="gridDevice_RowDataBound" />
<div id="divDevices" runat="server"></div>
<span id="spnStartDate" runat="server"></span>
<uc:DualModeDateSelector ID="DualModeDateSelectorStart" runat="server" />
<span id="spnEndDate" runat="server"></span>
<uc:DualModeDateSelector ID="DualModeDateSelectorEnd" runat="server" />
<span id="calendar" runat="server"></span>
<asp:CheckBox ID="chkPerDay" runat="server" />
<span id="rowPerDay" runat="server"></span>
<span id="spnOutputLanguage" runat="server"></span>
<asp:DropDownList ID="cboOutputLanguage" runat="server" />
<span id="spnRenderType" runat="server"></span>
<asp:RadioButtonList ID="rdoRenderTypes" runat="server" />
<uc:ReportDistributionSettings ID="ucMailDistribution" runat="server" OnDistributionChanged="ucMailDistribution_DistributionChanged" />
<span id="distribution" runat="server"></span>
<uc:usercontrols_ScheduledFooterUC ID="SchduledFooterControl" runat="server" />
<asp:Button ID="btnSubmit" runat="server" OnServerClick="btnSubmit_ServerClick" />
<asp:Button ID="btnReset" runat="server" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
