<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.inbox" MasterPageFile="~/MasterPage.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="bodyContent" runat="server">
    <span id="spnReportsInbox" runat="server"></span>
    <asp:CheckBox ID="chkRefresh" runat="server" />
    <asp:Label ID="lblNoReports" runat="server" />
    <span id="spnCellTotalText" runat="server"></span>
    <span id="spnPendingText" runat="server"></span>
    <span id="spnCompleteText" runat="server"></span>
    <asp:CheckBox ID="chkToggleMarked" runat="server" />
    <span id="gridTotalsFooter" runat="server"></span>
    <span id="divGrid" runat="server"></span>
    <asp:DataGrid ID="grdReports" runat="server">
    <Columns>
            <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkMark" runat="server" /></ItemTemplate></asp:TemplateColumn>
        </Columns>
    </asp:DataGrid>
    <asp:Button ID="btnDeleteMarked" runat="server" />
</asp:Content>
