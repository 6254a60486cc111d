<%@ Control Language="C#" AutoEventWireup="true" Inherits="DualModeDateSelector" %>
<%@ Register TagPrefix="ajaxToolkit" Namespace="AjaxControlToolkit" Assembly="AjaxControlToolkit" %>

<asp:TextBox ID="dateText" runat="server" />
<asp:ImageButton ID="Image1" runat="server" />
<ajaxToolkit:CalendarExtender ID="calendarButtonExtender" runat="server" TargetControlID="dateText" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="dateText" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender1" runat="server" TargetControlID="dateText" />
