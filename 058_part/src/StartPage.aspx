<%@ Page Language="C#" AutoEventWireup="true" Inherits="ErrorMsg" MasterPageFile="~/Portal.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="Label1" runat="server" />
</asp:Content>
