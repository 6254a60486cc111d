<%@ Page Language="C#" AutoEventWireup="true" Inherits="DalvoRia.reportssubmitted" MasterPageFile="~/MasterPage.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="bodyContent" runat="server">
    <span id="spnMessagePart1" runat="server"></span>
    <asp:HyperLink ID="lnkReportInbox" runat="server" />
    <asp:HyperLink ID="lnkBack" runat="server" />
</asp:Content>
