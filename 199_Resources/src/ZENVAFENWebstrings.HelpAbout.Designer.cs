#pragma warning disable 1591

namespace Resources {
    
    
    public partial class ZENVAFENWebstrings {
        
        public static string GridDeviceScheduleTabTitle {
            get {
                return ResourceManager.GetString("GridDeviceScheduleTabTitle", resourceCulture);
            }
        }
        
        public static string Headquarters {
            get {
                return ResourceManager.GetString("Headquarters", resourceCulture);
            }
        }
        
        public static string HeadquartersLocations {
            get {
                return ResourceManager.GetString("HeadquartersLocations", resourceCulture);
            }
        }
        
        public static string HelpAbout_ACDSoftphone {
            get {
                return ResourceManager.GetString("HelpAbout_ACDSoftphone", resourceCulture);
            }
        }
        
        public static string HelpAbout_AdvancedAgents {
            get {
                return ResourceManager.GetString("HelpAbout_AdvancedAgents", resourceCulture);
            }
        }
        
        public static string HelpAbout_AdvIQRoutingPorts {
            get {
                return ResourceManager.GetString("HelpAbout_AdvIQRoutingPorts", resourceCulture);
            }
        }
        
        public static string HelpAbout_AdvIQRoutingStarterPack {
            get {
                return ResourceManager.GetString("HelpAbout_AdvIQRoutingStarterPack", resourceCulture);
            }
        }
        
        public static string HelpAbout_AdvIVRRoutingPorts {
            get {
                return ResourceManager.GetString("HelpAbout_AdvIVRRoutingPorts", resourceCulture);
            }
        }
        
        public static string HelpAbout_AdvIVRRoutingStarterPack {
            get {
                return ResourceManager.GetString("HelpAbout_AdvIVRRoutingStarterPack", resourceCulture);
            }
        }
        
        public static string HelpAbout_AgentDesktops {
            get {
                return ResourceManager.GetString("HelpAbout_AgentDesktops", resourceCulture);
            }
        }
        
        public static string HelpAbout_AgentRecording {
            get {
                return ResourceManager.GetString("HelpAbout_AgentRecording", resourceCulture);
            }
        }
        
        public static string HelpAbout_AgentResiliency {
            get {
                return ResourceManager.GetString("HelpAbout_AgentResiliency", resourceCulture);
            }
        }
        
        public static string HelpAbout_ANIDNISRouting {
            get {
                return ResourceManager.GetString("HelpAbout_ANIDNISRouting", resourceCulture);
            }
        }
        
        public static string HelpAbout_AppliedHotfixes {
            get {
                return ResourceManager.GetString("HelpAbout_AppliedHotfixes", resourceCulture);
            }
        }
        
        public static string HelpAbout_BasicAgents {
            get {
                return ResourceManager.GetString("HelpAbout_BasicAgents", resourceCulture);
            }
        }
        
        public static string HelpAbout_BE {
            get {
                return ResourceManager.GetString("HelpAbout_BE", resourceCulture);
            }
        }
        
        public static string HelpAbout_BE_iQueueTheWorks {
            get {
                return ResourceManager.GetString("HelpAbout_BE_iQueueTheWorks", resourceCulture);
            }
        }
        
        public static string HelpAbout_BEAgentDesktops {
            get {
                return ResourceManager.GetString("HelpAbout_BEAgentDesktops", resourceCulture);
            }
        }
        
        public static string HelpAbout_BECCScreenPopLicenses {
            get {
                return ResourceManager.GetString("HelpAbout_BECCScreenPopLicenses", resourceCulture);
            }
        }
        
        public static string HelpAbout_BEInteractiveCC {
            get {
                return ResourceManager.GetString("HelpAbout_BEInteractiveCC", resourceCulture);
            }
        }
        
        public static string HelpAbout_BEIQPorts {
            get {
                return ResourceManager.GetString("HelpAbout_BEIQPorts", resourceCulture);
            }
        }
        
