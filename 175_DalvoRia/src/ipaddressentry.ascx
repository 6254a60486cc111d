<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.IPAddressEntry" %>
<span id="lblIPAddress" runat="server"></span>
<asp:DropDownList ID="cboIPAddress" runat="server" />
<span id="lblOr" runat="server"></span>
<asp:TextBox ID="ManualIPAddress" runat="server" />
