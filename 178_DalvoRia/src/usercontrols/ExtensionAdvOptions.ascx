<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.usercontrols_ExtensionAdvOptions" %>
<span id="lng_optionsTitle" runat="server"></span>
<asp:RadioButtonList ID="rdolist_Options" runat="server" />
<span id="lblCostingExtensionsRemaining" runat="server"></span>
<asp:CheckBox ID="chkApplyToAll" runat="server" />
<span id="fld_advOptions" runat="server"></span>
<asp:Panel ID="pnl_Advoptions" runat="server" />
