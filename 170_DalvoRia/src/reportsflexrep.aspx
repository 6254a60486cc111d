<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.reportsflexrep" MasterPageFile="~/MasterPage.master" %>
<%@ Register Src="~/flexiblereports.ascx" TagName="FlexibleReports" TagPrefix="uc" %>

<asp:Content ID="Content1" ContentPlaceHolderID="bodyContent" runat="server">
    <uc:FlexibleReports ID="reports" runat="server" />
</asp:Content>
