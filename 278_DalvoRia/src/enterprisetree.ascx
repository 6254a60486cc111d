<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.EnterpriseTree" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<%@ Register TagPrefix="pf" Namespace="DalvoRia" Assembly="jaltaRen" %>
<iewc:TreeView ID="tvwEnterpriseSummary" runat="server" />
<pf:PFServerSideValidator ID="ucServerValidate" runat="server" />
