<%@ Page Language="C#" AutoEventWireup="true" Inherits="DalvoRia.reports" MasterPageFile="~/MasterPage.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="bodyContent" runat="server">
    <span id="spnReportsInbox" runat="server"></span>
    <asp:CheckBox ID="chkRefresh" runat="server" />
    <asp:Label ID="lblNoReports" runat="server" />
    <asp:DataGrid ID="grdReports" runat="server" />
    <div id="divGrid" runat="server"></div>
    <asp:CheckBox ID="chkToggleMarked" runat="server" />
    <asp:Button ID="btnDeleteMarked" runat="server" />
    <span id="spnTotalMessage" runat="server"></span>
    <span id="spnTotalNumber" runat="server"></span>
    <asp:TableCell ID="cellReportStateCounts" runat="server" />
    <asp:TableCell ID="cellTotal" runat="server" />
    <asp:TableCell ID="cellPending" runat="server" />
    <asp:TableCell ID="cellComplete" runat="server" />
    <asp:Table ID="tblReportStateCounts" runat="server" />
</asp:Content>
