<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.webforms_filenotfound" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <img id="MainImage" runat="server" />
        <asp:Label ID="lblMessageTitle" runat="server" />
        <asp:Label ID="lblMessageExplanation" runat="server" />
        <asp:Label ID="lblPageAddress" runat="server" />
    </form>
</body>
</html>
