<%@ Page Language="C#" AutoEventWireup="true" Inherits="ReviewOthersBids" MasterPageFile="~/Portal.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:SqlDataSource ID="SqlDataSource1" runat="server">
        <SelectParameters>
            <asp:Parameter Name="EmployeeID" />
        </SelectParameters>
    </asp:SqlDataSource>
    <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="false" AutoGenerateSelectButton="true"
        DataKeyNames="TimeEventID,bEmployeeID,bTimeEventID,bFirstName,RequestState" AllowPaging="true" AllowSorting="true"
        OnSelectedIndexChanged="GridView1_SelectedIndexChanged" OnPageIndexChanged="GridView1_PageIndexChanged"
        OnSorted="GridView1_Sorted" OnDataBound="GridView1_DataBound">
        <Columns>
            <asp:BoundField DataField="StartDateTime" SortExpression="StartDateTime" />
            <asp:BoundField DataField="EndDateTime" SortExpression="EndDateTime" />
            <asp:BoundField DataField="bStartDateTime" SortExpression="bStartDateTime" />
            <asp:BoundField DataField="bEndDateTime" SortExpression="bEndDateTime" />
            <asp:BoundField DataField="bLastName" SortExpression="bLastName" />
            <asp:BoundField DataField="RequestState" SortExpression="RequestState" />
        </Columns>
    </asp:GridView>
    <asp:Label ID="Label3" runat="server" Visible="false" />
    <asp:Label ID="Label1" runat="server" />
    <asp:TextBox ID="TextBox1" runat="server" />
    <asp:Label ID="Label2" runat="server" />
    <asp:TextBox ID="TextBox2" runat="server" />
    <asp:Label ID="labelAcceptOrReject" runat="server" />
    <asp:Label ID="Label4" runat="server" />
    <asp:Label ID="Label5" runat="server" />
    <asp:Button ID="buttonClose" runat="server" OnClick="Button2_Click" />
    <asp:Button ID="buttonReject" runat="server" OnClick="Button3_Click" />
    <asp:Button ID="buttonAccept" runat="server" OnClick="Button6_Click" />
    <asp:Button ID="buttonYesReject" runat="server" OnClick="ButtonYesReject_Click" />
    <asp:Button ID="Button7" runat="server" OnClick="ButtonYesAccept_Click" />
    <asp:Button ID="buttonNo" runat="server" OnClick="ButtonNo_Click" />
    <asp:Button ID="Button1" runat="server" OnClick="Button1_Click" />
</asp:Content>
