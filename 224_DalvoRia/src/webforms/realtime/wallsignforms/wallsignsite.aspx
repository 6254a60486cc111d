<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.wallsignsite" %>
<%@ Register Src="~/wallsigntree.ascx" TagName="WallSignTree" TagPrefix="uc" %>
<%@ Register TagPrefix="pf" Namespace="DalvoRia" Assembly="jaltaRen" %>

<!DOCTYPE html>
<html>
<head>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Button ID="btnSetTime_member" runat="server" />
        <asp:Button ID="btnQuerySigns_member" runat="server" />
        <asp:Button ID="btnRefresh_member" runat="server" />
        <asp:DataGrid ID="QuerySignsDataGrid_member" runat="server" />
        <asp:Button ID="AddButton_member" runat="server" />
        <uc:WallSignTree ID="pfWallSignTree" runat="server" />
        <a id="aBaseSite" runat="server"></a>
        <span id="tabBaseSite" runat="server"></span>
        <a id="aPriorityMessage" runat="server"></a>
        <span id="tabPriorityMessage" runat="server"></span>
        <a id="aDiagnostics" runat="server"></a>
        <span id="tabDiagnostics" runat="server"></span>
        <span id="lblCountDown" runat="server"></span>
        <asp:DropDownList ID="cboCountDown" runat="server" />
        <span id="lblComputerName" runat="server"></span>
        <asp:DropDownList ID="cboComputerName" runat="server" />
        <span id="lblSetTime" runat="server"></span>
        <asp:Button ID="btnSetTime" runat="server" />
        <span id="PriorityMessageLabel" runat="server"></span>
        <asp:CheckBox ID="ActivateMessageCheckBox" runat="server" />
        <asp:DropDownList ID="PriorityMessagesDropDown" runat="server" />
        <span id="forThisSignGroupLabel" runat="server"></span>
        <asp:CheckBox ID="chkPriorityBeep" runat="server" />
        <table><tr><td id="lblDateLoadedLabel" runat="server"></td></tr></table>
        <table><tr><td id="lblDateLoadedValue" runat="server"></td></tr></table>
        <table><tr><td id="lblLogLabel" runat="server"></td></tr></table>
        <asp:TextBox ID="txtLogValue" runat="server" />
        <asp:Button ID="btnQuerySigns" runat="server" />
        <span id="lblQuerySigns" runat="server"></span>
        <table><tr><td id="lblErrorsOnResponseLabel" runat="server"></td></tr></table>
        <table><tr><td id="lblErrorsOnResponseValue" runat="server"></td></tr></table>
        <asp:Button ID="btnRefresh" runat="server" />
        <asp:DataGrid ID="QuerySignsDataGrid" runat="server" />
        <a id="aDBLog" runat="server"></a>
        <a id="aQuerySigns" runat="server"></a>
        <span id="tabQuerySigns" runat="server"></span>
        <asp:Button ID="AddButton" runat="server" />
        <asp:Button ID="DeleteButton" runat="server" />
        <a id="lnkInstructions" runat="server"></a>
        <pf:PFServerSideValidator ID="ucServerValidator" runat="server" />
        <asp:CompareValidator ID="comparePriorityMessageDropDown" runat="server" ControlToValidate="PriorityMessagesDropDown" Operator="NotEqual" ValueToCompare="00000000-0000-0000-0000-000000000000" />
        <asp:ValidationSummary ID="valSummary" runat="server" />
    </form>
</body>
</html>
