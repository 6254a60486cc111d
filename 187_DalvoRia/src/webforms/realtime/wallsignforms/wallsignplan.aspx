<%@ Page Language="C#" AutoEventWireup="false" Inherits="DalvoRia.WallSignPlan" %>
<%@ Register Src="~/wallsigntree.ascx" TagName="WallSignTree" TagPrefix="uc" %>
<%@ Register Src="~/readonlyschedule.ascx" TagName="ReadOnlySchedule" TagPrefix="uc" %>
<%@ Register TagPrefix="pf" Namespace="DalvoRia" Assembly="jaltaRen" %>

<!DOCTYPE html>
<html>
<head>
</head>
<body>
    <form id="Form1" runat="server">
        <span id="lblSignGroup" runat="server"></span>
        <asp:DropDownList ID="cboSignGroup" runat="server" />
        <uc:WallSignTree ID="pfWallSignTree" runat="server" />
        <a id="aBaseSite" runat="server"></a>
        <a id="aPlans" runat="server"></a>
        <span id="tabPlans" runat="server"></span>
        <a id="aScheduledMessages" runat="server"></a>
        <span id="tabScheduledMessages" runat="server"></span>
        <span id="lblName" runat="server"></span>
        <asp:TextBox ID="txtName" runat="server" />
        <span id="signgroupLabel" runat="server"></span>
        <asp:DropDownList ID="SignGroupDropdown" runat="server" />
        <span id="lblIfHeader" runat="server"></span>
        <span id="lblSignVariableHeader" runat="server"></span>
        <span id="lblEvaluatesToHeader" runat="server"></span>
        <span id="lblPlayMessageHeader" runat="server"></span>
        <span id="lblBeepHeader" runat="server"></span>
        <asp:CheckBox ID="chkIfCondition1" runat="server" />
        <asp:DropDownList ID="cboVariableCondition1" runat="server" />
        <asp:DropDownList ID="cboEvaluatesToOperatorCondition1" runat="server" />
        <asp:TextBox ID="txtEvaluatesToValueCondition1" runat="server" />
        <asp:DropDownList ID="cboMessageToPlayCondition1" runat="server" />
        <asp:CheckBox ID="chkBeepCondition1" runat="server" />
        <asp:CheckBox ID="chkIfCondition2" runat="server" />
        <asp:DropDownList ID="cboVariableCondition2" runat="server" />
        <asp:DropDownList ID="cboEvaluatesToOperatorCondition2" runat="server" />
        <asp:TextBox ID="txtEvaluatesToValueCondition2" runat="server" />
        <asp:DropDownList ID="cboMessageToPlayCondition2" runat="server" />
        <asp:CheckBox ID="chkBeepCondition2" runat="server" />
        <asp:CheckBox ID="chkIfCondition3" runat="server" />
        <asp:DropDownList ID="cboVariableCondition3" runat="server" />
        <asp:DropDownList ID="cboEvaluatesToOperatorCondition3" runat="server" />
        <asp:TextBox ID="txtEvaluatesToValueCondition3" runat="server" />
        <asp:DropDownList ID="cboMessageToPlayCondition3" runat="server" />
        <asp:CheckBox ID="chkBeepCondition3" runat="server" />
        <asp:CheckBox ID="chkIfCondition4" runat="server" />
        <asp:DropDownList ID="cboVariableCondition4" runat="server" />
        <asp:DropDownList ID="cboEvaluatesToOperatorCondition4" runat="server" />
        <asp:TextBox ID="txtEvaluatesToValueCondition4" runat="server" />
        <asp:DropDownList ID="cboMessageToPlayCondition4" runat="server" />
        <asp:CheckBox ID="chkBeepCondition4" runat="server" />
        <span id="lblMessageToPlayElse" runat="server"></span>
        <asp:DropDownList ID="cboMessageToPlayConditionElse" runat="server" />
        <asp:CheckBox ID="chkBeepConditionElse" runat="server" />
        <table id="tblSignGroupsMessagePlanTable" runat="server"></table>
        <span id="OutsideBusinessHoursLabel" runat="server"></span>
        <asp:DropDownList ID="OutsideBusinessHoursDropDown" runat="server" />
        <span id="BusinessHoursLabel" runat="server"></span>
        <input type="hidden" id="ScheduleId" runat="server" />
        <uc:ReadOnlySchedule ID="ReadSchedule" runat="server" />
        <asp:CheckBox ID="ApplySceduleToAllGroupsCheckBox" runat="server" />
        <table><tr><td id="ExplanationForScheduledMessages" runat="server"></td></tr></table>
        <asp:CheckBox ID="chkScheduledMessage1" runat="server" />
        <span id="PlayThisMessage1" runat="server"></span>
        <asp:DropDownList ID="MessageToPlayDuringHours1" runat="server" />
        <span id="DuringTheseHours1" runat="server"></span>
        <asp:DropDownList ID="ScheduleForMessageToPlayDuringHours1" runat="server" />
        <asp:CheckBox ID="chkScheduledMessage2" runat="server" />
        <span id="PlayThisMessage2" runat="server"></span>
        <asp:DropDownList ID="MessageToPlayDuringHours2" runat="server" />
        <span id="DuringTheseHours2" runat="server"></span>
        <asp:DropDownList ID="ScheduleForMessageToPlayDuringHours2" runat="server" />
        <asp:CheckBox ID="chkScheduledMessage3" runat="server" />
        <span id="PlayThisMessage3" runat="server"></span>
        <asp:DropDownList ID="MessageToPlayDuringHours3" runat="server" />
        <span id="DuringTheseHours3" runat="server"></span>
        <asp:DropDownList ID="ScheduleForMessageToPlayDuringHours3" runat="server" />
        <a id="lnkInstructions" runat="server"></a>
        <pf:PFServerSideValidator ID="ucServerValidator" runat="server" />
        <asp:RequiredFieldValidator ID="reqName" runat="server" ControlToValidate="txtName" />
        <asp:CompareValidator ID="SignGroupValidator" runat="server" ControlToValidate="cboSignGroup" Operator="NotEqual" ValueToCompare="00000000-0000-0000-0000-000000000000" />
        <asp:CompareValidator ID="compareElseMessage" runat="server" ControlToValidate="cboMessageToPlayConditionElse" Operator="NotEqual" ValueToCompare="00000000-0000-0000-0000-000000000000" />
        <asp:CompareValidator ID="compareVar1" runat="server" ControlToValidate="cboVariableCondition1" Operator="NotEqual" ValueToCompare="00000000-0000-0000-0000-000000000000" />
        <asp:CompareValidator ID="compareVar2" runat="server" ControlToValidate="cboVariableCondition2" Operator="NotEqual" ValueToCompare="00000000-0000-0000-0000-000000000000" />
        <asp:CompareValidator ID="compareVar3" runat="server" ControlToValidate="cboVariableCondition3" Operator="NotEqual" ValueToCompare="00000000-0000-0000-0000-000000000000" />
        <asp:CompareValidator ID="compareVar4" runat="server" ControlToValidate="cboVariableCondition4" Operator="NotEqual" ValueToCompare="00000000-0000-0000-0000-000000000000" />
        <asp:CompareValidator ID="compareMessage1" runat="server" ControlToValidate="cboMessageToPlayCondition1" Operator="NotEqual" ValueToCompare="00000000-0000-0000-0000-000000000000" />
        <asp:CompareValidator ID="compareMessage2" runat="server" ControlToValidate="cboMessageToPlayCondition2" Operator="NotEqual" ValueToCompare="00000000-0000-0000-0000-000000000000" />
        <asp:CompareValidator ID="compareMessage3" runat="server" ControlToValidate="cboMessageToPlayCondition3" Operator="NotEqual" ValueToCompare="00000000-0000-0000-0000-000000000000" />
        <asp:CompareValidator ID="compareMessage4" runat="server" ControlToValidate="cboMessageToPlayCondition4" Operator="NotEqual" ValueToCompare="00000000-0000-0000-0000-000000000000" />
        <asp:CompareValidator ID="compareScheduledMessage1" runat="server" ControlToValidate="MessageToPlayDuringHours1" Operator="NotEqual" ValueToCompare="00000000-0000-0000-0000-000000000000" />
        <asp:CompareValidator ID="compareScheduledMessage2" runat="server" ControlToValidate="MessageToPlayDuringHours2" Operator="NotEqual" ValueToCompare="00000000-0000-0000-0000-000000000000" />
        <asp:CompareValidator ID="compareScheduledMessage3" runat="server" ControlToValidate="MessageToPlayDuringHours3" Operator="NotEqual" ValueToCompare="00000000-0000-0000-0000-000000000000" />
        <asp:RequiredFieldValidator ID="valSignGroupRequired" runat="server" ControlToValidate="cboSignGroup" />
        <asp:ValidationSummary ID="valSummary" runat="server" />
        <asp:DropDownList ID="BusinessHoursDropDown" runat="server" />
        <asp:Button ID="AddButton" runat="server" />
        <asp:Button ID="DeleteButton" runat="server" />
    </form>
</body>
</html>
