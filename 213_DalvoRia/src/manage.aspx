<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.manage" MasterPageFile="~/MasterPage.master" %>
<%@ Register TagPrefix="pf" Namespace="DalvoRia" Assembly="jaltaRen" %>
<%@ Register Src="~/dualmodedateselector.ascx" TagName="DualModeDateSelector" TagPrefix="uc" %>

<asp:Content ID="Content1" ContentPlaceHolderID="bodyContent" runat="server">
    <pf:PFServerSideValidator ID="MyServerValidator" runat="server" />
    <span id="spnMessage2" runat="server"></span>
    <span id="spnSelectDateRange" runat="server"></span>
    <asp:RadioButton ID="rdoFixed" runat="server" />
    <asp:RadioButton ID="rdoToday" runat="server" />
    <asp:RadioButton ID="rdoYesterday" runat="server" />
    <asp:RadioButton ID="rdoDateRange" runat="server" />
    <span id="spnStartDate" runat="server"></span>
    <uc:DualModeDateSelector ID="DualModeDateSelectorStart" runat="server" />
    <span id="spnEndDate" runat="server"></span>
    <uc:DualModeDateSelector ID="DualModeDateSelectorEnd" runat="server" />
    <span id="spnDeleteMessage" runat="server"></span>
    <asp:CheckBoxList ID="chkListStatusTypes" runat="server" />
    <asp:Button ID="btnReset" runat="server" />
    <asp:Button ID="btnSubmit" runat="server" />
    <span id="spnNumNuked" runat="server"></span>
    <span id="spnStatusMessage" runat="server"></span>
    <span id="rowStatusMessage" runat="server"></span>
    <asp:TextBox ID="txtHidden" runat="server" />
    <pf:PFCheckBoxListValidator ID="ucValStates" runat="server" />
    <asp:CustomValidator ID="customValidateAllServer" runat="server" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <img id="imgReportType" runat="server" alt="" />
</asp:Content>
