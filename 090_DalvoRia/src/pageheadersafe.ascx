<%@ Control Language="C#" AutoEventWireup="true" Inherits="DalvoRia.PageheaderSafe" %>
<%@ Register TagPrefix="ajaxToolkit" Namespace="AjaxControlToolkit" Assembly="AjaxControlToolkit" %>

<ajaxToolkit:ToolkitScriptManager ID="ScriptManager1" runat="server" />
<img id="MainImage" runat="server" />
<span id="spnCompanyName" runat="server"></span>
<div id="divHeader" runat="server"></div>
<table id="tblNoMenu" runat="server"></table>
<asp:HyperLink ID="lnkHome" runat="server" />
<asp:HyperLink ID="lnkLoginAgain" runat="server" />
<asp:HyperLink ID="lnkLogout" runat="server" />
<td id="cellMenu" runat="server"></td>
<tr id="rowNavigationMenu" runat="server"></tr>
<table id="tblPFMenu" runat="server"></table>
<span id="spnBR" runat="server"></span>
