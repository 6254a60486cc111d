<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.ClientApps" %>
<%@ Register Src="~/Base/usercontrols/PageHeader.ascx" TagName="pageheader" TagPrefix="uc" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:pageheader ID="pageheader" runat="server" />
        <asp:HyperLink ID="lnk6120" runat="server" />
        <asp:HyperLink ID="lnkRepDist" runat="server" />
    </form>
</body>
</html>
