<%@ Control Language="C#" AutoEventWireup="true" Inherits="DalvoRia.YSESecurity" %>

<span id="spnEnterpriseConfig" runat="server"></span>
<span id="spnDeviceConfig" runat="server"></span>
<asp:RadioButtonList ID="enterprisePermissions" runat="server" />
<td id="editEnterpriseSecurity" runat="server"></td>
<asp:RadioButtonList ID="devicePermissions" runat="server" />
<td id="editDeviceSecurity" runat="server"></td>
<span id="spnVWMDeviceConfig" runat="server"></span>
<span id="spnVWMCallflowDeviceConfig" runat="server"></span>
<span id="spnVWMPromptDeviceConfig" runat="server"></span>
<asp:RadioButtonList ID="vwmDevicePermission" runat="server" />
<td id="editVWMDeviceSecurity" runat="server"></td>
<asp:RadioButtonList ID="vwmCallflowPermission" runat="server" />
<td id="editVWMCallflowSecurity" runat="server"></td>
<asp:RadioButtonList ID="vwmPromptPermission" runat="server" />
<td id="editVWMPromptSecurity" runat="server"></td>
