<%@ Page Language="C#" AutoEventWireup="true" Inherits="DalvoRia.miaudio" %>

<!DOCTYPE html>
<html>
<head>
</head>
<body>
    <form id="form1" runat="server">
        <span id="pageTitle" runat="server"></span>
        <span id="lblDescription" runat="server"></span>
        <asp:HyperLink ID="lnkMiAudioDesktopEdition" runat="server" />
        <span id="lblTranslationNotice" runat="server"></span>
    </form>
</body>
</html>
