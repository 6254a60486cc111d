<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.PrintQueue" %>

<!DOCTYPE html>
<html>
<head>
    <title id="titlePage" runat="server"></title>
</head>
<body>
    <form id="Form1" runat="server">
        <span id="lblCopyRight" runat="server"></span>
        <asp:CheckBox ID="chkWithMembers" runat="server" />
        <asp:Button ID="btnPrint" runat="server" />
        <asp:Repeater ID="Group" runat="server">
            <ItemTemplate><input type="hidden" id="Pkey" runat="server" value='<%# Eval("Pkey") %>' /><asp:Repeater ID="Member" runat="server" /></ItemTemplate>
            <AlternatingItemTemplate><input type="hidden" id="Pkey2" runat="server" value='<%# Eval("Pkey") %>' /><asp:Repeater ID="Member2" runat="server" /></AlternatingItemTemplate>
        </asp:Repeater>
    </form>
</body>
</html>
