<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.DivisionGroupSummaryOptions" %>

<span id="avgTalk" runat="server"></span>
<asp:TextBox ID="txtAvgDuration" runat="server" />
<span id="outCallCount" runat="server"></span>
<asp:TextBox ID="txtOutCallCount" runat="server" />
<span id="amStartHour" runat="server"></span>
<asp:DropDownList ID="cboAMStartHour" runat="server" />
<span id="amEndHour" runat="server"></span>
<asp:DropDownList ID="cboAMEndHour" runat="server" />
<span id="pmStartHour" runat="server"></span>
<asp:DropDownList ID="cboPMStartHour" runat="server" />
<span id="pmEndHour" runat="server"></span>
<asp:DropDownList ID="cboPMEndHour" runat="server" />
