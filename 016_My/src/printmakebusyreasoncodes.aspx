<%@ Page Language="C#" AutoEventWireup="true" Inherits="DalvoRia.PrintMakeBusyReasonCodes" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="Form1" runat="server">
        <span id="titlePage" runat="server"></span>
        <asp:Button ID="btnPrint" runat="server" />
        <asp:Repeater ID="Group" runat="server" />
    </form>
</body>
</html>
