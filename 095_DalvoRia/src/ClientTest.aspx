<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.ClientTest" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <span id="pageTitle" runat="server"></span>
        <label id="lblSuccess" runat="server"></label>
    </form>
</body>
</html>
