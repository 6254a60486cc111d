<%@ Page Language="C#" AutoEventWireup="true" Inherits="DalvoRia.PrintAgentGroup" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="Form1" runat="server">
        <span id="titlePage" runat="server"></span>
        <asp:CheckBox ID="chkWithMembers" runat="server" />
        <asp:Button ID="btnPrint" runat="server" />
        <asp:Repeater ID="Group" runat="server" />
    </form>
</body>
</html>
