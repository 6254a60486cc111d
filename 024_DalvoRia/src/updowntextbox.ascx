<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.UpDownTextBox" %>

<asp:TextBox ID="txtBox" runat="server" />
<img id="upImg" runat="server" />
<span id="map" runat="server"></span>
