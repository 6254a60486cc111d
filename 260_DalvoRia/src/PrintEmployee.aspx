<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.PrintEmployee" %>

<!DOCTYPE html>
<html>
<head>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:CheckBox ID="chkIncludeMembers" runat="server" />
        <asp:Button ID="btnPrint" runat="server" />
        <asp:Repeater ID="Group" runat="server">
            <ItemTemplate><input type="hidden" id="Pkey" runat="server" value='<%# Eval("Pkey") %>' /><asp:Repeater ID="Member" runat="server" /></ItemTemplate>
            <AlternatingItemTemplate><input type="hidden" id="Pkey2" runat="server" value='<%# Eval("Pkey") %>' /><asp:Repeater ID="Member2" runat="server" /></AlternatingItemTemplate>
        </asp:Repeater>
        <span id="lblCopyRight" runat="server"></span>
    </form>
</body>
</html>
