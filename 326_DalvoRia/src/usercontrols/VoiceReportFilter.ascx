<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.usercontrols_VoiceReportFilter" %>
<asp:CheckBox ID="MakeBusyCodes" runat="server" />
<asp:CheckBox ID="DNDCodes" runat="server" />
<asp:CheckBox ID="ClassificationCodesCheckBox" runat="server" />
<asp:CheckBox ID="AccountCodesCheckBox" runat="server" />
<asp:CheckBox ID="ReachFwdBack" runat="server" />
<asp:CheckBox ID="SuppressFormatting" runat="server" />
<asp:ListBox ID="CallTypes" runat="server" />
<asp:ListBox ID="Causes" runat="server" />
<span id="spnDescription" runat="server"></span>
<span id="divDescription" runat="server"></span>
<span id="spanServiceObjective" runat="server"></span>
<span id="serviceLevelPercent" runat="server"></span>
<asp:TextBox ID="txtServicePercent" runat="server" />
<span id="serviceLevelTime" runat="server"></span>
<asp:TextBox ID="txtServiceTime" runat="server" />
<asp:ValidationSummary ID="validationSummary" runat="server" />
<span id="wrapupTime" runat="server"></span>
<asp:TextBox ID="txtWrap" runat="server" />
<asp:ValidationSummary ID="validationSummary2" runat="server" />
<span id="agentEfficiency" runat="server"></span>
<asp:TextBox ID="txtEfficiency" runat="server" />
<span id="service" runat="server"></span>
<span id="divServiceObjectives" runat="server"></span>
<span id="spnReasonCodes" runat="server"></span>
<asp:CheckBox ID="chkMakeBusy" runat="server" />
<table><tr id="rowReasons1" runat="server"><td></td></tr></table>
<asp:CheckBox ID="chkDND" runat="server" />
<table><tr id="rowReasons2" runat="server"><td></td></tr></table>
<span id="divReasonCodes" runat="server"></span>
<span id="lblClassCodes" runat="server"></span>
<asp:CheckBox ID="chkClassCodes" runat="server" />
<table><tr id="rowClassCodes" runat="server"><td></td></tr></table>
<asp:CheckBox ID="chkAcctCodes" runat="server" />
<table><tr id="rowAcctCodes" runat="server"><td></td></tr></table>
<span id="divClassCodes" runat="server"></span>
<span id="spnSortBy" runat="server"></span>
<asp:DropDownList ID="cboSorting" runat="server" />
<asp:DropDownList ID="cboSortDirection" runat="server" />
<table><tr id="rowSort" runat="server"><td></td></tr></table>
<span id="divSorting" runat="server"></span>
<span id="spnTopN" runat="server"></span>
<asp:TextBox ID="txtTopN" runat="server" />
<span id="divTopN" runat="server"></span>
<span id="lblAvgTalk" runat="server"></span>
<input type="radio" id="rblAvgTalk0" runat="server" />
<span id="spanIncrDecrAvgTalk" runat="server"></span>
<select id="cmb_IncrDecrTalkIncrDecr" runat="server"></select>
<asp:TextBox ID="txtIncrDecrAvgTalkValue" runat="server" />
<input type="radio" id="rblAvgTalk1" runat="server" />
<span id="spanIncrDecrAvgTalkPercent" runat="server"></span>
<asp:TextBox ID="txtAvgTalkPercent" runat="server" />
<input type="radio" id="rblAvgTalk2" runat="server" />
<span id="spanAvgTalkChange" runat="server"></span>
<asp:TextBox ID="txtAvgTalkValue" runat="server" />
<asp:ValidationSummary ID="validationSummary3" runat="server" />
<span id="modifyAvgTalk" runat="server"></span>
<span id="lblDoWAvgTalk" runat="server"></span>
<span id="Legend2" runat="server"></span>
<asp:CheckBoxList ID="chkDaysAvgTalk" runat="server" />
<span id="applyAvgTalkDoW" runat="server"></span>
<span id="lblCallsOffered" runat="server"></span>
<span id="Legend1" runat="server"></span>
<input type="radio" id="rblCallsOffered0" runat="server" />
<span id="spanIncrDecrCallsOffered" runat="server"></span>
<asp:TextBox ID="txtCallsOfferedValue" runat="server" />
<input type="radio" id="rblCallsOffered1" runat="server" />
<span id="spanIncrDecrCallsOfferedPercent" runat="server"></span>
<asp:TextBox ID="txtCallsOfferedPercent" runat="server" />
<input type="radio" id="rblCallsOffered2" runat="server" />
<span id="spanCallsOfferedChange" runat="server"></span>
<asp:TextBox ID="txtCallsOfferedChangeTalkTime" runat="server" />
<span id="modifyCallsOffered" runat="server"></span>
<span id="lblApplyCODays" runat="server"></span>
<asp:CheckBoxList ID="daysToModify" runat="server" />
<span id="applyCODays" runat="server"></span>
<span id="lblApplyHours" runat="server"></span>
<span id="lblStartHour" runat="server"></span>
<asp:DropDownList ID="cboStartHour" runat="server" />
<span id="lblEndHour" runat="server"></span>
<asp:DropDownList ID="cboEndHour" runat="server" />
<span id="fieldApplyHours" runat="server"></span>
<span id="divForecasting2" runat="server"></span>
<span id="lblModifyWeekTotal" runat="server"></span>
<span id="Legend3" runat="server"></span>
<input type="radio" id="rdlModifyWeekly0" runat="server" />
<span id="spanModifyWeeklyCount" runat="server"></span>
<asp:TextBox ID="txtModifyWeeklyPercent" runat="server" />
<input type="radio" id="rdlModifyWeekly1" runat="server" />
<span id="spanModifyWeeklyChangeTo" runat="server"></span>
<asp:TextBox ID="txtModifyWeekly" runat="server" />
<span id="fieldModWeeklyTotal" runat="server"></span>
<span id="spanTimeFormat" runat="server"></span>
<span id="legTimeFormats" runat="server"></span>
<asp:RadioButtonList ID="rblTimeFormat" runat="server" />
<span id="fldTimeFormats" runat="server"></span>
<span id="divModifyTotal" runat="server"></span>
<span id="divForecasting" runat="server"></span>
<asp:CheckBox ID="chkReachFwdBack" runat="server" />
<span id="divReachForwardBack" runat="server"></span>
<asp:CheckBox ID="chkSuppressFormatting" runat="server" />
<span id="divSupressFormatting" runat="server"></span>
<span id="spnCause" runat="server"></span>
<asp:ListBox ID="listCauses" runat="server" />
<span id="divCause" runat="server"></span>
<span id="spnCallType" runat="server"></span>
<asp:ListBox ID="listCallTypes" runat="server" />
<span id="divCallType" runat="server"></span>
