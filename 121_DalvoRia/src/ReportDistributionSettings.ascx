<%@ Control Language="C#" AutoEventWireup="true" Inherits="DalvoRia.ReportDistributionSettings" %>

<asp:DropDownList ID="cboContactGroups" runat="server" />
<asp:DropDownList ID="cboContacts" runat="server" />
<asp:DropDownList ID="cboEmployeeEmails" runat="server" />
<asp:CheckBox ID="chkEmailAddress" runat="server" />
<asp:CheckBox ID="chkExcelprint" runat="server" />
<asp:CheckBox ID="chkMailContact" runat="server" />
<asp:CheckBox ID="chkMailEmployee" runat="server" />
<asp:CheckBox ID="chkMailGroups" runat="server" />
<asp:Label ID="lblMailOptionsTitle" runat="server" />
<asp:TextBox ID="txtSpecifyEmailAddress" runat="server" />
<asp:CustomValidator ID="valReportDistSettings" runat="server" />
