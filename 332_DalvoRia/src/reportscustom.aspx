<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.reportscustom" MasterPageFile="~/MasterPage.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="bodyContent" runat="server">
    <span id="spnMessage1" runat="server"></span>
    <span id="spnReportType" runat="server"></span>
    <asp:DropDownList ID="cboReportType" runat="server" />
    <asp:Button ID="btnRunReport" runat="server" />
</asp:Content>
