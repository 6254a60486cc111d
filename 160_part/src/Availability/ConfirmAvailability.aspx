<%@ Page Language="C#" AutoEventWireup="true" Inherits="Availability_ConfirmAvailability" MasterPageFile="~/Portal.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:DataGrid ID="ConfirmAvailability" runat="server" />
    <asp:Label ID="LabelSpecifySingle" runat="server" />
    <asp:Label ID="LabelSpecifyMultiple" runat="server" />
    <asp:Calendar ID="Calendar1" runat="server" OnSelectionChanged="Calendar1_SelectionChanged" />
    <asp:Label ID="labelWarnCancelsPreviousRequest" runat="server" />
    <asp:Button ID="ButtonStore" runat="server" OnClick="ButtonStore_Click" />
    <asp:Button ID="ButtonCancel" runat="server" OnClick="ButtonCancel_Click" />
</asp:Content>
