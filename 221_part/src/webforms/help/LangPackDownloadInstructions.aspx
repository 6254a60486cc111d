<%@ Page Language="C#" AutoEventWireup="true" Inherits="webforms_help_LangPackDownloadInstructions" %>

<!DOCTYPE html>
<html>
<head>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
