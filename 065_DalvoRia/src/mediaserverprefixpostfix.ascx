<%@ Control Language="C#" AutoEventWireup="true" Inherits="DalvoRia.MediaServerPrefixPostfix" %>

<span id="spanPrefixDigits" runat="server"></span>
<asp:TextBox ID="txtPreFixDigits" runat="server" />
<span id="spanPostfixDigits" runat="server"></span>
<asp:TextBox ID="txtPostFixDigits" runat="server" />
