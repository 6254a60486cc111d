<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.executenow" MasterPageFile="~/MasterPage.master" %>
<%@ Register Src="~/dualmodedateselector.ascx" TagName="DualModeDateSelector" TagPrefix="uc" %>

<asp:Content ID="Content1" ContentPlaceHolderID="bodyContent" runat="server">
    <div id="divMessage1" runat="server"></div>
    <div id="divStartDate" runat="server"></div>
    <uc:DualModeDateSelector ID="DualModeDateSelectorStart" runat="server" />
    <div id="divEndDate" runat="server"></div>
    <uc:DualModeDateSelector ID="DualModeDateSelectorEnd" runat="server" />
    <div id="divStatusMessage" runat="server"></div>
    <asp:Button ID="cmdExecute" runat="server" />
    <asp:CustomValidator ID="customValidateAllServer" runat="server" />
</asp:Content>
