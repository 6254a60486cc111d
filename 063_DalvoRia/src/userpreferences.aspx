<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.userpreferences" MasterPageFile="~/MasterPage.master" %>

<asp:Content ID="Content1" ContentPlaceHolderID="bodyContent" runat="server">
    <input type="submit" id="btnSave_field" runat="server" />
    <span id="spnIntroMessage" runat="server"></span>
    <span id="spnPrefLangDesc" runat="server"></span>
    <span id="spnMyPrefLang" runat="server"></span>
    <asp:DropDownList ID="cboUserLanguage" runat="server" />
    <asp:Label ID="lblSuccess" runat="server" />
    <input type="reset" id="btnReset" runat="server" />
</asp:Content>
