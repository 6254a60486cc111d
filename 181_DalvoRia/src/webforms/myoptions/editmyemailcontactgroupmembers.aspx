<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.EditMyEmailContactGroupMembers" MasterPageFile="~/MasterPage.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="bodyContent" runat="server">
    <a id="aContacts" runat="server"></a>
    <a id="aEmployees" runat="server"></a>
    <span id="tabEmployeMembership" runat="server"></span>
    <span id="lblAvailHeader" runat="server"></span>
    <span id="lblSelectedHeader" runat="server"></span>
    <asp:UpdatePanel ID="pnlAvailContacts" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:UpdatePanel ID="pnlSelectedContacts" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:CheckBox ID="chkCheckAllAvailable" runat="server" />
    <asp:CheckBox ID="chkCheckAllSelected" runat="server" />
    <span id="lblAvailEmployeesHeader" runat="server"></span>
    <span id="lblSelectedEmployeesHeader" runat="server"></span>
    <asp:UpdatePanel ID="pnlAvailEmployees" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:UpdatePanel ID="pnlSelectedEmployees" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:CheckBox ID="chkCheckAllAvailableEmployees" runat="server" />
    <asp:CheckBox ID="chkCheckAllSelectedEmployees" runat="server" />
    <asp:HyperLink ID="lnkContactGroupPage" runat="server" />
    <asp:HyperLink ID="lnkEditContactGroup" runat="server" />
    <span id="lblCurrentPage" runat="server"></span>
    <asp:DataGrid ID="dgAvailContacts" runat="server">
    <Columns>
            <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkAvail" runat="server" /></ItemTemplate></asp:TemplateColumn>
        </Columns>
    </asp:DataGrid>
    <asp:DataGrid ID="dgSelectedContacts" runat="server">
    <Columns>
            <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkSelected" runat="server" /></ItemTemplate></asp:TemplateColumn>
        </Columns>
    </asp:DataGrid>
    <asp:DataGrid ID="dgAvailEmployees" runat="server">
    <Columns>
            <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkAvailEmployees" runat="server" /></ItemTemplate></asp:TemplateColumn>
        </Columns>
    </asp:DataGrid>
    <asp:DataGrid ID="dgSelectedEmployees" runat="server">
    <Columns>
            <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkSelectedEmployees" runat="server" /></ItemTemplate></asp:TemplateColumn>
        </Columns>
    </asp:DataGrid>
    <asp:Button ID="btnAddToGroup" runat="server" />
    <asp:Button ID="btnRemoveFromGroup" runat="server" />
    <asp:Button ID="btnAddEmployeesToGroup" runat="server" />
    <asp:Button ID="btnRemoveEmployeesFromGroup" runat="server" />
</asp:Content>
