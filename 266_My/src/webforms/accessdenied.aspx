<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.AccessDenied" MasterPageFile="~/MasterPage.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="bodyContent" runat="server">
    <span id="spnAccessDeniedTitle" runat="server"></span>
    <span id="spnMessage1" runat="server"></span>
    <span id="liNoPageAccess" runat="server"></span>
    <span id="liNoReports" runat="server"></span>
    <span id="liNoDevices" runat="server"></span>
    <span id="liNoCustomReports" runat="server"></span>
    <span id="spnLinks" runat="server"></span>
    <asp:HyperLink ID="lnkMySecurityRole" runat="server" />
    <asp:HyperLink ID="lnkAbout6110ZENVAFEN" runat="server" />
    <span id="spnAccessDenied" runat="server"></span>
</asp:Content>
