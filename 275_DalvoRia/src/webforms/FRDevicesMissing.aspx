<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.FRDevicesMissing" %>

<!DOCTYPE html>
<html>
<head>
    <title id="titlePage" runat="server"></title>
</head>
<body>
    <form id="Form1" runat="server">
        <span id="spnDescription" runat="server"></span>
        <span id="spnError" runat="server"></span>
        <span id="spnLinks" runat="server"></span>
        <asp:HyperLink ID="lnkAbout6110ZENVAFEN" runat="server" />
        <span id="spnAccessDenied" runat="server"></span>
    </form>
</body>
</html>
