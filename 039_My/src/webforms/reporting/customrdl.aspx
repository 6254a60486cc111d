<%@ Page Language="C#" AutoEventWireup="true" Inherits="DalvoRia.customRDL" MasterPageFile="~/MasterPage.master" %>
<%@ Register Src="~/CustomRDLReports.ascx" TagName="CustomRDLReports" TagPrefix="uc" %>

<asp:Content ID="Content1" ContentPlaceHolderID="bodyContent" runat="server">
    <uc:CustomRDLReports ID="customRDLReports" runat="server" />
</asp:Content>
