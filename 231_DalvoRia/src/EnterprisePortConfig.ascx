<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.EnterprisePortConfig" %>
<asp:RadioButtonList ID="rblPortType" runat="server" />
<asp:RadioButtonList ID="rblFTPSettings_DNS_IP" runat="server" />
<asp:TextBox ID="txtFTPDNS" runat="server" />
<asp:TextBox ID="txtFTPIP_1" runat="server" />
<asp:TextBox ID="txtFTPIP_2" runat="server" />
<asp:TextBox ID="txtFTPIP_3" runat="server" />
<asp:TextBox ID="txtFTPIP_4" runat="server" />
<span id="txtFTPIPContainer" runat="server"></span>
<span id="lblFTPPort" runat="server"></span>
<asp:TextBox ID="txtFTPPort" runat="server" />
<span id="lblFTPUserName" runat="server"></span>
<asp:TextBox ID="txtFTPUserName" runat="server" />
<span id="lblPassword" runat="server"></span>
<input type="password" id="txtFTPPWD" runat="server" />
<span id="lblFTPRemoteDir" runat="server"></span>
<asp:TextBox ID="txtFTPRemoteDir" runat="server" />
<span id="lblSampleDIr" runat="server"></span>
<span id="pnlFTPSettings" runat="server"></span>
<span id="lblComport" runat="server"></span>
<asp:DropDownList ID="cboCompport" runat="server" />
<span id="lblBaudRate" runat="server"></span>
<asp:DropDownList ID="cboBaudRate" runat="server" />
<span id="lblDatabits" runat="server"></span>
<asp:DropDownList ID="cboDatabits" runat="server" />
<span id="lblParity" runat="server"></span>
<asp:DropDownList ID="cboParity" runat="server" />
<span id="lblStopbits" runat="server"></span>
<asp:DropDownList ID="cboStopbits" runat="server" />
<span id="pnlComPortSettings" runat="server"></span>
<asp:RadioButtonList ID="rblDNSIP" runat="server" />
<asp:TextBox ID="txtDNS" runat="server" />
<asp:TextBox ID="txtIP1" runat="server" />
<asp:TextBox ID="txtIP2" runat="server" />
<asp:TextBox ID="txtIP3" runat="server" />
<asp:TextBox ID="txtIP4" runat="server" />
<span id="txtIP" runat="server"></span>
<span id="lblPortNumber" runat="server"></span>
<asp:TextBox ID="txtPortNumber" runat="server" />
<asp:CheckBox ID="chkUsesSSL" runat="server" />
<span id="pnlTCPPortSettings" runat="server"></span>
<table id="tblPortSettings" runat="server"></table>
<input type="hidden" id="comportFileSetting" runat="server" />
<asp:RegularExpressionValidator ID="valNumericPort" runat="server" ControlToValidate="txtPortNumber" ValidationExpression="\d+" />
<asp:RequiredFieldValidator ID="valIpAddress" runat="server" ControlToValidate="txtIP1" />
<span id="lblPort" runat="server"></span>
