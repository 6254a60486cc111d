<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.EditMyEmailContact" MasterPageFile="~/MasterPage.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="bodyContent" runat="server">
    <span id="lblFirstName" runat="server"></span>
    <input type="text" id="txtFirstName" runat="server" />
    <span id="lblLastName" runat="server"></span>
    <input type="text" id="txtLastName" runat="server" />
    <span id="lblEmailAddress" runat="server"></span>
    <input type="text" id="txtEmailAddress" runat="server" />
    <asp:HyperLink ID="lnkMainPage" runat="server" />
    <asp:Button ID="btnSaveAndAdd" runat="server" />
    <asp:Button ID="btnSave" runat="server" />
    <asp:Button ID="btnClear" runat="server" />
    <asp:RequiredFieldValidator ID="valFirstName" runat="server" ControlToValidate="txtFirstName" />
    <asp:RequiredFieldValidator ID="valLastName" runat="server" ControlToValidate="txtLastName" />
    <asp:RequiredFieldValidator ID="valEmailaddress" runat="server" ControlToValidate="txtEmailAddress" />
    <asp:ValidationSummary ID="valSummary" runat="server" />
</asp:Content>