        public static string HelpAbout_BEMCC {
            get {
                return ResourceManager.GetString("HelpAbout_BEMCC", resourceCulture);
            }
        }
        
        public static string HelpAbout_BEMCCAgents {
            get {
                return ResourceManager.GetString("HelpAbout_BEMCCAgents", resourceCulture);
            }
        }
        
        public static string HelpAbout_BENonACDIntegratedClientLicenses {
            get {
                return ResourceManager.GetString("HelpAbout_BENonACDIntegratedClientLicenses", resourceCulture);
            }
        }
        
        public static string HelpAbout_BEReportingAgents {
            get {
                return ResourceManager.GetString("HelpAbout_BEReportingAgents", resourceCulture);
            }
        }
        
        public static string HelpAbout_BESupervisors {
            get {
                return ResourceManager.GetString("HelpAbout_BESupervisors", resourceCulture);
            }
        }
        
        public static string HelpAbout_BRStarterPack {
            get {
                return ResourceManager.GetString("HelpAbout_BRStarterPack", resourceCulture);
            }
        }
        
        public static string HelpAbout_BusinessEditionMaximumLicensingAvailable {
            get {
                return ResourceManager.GetString("HelpAbout_BusinessEditionMaximumLicensingAvailable", resourceCulture);
            }
        }
        
        public static string HelpAbout_BusinessEditionTab {
            get {
                return ResourceManager.GetString("HelpAbout_BusinessEditionTab", resourceCulture);
            }
        }
        
        public static string HelpAbout_BusinessReporterTab {
            get {
                return ResourceManager.GetString("HelpAbout_BusinessReporterTab", resourceCulture);
            }
        }
        
        public static string HelpAbout_CAEnterpriseNodes {
            get {
                return ResourceManager.GetString("HelpAbout_CAEnterpriseNodes", resourceCulture);
            }
        }
        
        public static string HelpAbout_CallAccountingEnterpriseNodes {
            get {
                return ResourceManager.GetString("HelpAbout_CallAccountingEnterpriseNodes", resourceCulture);
            }
        }
        
        public static string HelpAbout_CallAccountingExtensions {
            get {
                return ResourceManager.GetString("HelpAbout_CallAccountingExtensions", resourceCulture);
            }
        }
        
        public static string HelpAbout_CallAccountingLicense {
            get {
                return ResourceManager.GetString("HelpAbout_CallAccountingLicense", resourceCulture);
            }
        }
        
        public static string HelpAbout_CallAccountingPBXCollectionPoints {
            get {
                return ResourceManager.GetString("HelpAbout_CallAccountingPBXCollectionPoints", resourceCulture);
            }
        }
        
        public static string HelpAbout_CallAccountingResiliency {
            get {
                return ResourceManager.GetString("HelpAbout_CallAccountingResiliency", resourceCulture);
            }
        }
        
        public static string HelpAbout_CallAccountingTab {
            get {
                return ResourceManager.GetString("HelpAbout_CallAccountingTab", resourceCulture);
            }
        }
        
        public static string HelpAbout_CANetworkLicense {
            get {
                return ResourceManager.GetString("HelpAbout_CANetworkLicense", resourceCulture);
            }
        }
        
        public static string HelpAbout_CAPBXConnectionPoints {
            get {
                return ResourceManager.GetString("HelpAbout_CAPBXConnectionPoints", resourceCulture);
            }
        }
        
        public static string HelpAbout_CAStarterPack {
            get {
                return ResourceManager.GetString("HelpAbout_CAStarterPack", resourceCulture);
            }
        }
        
        public static string HelpAbout_ZENVAFENEmployees {
            get {
                return ResourceManager.GetString("HelpAbout_ZENVAFENEmployees", resourceCulture);
            }
        }
        
        public static string HelpAbout_CCNetworkLicense {
            get {
                return ResourceManager.GetString("HelpAbout_CCNetworkLicense", resourceCulture);
            }
        }
        
