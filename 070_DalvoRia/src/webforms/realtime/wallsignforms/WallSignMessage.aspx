<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.WallSignMessage" %>
<%@ Register Src="~/wallsigntree.ascx" TagName="WallSignTree" TagPrefix="uc" %>
<%@ Register TagPrefix="pf" Namespace="DalvoRia" Assembly="jaltaRen" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="Form1" runat="server">
        <a id="aBaseSite" runat="server"></a>
        <uc:WallSignTree ID="pfWallSignTree" runat="server" />
        <label id="lblMessageName" runat="server"></label>
        <asp:TextBox ID="txtMessageName" runat="server" />
        <label id="lblSite" runat="server"></label>
        <asp:DropDownList ID="cboSite" runat="server" />
        <asp:Button ID="btnTestMessage" runat="server" />
        <asp:TextBox ID="txtMsgContents" runat="server" />
        <label id="lblExampleMessage" runat="server"></label>
        <asp:ListBox ID="lstPosition" runat="server" />
        <asp:ListBox ID="lstColor" runat="server" />
        <asp:ListBox ID="lstEffects" runat="server" />
        <asp:ListBox ID="lstSpecial" runat="server" />
        <asp:ListBox ID="lstMisc" runat="server" />
        <asp:ListBox ID="lstVars" runat="server" />
        <a id="aVariables" runat="server"></a>
        <a id="aPosition" runat="server"></a>
        <a id="aColor" runat="server"></a>
        <a id="aEffect" runat="server"></a>
        <a id="aSpecial" runat="server"></a>
        <a id="aMisc" runat="server"></a>
        <asp:Button ID="AddButton" runat="server" />
        <asp:Button ID="DeleteButton" runat="server" />
        <a id="lnkInstructions" runat="server"></a>
        <asp:RequiredFieldValidator ID="reqName" runat="server" ControlToValidate="txtMessageName" />
        <asp:RegularExpressionValidator ID="valMessage" runat="server" ControlToValidate="txtMsgContents" />
        <asp:ValidationSummary ID="valSummary" runat="server" />
        <pf:PFServerSideValidator ID="ucServerValidator" runat="server" />
    </form>
</body>
</html>
