<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.EditMyEmailContactGroup" MasterPageFile="~/MasterPage.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="bodyContent" runat="server">
    <label id="lblName" runat="server"></label>
    <asp:TextBox ID="txtName" runat="server" />
    <label id="lblDescription" runat="server"></label>
    <asp:TextBox ID="txtDescription" runat="server" />
    <label id="lblShared" runat="server"></label>
    <asp:CheckBox ID="chkShared" runat="server" />
    <asp:HyperLink ID="lnkMainPage" runat="server" />
    <label id="lblCurrentPage" runat="server"></label>
    <asp:HyperLink ID="lnkEditMembers" runat="server" />
    <asp:Button ID="btnSaveAndAdd" runat="server" />
    <asp:Button ID="btnSave" runat="server" />
    <asp:Button ID="btnClear" runat="server" />
    <asp:RequiredFieldValidator ID="valDescription" runat="server" ControlToValidate="txtDescription" />
    <asp:RequiredFieldValidator ID="valName" runat="server" ControlToValidate="txtName" />
    <asp:ValidationSummary ID="valSummary" runat="server" />
</asp:Content>