        public static string HelpAbout_CollectCallerEnteredDigits {
            get {
                return ResourceManager.GetString("HelpAbout_CollectCallerEnteredDigits", resourceCulture);
            }
        }
        
        public static string HelpAbout_ConcurrentMultimediaAgents {
            get {
                return ResourceManager.GetString("HelpAbout_ConcurrentMultimediaAgents", resourceCulture);
            }
        }
        
        public static string HelpAbout_ConcurrentVoiceAgents {
            get {
                return ResourceManager.GetString("HelpAbout_ConcurrentVoiceAgents", resourceCulture);
            }
        }
        
        public static string HelpAbout_ContactCenterPhoneSetManager {
            get {
                return ResourceManager.GetString("HelpAbout_ContactCenterPhoneSetManager", resourceCulture);
            }
        }
        
        public static string HelpAbout_ContactCenterPhoneSetManagers {
            get {
                return ResourceManager.GetString("HelpAbout_ContactCenterPhoneSetManagers", resourceCulture);
            }
        }
        
        public static string HelpAbout_ContactCenterScheduling {
            get {
                return ResourceManager.GetString("HelpAbout_ContactCenterScheduling", resourceCulture);
            }
        }
        
        public static string HelpAbout_ContactCenterSoftphone {
            get {
                return ResourceManager.GetString("HelpAbout_ContactCenterSoftphone", resourceCulture);
            }
        }
        
        public static string HelpAbout_CTIDeveloperToolkit {
            get {
                return ResourceManager.GetString("HelpAbout_CTIDeveloperToolkit", resourceCulture);
            }
        }
        
        public static string HelpAbout_EmailServers {
            get {
                return ResourceManager.GetString("HelpAbout_EmailServers", resourceCulture);
            }
        }
        
        public static string HelpAbout_EmployeeResiliency {
            get {
                return ResourceManager.GetString("HelpAbout_EmployeeResiliency", resourceCulture);
            }
        }
        
        public static string HelpAbout_EnterpriseEditionMaximumLicensingAvailable {
            get {
                return ResourceManager.GetString("HelpAbout_EnterpriseEditionMaximumLicensingAvailable", resourceCulture);
            }
        }
        
        public static string HelpAbout_EnterpriseNodeGateways {
            get {
                return ResourceManager.GetString("HelpAbout_EnterpriseNodeGateways", resourceCulture);
            }
        }
        
        public static string HelpAbout_EnterpriseNodes {
            get {
                return ResourceManager.GetString("HelpAbout_EnterpriseNodes", resourceCulture);
            }
        }
        
        public static string HelpAbout_EnterprisePBXConnectionPoints {
            get {
                return ResourceManager.GetString("HelpAbout_EnterprisePBXConnectionPoints", resourceCulture);
            }
        }
        
        public static string HelpAbout_EntrepriseChatIntegration {
            get {
                return ResourceManager.GetString("HelpAbout_EntrepriseChatIntegration", resourceCulture);
            }
        }
        
        public static string HelpAbout_FaxServers {
            get {
                return ResourceManager.GetString("HelpAbout_FaxServers", resourceCulture);
            }
        }
        
        public static string HelpAbout_FlexibleReporting {
            get {
                return ResourceManager.GetString("HelpAbout_FlexibleReporting", resourceCulture);
            }
        }
        
        public static string HelpAbout_HighAvailability {
            get {
                return ResourceManager.GetString("HelpAbout_HighAvailability", resourceCulture);
            }
        }
        
        public static string HelpAbout_IntelligentQueuePorts {
            get {
                return ResourceManager.GetString("HelpAbout_IntelligentQueuePorts", resourceCulture);
            }
        }
        
        public static string HelpAbout_IntelligentQueueTheWorks {
            get {
                return ResourceManager.GetString("HelpAbout_IntelligentQueueTheWorks", resourceCulture);
            }
        }
        
