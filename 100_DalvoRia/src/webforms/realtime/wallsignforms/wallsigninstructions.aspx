<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.WallSignInstructions" %>
<%@ Register Src="~/wallsigntree.ascx" TagName="WallSignTree" TagPrefix="uc" %>
<%@ Register TagPrefix="pf" Namespace="DalvoRia" Assembly="jaltaRen" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="Form1" runat="server">
        <uc:WallSignTree ID="pfWallSignTree" runat="server" />
        <a id="aEnterprise" runat="server"></a>
        <span id="mainInstruction" runat="server"></span>
        <span id="step1" runat="server"></span>
        <span id="step2" runat="server"></span>
        <span id="step3" runat="server"></span>
        <span id="step4" runat="server"></span>
        <span id="step5" runat="server"></span>
        <span id="step6" runat="server"></span>
        <pf:PFServerSideValidator ID="ucServerValidator" runat="server" />
    </form>
</body>
</html>
