/*
 * Licence model that extends the shared LicenseInformation type and adds many flat flags and
 * counts as settable properties. Several read-only members are computed from the stored ones and
 * are marked XmlIgnore, so they stay out of serialized XML. Allocation data is fetched from the
 * licensing service only when first asked for, and is then cached on the instance.
 */
using System;

namespace jaltaRen.Validation.HealthCheckValidator.Engine
{
    /// <summary>
    /// XML serialization names this type LicenseInformation in the given namespace, so serialized
    /// output carries that name rather than the class name.
    /// </summary>
    [System.Xml.Serialization.XmlType(
            Namespace = "http://www.jaltaren.com/es/2005/07/management/types/",
            TypeName = "LicenseInformation"
        )]
    public class Pre5_8LicenseInformation :
        Configuration.EnterpriseServices.Management.Types.LicenseInformation
    {

        /// <summary>
        /// Cached allocation. It stays null until RefreshAllocationInfo fills it, either directly
        /// or through GetAllocation.
        /// </summary>
        private Configuration.EnterpriseServices.Management.Types.LicenseAllocation m_Allocation;

        /// <summary>
        /// The extensions list starts empty, so it is non-null on a freshly built instance.
        /// </summary>
        public Pre5_8LicenseInformation()
        {
            this.InstalledProfessionalServicesExtensions = new System.Collections.Generic.List<
                Configuration.EnterpriseServices.Management.Types.ProfessionalServicesExtension>();
        }

        /// <summary>
        /// This and the other new properties hide the base member of the same name but read and
        /// write the base value, so a reference typed as the base sees the same data.
        /// </summary>
        public new string CompanyName 
        { 
            get 
            { 
                
                return base.CompanyName;
            } 
            set
            {
                base.CompanyName = value;
            }
        }

        public new string CompanyAddress1 
        { 
            get 
            {
                return base.CompanyAddress1;
            } 
            set
            {
                base.CompanyAddress1 = value;
            }
        }

        public new string CompanyAddress2 
        { 
            get 
            {
                return base.CompanyAddress2;
            } 
            set
            {
                base.CompanyAddress2 = value;
            }
        }

        public new string CompanyAddress3 
        { 
            get
            {
                return base.CompanyAddress3;
            } 
            set
            {
                base.CompanyAddress3 = value;
            }
        }

        public new string CustomReports 
        { 
            get 
            {
                return base.CustomReports;
            } 
            set
            {
                base.CustomReports = value;
            }
        }

        /// <summary>
        /// Plain auto-property with no base counterpart. Like the other auto-properties here, it
        /// holds only what a caller or serializer sets.
        /// </summary>
        public int MaxPBXCollectionPoints { get; set; }

        public int MaxCAPBXCollectionPoints { get; set; }

        public new string SiteKey 
        { 
            get 
            {
                return base.SiteKey;
            } 
            set
            {
                base.SiteKey = value;
            }
        }

        public new string SoftwareVersion 
        { 
            get 
            { 
                return base.SoftwareVersion;
            } 
            set
            {
                base.SoftwareVersion = value;
            }
        }

        public new string ServicePackLevel 
        { 
            get 
            {
                return base.ServicePackLevel;
            }            
            set
            {
                base.ServicePackLevel = value;
            }
        }

        public new string SoftwareInformationalVersion 
        { 
            get
            {
                return base.SoftwareInformationalVersion;
            } 
            set
            {
                base.SoftwareInformationalVersion = value;
            }
        }

        /// <summary>
        /// Version text that IsLicenseFileCurrent compares against SoftwareVersion.
        /// </summary>
        public string LicenseFileVersion { get; set; }

        public bool IsLicenseFileCurrent
        {
            get
            {
                try
                {
                    System.Version license = new Version(this.LicenseFileVersion);
                    System.Version softwareVersion = new Version(this.SoftwareVersion);
                    // Only Major and Minor are compared. Build and revision are ignored. Licence
                    // 5.8 against software 5.8.3 is current, 5.7 against 5.8 is not, and 6.0
                    // against 5.9 is current through the Major branch.
                    return ((license.Major > softwareVersion.Major) || 
                        ((license.Major == softwareVersion.Major) && 
                        (license.Minor >= softwareVersion.Minor)));              
                }
                catch
                {
                    // Any parse failure, including a null or malformed string on either side,
                    // counts as current.
                    return true;
                }
            }
        }

        /// <summary>
        /// The warranty fields are stored as given. Nothing here derives IsWarrantyExpired or the
        /// day count from WarrantyExpiresDate.
        /// </summary>
        public int DaysRemainingBeforeWarrantyExpires { get; set; }

        public bool IsWarrantyExpired { get; set; }

        public System.DateTime WarrantyExpiresDate { get; set; }

        public WarrentyType WarrentyType { get; set; }

        public new bool IsDemo 
        { 
            get 
            {
                return base.IsDemo;
            } 
            set
            {
                base.IsDemo = value;
            }
        }

        public new int DaysRemainingBeforeDemoExpires 
        { 
            get 
            {
                return base.DaysRemainingBeforeDemoExpires;
            } 
            set
            {
                base.DaysRemainingBeforeDemoExpires = value;
            }
        }

        public new System.DateTime DemoExpiresDate 
        { 
            get 
            {
                return base.DemoExpiresDate;
            } 
            set
            {
                base.DemoExpiresDate = value;
            }
        }

        public new bool IsDemoExpired 
        { 
            get 
            {
                return base.IsDemoExpired;
            } 
            set
            {
                base.IsDemoExpired = value;
            }
        }

        public new bool IsDeferredLicense 
        { 
            get 
            {
                return base.IsDeferredLicense;
            } 
            set
            {
                base.IsDeferredLicense = value;
            }
        }

        public new System.DateTime InstallationDate 
        { 
            get 
            {
                return base.InstallationDate;
            } 
            set
            {
                base.InstallationDate = value;
            }
        }

        public new string UniqueInstallID 
        { 
            get 
            {
                return base.UniqueInstallID;
            } 
            set
            {
                base.UniqueInstallID = value;
            }
        }

        /// <summary>
        /// The four enterprise-type flags are independent setters, and nothing here keeps them
        /// mutually exclusive.
        /// </summary>
        public bool IsMultimediaEnterprise { get; set; }

        public bool IsOnlyVoiceEnterprise { get; set; }

        public bool IsOnlyCallAccountingEnterprise { get; set; }

        public bool IsCallAccountingWithVoiceEnterprise { get; set; }

        public new bool IsLicensed 
        { 
            get 
            {
                return base.IsLicensed;
            } 
            set
            {
                base.IsLicensed = value;
            }
        }

        public new bool IsLicensedForCallAccounting 
        { 
            get 
            {
                return base.IsLicensedForCallAccounting;
            } 
            set
            {
                base.IsLicensedForCallAccounting = value;
            }
        }

        public bool IsLicensedForCallAccountingSubscriber { get; set; }

        public bool IsLicensedForTrafficReporting { get; set; }

        public bool IsLicensedForChat { get; set; }

        public bool IsLicensedForEmail { get; set; }

        public bool IsLicensedForFax { get; set; }

        public bool IsLicensedForInteractiveContactCentre { get; set; }

        public bool IsLicensedForVoice { get; set; }

        public bool IsLicensedForIQR { get; set; }

        public bool IsLicensedForRealTimeScheduleAherence { get; set; }

        public bool IsLicensedForContactCentreScheduling { get; set; }

        public bool IsLicensedForVisualQueue { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsLicensedForCustomReports
        {
            // A null or empty CustomReports string means no custom reports. Any other text, even
            // whitespace, counts as licensed.
            get { return string.IsNullOrEmpty(this.CustomReports) == false; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsEnterpriseEdition
        {
            // Always true for this type, whatever the stored data.
            get { return true; }
        }

        public bool IsLicensedForIQueue { get; set; }

        public bool IsLicensedForContactCentrePhoneset { get; set; }

        public bool IsLicensedForContactCentreSoftphone { get; set; }

        public bool IsLicensedForVisualArchitect { get; set; }

        public bool IsLicensedForFlexibleReporting { get; set; }

        public bool IsLicensedForChatIntegration { get; set; }

        public bool IsLicensedForResiliency
        {
            get
            {
                // Resiliency holds if either resilient reporting licence is present. The ZENVAFEN side
                // comes only from the resilient employee count.
                return this.IsLicensedForResilientCallAccountingReporting || this.IsLicencedForResilientZENVAFENReporting;
            }
        }

        public bool IsLicencedForResilientZENVAFENReporting
        {
            get
            {
                // A count of zero or less gives false.
                return (this.TotalResilientEmployeeLicenses > 0);
            }
        }

        public bool IsLicensedForResilientCallAccountingReporting { get; set; }

        /// <summary>
        /// On the first call, the allocation is fetched through RefreshAllocationInfo. Later calls
        /// reuse the cache. SetLicense(this) runs on every call, even when the value is cached. If
        /// the fetch throws, the exception propagates and the cache stays null.
        /// </summary>
        public Configuration.EnterpriseServices.Management.Types.LicenseAllocation GetAllocation()
        {
            if (this.m_Allocation == null)
            {
                this.RefreshAllocationInfo();
            }
            this.m_Allocation.SetLicense(this);
            return this.m_Allocation;
        }

        public int TotalContactCentreSchedulingEmployeeLicenses { get; set; }

        public new int TotalCallAccountingExtensionLicenses 
        { 
            get 
            {
                return base.TotalCallAccountingExtensionLicenses;
            } 
            set
            {
                base.TotalCallAccountingExtensionLicenses = value;
            }
        }

        public int TotalTrafficTSpansLicenses { get; set; }

        public int TotalSubscriberExtensionLicenses { get; set; }

        public int TotalMultimediaAgentLicenses { get; set; }

        public int TotalVoiceAgentLicenses { get; set; }

        /// <summary>
        /// Unlike the other new properties, this one maps to a base member with a different name,
        /// TotalVoiceMediaServerLicenses, so both names share one value.
        /// </summary>
        public new int TotalVoiceEnterpriseNodeLicenses 
        { 
            get 
            {
                return base.TotalVoiceMediaServerLicenses;
            } 
            set
            {
                base.TotalVoiceMediaServerLicenses = value;
            }
        }

        public int TotalVoiceEnterpriseNodeGatewayLicenses { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public int TotalVoiceEnterpriseNodeConnectionPoints
        {
            get
            {
                // Node and gateway licences are summed, and one more point is added when any voice
                // agent licence exists. For example, 2 nodes, 1 gateway and 10 agents give 4; the
                // same with 0 agents gives 3.
                int enterpriseNodes = this.TotalVoiceEnterpriseNodeLicenses + this.TotalVoiceEnterpriseNodeGatewayLicenses;
                return this.TotalVoiceAgentLicenses > 0 ? enterpriseNodes + 1 : enterpriseNodes;
            }
        }

        public int TotalInteractiveMediaServerLicenses { get; set; }

        public int TotalInteractiveMediaServerGatewayLicenses { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public int TotalInteractiveMediaServerConnectionPoints
        {
            get
            {
                // Licences plus gateways. For example, 3 servers and 2 gateways give 5 connection
                // points.
                return this.TotalInteractiveMediaServerLicenses + this.TotalInteractiveMediaServerGatewayLicenses;
            }
        }

        public int TotalIQRMediaServerLicenses { get; set; }

        public int TotalEmailMediaServerLicenses { get; set; }

        public int TotalFaxMediaServerLicenses { get; set; }

        public int TotalChatMediaServerLicenses { get; set; }

        public int TotalCallAccountingMediaServerLicenses { get; set; }

        public int TotalCallAccountingNodeConnectionPoints { get; set; }

        public int TotalSupervisorDesktops { get; set; }

        public int TotalAgentDesktops { get; set; }

        public int TotalContractCentrePhonesetLicenses { get; set; }

        public int TotalContactCentreSoftphoneLicenses { get; set; }

        public int TotalVisualQueueLicenses { get; set; }

        public int TotalVisualQueueGatewayLicenses { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public int TotalVisualQueueConnectionPoints
        {
            get
            {
                return this.TotalVisualQueueLicenses + this.TotalVisualQueueGatewayLicenses;
            }
        }

        public int TotalIQueueServers { get; set; }

        public int TotalIQueuePorts { get; set; }

        public int TotalIQueueNodes { get; set; }

        public int TotalIQueueNodeGateways { get; set; }

        /// <summary>
        /// Stored directly, unlike the Voice, Interactive Media Server and VisualQueue
        /// connection-point totals, which are computed from licence and gateway counts.
        /// </summary>
        public int TotalIQueueConnectionPoints { get; set; }

        public int TotalIQueueVoiceCallbackLicenses { get; set; }

        public int TotalIQueueWebCallbackLicenses { get; set; }

        public int TotalIQueueANIDNISRouting { get; set; }

        public int TotalIQueueCollectDTMF { get; set; }

        public int TotalIQueueAgentRecording { get; set; }

        public int TotalIQueueRemoteDatabaseVerification { get; set; }

        public bool IsLicensedForIQueueTheWorks { get; set; }

        /// <summary>
        /// Feeds IsLicencedForResilientZENVAFENReporting, and through it IsLicensedForResiliency.
        /// </summary>
        public int TotalResilientEmployeeLicenses { get; set; }

        public bool IsProfessionalServicesWorkInstalled { get; set; }

        public System.Collections.Generic.List<Configuration.EnterpriseServices.Management.Types.ProfessionalServicesExtension>
            InstalledProfessionalServicesExtensions { get; set; }

        public new bool IsLicensedForWorkforceManagementConnector 
        { 
            get 
            {
                return base.IsLicensedForWorkforceManagementConnector;
            } 
            set
            {
                base.IsLicensedForWorkforceManagementConnector = value;
            }
        }

        public bool IsLicensedForScreenPop { get; set; }

        public bool IsLicensedForScreenPopCRM { get; set; }

        public bool IsLicensedForScreenPopSalesForce { get; set; }

        public int TotalScreenPopAgentLicenses { get; set; }

        public new bool IsLicensedForHighAvailability 
        { 
            get 
            {
                return base.IsLicensedForHighAvailability;
            } 
            set
            {
                base.IsLicensedForHighAvailability = value;
            }
        }

        public bool IsLicensedForMCCTheWorks { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsLicensedForCallRecording
        {
            get
            {
                // True if any of the three call-recording flags below is set.
                return (this.IsLicensedForVerientCallRecording ||
                 this.IsLicensedForOasisCallRecording || 
                 this.IsLicensedForThirdPartyCallRecordingConnector);
            }
        }

        public bool IsLicensedForVerientCallRecording { get; set; }

        public bool IsLicensedForOasisCallRecording { get; set; }

        public bool IsLicensedForThirdPartyCallRecordingConnector { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsLicensedForAPIToolkitClient
        {
            // Derived from the client licence count; any positive TotalAPIClientLicenses means
            // licensed. IsLicensedForAPIToolkitServer follows the same rule with the server count.
            get { return (this.TotalAPIClientLicenses > 0); }
        }
        
        public int TotalAPIClientLicenses { get; set;  }

        public bool IsLicensedForEmployeePortal { get; set;  }
        public int TotalSalesForceAgents { get; set; }


        [System.Xml.Serialization.XmlIgnore]
        public bool IsLicensedForAPIToolkitServer
        {
            get { return (this.TotalAPIServerLicenses > 0); }
        }

        public int TotalAPIServerLicenses { get; set; }

        public bool IsLicensedForSMS { get; set; }

        /// <summary>
        /// Asks the licensing service for licence information with IncludeAllocationInformation
        /// set, so the response carries allocation data. It then replaces the cached allocation
        /// with the one from the returned licence. Calling it directly refreshes a cache that
        /// GetAllocation has already filled.
        /// </summary>
        public void RefreshAllocationInfo()
        {
            Configuration.EnterpriseServices.Management.Messages.GetLicenseInformationRequest getLicenseInformationRequest
                = new Configuration.EnterpriseServices.Management.Messages.GetLicenseInformationRequest();
            getLicenseInformationRequest.IncludeAllocationInformation = true;
            Configuration.EnterpriseServices.Management.Messages.GetLicenseInformationResponse getLicenseInformationResponse
                 = Configuration.EnterpriseServices.Client.ServiceFactory.Management.CreateLicensingService().GetLicenseInformation(
                    getLicenseInformationRequest);
            // Response errors are checked before License is read.
            getLicenseInformationResponse.CheckErrorsAndThrow();
            this.m_Allocation = getLicenseInformationResponse.License.GetAllocation();
        }

        public bool IsLicensedForCustomReport(int reportNumber)
        {
            // Returning early when there are no custom reports keeps the string tests below from
            // running on a null CustomReports.
            if (!this.IsLicensedForCustomReports)
            {
                return false;
            }
            // CustomReports is treated as a comma-separated list of report numbers. A number
            // matches if it starts the string, ends it, or sits between two commas. With "3,7,12",
            // 3 matches at the start, 7 matches as ",7," and 12 matches at the end.
            return ((this.CustomReports.StartsWith(reportNumber.ToString())) || 
                (this.CustomReports.Contains(string.Format(",{0},", reportNumber)) || (this.CustomReports.EndsWith(reportNumber.ToString()))));
        }

    }
}
