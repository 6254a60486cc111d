<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.ReportListEmpty" MasterPageFile="~/MasterPage.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="bodyContent" runat="server">
    <span id="spnMessage1" runat="server"></span>
    <span id="liFileSave" runat="server"></span>
    <span id="liNoneForUser" runat="server"></span>
    <span id="liNoGlobalFR" runat="server"></span>
    <span id="spnLinks" runat="server"></span>
    <asp:HyperLink ID="lnkMySecurityRole" runat="server" />
    <asp:HyperLink ID="lnkAbout6110ZENVAFEN" runat="server" />
    <asp:HyperLink ID="lnkYourSiteConfig" runat="server" />
    <span id="spnAccessDenied" runat="server"></span>
</asp:Content>
