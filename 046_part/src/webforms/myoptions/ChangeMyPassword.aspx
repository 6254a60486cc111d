<%@ Page Language="C#" AutoEventWireup="true" Inherits="webforms_myoptions_changemypassword" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Button ID="btnCancelChangePassword" runat="server" OnClick="btnCancelChangePassword_Click" />
        <asp:Button ID="btnSavePassword" runat="server" OnClick="btnSavePassword_Click" />
        <asp:Label ID="lblConfirmNewPassword" runat="server" />
        <span id="lblErrorMessage" runat="server"></span>
        <asp:Label ID="lblNewPassword" runat="server" />
        <asp:Label ID="lblOldPassword" runat="server" />
        <span id="lblPasswordChanged" runat="server"></span>
        <asp:TextBox ID="txtConfirmNewPassword" runat="server" />
        <asp:TextBox ID="txtNewPassword" runat="server" />
        <asp:TextBox ID="txtOldPassword" runat="server" />
    </form>
</body>
</html>
