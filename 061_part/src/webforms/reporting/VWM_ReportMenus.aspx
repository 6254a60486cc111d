<%@ Page Language="C#" AutoEventWireup="true" Inherits="VWM_ReportMenus" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
