<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.reportscustom510" %>
<%@ Register Src="~/Base/usercontrols/PageHeader.ascx" TagName="pageheader" TagPrefix="uc" %>
<%@ Register Src="~/dualmodedateselector.ascx" TagName="DualModeDateSelector" TagPrefix="uc" %>
<%@ Register Src="~/ReportDistributionSettings.ascx" TagName="ReportDistributionSettings" TagPrefix="uc" %>
<%@ Register TagPrefix="pf" Namespace="DalvoRia" Assembly="jaltaRen" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="Form1" runat="server">
        <uc:pageheader ID="pageheader" runat="server" />
        <span id="spnQueueGroup" runat="server"></span>
        <asp:CheckBox ID="chkSelectAll" runat="server" />
        <asp:ListBox ID="cboQueueGroup" runat="server" />
        <span id="spnDaysToInclude" runat="server"></span>
        <asp:CheckBoxList ID="listChkDays" runat="server" />
        <span id="spnStartDate" runat="server"></span>
        <span id="spnEndDate" runat="server"></span>
        <uc:DualModeDateSelector ID="DualModeDateSelectorStart" runat="server" />
        <uc:DualModeDateSelector ID="DualModeDateSelectorEnd" runat="server" />
        <span id="spnStartHour" runat="server"></span>
        <span id="spnEndHour" runat="server"></span>
        <asp:DropDownList ID="cboStartInterval" runat="server" />
        <asp:DropDownList ID="cboEndInterval" runat="server" />
        <span id="spnPeriodInterval" runat="server"></span>
        <asp:RadioButtonList ID="rdoReportPeriodInteval" runat="server" />
        <asp:CheckBox ID="chkPerDay" runat="server" />
        <span id="spnOutputLanguage" runat="server"></span>
        <asp:DropDownList ID="cboOutputLanguage" runat="server" />
        <uc:ReportDistributionSettings ID="ucMailDistribution" runat="server" />
        <input type="submit" id="btnSubmit" runat="server" />
        <input type="reset" id="btnReset" runat="server" />
        <pf:PFCheckBoxListValidator ID="ucValWeekdays" runat="server" />
        <asp:RequiredFieldValidator ID="reqFieldQueueGroup" runat="server" ControlToValidate="cboQueueGroup" />
        <asp:CompareValidator ID="compareValidateIntervals" runat="server" ControlToValidate="cboEndInterval" ControlToCompare="cboStartInterval" Operator="GreaterThanEqual" Type="Integer" />
        <asp:CustomValidator ID="customValidateAllServer" runat="server" />
        <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    </form>
</body>
</html>
