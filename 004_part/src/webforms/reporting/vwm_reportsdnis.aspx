<%@ Page Language="C#" AutoEventWireup="true" Inherits="VWM_ReportDNIS" MasterPageFile="~/MasterPage.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="bodyContent" runat="server">
</asp:Content>
