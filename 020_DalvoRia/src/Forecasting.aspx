<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.Forecasting" %>
<%@ Register Src="~/Base/usercontrols/PageHeader.ascx" TagName="pageheader" TagPrefix="uc" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <span id="titlePage" runat="server"></span>
        <uc:pageheader ID="pageheader" runat="server" />
        <td id="cellSystemMessages" runat="server"></td>
        <table id="tblWarnings" runat="server"></table>
        <asp:Label ID="lblTrustedSitesWarning" runat="server" />
    </form>
</body>
</html>
