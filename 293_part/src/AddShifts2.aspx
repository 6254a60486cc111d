<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddShifts2" MasterPageFile="~/Portal.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="LabelPageName" runat="server" />
    <asp:Calendar ID="Calendar1" runat="server" OnSelectionChanged="Calendar1_SelectionChanged" />
    <asp:Panel ID="Panel1" runat="server">
        <asp:Label ID="Label1" runat="server" />
        <asp:Label ID="LabelNoteShifts" runat="server" />
        <asp:GridView ID="myShiftsGridView" runat="server" DataSourceID="SqlDataSource1" AutoGenerateSelectButton="true"
            OnSelectedIndexChanged="MyShiftsGridView_SelectedIndexChanged" OnDataBound="GridView1_DataBound" />
    </asp:Panel>
    <asp:Panel ID="BreakJobPanel" runat="server">
        <asp:GridView ID="breakGridView" runat="server" DataSourceID="SqlDataSource2" />
        <asp:GridView ID="jobGridView" runat="server" DataSourceID="SqlDataSource3" />
    </asp:Panel>
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" />
    <asp:SqlDataSource ID="SqlDataSource2" runat="server" />
    <asp:SqlDataSource ID="SqlDataSource3" runat="server" />
</asp:Content>
