<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.errorhandler" MasterPageFile="~/MasterPage.master" %>
<%@ Register Src="~/errorhandler.ascx" TagName="errorhandler1" TagPrefix="uc" %>

<asp:Content ID="Content1" ContentPlaceHolderID="bodyContent" runat="server">
    <uc:errorhandler1 ID="MyErrorHandler" runat="server" />
</asp:Content>
