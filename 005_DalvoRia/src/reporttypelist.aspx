<%@ Page Language="C#" AutoEventWireup="true" Inherits="DalvoRia.reporttypelist" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HyperLink ID="lnkVoiceAutoMailerAgentReports" runat="server" />
        <asp:HyperLink ID="lnkVoiceAutoMailerEmployeeReports" runat="server" />
        <asp:HyperLink ID="lnkEmailAutoMailerAgentReports" runat="server" />
        <asp:HyperLink ID="lnkChatAutoMailerAgentReports" runat="server" />
        <asp:HyperLink ID="lnkMultimediaAutoMailerAgentReports" runat="server" />
        <asp:HyperLink ID="lnkMultimediaAutoMailerEmployeeReports" runat="server" />
        <asp:HyperLink ID="lnkSmsAutoMailerAgentReports" runat="server" />
        <asp:HyperLink ID="lnkOpenMediaAutoMailerAgentReports" runat="server" />
        <span id="spnReportType" runat="server"></span>
        <a id="tabVoice" runat="server"></a>
        <a id="tabEmail" runat="server"></a>
        <a id="tabChat" runat="server"></a>
        <a id="tabSms" runat="server"></a>
        <a id="tabOpenMedia" runat="server"></a>
        <a id="tabIvr" runat="server"></a>
        <a id="tabWfs" runat="server"></a>
        <a id="tabCallAccounting" runat="server"></a>
        <a id="tabTraffic" runat="server"></a>
        <a id="tabMultimedia" runat="server"></a>
        <a id="tabWorkflow" runat="server"></a>
        <a id="tabCdr" runat="server"></a>
        <a id="tabLifecycle" runat="server"></a>
        <a id="tabAdmin" runat="server"></a>
        <a id="tabFlex" runat="server"></a>
        <a id="tabCustom" runat="server"></a>
        <span id="spnVoiceSpecialScheduleMessage" runat="server"></span>
        <span id="spnEmailSpecialScheduleMessage" runat="server"></span>
        <span id="spnChatSpecialScheduleMessage" runat="server"></span>
        <span id="spnSmsSpecialScheduleMessage" runat="server"></span>
        <span id="spnOpenMediaSpcialScheduleMessage" runat="server"></span>
        <ul id="htmlulVoiceAgentAutoMailer" runat="server"></ul>
        <ul id="htmlulAllVoiceReports" runat="server"></ul>
        <span id="pv_voice" runat="server"></span>
        <a id="voiceAgent" runat="server"></a>
        <a id="voiceExtension" runat="server"></a>
        <a id="voiceQueue" runat="server"></a>
        <a id="voiceTrunk" runat="server"></a>
        <a id="voiceEmployee" runat="server"></a>
        <a id="voiceDnis" runat="server"></a>
        <a id="voiceTeam" runat="server"></a>
        <a id="voiceForecasting" runat="server"></a>
        <a id="voiceAccountCodes" runat="server"></a>
        <ul id="htmlulEmailAgentAutoMailer" runat="server"></ul>
        <ul id="htmlulAllEmailReports" runat="server"></ul>
        <span id="pv_email" runat="server"></span>
        <a id="emailAgent" runat="server"></a>
        <a id="emailQueue" runat="server"></a>
        <ul id="htmlulChatAgentAutoMailer" runat="server"></ul>
        <ul id="htmlulAllChatReports" runat="server"></ul>
        <span id="pv_chat" runat="server"></span>
        <a id="chatAgent" runat="server"></a>
        <a id="chatQueue" runat="server"></a>
        <ul id="htmlulSmsAgentAutoMailer" runat="server"></ul>
        <ul id="htmlulAllSmsReports" runat="server"></ul>
        <span id="pv_sms" runat="server"></span>
        <a id="smsAgent" runat="server"></a>
        <a id="smsQueue" runat="server"></a>
        <ul id="htmlulOpenMediaAgentAutoMailer" runat="server"></ul>
        <ul id="htmlulAllOpenMediaReports" runat="server"></ul>
        <span id="pv_openmedia" runat="server"></span>
        <a id="openMediaAgent" runat="server"></a>
        <a id="openMediaQueue" runat="server"></a>
        <span id="pv_ivr" runat="server"></span>
        <a id="ivrCallbacks" runat="server"></a>
        <a id="ivrPorts" runat="server"></a>
        <a id="ivrDnis" runat="server"></a>
        <span id="spn6120AutoReportsMessage" runat="server"></span>
        <span id="pv_wfs" runat="server"></span>
        <a id="wfsSchedules" runat="server"></a>
        <a id="wfsEmployeePortal" runat="server"></a>
        <a id="wfsAdherence" runat="server"></a>
        <span id="pv_callaccounting" runat="server"></span>
        <span id="headingCarrier" runat="server"></span>
        <a id="caAccountCodes" runat="server"></a>
        <a id="caAni" runat="server"></a>
        <a id="caExtension" runat="server"></a>
        <a id="caTrunk" runat="server"></a>
        <a id="caEmployee" runat="server"></a>
        <a id="caEmployeeDivision" runat="server"></a>
        <a id="caDnis" runat="server"></a>
        <a id="caPhoneNumber" runat="server"></a>
        <a id="caCarrierSubscriber" runat="server"></a>
        <a id="caEnterprise" runat="server"></a>
        <a id="caExtensionDivision" runat="server"></a>
        <span id="headingSubscriber" runat="server"></span>
        <a id="subscriberEmployee" runat="server"></a>
        <a id="subscriberDivision" runat="server"></a>
        <a id="subscriberSubscriber" runat="server"></a>
        <span id="pv_traffic" runat="server"></span>
        <a id="trafficAttendant" runat="server"></a>
        <a id="trafficDTMF" runat="server"></a>
        <a id="trafficRoute" runat="server"></a>
        <a id="trafficTrunk" runat="server"></a>
        <span id="spnMultimediaSpecialScheduleMessage" runat="server"></span>
        <a id="mccAgent" runat="server"></a>
        <a id="mccQueue" runat="server"></a>
        <a id="mccEmployee" runat="server"></a>
        <span id="pv_multimedia" runat="server"></span>
        <span id="pv_workflow" runat="server"></span>
        <a id="workflowCondition" runat="server"></a>
        <span id="pv_lifecycle" runat="server"></span>
        <a id="menuLifecycle" runat="server"></a>
        <span id="pv_cdr" runat="server"></span>
        <a id="menuCDR" runat="server"></a>
        <span id="pv_admin" runat="server"></span>
        <a id="adminEmployee" runat="server"></a>
        <span id="pv_flex" runat="server"></span>
        <a id="menuFlex" runat="server"></a>
        <span id="pv_custom" runat="server"></span>
        <a id="menuCustom" runat="server"></a>
    </form>
</body>
</html>
