<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.Forecasting" %>
<%@ Register Src="~/Base/usercontrols/PageHeader.ascx" TagName="pageheader" TagPrefix="uc" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="Form1" runat="server">
        <span id="titlePage" runat="server"></span>
        <uc:pageheader ID="pageheader" runat="server" />
        <table><tr><td id="cellSystemMessages" runat="server"></td></tr></table>
        <table id="tblWarnings" runat="server"></table>
        <asp:Label ID="lblTrustedSitesWarning" runat="server" />
    </form>
</body>
</html>
