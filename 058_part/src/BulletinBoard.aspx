<%@ Page Language="C#" AutoEventWireup="true" Inherits="BulletinBoard2" MasterPageFile="~/Portal.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Calendar ID="Calendar1" runat="server" OnSelectionChanged="Calendar1_SelectionChanged" />
    <asp:GridView ID="GridView1" runat="server" OnSelectedIndexChanged="GridView1_SelectedIndexChanged" OnDataBound="GridView1_DataBound" />
    <asp:GridView ID="GridView2" runat="server" />
    <asp:GridView ID="GridView3" runat="server" />
    <asp:Label ID="Label10" runat="server" />
    <asp:Label ID="Label11" runat="server" />
    <asp:Label ID="Label12" runat="server" />
    <asp:Label ID="Label13" runat="server" />
    <asp:Label ID="Label14" runat="server" />
    <asp:Label ID="Label15" runat="server" />
    <asp:Label ID="Label16" runat="server" />
    <asp:Label ID="Label17" runat="server" />
    <asp:Label ID="Label18" runat="server" />
    <asp:Label ID="Label19" runat="server" />
    <asp:Label ID="Label20" runat="server" />
    <asp:Label ID="Label21" runat="server" />
    <asp:Label ID="Label22" runat="server" />
    <asp:Label ID="Label23" runat="server" />
    <asp:Label ID="Label24" runat="server" />
    <asp:Label ID="Label25" runat="server" />
    <asp:Label ID="Label26" runat="server" />
    <asp:Label ID="Label28" runat="server" />
    <asp:Panel ID="Panel1" runat="server" />
    <asp:Panel ID="PanelShiftDetails" runat="server" />
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" />
    <asp:SqlDataSource ID="SqlDataSource2" runat="server" />
    <asp:SqlDataSource ID="SqlDataSource3" runat="server" />
    <asp:SqlDataSource ID="SqlDataSource4" runat="server" />
    <asp:TextBox ID="TextBox1" runat="server" />
    <asp:Wizard ID="Wizard1" runat="server" OnCancelButtonClick="Wizard1_CancelButtonClick" OnActiveStepChanged="Wizard1_ActiveStepChanged" OnFinishButtonClick="Wizard1_FinishButtonClick" OnNextButtonClick="Wizard1_NextButtonClick">
        <WizardSteps>
            <asp:WizardStep runat="server" />
            <asp:WizardStep runat="server" />
            <asp:WizardStep runat="server" />
            <asp:WizardStep runat="server" />
        </WizardSteps>
    </asp:Wizard>
    <asp:GridView ID="gridViewMyShiftsToTrade" runat="server" />
    <asp:Label ID="labelClickToViewShiftDetails" runat="server" />
    <asp:Label ID="labelEmployee" runat="server" />
    <asp:Label ID="labelEndTime" runat="server" />
    <asp:Label ID="labelNoShifts" runat="server" />
    <asp:Label ID="labelNotes" runat="server" />
    <asp:Label ID="labelScheduleName" runat="server" />
    <asp:Label ID="labelShiftAlreadyStarted" runat="server" />
    <asp:Label ID="labelShiftType" runat="server" />
    <asp:Label ID="labelStartTime" runat="server" />
</asp:Content>
