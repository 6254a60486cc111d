<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.EnterpriseLegend1" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="Form1" runat="server">
        <span id="spnLegendTitle" runat="server"></span>
        <span id="spnRedMessage" runat="server"></span>
        <span id="spnRedDescription" runat="server"></span>
        <span id="spnGreenMessage" runat="server"></span>
        <span id="spnGreenDescription" runat="server"></span>
        <input type="button" id="btnClose" runat="server" />
    </form>
</body>
</html>
