<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.WFSDeviceGrid" %>

<span id="spnSupportedDevices" runat="server"></span>
<asp:DropDownList ID="cboSupportedDevices" runat="server" />
<asp:GridView ID="gridDevice" runat="server" />
<input type="hidden" id="selectedItemCount" runat="server" />
