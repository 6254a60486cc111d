<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.MyEmailContacts" MasterPageFile="~/MasterPage.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="bodyContent" runat="server">
    <asp:CheckBox ID="chk" runat="server" />
    <span id="lblFilterList" runat="server"></span>
    <asp:DropDownList ID="cboFilterList" runat="server" />
    <asp:DataGrid ID="dgEmail" runat="server">
    <Columns>
            <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkDelete" runat="server" /></ItemTemplate></asp:TemplateColumn>
        </Columns>
    </asp:DataGrid>
    <asp:CheckBox ID="chkSelectAll" runat="server" />
    <asp:Button ID="btnDelete" runat="server" />
    <asp:HyperLink ID="btnAdd" runat="server" />
    <asp:HyperLink ID="lnkEmailContactGroups" runat="server" />
    <asp:Button ID="btnFind" runat="server" />
    <span id="lblCount" runat="server"></span>
    <asp:Panel ID="pnlFind" runat="server" />
</asp:Content>
