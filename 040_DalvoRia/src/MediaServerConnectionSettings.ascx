<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.MediaServerConnectionSettings" %>
<%@ Register Src="~/COMPortSettings.ascx" TagName="COMPortSettings" TagPrefix="uc" %>

<span id="spnObjectHolder" runat="server"></span>
<span id="fieldSetLegend" runat="server"></span>
<asp:CheckBox ID="chkLegendCheckBox" runat="server" />
<asp:RadioButtonList ID="rdbConnectionType" runat="server">
    <asp:ListItem Value="0" />
    <asp:ListItem Value="1" />
    <asp:ListItem Value="2" />
    <asp:ListItem Value="3" />
    <asp:ListItem Value="4" />
</asp:RadioButtonList>
<label id="lblSimDescription" runat="server"></label>
<label id="lblSmdrFile" runat="server"></label>
<asp:TextBox ID="txtSMDRFileName" runat="server" />
<input type="button" id="btnGetSMDRFile" runat="server" />
<label id="lblAcdFile" runat="server"></label>
<asp:TextBox ID="txtACDFileName" runat="server" />
<input type="button" id="btnGetACDFile" runat="server" />
<tr id="showACDSimFile" runat="server"></tr>
<label id="lblSimRequired" runat="server"></label>
<label id="lblSimWarning" runat="server"></label>
<span id="simConnectionArea" runat="server"></span>
<uc:COMPortSettings ID="ACDComPortSettings" runat="server" />
<uc:COMPortSettings ID="SMDRComPortSettings" runat="server" />
<uc:COMPortSettings ID="TrafficComPortSettings" runat="server" />
<span id="comConnectionArea" runat="server"></span>
<asp:RadioButtonList ID="rdbIPDNS" runat="server">
    <asp:ListItem Value="0" />
    <asp:ListItem Value="1" />
</asp:RadioButtonList>
<asp:TextBox ID="txtTCPDnsName" runat="server" />
<span id="showTxtDNSForTCP" runat="server"></span>
<asp:TextBox ID="txtTCPIP1" runat="server" />
<asp:TextBox ID="txtTCPIP2" runat="server" />
<asp:TextBox ID="txtTCPIP3" runat="server" />
<asp:TextBox ID="txtTCPIP4" runat="server" />
<span id="showTxtIPAddressForTCP" runat="server"></span>
<label id="lblSpecifyTCPPorts" runat="server"></label>
<label id="lblTCPSMDRPort" runat="server"></label>
<asp:TextBox ID="txtTcpSmdrPort" runat="server" />
<asp:CheckBox ID="chkEnableAcd" runat="server" />
<label id="lblTCPACDPort" runat="server"></label>
<asp:TextBox ID="txtTcpAcdPort" runat="server" />
<asp:CheckBox ID="chkEnableTraffic" runat="server" />
<label id="lblTCPTrafficPort" runat="server"></label>
<asp:TextBox ID="txtTcpTrafficPort" runat="server" />
<div id="divtrafficSettingsID" runat="server"></div>
<span id="tcpConnectionArea" runat="server"></span>
<label id="lblFTPSettings" runat="server"></label>
<asp:RadioButtonList ID="rdbFTP_IPDNS" runat="server">
    <asp:ListItem Value="0" />
    <asp:ListItem Value="1" />
</asp:RadioButtonList>
<asp:TextBox ID="txtFTPDNSName" runat="server" />
<span id="showTxtDNSForFTP" runat="server"></span>
<asp:TextBox ID="txtFTPIP1" runat="server" />
<asp:TextBox ID="txtFTPIP2" runat="server" />
<asp:TextBox ID="txtFTPIP3" runat="server" />
<asp:TextBox ID="txtFTPIP4" runat="server" />
<span id="showTxtIPAddressForFTP" runat="server"></span>
<label id="lblFPTPort" runat="server"></label>
<asp:TextBox ID="txtFTPPort" runat="server" />
<label id="lblFTPUserName" runat="server"></label>
<asp:TextBox ID="txtFTPUserName" runat="server" />
<label id="lblFTPPassword" runat="server"></label>
<asp:TextBox ID="txtFTPPassword" runat="server" />
<label id="lblFTPRemoteDirToDataFiles" runat="server"></label>
<asp:TextBox ID="txtFTPRemoteDirToDataFiles" runat="server" />
<label id="lblFTPRemoteDirExample" runat="server"></label>
<span id="ftpConnectionArea" runat="server"></span>
<label id="lblVT100Settings" runat="server"></label>
<asp:RadioButtonList ID="rdbVT100" runat="server">
    <asp:ListItem Value="0" />
    <asp:ListItem Value="1" />
</asp:RadioButtonList>
<asp:TextBox ID="txtVT100DNSName" runat="server" />
<span id="showTxtDNSForVT100" runat="server"></span>
<asp:TextBox ID="txtVT1001" runat="server" />
<asp:TextBox ID="txtVT1002" runat="server" />
<asp:TextBox ID="txtVT1003" runat="server" />
<asp:TextBox ID="txtVT1004" runat="server" />
<span id="showTxtIPAddressForVT100" runat="server"></span>
<label id="lblVT100Port" runat="server"></label>
<asp:TextBox ID="txtVT100Port" runat="server" />
<label id="lblVT100UserName" runat="server"></label>
<asp:TextBox ID="txtVT100UserName" runat="server" />
<label id="lblVT100Password" runat="server"></label>
<asp:TextBox ID="txtVT100Password" runat="server" />
<span id="vt100ConnectionArea" runat="server"></span>
<span id="fieldSet" runat="server"></span>
<asp:CustomValidator ID="valCustom" runat="server" />
<span id="COMacdSection" runat="server"></span>
<span id="COMsmdrSection" runat="server"></span>
<span id="COMtrafficSection" runat="server"></span>