        public static string HelpAbout_InteractiveCCEnterpriseNode {
            get {
                return ResourceManager.GetString("HelpAbout_InteractiveCCEnterpriseNode", resourceCulture);
            }
        }
        
        public static string HelpAbout_InteractiveCCEnterpriseNodeGateways {
            get {
                return ResourceManager.GetString("HelpAbout_InteractiveCCEnterpriseNodeGateways", resourceCulture);
            }
        }
        
        public static string HelpAbout_InteractiveCCPBXConnectionPoints {
            get {
                return ResourceManager.GetString("HelpAbout_InteractiveCCPBXConnectionPoints", resourceCulture);
            }
        }
        
        public static string HelpAbout_InteractiveContactCenter {
            get {
                return ResourceManager.GetString("HelpAbout_InteractiveContactCenter", resourceCulture);
            }
        }
        
        public static string HelpAbout_InteractiveNodeGateways {
            get {
                return ResourceManager.GetString("HelpAbout_InteractiveNodeGateways", resourceCulture);
            }
        }
        
        public static string HelpAbout_InteractivePBXConnectionPoints {
            get {
                return ResourceManager.GetString("HelpAbout_InteractivePBXConnectionPoints", resourceCulture);
            }
        }
        
        public static string HelpAbout_InteractiveServers {
            get {
                return ResourceManager.GetString("HelpAbout_InteractiveServers", resourceCulture);
            }
        }
        
        public static string HelpAbout_IQRouting {
            get {
                return ResourceManager.GetString("HelpAbout_IQRouting", resourceCulture);
            }
        }
        
        public static string HelpAbout_iQueue {
            get {
                return ResourceManager.GetString("HelpAbout_iQueue", resourceCulture);
            }
        }
        
        public static string HelpAbout_iQueueEnterpriseNodeGateways {
            get {
                return ResourceManager.GetString("HelpAbout_iQueueEnterpriseNodeGateways", resourceCulture);
            }
        }
        
        public static string HelpAbout_iQueueNodes {
            get {
                return ResourceManager.GetString("HelpAbout_iQueueNodes", resourceCulture);
            }
        }
        
        public static string HelpAbout_iQueuePBXConnectionPoints {
            get {
                return ResourceManager.GetString("HelpAbout_iQueuePBXConnectionPoints", resourceCulture);
            }
        }
        
        public static string HelpAbout_iQueueServers {
            get {
                return ResourceManager.GetString("HelpAbout_iQueueServers", resourceCulture);
            }
        }
        
        public static string HelpAbout_LicensedForRealTimeScheduleAdherence {
            get {
                return ResourceManager.GetString("HelpAbout_LicensedForRealTimeScheduleAdherence", resourceCulture);
            }
        }
        
        public static string HelpAbout_MCC {
            get {
                return ResourceManager.GetString("HelpAbout_MCC", resourceCulture);
            }
        }
        
        public static string HelpAbout_MCCAgents {
            get {
                return ResourceManager.GetString("HelpAbout_MCCAgents", resourceCulture);
            }
        }
        
        public static string HelpAbout_MCCEmployees {
            get {
                return ResourceManager.GetString("HelpAbout_MCCEmployees", resourceCulture);
            }
        }
        
        public static string HelpAbout_MessagingAndReporting {
            get {
                return ResourceManager.GetString("HelpAbout_MessagingAndReporting", resourceCulture);
            }
        }
        
        public static string HelpAbout_MiContactCenterBusiness {
            get {
                return ResourceManager.GetString("HelpAbout_MiContactCenterBusiness", resourceCulture);
            }
        }
        
        public static string HelpAbout_MicrosoftCRM {
            get {
                return ResourceManager.GetString("HelpAbout_MicrosoftCRM", resourceCulture);
            }
        }
        
        public static string HelpAbout_MiVoiceAnalytics {
            get {
                return ResourceManager.GetString("HelpAbout_MiVoiceAnalytics", resourceCulture);
            }
        }
        
