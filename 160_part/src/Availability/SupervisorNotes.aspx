<%@ Page Language="C#" AutoEventWireup="true" Inherits="Availability_SupervisorNotes" MasterPageFile="~/Portal.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:GridView ID="LastAvailabilityRequest" runat="server" />
    <asp:Label ID="labelRequestStatus" runat="server" />
    <asp:Label ID="labelEffectiveDate" runat="server" />
    <asp:Panel ID="panelSupervisorNotes" runat="server">
        <asp:TextBox ID="textBoxSupervisorNotes" runat="server" />
    </asp:Panel>
    <asp:Button ID="ButtonBack" runat="server" OnClick="ButtonBack_Click" />
</asp:Content>
