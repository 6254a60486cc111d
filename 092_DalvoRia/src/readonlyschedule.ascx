<%@ Control Language="C#" AutoEventWireup="true" Inherits="DalvoRia.ReadOnlySchedule" %>

<label id="lblMonday" runat="server"></label>
<label id="lblTuesday" runat="server"></label>
<label id="lblWednesday" runat="server"></label>
<label id="lblThurs" runat="server"></label>
<label id="lblFri" runat="server"></label>
<label id="lblSat" runat="server"></label>
<label id="lblSun" runat="server"></label>
<label id="lblStartTime" runat="server"></label>
<label id="lblMonStart" runat="server"></label>
<label id="lblTuesStart" runat="server"></label>
<label id="lblWedStart" runat="server"></label>
<label id="lblThursStart" runat="server"></label>
<label id="lblFriStart" runat="server"></label>
<label id="lblSatStart" runat="server"></label>
<label id="lblSunStart" runat="server"></label>
<label id="lblEndTime" runat="server"></label>
<label id="lblMonEnd" runat="server"></label>
<label id="lblTuesEnd" runat="server"></label>
<label id="lblWedEnd" runat="server"></label>
<label id="lblThursEnd" runat="server"></label>
<label id="lblFriEnd" runat="server"></label>
<label id="lblSatEnd" runat="server"></label>
<label id="lblSunEnd" runat="server"></label>
