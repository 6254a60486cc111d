<%@ Page Language="C#" AutoEventWireup="true" Inherits="ASP.webforms_login" %>

<!DOCTYPE html>
<html>
<head>
    <title id="titleForPage" runat="server"></title>
</head>
<body>
    <form id="form1" runat="server">
        <span id="lblErrorMessage" runat="server"></span>
        <input type="text" id="txtUsername" runat="server" />
        <input type="password" id="txtPassword" runat="server" />
        <asp:Button ID="btnSubmit" runat="server" OnClick="SubmitClick" />
        <span id="spnCopyright" runat="server"></span>
    </form>
</body>
</html>
