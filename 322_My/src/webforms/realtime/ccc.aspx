<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.webforms_realtime_ccc" %>

<!DOCTYPE html>
<html>
<head>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="ccc_2" runat="server" />
        <asp:Label ID="ccc_3" runat="server" />
        <asp:Label ID="ccc_4" runat="server" />
        <asp:Label ID="ccc_5" runat="server" />
        <asp:Label ID="ccc_6" runat="server" />
        <span id="li_1" runat="server"></span>
        <span id="li_2" runat="server"></span>
        <span id="li_3" runat="server"></span>
        <span id="li_4" runat="server"></span>
        <span id="li_5" runat="server"></span>
        <span id="li_6" runat="server"></span>
        <span id="li_7" runat="server"></span>
        <span id="li_8" runat="server"></span>
        <span id="li_9" runat="server"></span>
        <span id="li_10" runat="server"></span>
        <span id="li_11" runat="server"></span>
        <span id="li_12" runat="server"></span>
        <span id="li_13" runat="server"></span>
        <span id="li_14" runat="server"></span>
        <asp:Label ID="ccc_7" runat="server" />
        <asp:Label ID="ol_1" runat="server" />
        <asp:Label ID="ol_2" runat="server" />
        <asp:Label ID="ol_3" runat="server" />
        <asp:Label ID="ol_4" runat="server" />
        <asp:Label ID="ol_5" runat="server" />
        <asp:Label ID="ol_6" runat="server" />
        <asp:Label ID="ol_7" runat="server" />
        <asp:Label ID="ccc_8" runat="server" />
        <asp:Label ID="ccc_9" runat="server" />
    </form>
</body>
</html>
