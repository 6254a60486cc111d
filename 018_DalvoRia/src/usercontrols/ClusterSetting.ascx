<%@ Control Language="C#" AutoEventWireup="true" Inherits="DalvoRia.usercontrols_ClusterSetting" %>

<label id="lbl_clusterTitle" runat="server"></label>
<span id="legend1" runat="server"></span>
<asp:CheckBox ID="chkIsPartOfCluster" runat="server" />
<label id="lblClusterID" runat="server"></label>
<asp:TextBox ID="txtClusterID" runat="server" />
<asp:Label ID="lbl_ClusterName" runat="server" />
<asp:TextBox ID="txt_ClusterNames" runat="server" />
<input type="hidden" id="hidClusterKey" runat="server" />
<asp:DropDownList ID="ddlClusterNames" runat="server" />
<asp:Panel ID="pnl_ClusterName" runat="server" />
<span id="fieldSet1" runat="server"></span>
<asp:CustomValidator ID="CustomValidator1" runat="server" />
