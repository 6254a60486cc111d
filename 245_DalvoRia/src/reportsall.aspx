<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.reportsall" MasterPageFile="~/MasterPage.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="bodyContent" runat="server">
    <asp:DataGrid ID="grdReports" runat="server" />
</asp:Content>
