<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.usercontrols_ScheduledFooterUC" %>
<asp:HyperLink ID="lnkMainMenu" runat="server" />
<asp:HyperLink ID="lnkManageSchedule" runat="server" />
<asp:HyperLink ID="lnkAddReport" runat="server" />
