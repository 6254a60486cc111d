<%@ Page Language="C#" AutoEventWireup="false" Inherits="webforms_reporting_ElderixSPWebTraceReport" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="dg_InboundTrace" runat="server" />
        <span id="spnDesc" runat="server"></span>
        <span id="spnDisplayTime" runat="server"></span>
        <span id="spnName" runat="server"></span>
        <span id="spnPhoneNumber" runat="server"></span>
        <span id="spnTitle" runat="server"></span>
        <asp:SqlDataSource ID="sqldsCustomers" runat="server" />
        <asp:Label ID="title" runat="server" />
    </form>
</body>
</html>
