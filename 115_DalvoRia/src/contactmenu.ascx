<%@ Control Language="C#" AutoEventWireup="true" Inherits="DalvoRia.ContactMenuControl" %>
<%@ Register TagPrefix="cyb" Namespace="CYBERAKT.WebControls.Navigation" Assembly="ASPnetMenu" %>

<cyb:ASPnetMenu ID="ContactMenu" runat="server" />
