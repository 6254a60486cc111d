<%@ Control Language="C#" AutoEventWireup="true" Inherits="DalvoRia.ReadOnlyAcknowledgement" %>

<label id="lblBodyTag" runat="server"></label>
<label id="lblResponseText" runat="server"></label>
