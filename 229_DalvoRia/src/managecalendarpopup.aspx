<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.ManageCalendarPopUp" %>

<!DOCTYPE html>
<html>
<head>
    <title id="title" runat="server"></title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Calendar ID="cal" runat="server" />
        <input type="button" id="btnOK" runat="server" />
    </form>
</body>
</html>
