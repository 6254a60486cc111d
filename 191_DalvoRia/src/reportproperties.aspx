<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.reportproperties" %>

<!DOCTYPE html>
<html>
<head>
    <title id="titlePage" runat="server"></title>
</head>
<body>
    <form id="Form1" runat="server">
        <span id="lblReportPropsHeading" runat="server"></span>
        <asp:Repeater ID="reportPropertiesDisplay" runat="server">
            <ItemTemplate><asp:Label ID="displayLabel" runat="server" /> <asp:Label ID="displayValue" runat="server" /></ItemTemplate>
            <AlternatingItemTemplate><asp:Label ID="alternateDisplayLabel" runat="server" /> <asp:Label ID="alternatedisplayValue" runat="server" /></AlternatingItemTemplate>
        </asp:Repeater>
    </form>
</body>
</html>
