<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.SecurityListsTree" %>
<asp:TreeView ID="tvwSecurityLists" runat="server" />
<span id="divScroll" runat="server"></span>
