<%@ Control Language="C#" AutoEventWireup="false" CodeFile="mixml.ascx.cs" Inherits="DalvoRia.MiXML" %>

<p><asp:label id="lblConfigureMiXMLMessageLine1" runat="server" /></p>
<p><asp:label id="lblConfigureMiXMLMessageLine2" runat="server" /></p>
<p><asp:label id="lblConfigureMiXMLMessageLine3" runat="server" /></p>
