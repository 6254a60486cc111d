<%@ Page Language="C#" AutoEventWireup="true" Inherits="DalvoRia.MyEmailContactGroups" MasterPageFile="~/MasterPage.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="bodyContent" runat="server">
    <asp:CheckBox ID="chk" runat="server" />
    <asp:DataGrid ID="dgEmailGroup" runat="server" />
    <asp:CheckBox ID="chkSelectAll" runat="server" />
    <asp:Button ID="btnDelete" runat="server" />
    <asp:HyperLink ID="btnAdd" runat="server" />
    <asp:HyperLink ID="lnkMyContacts" runat="server" />
    <asp:LinkButton ID="btnFind" runat="server" />
    <label id="lblCount" runat="server"></label>
</asp:Content>
