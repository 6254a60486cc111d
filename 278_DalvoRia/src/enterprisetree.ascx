<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.EnterpriseTree" %>
<%@ Register TagPrefix="pf" Namespace="DalvoRia" Assembly="jaltaRen" %>
<asp:TreeView ID="tvwEnterpriseSummary" runat="server" />
<pf:PFServerSideValidator ID="ucServerValidate" runat="server" />
