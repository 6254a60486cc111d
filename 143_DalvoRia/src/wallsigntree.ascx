<%@ Control Language="C#" AutoEventWireup="true" Inherits="DalvoRia.WallSignTree" %>

<asp:TreeView ID="WallSignTreeView" runat="server" />
