<%@ Page Language="C#" AutoEventWireup="true" Inherits="webforms_help_securityfreeabout" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title id="titlePage" runat="server"></title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblRegisteredTo" runat="server" />
        <asp:Label ID="lblSoftwareSiteKey" runat="server" />
        <asp:Label ID="lblSerialNumberText" runat="server" />
        <asp:Label ID="lblDemoExpires" runat="server" />
        <asp:Label ID="lblRegisteredToValue" runat="server" />
        <asp:Label ID="lblSoftwareSiteKeyValue" runat="server" />
        <asp:Label ID="lblSerialNumberValue" runat="server" />
        <asp:Label ID="lblDemoExpiresValue" runat="server" />
        <asp:Label ID="lblSupportLevel" runat="server" />
        <asp:Label ID="lblVersion" runat="server" />
        <asp:Label ID="lblMTCEExpires" runat="server" />
        <asp:Label ID="lblAppliedHotfixes" runat="server" />
        <asp:Label ID="lblSupportLevelValue" runat="server" />
        <asp:Label ID="lblVersionValue" runat="server" />
        <asp:Label ID="lblMTCEExpiresValue" runat="server" />
        <span id="spnAppliedHotFixes" runat="server"></span>
        <a id="aLicenseEnt" runat="server"></a>
        <span id="tabEnterprise" runat="server"></span>
        <a id="aLicenseCA" runat="server"></a>
        <span id="tabCallAccounting" runat="server"></span>
        <a id="aCustomReports" runat="server"></a>
        <span id="tabCustomReports" runat="server"></span>
        <a id="aProfessionalServices" runat="server"></a>
        <span id="tabProfessionalServices" runat="server"></span>
        <a id="aContact" runat="server"></a>
        <span id="tabContacts" runat="server"></span>
        <asp:Label ID="lblEdition" runat="server" />
        <asp:Label ID="lblZENVAFEN" runat="server" />
        <asp:Label ID="lblStarterPackType" runat="server" />
        <span id="lblStarterPackType_hidden" runat="server"></span>
        <asp:Label ID="lblStarterPackTypeValue" runat="server" />
        <asp:Label ID="lblVoicePlatform" runat="server" />
        <asp:Label ID="lblVoicePlatformValue" runat="server" />
        <asp:Label ID="lblConcurrentVoiceAgents" runat="server" />
        <span id="lblConcurrentVoiceAgents_hidden" runat="server"></span>
        <asp:Label ID="lblConcurrentVoiceAgentsValue" runat="server" />
        <asp:Label ID="lblConcurrentMccAgents" runat="server" />
        <span id="lblConcurrentMccAgents_Hidden" runat="server"></span>
        <asp:Label ID="lblConcurrentMccAgentsValue" runat="server" />
        <asp:Label ID="lblPremiumSupervisors" runat="server" />
        <span id="lblPremiumSupervisors_hidden" runat="server"></span>
        <asp:Label ID="lblPremiumSupervisorsValue" runat="server" />
        <asp:Label ID="lblSiteBasedSecurity" runat="server" />
        <asp:Label ID="lblSiteBasedSecurityValue" runat="server" />
        <asp:Label ID="lblWorkforceScheduling" runat="server" />
        <asp:Label ID="lblWFSAgents" runat="server" />
        <span id="lblWFSAgents_hidden" runat="server"></span>
        <asp:Label ID="lblWFAgentsValue" runat="server" />
        <asp:Label ID="lblWFMgmtIntegration" runat="server" />
        <span id="lblWFMgmtIntegration_hidden" runat="server"></span>
        <asp:Label ID="lblWFMgmtIntegrationValue" runat="server" />
        <asp:Panel ID="pnlWFS" runat="server" />
        <asp:Label ID="lblOther" runat="server" />
        <asp:Label ID="lblCalvoniaTracerConnector" runat="server" />
        <span id="lblCalvoniaTracerConnector_hidden" runat="server"></span>
        <asp:Label ID="lblCalvoniaTracerConnectorValue" runat="server" />
        <asp:Label ID="lblThirdPartyCallRecConnector" runat="server" />
        <span id="lblThirdPartyCallRecConnector_hidden" runat="server"></span>
        <asp:Label ID="lblThirdPartyCallRecConnectorvalue" runat="server" />
        <asp:Label ID="lblCTIDeveloperToolkit" runat="server" />
        <span id="lblCTIDeveloperToolkit_hidden" runat="server"></span>
        <asp:Label ID="lblCTIDeveloperToolkitValue" runat="server" />
        <asp:Label ID="lblMSCRMConnector" runat="server" />
        <span id="lblMSCRMConnector_hidden" runat="server"></span>
        <asp:Label ID="lblMSCRMConnectorValue" runat="server" />
        <asp:Label ID="lblSalesForceConnector" runat="server" />
        <span id="lblSalesForceConnector_hidden" runat="server"></span>
        <asp:Label ID="lblSalesForceConnectorValue" runat="server" />
        <asp:Label ID="lblHighAvailability" runat="server" />
        <span id="lblHighAvailability_hidden" runat="server"></span>
        <asp:Label ID="lblHighAvailabilityValue" runat="server" />
        <asp:Label ID="lblPreviewDialer" runat="server" />
        <span id="lblPreviewDialer_hidden" runat="server"></span>
        <asp:Label ID="lblPreviewDialerValue" runat="server" />
        <asp:Label ID="lblWebCRMAgent" runat="server" />
        <span id="lblWebCRMAgent_hidden" runat="server"></span>
        <asp:Label ID="lblWebCRMAgentValue" runat="server" />
        <asp:Label ID="lblNetworkLicense" runat="server" />
        <asp:Label ID="lblCCNetworkLicense" runat="server" />
        <span id="lblCCNetworkLicense_hidden" runat="server"></span>
        <asp:Label ID="lblCCNetworkLicenseValue" runat="server" />
        <asp:Label ID="lblCallAccountingSection" runat="server" />
        <asp:Label ID="lblCAStarterPack" runat="server" />
        <span id="lblCAStarterPack_hidden" runat="server"></span>
        <asp:Label ID="lblCAStarterPackValue" runat="server" />
        <asp:Label ID="lblCALicense" runat="server" />
        <span id="lblCAlicense_hidden" runat="server"></span>
        <asp:Label ID="lblCALicenseValue" runat="server" />
        <asp:Label ID="lblCAExtensions" runat="server" />
        <span id="lblCAExtensions_hidden" runat="server"></span>
        <asp:Label ID="lblCAExtensionsValue" runat="server" />
        <asp:Label ID="lblEENonACDScreenpop" runat="server" />
        <span id="lblEENonACDScreenpop_hidden" runat="server"></span>
        <asp:Label ID="lblEENonACDScreenpopValue" runat="server" />
        <asp:Label ID="lblContactCenterSoftphone" runat="server" />
        <span id="lblContactCenterSoftphone_hidden" runat="server"></span>
        <asp:Label ID="lblEntCCSoftphoneValue" runat="server" />
        <asp:Label ID="lblIVR" runat="server" />
        <asp:Label ID="lblStdIVRRoutingSP" runat="server" />
        <span id="lblStdIVRRoutingSP_hidden" runat="server"></span>
        <asp:Label ID="lblStdIVRRoutingSPValue" runat="server" />
        <asp:Label ID="lblPremIVRRoutingSP" runat="server" />
        <span id="lblPremIVRRoutingSP_hidden" runat="server"></span>
        <asp:Label ID="lblPremIVRRoutingSPValue" runat="server" />
        <asp:Label ID="lblRedundantIVRRoutingSPAddOn" runat="server" />
        <span id="lblRedundantIVRRoutingSPAddOn_hidden" runat="server"></span>
        <asp:Label ID="lblRedundantIVRRoutingSPAddOnValue" runat="server" />
        <asp:Label ID="lblStdIVRRoutingports" runat="server" />
        <span id="lblStdIVRRoutingports_hidden" runat="server"></span>
        <asp:Label ID="lblStdIVRRoutingportsValue" runat="server" />
        <asp:Label ID="lblPremIVRRoutingPorts" runat="server" />
        <span id="lblPremIVRRoutingPorts_hidden" runat="server"></span>
        <asp:Label ID="lblPremIVRRoutingPortsValue" runat="server" />
        <asp:Label ID="lblRedIVRRoutingPorts" runat="server" />
        <span id="lblRedIVRRoutingPorts_hidden" runat="server"></span>
        <asp:Label ID="lblRedIVRRoutingPortsValue" runat="server" />
        <asp:Label ID="lblTTSLicense" runat="server" />
        <asp:Label ID="lblTTSLicenseValue" runat="server" />
        <asp:Label ID="lblASRLicense" runat="server" />
        <asp:Label ID="lblASRLicenseValue" runat="server" />
        <asp:Label ID="lblG729License" runat="server" />
        <asp:Label ID="lblG729LicenseValue" runat="server" />
        <asp:Panel ID="IVRSection" runat="server" />
        <table id="tblEnterpriseEdition" runat="server"></table>
        <span id="pv_LicenseEnt" runat="server"></span>
        <asp:Label ID="Label1" runat="server" />
        <asp:Label ID="lblCA" runat="server" />
        <asp:Label ID="lblCACAStarterPack" runat="server" />
        <span id="lblCACAStarterPack_hidden" runat="server"></span>
        <asp:Label ID="lblCACAStarterPackValue" runat="server" />
        <asp:Panel ID="BrStarterPackPanel" runat="server" />
        <asp:Label ID="lblCACALicense" runat="server" />
        <span id="lblCACALicense_Hidden" runat="server"></span>
        <asp:Label ID="lblCACALicenseValue" runat="server" />
        <asp:Label ID="lblCACAExtensions" runat="server" />
        <span id="lblCACAExtensions_hidden" runat="server"></span>
        <asp:Label ID="lblCACAExtensionsValue" runat="server" />
        <asp:Label ID="lblCANonACDScreenpop" runat="server" />
        <span id="lblCANonACDScreenpop_hidden" runat="server"></span>
        <asp:Label ID="lblCANonACDScreenpopValue" runat="server" />
        <asp:Panel ID="BRPlusPanel" runat="server" />
        <asp:Label ID="lblCANetworkLicensing" runat="server" />
        <asp:Label ID="lblCANetworkLicense" runat="server" />
        <span id="lblCANetworkLicense_hidden" runat="server"></span>
        <asp:Label ID="lblCANetworkLicenseValue" runat="server" />
        <asp:Label ID="lblCANonACD" runat="server" />
        <asp:Label ID="lblCASalesforceConnector" runat="server" />
        <span id="lblCASalesforceConnector_hidden" runat="server"></span>
        <asp:Label ID="lblCASalesforceConnectorValue" runat="server" />
        <asp:Label ID="lblCASoftphone" runat="server" />
        <span id="lblCASoftphone_hidden" runat="server"></span>
        <asp:Label ID="lblCASoftphoneValue" runat="server" />
        <table id="Table1" runat="server"></table>
        <span id="pv_LicenseCA" runat="server"></span>
        <span id="spnNoCustomReports" runat="server"></span>
        <asp:TableRow ID="rowNoCustomReports" runat="server" />
        <span id="spnCustomReportsLeadMessage" runat="server"></span>
        <asp:TableRow ID="rowHasCustomReports" runat="server" />
        <asp:Table ID="tblCustomReports" runat="server" />
        <span id="pv_CustomReports" runat="server"></span>
        <span id="spnExtensionListDescription" runat="server"></span>
        <asp:GridView ID="dgExtensions" runat="server" />
        <span id="pv_ProfessionalServices" runat="server"></span>
        <span id="elderixTechnicalSupportText" runat="server"></span>
        <a id="elderixTechnicalSupportLink" runat="server"></a>
        <span id="pv_Contact" runat="server"></span>
    </form>
</body>
</html>
