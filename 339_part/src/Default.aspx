<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeePortal._Default" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <h1 id="appTitle" runat="server"></h1>
        <div id="lblErrorMessage" runat="server"></div>
        <a id="lnkChangePassword" runat="server"></a>
        <input type="text" id="txtUsername" runat="server" />
        <input type="password" id="txtPassword" runat="server" />
        <asp:Button ID="btnSubmit" runat="server" OnClick="SubmitClick" />
        <span id="spnCopyright" runat="server"></span>
    </form>
</body>
</html>
