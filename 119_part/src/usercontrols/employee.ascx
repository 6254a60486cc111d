<%@ Control Language="C#" AutoEventWireup="false" Inherits="usercontrols_Employee" %>

<asp:Label ID="Label_Employee" runat="server" />
<asp:DropDownList ID="cboEmployee" runat="server" />
