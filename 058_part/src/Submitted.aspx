<%@ Page Language="C#" AutoEventWireup="true" Inherits="Submitted" MasterPageFile="~/Portal.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Button ID="Button1" runat="server" OnClick="Button1_Click" />
    <asp:Button ID="Button2" runat="server" OnClick="Button2_Click" />
    <asp:Button ID="Button3" runat="server" OnClick="Button3_Click" />
    <asp:Button ID="Button4" runat="server" OnClick="Button4_Click" />
    <asp:Button ID="Button5" runat="server" OnClick="Button5_Click" />
    <asp:GridView ID="GridView1" runat="server" OnSelectedIndexChanged="GridView1_SelectedIndexChanged" OnPageIndexChanged="GridView1_PageIndexChanged" OnSorted="GridView1_Sorted" OnDataBound="GridView1_DataBound" />
    <asp:Label ID="Label1" runat="server" />
    <asp:Label ID="Label2" runat="server" />
    <asp:Label ID="Label3" runat="server" />
    <asp:Label ID="Label4" runat="server" />
    <asp:Label ID="Label5" runat="server" />
    <asp:Label ID="Label6" runat="server" />
    <asp:Label ID="Label7" runat="server" />
    <asp:Label ID="Label9" runat="server" />
    <asp:Label ID="LabelPageName" runat="server" />
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" />
    <asp:TextBox ID="TextBox1" runat="server" />
    <asp:TextBox ID="TextBox2" runat="server" />
    <asp:TextBox ID="TextBox3" runat="server" />
</asp:Content>
