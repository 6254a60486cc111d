<%@ Control Language="C#" AutoEventWireup="false" Inherits="usercontrols_CDRFilters" %>
<asp:CheckBox ID="ReachFwdBack" runat="server" />
<asp:CheckBox ID="MyEventsOnly" runat="server" />
<asp:CheckBox ID="SuppressFormatting" runat="server" />
<asp:ListBox ID="Causes" runat="server" />
<asp:CheckBox ID="chkReachFwdBack" runat="server" />
<asp:CheckBox ID="chkMyEventsOnly" runat="server" />
<asp:CheckBox ID="chkSuppressFormatting" runat="server" />
<span id="spnConvoId" runat="server"></span>
<asp:TextBox ID="txtConvoID" runat="server" />
<span id="spnCause" runat="server"></span>
<asp:ListBox ID="listCauses" runat="server" />
