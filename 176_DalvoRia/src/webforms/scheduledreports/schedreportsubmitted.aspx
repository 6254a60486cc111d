<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.schedreportsubmitted" MasterPageFile="~/MasterPage.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="bodyContent" runat="server">
    <span id="spnReportAddedMessage" runat="server"></span>
    <asp:HyperLink ID="lnkMainMenu" runat="server" />
    <asp:HyperLink ID="linkManageSchedule" runat="server" />
    <asp:HyperLink ID="lnkAddReport" runat="server" />
</asp:Content>