        public static string HelpAbout_MiVoicebusinessReporterStarterPack {
            get {
                return ResourceManager.GetString("HelpAbout_MiVoicebusinessReporterStarterPack", resourceCulture);
            }
        }
        
        public static string HelpAbout_NetworkLicensing {
            get {
                return ResourceManager.GetString("HelpAbout_NetworkLicensing", resourceCulture);
            }
        }
        
        public static string HelpAbout_NonACD {
            get {
                return ResourceManager.GetString("HelpAbout_NonACD", resourceCulture);
            }
        }
        
        public static string HelpAbout_NumberOfTSpans {
            get {
                return ResourceManager.GetString("HelpAbout_NumberOfTSpans", resourceCulture);
            }
        }
        
        public static string HelpAbout_Ports {
            get {
                return ResourceManager.GetString("HelpAbout_Ports", resourceCulture);
            }
        }
        
        public static string HelpAbout_PremIQRoutingPorts {
            get {
                return ResourceManager.GetString("HelpAbout_PremIQRoutingPorts", resourceCulture);
            }
        }
        
        public static string HelpAbout_PremIQRoutingStarterPack {
            get {
                return ResourceManager.GetString("HelpAbout_PremIQRoutingStarterPack", resourceCulture);
            }
        }
        
        public static string HelpAbout_PremiumAgents {
            get {
                return ResourceManager.GetString("HelpAbout_PremiumAgents", resourceCulture);
            }
        }
        
        public static string HelpAbout_PremiumSupervisors {
            get {
                return ResourceManager.GetString("HelpAbout_PremiumSupervisors", resourceCulture);
            }
        }
        
        public static string HelpAbout_PremIVRRoutingPorts {
            get {
                return ResourceManager.GetString("HelpAbout_PremIVRRoutingPorts", resourceCulture);
            }
        }
        
        public static string HelpAbout_PremIVRRoutingStarterPack {
            get {
                return ResourceManager.GetString("HelpAbout_PremIVRRoutingStarterPack", resourceCulture);
            }
        }
        
        public static string HelpAbout_PreviewDialer {
            get {
                return ResourceManager.GetString("HelpAbout_PreviewDialer", resourceCulture);
            }
        }
        
        public static string HelpAbout_RedIVRRoutingPorts {
            get {
                return ResourceManager.GetString("HelpAbout_RedIVRRoutingPorts", resourceCulture);
            }
        }
        
        public static string HelpAbout_RedIVRRoutingStarterPackAddOn {
            get {
                return ResourceManager.GetString("HelpAbout_RedIVRRoutingStarterPackAddOn", resourceCulture);
            }
        }
        
        public static string HelpAbout_RemoteDatabaseVerificationAndAdvancedRouting {
            get {
                return ResourceManager.GetString("HelpAbout_RemoteDatabaseVerificationAndAdvancedRouting", resourceCulture);
            }
        }
        
        public static string HelpAbout_SalesForceConnector {
            get {
                return ResourceManager.GetString("HelpAbout_SalesForceConnector", resourceCulture);
            }
        }
        
        public static string HelpAbout_ScheduleAdherence {
            get {
                return ResourceManager.GetString("HelpAbout_ScheduleAdherence", resourceCulture);
            }
        }
        
        public static string HelpAbout_SMSoptions {
            get {
                return ResourceManager.GetString("HelpAbout_SMSoptions", resourceCulture);
            }
        }
        
        public static string HelpAbout_SQLClientAccessLic {
            get {
                return ResourceManager.GetString("HelpAbout_SQLClientAccessLic", resourceCulture);
            }
        }
        
        public static string HelpAbout_SQLServer {
            get {
                return ResourceManager.GetString("HelpAbout_SQLServer", resourceCulture);
            }
        }
        
        public static string HelpAbout_SQLTitle {
            get {
                return ResourceManager.GetString("HelpAbout_SQLTitle", resourceCulture);
            }
        }
        
