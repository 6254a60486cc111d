<%@ Page Language="C#" AutoEventWireup="true" Inherits="_Default, jaltaRen" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:PlaceHolder ID="SynchParamsHolder" runat="server" />
        Last performed: <asp:Label ID="lastperformed" runat="server" /><br />
        Elapsed time: <asp:Label ID="elapsedtime" runat="server" /><br />
        <asp:PlaceHolder ID="hyperlinkHolder" runat="server" />
        <asp:PlaceHolder ID="SynchSummaryHeaderHolder" runat="server" />
        <asp:PlaceHolder ID="SummaryHolder" runat="server" />
        <asp:PlaceHolder ID="SummaryWarningHolder" runat="server" />
        <asp:PlaceHolder ID="SynchDetailsHeaderHolder" runat="server" />
        <asp:PlaceHolder ID="SynchDetailHolder" runat="server" />
        <asp:PlaceHolder ID="ValidResultHolder" runat="server" />
        <asp:PlaceHolder ID="ValidResultsWarningHolder" runat="server" />
        <asp:PlaceHolder ID="ReportWarningsHeaderHolder" runat="server" />
        <asp:PlaceHolder ID="ReportWarningsHolder" runat="server" />
        <asp:PlaceHolder ID="ReportErrorsHeaderHolder" runat="server" />
        <asp:PlaceHolder ID="ReportErrorsHolder" runat="server" />
    </form>
</body>
</html>
