<%@ Page Language="C#" AutoEventWireup="true" Inherits="DalvoRia.securityfree_myroleallowed" %>
<%@ Register Src="~/ysesecurity.ascx" TagName="YSESecurity" TagPrefix="uc" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="Form1" runat="server">
        <span id="spanBasicProperties" runat="server"></span>
        <span id="spnRoleProps" runat="server"></span>
        <span id="spnLabelRoleName" runat="server"></span>
        <asp:Label ID="lblRoleName" runat="server" />
        <span id="spnLabelRoleDescription" runat="server"></span>
        <asp:Label ID="lblRoleDescription" runat="server" />
        <span id="spnLabelCreated" runat="server"></span>
        <asp:Label ID="lblRoleCreated" runat="server" />
        <span id="spnLabelLastModified" runat="server"></span>
        <asp:Label ID="lblRoleLastModified" runat="server" />
        <span id="spnWebSite" runat="server"></span>
        <img id="imgAccessWebSite" runat="server" />
        <span id="spnAccessWebSite" runat="server"></span>
        <img id="imgAccessReporting" runat="server" />
        <span id="spnAccessReporting" runat="server"></span>
        <img id="imgAccessLifeCycleReports" runat="server" />
        <span id="spnAccessLifeCycleReports" runat="server"></span>
        <img id="imgAccessContacts" runat="server" />
        <span id="spnManageContacts" runat="server"></span>
        <img id="imgAccessCDRReports" runat="server" />
        <span id="spnAccessCDRReports" runat="server"></span>
        <tr id="rowCAOnly2" runat="server"></tr>
        <span id="spnCCC" runat="server"></span>
        <img id="imgAccessCCC" runat="server" />
        <span id="spnAccessCCC" runat="server"></span>
        <img id="imgAccessManagementConsole" runat="server" />
        <span id="spnAccessManagementConsole" runat="server"></span>
        <img id="imgAccessSuperAuditor" runat="server" />
        <span id="spnAccessSuperAuditor" runat="server"></span>
        <td id="superAuditor" runat="server"></td>
        <img id="imgForecasting" runat="server" />
        <span id="spnManageForecasting" runat="server"></span>
        <td id="forecast" runat="server"></td>
        <img id="imgAccessSMDRInspector" runat="server" />
        <span id="spnAccessSMDRInspector" runat="server"></span>
        <td id="smdrInspector" runat="server"></td>
        <img id="imgAccessSoftPhone" runat="server" />
        <span id="spnAccessSoftPhone" runat="server"></span>
        <td id="cellSoftPhone" runat="server"></td>
        <img id="imgAccessACDInspector" runat="server" />
        <span id="spnAccessACDInspector" runat="server"></span>
        <td id="acdInspector" runat="server"></td>
        <span id="spnYSE" runat="server"></span>
        <img id="imgYourSiteConfig" runat="server" />
        <span id="spnManageYourSiteConfig" runat="server"></span>
        <img id="imgManageSecurity" runat="server" />
        <span id="spnManageSecurity" runat="server"></span>
        <img id="imgMayManage6110Logins" runat="server" />
        <span id="spnMayManage6110Logins" runat="server"></span>
        <img id="imgWallBoarder" runat="server" />
        <span id="spnManageWallBoarder" runat="server"></span>
        <td id="wallBoarder" runat="server"></td>
        <img id="imgManageEntConfig" runat="server" />
        <span id="spnManageEntConfig" runat="server"></span>
        <uc:YSESecurity ID="yseSecurity" runat="server" />
        <span id="SpnIgnite" runat="server"></span>
        <img id="imgMayPickAndReplyContacts" runat="server" />
        <span id="MayPickAndReplyContacts" runat="server"></span>
        <img id="imgMayTransferContacts" runat="server" />
        <span id="MayTransferContacts" runat="server"></span>
        <img id="imgMayJunkContacts" runat="server" />
        <span id="MayJunkContacts" runat="server"></span>
        <img id="imgMaySeeSuggestions" runat="server" />
        <span id="MaySeeSuggestions" runat="server"></span>
        <img id="imgMayEditContacts" runat="server" />
        <span id="MayEditContacts" runat="server"></span>
        <img id="imgMayDeleteContacts" runat="server" />
        <span id="MayDeleteContacts" runat="server"></span>
        <img id="imgMayImportContacts" runat="server" />
        <span id="MayImportContacts" runat="server"></span>
        <span id="labSilentMonitor" runat="server"></span>
        <span id="spnSilentMonitorDeviceList" runat="server"></span>
        <asp:HyperLink ID="lnkSilentMonitorDeviceList" runat="server" />
        <span id="spnRestSilentMonitorDeviceList" runat="server"></span>
        <span id="spn6120_6125" runat="server"></span>
        <tr id="row61201" runat="server"></tr>
        <img id="imgAccess6120CCS" runat="server" />
        <span id="spnAccess6120CCS" runat="server"></span>
        <img id="imgAccess6125RTA" runat="server" />
        <span id="spnAccess6125RTA" runat="server"></span>
        <tr id="row61202" runat="server"></tr>
        <img id="imgManage6120CCS" runat="server" />
        <span id="spnManage6120CCS" runat="server"></span>
        <img id="imgManage6125RTA" runat="server" />
        <span id="spnManage6125RTA" runat="server"></span>
        <tr id="row61203" runat="server"></tr>
        <span id="spnEmployeePortal" runat="server"></span>
        <tr id="Tr1" runat="server"></tr>
        <img id="imgAccessEmployeePortal" runat="server" />
        <span id="AccessEmployeePortal" runat="server"></span>
        <tr id="Tr5" runat="server"></tr>
        <img id="imgMayTradeShifts" runat="server" />
        <span id="MayTradeShifts" runat="server"></span>
        <img id="imgMayChangeAvailability" runat="server" />
        <span id="MayChangeAvailability" runat="server"></span>
        <tr id="Tr3" runat="server"></tr>
        <img id="imgMayRequestTimeOff" runat="server" />
        <span id="MayRequestTimeOff" runat="server"></span>
        <img id="imgMayViewOtherEmployess" runat="server" />
        <span id="MayViewOtherEmployess" runat="server"></span>
        <tr id="Tr4" runat="server"></tr>
        <span id="spnAdvancedProperties" runat="server"></span>
        <span id="spnReporting" runat="server"></span>
        <span id="spnReportsList" runat="server"></span>
        <asp:HyperLink ID="lnkReportsReportList" runat="server" />
        <span id="spnRestReportsReportList" runat="server"></span>
        <span id="spnReportsDeviceList" runat="server"></span>
        <asp:HyperLink ID="lnkReportsDeviceList" runat="server" />
        <span id="spnRestReportsDeviceList" runat="server"></span>
        <span id="spnSites" runat="server"></span>
        <span id="spnSiteList" runat="server"></span>
        <asp:HyperLink ID="lnkSites" runat="server" />
        <span id="spnRestSites" runat="server"></span>
        <span id="spnRealTime" runat="server"></span>
        <img id="imgCreateRTMonitors" runat="server" />
        <span id="spnMayCreateRTMonitors" runat="server"></span>
        <span id="spnRTMonitorList" runat="server"></span>
        <asp:HyperLink ID="lnkCreateRTMonitors" runat="server" />
        <span id="spnRestCreateRTMonitors" runat="server"></span>
        <img id="imgCreateRTPersonalProfiles" runat="server" />
        <span id="spnCreatePersonalProfiles" runat="server"></span>
        <img id="imgCreateGlobalRTProfiles" runat="server" />
        <span id="spnCreateGlobalRTProfiles" runat="server"></span>
        <img id="imgManagerLocalCardDesigns" runat="server" />
        <span id="spnManagerLocalCardDesigns" runat="server"></span>
        <img id="imgManagerGlobalCardDesigns" runat="server" />
        <span id="spnManagerGlobalCardDesigns" runat="server"></span>
        <span id="spanCardDesignList" runat="server"></span>
        <asp:HyperLink ID="lnkCardDesignList" runat="server" />
        <span id="spnRestCardDesignList" runat="server"></span>
        <img id="imgAccessRTChat" runat="server" />
        <span id="spnAccessRTChat" runat="server"></span>
        <span id="spanRTChatUserList" runat="server"></span>
        <asp:HyperLink ID="lnkRTChatUserList" runat="server" />
        <span id="spnRestRTChatUserList" runat="server"></span>
        <img id="imgManageInteractive" runat="server" />
        <span id="spnManageRTInteractive" runat="server"></span>
        <span id="spnRTInteractiveDeviceList" runat="server"></span>
        <asp:HyperLink ID="lnkRTInteractiveDeviceList" runat="server" />
        <span id="spnRestRTInteractiveDeviceList" runat="server"></span>
        <img id="imgMayControlLoggedInUser6115" runat="server" />
        <span id="spnMayControlLoggedInUser6115" runat="server"></span>
        <span id="spnRTDeviceList" runat="server"></span>
        <asp:HyperLink ID="lnkRTDeviceList" runat="server" />
        <span id="spnRestRTDeviceList" runat="server"></span>
        <img id="imgManageOwnPresence" runat="server" />
        <span id="spnMayManageOwnPresence" runat="server"></span>
        <img id="imgMayManageDevicesPresence" runat="server" />
        <span id="spnManageDevicesPresence" runat="server"></span>
        <span id="spnManagePresenceFromListOnly" runat="server"></span>
        <asp:HyperLink ID="lnkListPresenceDevices" runat="server" />
        <span id="spnRestRTPresenceDeviceList" runat="server"></span>
        <span id="spnRTGlobalProfileList" runat="server"></span>
        <asp:HyperLink ID="lnkGlobalProfileList" runat="server" />
        <span id="spnRestGlobalProfileList" runat="server"></span>
        <img id="imgMayManageServerAlarms" runat="server" />
        <span id="spnMayManageServerAlarms" runat="server"></span>
        <tr id="rowServerAlarms2" runat="server"></tr>
        <img id="imgConfigureServerAlarms" runat="server" />
        <span id="spnConfigureServerAlarms" runat="server"></span>
        <tr id="rowServerAlarms" runat="server"></tr>
        <tr id="rowRealTime" runat="server"></tr>
        <tr id="rowOther1" runat="server"></tr>
        <span id="spnOther" runat="server"></span>
        <tr id="rowOther2" runat="server"></tr>
        <span id="spnMaxActivity" runat="server"></span>
        <asp:Label ID="lblMaxActivity" runat="server" />
        <tr id="rowOther3" runat="server"></tr>
        <asp:Button ID="lnkRoles" runat="server" />
    </form>
</body>
</html>
