<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.ManageAutoAcknowledgment" %>
<%@ Register TagPrefix="pf" Namespace="DalvoRia" Assembly="jaltaRen" %>

<label id="lblHeading" runat="server"></label>
<label id="lblDescription" runat="server"></label>
<asp:TextBox ID="txtDescription" runat="server" />
<label id="lblSaved" runat="server"></label>
<label id="lblBody" runat="server"></label>
<asp:TextBox ID="txtBody" runat="server" />
<input type="button" id="btnApply" runat="server" />
<asp:Button ID="btnAdd" runat="server" />
<asp:Button ID="btnSave" runat="server" />
<input type="hidden" id="NewID" runat="server" />
<pf:PFServerSideValidator ID="ucServerValidate" runat="server" />
<asp:RequiredFieldValidator ID="valDescription" runat="server" ControlToValidate="txtDescription" />
<asp:RequiredFieldValidator ID="valBody" runat="server" ControlToValidate="txtBody" />
<asp:ValidationSummary ID="valSummary" runat="server" />
