<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.demoexpires" %>
<%@ Register Src="~/Base/usercontrols/PageHeader.ascx" TagName="pageheader" TagPrefix="uc" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="Form1" runat="server">
        <span id="titleForPage" runat="server"></span>
        <uc:pageheader ID="pageheader" runat="server" />
        <span id="spnMessage1" runat="server"></span>
        <span id="spnMessage2" runat="server"></span>
        <span id="spnMessage3" runat="server"></span>
    </form>
</body>
</html>
