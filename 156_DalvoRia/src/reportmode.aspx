<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.reportmode" %>

<!DOCTYPE html>
<html>
<head>
    <title id="titlePage" runat="server"></title>
</head>
<body>
    <form id="Form1" runat="server">
        <span id="spnHelpReportMode" runat="server"></span>
        <span id="spnMessage1" runat="server"></span>
        <span id="spnMessage2" runat="server"></span>
        <span id="spnMessage3" runat="server"></span>
        <span id="spnMessage4" runat="server"></span>
        <span id="spnReport1" runat="server"></span>
        <span id="spnTime1" runat="server"></span>
        <span id="spnDays1" runat="server"></span>
        <span id="spnReport2" runat="server"></span>
        <span id="spnTime2" runat="server"></span>
        <span id="spnDays2" runat="server"></span>
        <span id="spnMessage5" runat="server"></span>
        <span id="spnMessage6" runat="server"></span>
        <span id="spnMessage7" runat="server"></span>
        <span id="spnMessage8" runat="server"></span>
        <span id="spnMessage9" runat="server"></span>
        <span id="spnMessage10" runat="server"></span>
    </form>
</body>
</html>
