<%@ Control Language="C#" AutoEventWireup="true" Inherits="DalvoRia.COMPortSettings" %>

<label id="lblHeader" runat="server"></label>
<label id="lblPortNumber" runat="server"></label>
<asp:DropDownList ID="cboPortNumber" runat="server" />
<label id="lblBaudRate" runat="server"></label>
<asp:DropDownList ID="cboBaudRate" runat="server" />
<label id="lblDataBits" runat="server"></label>
<asp:DropDownList ID="cboDataBits" runat="server" />
<label id="lblParityBit" runat="server"></label>
<asp:DropDownList ID="cboParityBit" runat="server" />
<label id="lblStopBits" runat="server"></label>
<asp:DropDownList ID="cboStopBits" runat="server" />
