<%@ Page Language="C#" AutoEventWireup="true" Inherits="DalvoRia.Cdefault" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <a id="aReportSchedules" runat="server"></a>
        <span id="tabReportSchedules" runat="server"></span>
        <a id="aAgentSchedules" runat="server"></a>
        <span id="tabAgentSchedules" runat="server"></span>
        <a id="aEmployeeSchedules" runat="server"></a>
        <span id="tabEmployeeSchedules" runat="server"></span>
        <span id="spnCreateNewLabel" runat="server"></span>
        <asp:Button ID="linkCreateNew" runat="server" />
        <span id="spnSelectedSchedule" runat="server"></span>
        <asp:DropDownList ID="cboManageSchedules" runat="server" />
        <asp:Button ID="linkManage" runat="server" />
        <asp:Button ID="linkExecuteNow" runat="server" />
        <label id="lblAgentScheduleLabel" runat="server"></label>
        <label id="lblCreateNewAgentSchedule" runat="server"></label>
        <asp:Button ID="lnkCreateNewAgentAutoMailerSchedule" runat="server" />
        <label id="lblWorkWithExistingAgentAutoMailerSchedule" runat="server"></label>
        <label id="lblSelectExistingAgentAutoMailerSchedule" runat="server"></label>
        <asp:DropDownList ID="cboExistingAutoAgentMailerSchedules" runat="server" />
        <asp:LinkButton ID="lnkManageAgentAutoMailerSchedule" runat="server" />
        <label id="lblManageAgentAutoMailerSchedule" runat="server"></label>
        <asp:LinkButton ID="lnkExecuteAgentAutoMailerScheduleNow" runat="server" />
        <label id="lblExecuteAgentAutoMailerScheduleNow" runat="server"></label>
        <asp:Label ID="lbl6120Message" runat="server" />
        <label id="lbl6120ScheduleLabel" runat="server"></label>
        <label id="lblCreateNew6120Schedule" runat="server"></label>
        <asp:Button ID="lnkCreateNew6120AutoMailerSchedule" runat="server" />
        <label id="lblWorkWithExisting6120AutoMailerSchedule" runat="server"></label>
        <label id="lblSelectExisting6120AutoMailerSchedule" runat="server"></label>
        <asp:DropDownList ID="cboExistingAuto6120MailerSchedules" runat="server" />
        <asp:LinkButton ID="lnkManage6120AutoMailerSchedule" runat="server" />
        <label id="lblManage6120AutoMailerSchedule" runat="server"></label>
        <asp:LinkButton ID="lnkExecute6120AutoMailerScheduleNow" runat="server" />
        <label id="lblExecute6120AutoMailerScheduleNow" runat="server"></label>
        <asp:RequiredFieldValidator ID="reqFieldSchedule" runat="server" ControlToValidate="cboManageSchedules" />
        <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    </form>
</body>
</html>