        public static string HelpAbout_StandardAgents {
            get {
                return ResourceManager.GetString("HelpAbout_StandardAgents", resourceCulture);
            }
        }
        
        public static string HelpAbout_StarterPackType {
            get {
                return ResourceManager.GetString("HelpAbout_StarterPackType", resourceCulture);
            }
        }
        
        public static string HelpAbout_StdIQRoutingPorts {
            get {
                return ResourceManager.GetString("HelpAbout_StdIQRoutingPorts", resourceCulture);
            }
        }
        
        public static string HelpAbout_StdIQRoutingStarterPack {
            get {
                return ResourceManager.GetString("HelpAbout_StdIQRoutingStarterPack", resourceCulture);
            }
        }
        
        public static string HelpAbout_StdIVRRoutingPorts {
            get {
                return ResourceManager.GetString("HelpAbout_StdIVRRoutingPorts", resourceCulture);
            }
        }
        
        public static string HelpAbout_StdIVRRoutingStarterPack {
            get {
                return ResourceManager.GetString("HelpAbout_StdIVRRoutingStarterPack", resourceCulture);
            }
        }
        
        public static string HelpAbout_SubscriberExtensions {
            get {
                return ResourceManager.GetString("HelpAbout_SubscriberExtensions", resourceCulture);
            }
        }
        
        public static string HelpAbout_SupervisorDesktops {
            get {
                return ResourceManager.GetString("HelpAbout_SupervisorDesktops", resourceCulture);
            }
        }
        
        public static string HelpAbout_SupportLevel {
            get {
                return ResourceManager.GetString("HelpAbout_SupportLevel", resourceCulture);
            }
        }
        
        public static string HelpAbout_TechnicalSupportLink {
            get {
                return ResourceManager.GetString("HelpAbout_TechnicalSupportLink", resourceCulture);
            }
        }
        
        public static string HelpAbout_TheWorks {
            get {
                return ResourceManager.GetString("HelpAbout_TheWorks", resourceCulture);
            }
        }
        
        public static string HelpAbout_TrafficAnalysis {
            get {
                return ResourceManager.GetString("HelpAbout_TrafficAnalysis", resourceCulture);
            }
        }
        
        public static string HelpAbout_VisualQueueNodeGateways {
            get {
                return ResourceManager.GetString("HelpAbout_VisualQueueNodeGateways", resourceCulture);
            }
        }
        
        public static string HelpAbout_VisualQueueNodes {
            get {
                return ResourceManager.GetString("HelpAbout_VisualQueueNodes", resourceCulture);
            }
        }
        
        public static string HelpAbout_VisualQueuePBXConnectionPoints {
            get {
                return ResourceManager.GetString("HelpAbout_VisualQueuePBXConnectionPoints", resourceCulture);
            }
        }
        
        public static string HelpAbout_VisualQueueServers {
            get {
                return ResourceManager.GetString("HelpAbout_VisualQueueServers", resourceCulture);
            }
        }
        
        public static string HelpAbout_VoiceCallback {
            get {
                return ResourceManager.GetString("HelpAbout_VoiceCallback", resourceCulture);
            }
        }
        
        public static string HelpAbout_WebCallback {
            get {
                return ResourceManager.GetString("HelpAbout_WebCallback", resourceCulture);
            }
        }
        
        public static string HelpAbout_WebChatRouting {
            get {
                return ResourceManager.GetString("HelpAbout_WebChatRouting", resourceCulture);
            }
        }
        
        public static string HelpAbout_WebCRMAgent {
            get {
                return ResourceManager.GetString("HelpAbout_WebCRMAgent", resourceCulture);
            }
        }
        
        public static string HelpAbout_WFSAgents {
            get {
                return ResourceManager.GetString("HelpAbout_WFSAgents", resourceCulture);
            }
        }
        
