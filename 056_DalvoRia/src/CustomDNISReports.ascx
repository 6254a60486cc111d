<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.CustomDNISReports" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<%@ Register Src="~/dualmodedateselector.ascx" TagName="DualModeDateSelector" TagPrefix="uc" %>
<%@ Register TagPrefix="pf" Namespace="DalvoRia" Assembly="jaltaRen" %>

<iewc:TabStrip ID="tsHoriz" runat="server" />
<span id="spnDNIS" runat="server"></span>
<asp:ListBox ID="cboDNIS" runat="server" />
<span id="spnDaysToInclude" runat="server"></span>
<asp:CheckBoxList ID="listChkDays" runat="server" />
<span id="spnStartDate" runat="server"></span>
<span id="spnEndDate" runat="server"></span>
<uc:DualModeDateSelector ID="DualModeDateSelectorStart" runat="server" />
<uc:DualModeDateSelector ID="DualModeDateSelectorEnd" runat="server" />
<span id="spnStartHour" runat="server"></span>
<span id="spnEndHour" runat="server"></span>
<asp:DropDownList ID="cboStartInterval" runat="server" />
<asp:DropDownList ID="cboEndInterval" runat="server" />
<span id="spnPeriodInterval" runat="server"></span>
<asp:RadioButtonList ID="rdoReportPeriodInteval" runat="server" />
<iewc:PageView ID="pvBasic" runat="server" />
<asp:CheckBox ID="chkPerDay" runat="server" />
<span id="spnOutputLanguage" runat="server"></span>
<asp:DropDownList ID="cboOutputLanguage" runat="server" />
<span id="spnExcelDistribution" runat="server"></span>
<asp:CheckBox ID="chkExcelMail" runat="server" />
<asp:CheckBoxList ID="MailToContactsOptionList" runat="server" />
<asp:DropDownList ID="cboContactGroups" runat="server" />
<asp:DropDownList ID="cboContacts" runat="server" />
<asp:TextBox ID="txtSpecifyEmailAddress" runat="server" />
<asp:CheckBox ID="chkExcelprint" runat="server" />
<iewc:PageView ID="pvAdvanced" runat="server" />
<iewc:MultiPage ID="mpHoriz" runat="server" />
<input type="submit" id="btnSubmit" runat="server" />
<input type="reset" id="btnReset" runat="server" />
<pf:PFCheckBoxListValidator ID="ucValWeekdays" runat="server" />
<asp:RequiredFieldValidator ID="reqFieldDNISGroup" runat="server" ControlToValidate="cboDNIS" />
<asp:CompareValidator ID="compareValidateIntervals" runat="server" ControlToValidate="cboEndInterval" ControlToCompare="cboStartInterval" Operator="GreaterThanEqual" Type="Integer" />
<asp:CustomValidator ID="valContactSelection" runat="server" />
<pf:PFCheckBoxListValidator ID="ucValMailOptions" runat="server" />
<asp:CustomValidator ID="customValidateAllServer" runat="server" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
