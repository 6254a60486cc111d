<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.LCSWarning" %>

<!DOCTYPE html>
<html>
<head runat="server">
</head>
<body>
    <form id="Form1" runat="server">
        <input type="button" id="btnPrint" runat="server" />
        <span id="divPrint" runat="server"></span>
        <span id="lblLCSEmailWarning" runat="server"></span>
        <span id="divWarning" runat="server"></span>
        <span id="lblLCSWarningNoEmailDefinedMessage" runat="server"></span>
        <asp:DataGrid ID="dgEmployee" runat="server" />
        <span id="divGrid" runat="server"></span>
    </form>
</body>
</html>
