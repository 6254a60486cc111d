<%@ Page Language="C#" AutoEventWireup="true" Inherits="RemoveShifts2" MasterPageFile="~/Portal.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Calendar ID="Calendar1" runat="server" OnSelectionChanged="Calendar1_SelectionChanged" />
    <asp:GridView ID="GridView1" runat="server" OnSelectedIndexChanged="GridView1_SelectedIndexChanged" OnDataBound="GridView1_DataBound" />
    <asp:GridView ID="GridView2" runat="server" />
    <asp:GridView ID="GridView3" runat="server" />
    <asp:Label ID="Label1" runat="server" />
    <asp:Label ID="Label2" runat="server" />
    <asp:Label ID="Label3" runat="server" />
    <asp:Label ID="Label4" runat="server" />
    <asp:Label ID="Label5" runat="server" />
    <asp:Label ID="Label6" runat="server" />
    <asp:Panel ID="Panel1" runat="server" />
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" />
    <asp:SqlDataSource ID="SqlDataSource2" runat="server" />
    <asp:SqlDataSource ID="SqlDataSource3" runat="server" />
    <asp:Wizard ID="Wizard1" runat="server" OnFinishButtonClick="Wizard1_FinishButtonClick" OnCancelButtonClick="Wizard1_CancelButtonClick">
        <WizardSteps>
            <asp:WizardStep runat="server" />
        </WizardSteps>
    </asp:Wizard>
</asp:Content>
