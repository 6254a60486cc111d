<%@ Page Language="C#" AutoEventWireup="true" Inherits="Preferences" MasterPageFile="~/Portal.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:DropDownList ID="DropDownList1" runat="server">
        <asp:ListItem>nl</asp:ListItem>
        <asp:ListItem>en-US</asp:ListItem>
        <asp:ListItem>en-GB</asp:ListItem>
        <asp:ListItem>fr-CA</asp:ListItem>
        <asp:ListItem>fr-FR</asp:ListItem>
        <asp:ListItem>es-ES</asp:ListItem>
        <asp:ListItem>es-CL</asp:ListItem>
    </asp:DropDownList>
    <asp:Button ID="Button1" runat="server" OnClick="Button1_Click" />
    <asp:Button ID="Button2" runat="server" OnClick="Button2_Click" />
</asp:Content>