        public static string HelpAbout_WFSWorkforceManagementIntegration {
            get {
                return ResourceManager.GetString("HelpAbout_WFSWorkforceManagementIntegration", resourceCulture);
            }
        }
        
        public static string HelpAbout_WorkgroupEditionTab {
            get {
                return ResourceManager.GetString("HelpAbout_WorkgroupEditionTab", resourceCulture);
            }
        }
        
        public static string HelpAbout_WorkgroupMaximumLicensing {
            get {
                return ResourceManager.GetString("HelpAbout_WorkgroupMaximumLicensing", resourceCulture);
            }
        }
        
        public static string HelpAboutBENonACDIntegratedClientLicense {
            get {
                return ResourceManager.GetString("HelpAboutBENonACDIntegratedClientLicense", resourceCulture);
            }
        }
        
        public static string HelpAboutBENonACDScreenpopLicense {
            get {
                return ResourceManager.GetString("HelpAboutBENonACDScreenpopLicense", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblAdvancedAgents {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblAdvancedAgents", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblAdvIQRoutingPorts {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblAdvIQRoutingPorts", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblAdvIQRoutingSP {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblAdvIQRoutingSP", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblAdvIVRRoutingPorts {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblAdvIVRRoutingPorts", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblAdvIVRRoutingSP {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblAdvIVRRoutingSP", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblBEAgentDesktops {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblBEAgentDesktops", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblBEInteractiveContactCenter {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblBEInteractiveContactCenter", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblBEIQPorts {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblBEIQPorts", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblBEIQTheWorks {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblBEIQTheWorks", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblBEMCCAgents {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblBEMCCAgents", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblBEMCCLicensed {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblBEMCCLicensed", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblBENonACDIntegratedClientLicenses {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblBENonACDIntegratedClientLicenses", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblBEReportingAgents {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblBEReportingAgents", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblBESupervisorDesktops {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblBESupervisorDesktops", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblCAExtensions {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblCAExtensions", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblCALicense {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblCALicense", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblCANetworkLicense {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblCANetworkLicense", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblCAStarterPack {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblCAStarterPack", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblCCNetworkLicense {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblCCNetworkLicense", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblConcurrentMccAgents {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblConcurrentMccAgents", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblConcurrentVoiceAgents {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblConcurrentVoiceAgents", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblContactCenterSoftphone {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblContactCenterSoftphone", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblCTIDeveloperToolkit {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblCTIDeveloperToolkit", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblEEBasicAgents {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblEEBasicAgents", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblEENonACDScreenpop {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblEENonACDScreenpop", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblHighAvailability {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblHighAvailability", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblMccAgents {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblMccAgents", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblMSCRMConnector {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblMSCRMConnector", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblCalvoniaTracerConnector {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblCalvoniaTracerConnector", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblPremIQRoutingPorts {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblPremIQRoutingPorts", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblPremIQRoutingSP {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblPremIQRoutingSP", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblPremiumAgents {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblPremiumAgents", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblPremiumSupervisors {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblPremiumSupervisors", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblPremIVRRoutingPorts {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblPremIVRRoutingPorts", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblPremIVRRoutingSP {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblPremIVRRoutingSP", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblPreviewDialer {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblPreviewDialer", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblRedIVRRoutingPorts {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblRedIVRRoutingPorts", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblRedundantIVRRoutingSPAddOn {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblRedundantIVRRoutingSPAddOn", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblSalesForceConnector {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblSalesForceConnector", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblStandardAgents {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblStandardAgents", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblStarterPackType {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblStarterPackType", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblStdIQRoutingPorts {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblStdIQRoutingPorts", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblStdIQRoutingSP {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblStdIQRoutingSP", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblStdIVRRoutingports {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblStdIVRRoutingports", resourceCulture);
            }
        }
        
        public static string HelpAboutToolTip_lblStdIVRRoutingSP {
            get {
                return ResourceManager.GetString("HelpAboutToolTip_lblStdIVRRoutingSP", resourceCulture);
            }
        }
    }
}
