<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.CCSEmployeePortalControl" %>
<%@ Register Src="~/dualmodedateselector.ascx" TagName="DualModeDateSelector" TagPrefix="uc" %>
<%@ Register Src="~/ReportDistributionSettings.ascx" TagName="ReportDistributionSettings" TagPrefix="uc" %>
<%@ Register Src="~/Base/usercontrols/ScheduledFooterUC.ascx" TagName="usercontrols_ScheduledFooterUC" TagPrefix="uc" %>
<%@ Register TagPrefix="ajaxToolkit" Namespace="AjaxControlToolkit" Assembly="AjaxControlToolkit" %>
<%@ Register Src="~/usercontrols/FlexGridDeviceSelection.ascx" TagName="usercontrols_FlexGridDeviceSelection" TagPrefix="uc" %>

<uc:usercontrols_FlexGridDeviceSelection ID="ucDevices" runat="server" />
<input type="hidden" id="submitBox" runat="server" />
<a id="aParameters" runat="server"></a>
<a id="aFilters" runat="server"></a>
<span id="tabFilters" runat="server"></span>
<a id="aDistribution" runat="server"></a>
<span id="tabDistribution" runat="server"></span>
<span id="spnReportType" runat="server"></span>
<asp:DropDownList ID="cboReportType" runat="server" />
<span id="spnStartDate" runat="server"></span>
<uc:DualModeDateSelector ID="DualModeDateSelectorStart" runat="server" />
<span id="calendarStart" runat="server"></span>
<span id="spnEndDate" runat="server"></span>
<uc:DualModeDateSelector ID="DualModeDateSelectorEnd" runat="server" />
<span id="calendarEnd" runat="server"></span>
<span id="calendarControls" runat="server"></span>
<span id="spnStartHour" runat="server"></span>
<asp:DropDownList ID="cboStartInterval" runat="server" />
<span id="spnEndHour" runat="server"></span>
<asp:DropDownList ID="cboEndInterval" runat="server" />
<span id="spnDaysToInclude" runat="server"></span>
<asp:CheckBoxList ID="listChkDays" runat="server" />
<asp:CheckBox ID="chkPerDay" runat="server" />
<span id="rowPerDay" runat="server"></span>
<span id="spnOutputLanguage" runat="server"></span>
<asp:DropDownList ID="cboOutputLanguage" runat="server" />
<span id="spnRenderType" runat="server"></span>
<asp:RadioButtonList ID="rdoRenderTypes" runat="server" />
<span id="spn_ShiftType" runat="server"></span>
<asp:CheckBoxList ID="chkEmpPortalShiftTypes" runat="server" />
<div id="div2" runat="server"></div>
<span id="typeCollection_EmpPortal" runat="server"></span>
<span id="spn_Status" runat="server"></span>
<asp:CheckBoxList ID="chkEmpPortalStatusTypes" runat="server" />
<div id="div4" runat="server"></div>
<div id="divEmployeePortal" runat="server"></div>
<uc:ReportDistributionSettings ID="ucMailDistribution" runat="server" />
<span id="distribution" runat="server"></span>
<uc:usercontrols_ScheduledFooterUC ID="schedreportsfooter" runat="server" />
<input type="submit" id="btnSubmit" runat="server" />
<input type="reset" id="btnReset" runat="server" />
<input type="hidden" id="checkedItems" runat="server" />
<span id="tblMain" runat="server"></span>
<asp:UpdatePanel ID="updatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:CompareValidator ID="compareValidateIntervals" runat="server" ControlToValidate="cboEndInterval" ControlToCompare="cboStartInterval" Operator="GreaterThanEqual" Type="Integer" />
<asp:CustomValidator ID="customValidateAllServer" runat="server" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:CustomValidator ID="customValidateSubmitButton" runat="server" />
<ajaxToolkit:UpdatePanelAnimationExtender ID="upae" runat="server" TargetControlID="updatePanel" />
