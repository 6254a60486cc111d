<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.EarliestHRD" %>
<asp:Label ID="lblERHD" runat="server" />
<asp:Label ID="lbleHRDValue" runat="server" />
