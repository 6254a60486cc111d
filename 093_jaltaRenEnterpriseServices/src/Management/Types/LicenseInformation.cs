/*
 * Holds one installation's licensing entitlements and derives feature availability from them. Most
 * settable properties carry counts, flags and dates, and many carry a Category used for
 * property-grid grouping and an EmbeddedInLicenseFile marker. The read-only properties compute
 * feature flags and media-server counts from those values alone, mostly from the edition flag, the
 * starter pack type and the network-license flags. The Allocation property fetches allocation data
 * from the licensing service through RefreshAllocationInfo the first time it is read while empty.
 * WriteLicenseInfoTextFile writes a sectioned plain-text summary of one instance, and Copy builds
 * a new instance from an XML round trip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.Framework.Common.Logging;
using System.IO;
using System.Management;

using jaltaRen.EnterpriseServices.Management.Interfaces;
using jaltaRen.EnterpriseServices.Client;
using jaltaRen.EnterpriseServices.Management.Messages;



namespace jaltaRen.EnterpriseServices.Management.Types
{
    /// <summary>
    /// The XML namespace and type name here are what the XML serializer writes for this type, so
    /// renaming the class leaves the serialized form unchanged.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.example/es/2005/07/management/types/", TypeName = "LicenseInformation")]
    public class LicenseInformation
    {
        
        /// <summary>
        /// Fixed name of the text file written by WriteLicenseInfoTextFile. Each write replaces the
        /// previous file of this name in the target folder.
        /// </summary>
        private const string cLicenseInfoTextFileName = "CCMv5.txt";
        /// <summary>
        /// Backing field for Allocation. It is null until a value is assigned or the getter loads
        /// one from the licensing service.
        /// </summary>
        private LicenseAllocation mAllocation;

        /// <summary>
        /// Starts the two string lists as empty rather than null, so a new instance reports no
        /// custom reports and no extensions. The extension list starts as a real empty list that
        /// can be added to. The setters can still store null later.
        /// </summary>
        public LicenseInformation()
        {
            CustomReports = String.Empty;
            ProServeExtensions = String.Empty;
            InstalledProfessionalServicesExtensions = new List<ProfessionalServicesExtension>();
        }

        #region Company Information

        /// <summary>
        /// The stored properties carry EmbeddedInLicenseFile. None of the derived Browsable(false)
        /// properties carry it, and neither does SubscriptionDaysRemaining.
        /// </summary>
        [EmbeddedInLicenseFile]
        [Category("\t\t\t\t\t\t\t\t\t\t\t\t\tCompany Information")]
        public string CompanyName { get; set; }

        [EmbeddedInLicenseFile]
        [Category("\t\t\t\t\t\t\t\t\t\t\t\t\tCompany Information")]
        public string CompanyAddress1 { get; set; }

        [EmbeddedInLicenseFile]
        [Category("\t\t\t\t\t\t\t\t\t\t\t\t\tCompany Information")]
        public string CompanyAddress2 { get; set; }

        [EmbeddedInLicenseFile]
        [Category("\t\t\t\t\t\t\t\t\t\t\t\t\tCompany Information")]
        public string CompanyAddress3 { get; set; }

        [EmbeddedInLicenseFile]
        [Category("\t\t\t\t\t\t\t\t\t\t\t\t\tCompany Information")]
        public string SiteKey { get; set; }
        #endregion

        #region General

        [EmbeddedInLicenseFile]
        [Category("\t\t\t\t\t\t\t\t\t\t\t\t\t\tGeneral")]
        public bool IsBusinessEdition { get; set; }

        /// <summary>
        /// Hidden from the property grid and not marked as embedded. It is a plain stored flag that
        /// nothing else in this class reads.
        /// </summary>
        [Browsable(false)]
        public bool IsDeferredLicense { get; set; }

        [Category("\t\t\t\t\t\t\t\t\t\t\t\t\t\tGeneral")]
        [EmbeddedInLicenseFile]
        public DateTime InstallationDate { get; set; }

        [Browsable(false)]
        public string UniqueInstallID { get; set; }


        #endregion 

        #region Subscription
        
        [Browsable(false)]
        public int SubscriptionExpiration { get; set; }

        [Category("\t\tSubscription")]
        public int SubscriptionDaysRemaining { get; set; }

        #endregion

        #region Warranty

        /// <summary>
        /// TimeSpan.Days truncates toward zero and is recomputed from the local clock on every
        /// read. For example, an expiry 10 days and 3 hours away gives 10, and an expiry 12 hours
        /// in the past gives 0, not -1.
        /// </summary>
        [Browsable(false)]
        public int DaysRemainingBeforeWarrantyExpires 
        {
            get { return (WarrantyExpiresDate - DateTime.Now).Days; }
        }
        
        /// <summary>
        /// Uses &lt;= 0, so the warranty counts as expired for the whole last partial day before
        /// expiry as well as for any past date. An unset (default) date also counts as expired.
        /// </summary>
        [Browsable(false)]
        public bool IsWarrantyExpired
        {
            get { return DaysRemainingBeforeWarrantyExpires <= 0; }
        }


        [Category("\t\t\t\t\t\t\t\t\t\t\t\tWarranty")]
        [EmbeddedInLicenseFile]
        public DateTime WarrantyExpiresDate { get; set; }

        /// <summary>
        /// The demo fields are stored independently. Unlike the warranty values, nothing here
        /// derives the remaining days or the expired flag from DemoExpiresDate, so callers must set
        /// all of them consistently.
        /// </summary>
        [Browsable(false)]
        public bool IsDemo { get; set; }

        [Browsable(false)]
        public int DaysRemainingBeforeDemoExpires { get; set; }
       
        [Browsable(false)]
        public DateTime DemoExpiresDate { get; set; }

        [Browsable(false)]
        public bool IsDemoExpired { get; set; }

        [Category("\t\t\t\t\t\t\t\t\t\t\t\tWarranty")]
        [EmbeddedInLicenseFile]
        public WarrantyType WarrantyType { get; set; }
        #endregion

        #region Software Version

        [Category("\t\t\t\t\t\t\t\t\t\t\t\t\t\tGeneral")]
        [EmbeddedInLicenseFile]
        public string SoftwareVersion { get; set; }

        [Browsable(false)]
        public string SoftwareInformationalVersion { get; set; }

        [Browsable(false)]
        public string ServicePackLevel { get; set; }

        [Browsable(false)]
        public string ProductVersion { get; set; }

        /// <summary>
        /// Stored flag that gates IsMultimediaEnterprise and both call-accounting enterprise
        /// properties. It is written to the text file as "Is Registered".
        /// </summary>
        [Browsable(false)]
        public bool IsLicensed { get; set; }
        
        #endregion

        #region Contact Center Management

        /// <summary>
        /// When call accounting is licensed, this count is also reported as
        /// TotalCallAccountingMediaServerLicenses.
        /// </summary>
        [EmbeddedInLicenseFile]
        [Category("\t\t\t\t\t\t\t\t\t\t\tContact Center Management")]
        public int TotalVoiceMediaServerLicenses { get; set; }

        /// <summary>
        /// The starter pack type drives most derived flags. A value other than None enables the
        /// interactive, reporting and traffic features. Advanced or Premium adds visual queue,
        /// phoneset and resiliency. Premium alone enables MCC, chat, email, fax and SMS.
        /// </summary>
        [Category("\t\t\t\t\t\t\t\t\t\t\tContact Center Management")]
        [EmbeddedInLicenseFile]
        public CCStarterPackType CCStarterPackType{ get; set; }

        [EmbeddedInLicenseFile]
        [Category("\t\t\t\t\t\t\t\t\t\t\tContact Center Management")]
        public int TotalCCStandardEmployeeLicenses { get; set; }

        [EmbeddedInLicenseFile]
        [Category("\t\t\t\t\t\t\t\t\t\t\tContact Center Management")]
        public int TotalCCAdvancedEmployeeLicenses { get; set; }

        [Category("\t\t\t\t\t\t\t\t\t\t\tContact Center Management")]
        [EmbeddedInLicenseFile]
        public int TotalCCPremiumEmployeeLicenses { get; set; }

        [EmbeddedInLicenseFile]
        [Category("\t\t\t\t\t\t\t\t\t\t\tContact Center Management")]
        public int TotalCCPremiumSupervisorLicenses { get; set; }

        /// <summary>
        /// The contact-center network license switches the IVR, IQR and MCC media-server counts to
        /// int.MaxValue instead of a count. It also takes part in both resiliency checks.
        /// </summary>
        [EmbeddedInLicenseFile]
        [Category("\t\t\t\t\t\t\t\t\t\tNetwork Licensing")]
        public bool IsLicensedForCCNetworkLicense { get; set; }

        [Category("\t\t\t\t\t\t\t\t\t\tNetwork Licensing")]
        [EmbeddedInLicenseFile]
        public bool IsLicensedForCANetworkLicense { get; set; }

        [Category("\t\t\t\t\t\t\t\t\tIQ Routing")]
        [EmbeddedInLicenseFile]
        public int TotalRoutingStandardStarterPacks { get; set; }

        [Category("\t\t\t\t\t\t\t\t\tIQ Routing")]
        [EmbeddedInLicenseFile]
        public int TotalRoutingAdvancedStarterPacks { get; set; }

        [Category("\t\t\t\t\t\t\t\t\tIQ Routing")]
        [EmbeddedInLicenseFile]
        public int TotalRoutingPremiumStarterPacks { get; set; }

        [Category("\t\t\t\t\t\t\t\t\tIQ Routing")]
        [EmbeddedInLicenseFile]
        public int TotalRoutingStandardPorts { get; set; }

        [Category("\t\t\t\t\t\t\t\t\tIQ Routing")]
        [EmbeddedInLicenseFile]
        public int TotalRoutingAdvancedPorts { get; set; }

        [Category("\t\t\t\t\t\t\t\t\tIQ Routing")]
        [EmbeddedInLicenseFile]
        public int TotalRoutingPremiumPorts { get; set; }
        
        [Category("\t\t\t\t\t\t\tIVR Routing")]
        [EmbeddedInLicenseFile]
        public int TotalIVRStandardStarterPacks { get; set; }

        [EmbeddedInLicenseFile]        
        [Category("\t\t\t\t\t\t\tIVR Routing")]
        public int TotalIVRAdvancedStarterPacks { get; set; }

        [Category("\t\t\t\t\t\t\tIVR Routing")]
        [EmbeddedInLicenseFile]
        public int TotalIVRPremiumStarterPacks { get; set; }

        [Category("\t\t\t\t\t\t\tIVR Routing")]
        [EmbeddedInLicenseFile]
        public int TotalIVRRedundantStarterPacks { get; set; }

        [Category("\t\t\t\t\t\t\tIVR Routing")]
        [EmbeddedInLicenseFile]
        public int TotalIVRStandardPorts { get; set; }

        [Category("\t\t\t\t\t\t\tIVR Routing")]
        [EmbeddedInLicenseFile]
        public int TotalIVRAdvancedPorts { get; set; }

        [Category("\t\t\t\t\t\t\tIVR Routing")]
        [EmbeddedInLicenseFile]
        public int TotalIVRPremiumPorts { get; set; }

        [Category("\t\t\t\t\t\t\tIVR Routing")]
        [EmbeddedInLicenseFile]
        public int TotalIVRRedundantPorts { get; set; }

        [Category("\t\t\t\t\t\tWorkforce Scheduling")]
        [EmbeddedInLicenseFile]
        public bool IsLicensedForWorkforceManagementConnector { get; set; }

        [Category("\t\t\t\t\t\tWorkforce Scheduling")]
        [EmbeddedInLicenseFile]
        public int TotalWorkforceSchedulingEmployeeLicenses { get; set; }

        [Category("\t\t\t\t\tCall Accounting")]
        [EmbeddedInLicenseFile]
        public bool IsLicensedForCallAccounting { get; set; }

        [Category("\t\t\t\t\tCall Accounting")]
        [EmbeddedInLicenseFile]
        public int TotalCallAccountingExtensionLicenses { get; set; }

        [Category("\t\t\t\tSoftphone")]
        [EmbeddedInLicenseFile]
        public int TotalCCSoftphoneLicenses { get; set; }

        [Category("\t\t\tCall Recording")]
        [EmbeddedInLicenseFile]
        public bool IsLicensedForCalvoniaCallRecording { get; set; }

        [Category("\t\t\tCall Recording")]
        [EmbeddedInLicenseFile]
        public bool IsLicensedForVerintCallRecording { get; set; }

        [Category("\t\t\tCall Recording")]
        [EmbeddedInLicenseFile]
        public bool IsLicensedForThirdPartyConnector { get; set; }

        [Category("\tOther")]
        [EmbeddedInLicenseFile]
        public bool IsLicensedForCTIDeveloperTookitServer { get; set; }

        [Category("\tOther")]
        [EmbeddedInLicenseFile]
        public bool IsLicensedForCRMConnector { get; set; }

        [Category("\tOther")]
        [EmbeddedInLicenseFile]
        public bool IsLicensedForSalesForceConnector { get; set; }

        [Category("\tOther")]
        [EmbeddedInLicenseFile]
        public bool IsLicensedForHighAvailability { get; set; }

        #region Business Edition

        [Category("\tBusinessEdition")]
        [EmbeddedInLicenseFile]
        public int TotalBEReportingEmployeeLicenses { get; set; }

        [Category("\tBusinessEdition")]
        [EmbeddedInLicenseFile]
        public int TotalBEDesktopEmployeeLicenses { get; set; }

        [Category("\tBusinessEdition")]
        [EmbeddedInLicenseFile]
        public int TotalBESupervisorLicenses { get; set; }

        [Category("\tBusinessEdition")]
        [EmbeddedInLicenseFile]
        public int TotalBEContactCenterIntegratedClientLicenses { get; set; }

        [Category("\tBusinessEdition")]
        [EmbeddedInLicenseFile]
        public int TotalBEContactCenterScreenPopLicenses { get; set; }

        [Category("\tBusinessEdition")]
        [EmbeddedInLicenseFile]
        public bool IsLicensedForBEInteractiveContactCenter { get; set; }

        [Category("\tBusinessEdition")]
        [EmbeddedInLicenseFile]
        public bool IsLicensedForBEMultimediaContactCenter { get; set; }

        [Category("\tBusinessEdition")]
        [EmbeddedInLicenseFile]
        public int TotalBEMultimediaContactCenterEmployeeLicenses { get; set; }

        [Category("\tBusinessEdition")]
        [EmbeddedInLicenseFile]
        public bool IsLicensedForBEIQ { get; set; }

        [Category("\tBusinessEdition")]
        [EmbeddedInLicenseFile]
        public int TotalBEIQPorts { get; set; }

        #endregion

        /// <summary>
        /// True only for a licensed installation with the Premium starter pack. The edition flag is
        /// not checked here.
        /// </summary>
        [Browsable(false)]
        public bool IsMultimediaEnterprise
        {
            get { return IsLicensed && IsLicensedForMCC; }
        }

        [Browsable(false)]
        public bool IsOnlyCallAccountingEnterprise
        {
            // True for an Enterprise Edition installation whose only contact-center product is
            // call accounting: the starter pack is None and the call-accounting flag is set.
            get { return IsLicensed && IsBusinessEdition == false && this.CCStarterPackType == CCStarterPackType.None && IsLicensedForCallAccounting; }
        }

        [Browsable(false)]
        public bool IsCallAccountingWithVoiceEnterprise
        {
            // Same as the property above except that it requires a starter pack other than None.
            // For any instance at most one of the two can be true.
            get { return IsLicensed && IsBusinessEdition == false && this.CCStarterPackType != CCStarterPackType.None && IsLicensedForCallAccounting ; }
        }

        /// <summary>
        /// True when any IVR starter-pack count is positive; port counts are not considered.
        /// TotalIVRMediaServerLicenses goes through this virtual property, so an override also
        /// changes that count.
        /// </summary>
        [Browsable(false)]
        public virtual bool IsLicensedForIVR
        {
            get { return TotalIVRStandardStarterPacks > 0 || TotalIVRAdvancedStarterPacks > 0 || TotalIVRPremiumStarterPacks  > 0 || TotalIVRRedundantStarterPacks > 0; }
        }

        [Browsable(false)]
        public bool IsLicensedForWorkforceScheduling
        {
            get { return this.TotalWorkforceSchedulingEmployeeLicenses > 0; }
        }

        [Browsable(false)]
        public bool IsLicensedForCallAccountingSubscriber
        {
            get { return IsLicensedForCallAccounting && TotalCallAccountingExtensionLicenses > 0; }
        }

        /// <summary>
        /// Traffic reporting needs either a starter pack or call accounting, so a
        /// call-accounting-only installation still gets it.
        /// </summary>
        [Browsable(false)]
        public bool IsLicensedForTrafficReporting { get { return this.CCStarterPackType != CCStarterPackType.None || IsLicensedForCallAccounting; } }

        [Browsable(false)]
        public bool IsLicensedForChat { get { return this.CCStarterPackType == CCStarterPackType.Premium; } }
        [Browsable(false)]
        public bool IsLicensedForEmail { get { return this.CCStarterPackType == CCStarterPackType.Premium; } }
        [Browsable(false)]
        public bool IsLicensedForFax { get { return this.CCStarterPackType == CCStarterPackType.Premium; } }
        [Browsable(false)]
        public bool IsLicensedForInteractiveContactCentre { get { return this.CCStarterPackType != CCStarterPackType.None; } }
        /// <summary>
        /// Business Edition always counts as licensed for voice, whatever the starter pack type.
        /// </summary>
        [Browsable(false)]
        public bool IsLicensedForVoice { get { return this.CCStarterPackType != CCStarterPackType.None || IsBusinessEdition; } }
        /// <summary>
        /// Decided by IQ Routing starter packs only; a configuration with ports but no packs
        /// reports false. IsLicensedForIQR and TotalIQRMediaServerLicenses reuse this result.
        /// </summary>
        [Browsable(false)]
        public bool IsLicensedForIQueue { get { return TotalRoutingStandardStarterPacks > 0 || TotalRoutingAdvancedStarterPacks > 0 || TotalRoutingPremiumStarterPacks > 0; } }
        /// <summary>
        /// This property and the next one both just forward IsLicensedForWorkforceScheduling, so
        /// they always agree.
        /// </summary>
        [Browsable(false)]
        public bool IsLicensedForRealTimeScheduleAherence { get { return IsLicensedForWorkforceScheduling; } }
        [Browsable(false)]
        public bool IsLicensedForContactCentreScheduling { get { return IsLicensedForWorkforceScheduling; } }
        [Browsable(false)]
        public bool IsLicensedForVisualQueue { get { return this.CCStarterPackType == CCStarterPackType.Advanced || this.CCStarterPackType == CCStarterPackType.Premium; } }
        [Browsable(false)]
        public bool IsEnterpriseEdition { get { return !IsBusinessEdition; } }
        [Browsable(false)]
        public bool IsLicensedForIQR { get { return IsLicensedForIQueue; } }
        /// <summary>
        /// The rule depends on the edition. Enterprise Edition needs an Advanced or Premium starter
        /// pack, and Business Edition uses the stored BE interactive contact-center flag instead.
        /// </summary>
        [Browsable(false)]
        public bool IsLicensedForContactCentrePhoneset 
        { 
            get 
            {
                if (!IsBusinessEdition)
                {
                    return CCStarterPackType == CCStarterPackType.Advanced || CCStarterPackType == CCStarterPackType.Premium;
                }
                else
                {
                    return IsLicensedForBEInteractiveContactCenter;
                }
            }
        }
        [Browsable(false)]
        public bool IsLicensedForContactCentreSoftphone { get { return this.TotalCCSoftphoneLicenses > 0; } }
        [Browsable(false)]
        public bool IsLicensedForFlexibleReporting { get { return this.CCStarterPackType != CCStarterPackType.None; } }
        [Browsable(false)]
        public bool IsLicensedForChatIntegration { get { return this.CCStarterPackType != CCStarterPackType.None; } }
        /// <summary>
        /// True if either resiliency path below holds.
        /// </summary>
        [Browsable(false)]
        public bool IsLicensedForResiliency { get { return IsLicensedForResilientCallAccountingReporting || IsLicensedForZENVAFENResiliency; } }
        /// <summary>
        /// Either network license is enough, but only together with call accounting.
        /// </summary>
        [Browsable(false)]
        public bool IsLicensedForResilientCallAccountingReporting { get { return ( IsLicensedForCCNetworkLicense || IsLicensedForCANetworkLicense) && IsLicensedForCallAccounting; } }
        /// <summary>
        /// Needs the contact-center network license (the call-accounting network license does not
        /// count) together with an Advanced or Premium pack.
        /// </summary>
        [Browsable(false)]
        public bool IsLicensedForZENVAFENResiliency { get { return IsLicensedForCCNetworkLicense && (CCStarterPackType == CCStarterPackType.Advanced || CCStarterPackType == CCStarterPackType.Premium); } }
        /// <summary>
        /// Sums the three agent tiers; supervisor licenses are not included.
        /// </summary>
        [Browsable(false)]
        public int TotalVoiceEmployeeLicenses { get { return this.TotalCCStandardEmployeeLicenses + this.TotalCCAdvancedEmployeeLicenses + this.TotalCCPremiumEmployeeLicenses; } }
        /// <summary>
        /// Reports zero when call accounting is off, even if voice media-server licenses exist.
        /// Otherwise it reuses the voice media-server count unchanged.
        /// </summary>
        [Browsable(false)]
        public int TotalCallAccountingMediaServerLicenses
        {
            get
            {
                if(IsLicensedForCallAccounting == false)
                {
                    return 0;
                }
                
                return TotalVoiceMediaServerLicenses;
            }
        }
        [Browsable(false)]
        public int TotalIVRMediaServerLicenses
        {
            get
            {
                // Example: 2 standard packs and 1 premium pack with no network license give 3. The
                // same packs with the network license give int.MaxValue. With no packs at all the
                // result is 0.
                int result = 0;
                if (IsLicensedForIVR)
                {
                    if (IsLicensedForCCNetworkLicense)
                    {
                        result = int.MaxValue; //unlimited
                    }
                    else
                    {
                        result = TotalIVRStandardStarterPacks + TotalIVRAdvancedStarterPacks + TotalIVRPremiumStarterPacks + TotalIVRRedundantStarterPacks;
                    }
                }
                 
                return result;
            }
        }
        [Browsable(false)]
        public int TotalIQRMediaServerLicenses
        {
            get 
            {
                // Same shape as the IVR count, using the three routing starter-pack counts.
                // Routing ports never enter the result.
                int result = 0;
                if (IsLicensedForIQueue)
                {
                    if (IsLicensedForCCNetworkLicense)
                    {
                        result = int.MaxValue; //unlimited
                    }
                    else
                    {
                        result = TotalRoutingStandardStarterPacks + TotalRoutingAdvancedStarterPacks + TotalRoutingPremiumStarterPacks;
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// This property and the chat and email ones below share one rule: 0 without the Premium
        /// pack, exactly 1 with Premium but no network license, and int.MaxValue with both. No
        /// stored count feeds them.
        /// </summary>
        [Browsable(false)]
        public int TotalMCCFaxMediaServerLicenses
        {
            get 
            {
                if (IsLicensedForMCC == false)
                {
                    return 0;
                }
                else if (IsLicensedForCCNetworkLicense == false)
                {
                    return 1;
                }
                else
                {
                    return int.MaxValue; //unlimited
                }
            }
        }
        [Browsable(false)]
        public int TotalMCCChatMediaServerLicenses
        {
            get
            {
                if (IsLicensedForMCC == false)
                {
                    return 0;
                }
                else if (IsLicensedForCCNetworkLicense == false)
                {
                    return 1;
                }
                else
                {
                    return int.MaxValue; //unlimited
                }
            }
        }
        [Browsable(false)]
        public int TotalMCCEmailMediaServerLicenses
        {
            get
            {
                if (IsLicensedForMCC == false)
                {
                    return 0;
                }
                else if (IsLicensedForCCNetworkLicense == false)
                {
                    return 1;
                }
                else
                {
                    return int.MaxValue; //unlimited
                }
            }
        }
        /// <summary>
        /// Sums the three routing port tiers. These are the port counts written under the IQ
        /// Routing section of the text file.
        /// </summary>
        [Browsable(false)]
        public int TotalIQueuePorts { get { return this.TotalRoutingStandardPorts + this.TotalRoutingAdvancedPorts + this.TotalRoutingPremiumPorts; } }
        [Browsable(false)]
        public int TotalIVRPorts { get { return this.TotalIVRStandardPorts + this.TotalIVRAdvancedPorts + this.TotalIVRPremiumPorts + this.TotalIVRRedundantPorts; } }
        /// <summary>
        /// Equals the advanced plus premium agent count. It does not check
        /// IsLicensedForSalesForceConnector, so callers that need the connector must test that flag
        /// separately.
        /// </summary>
        [Browsable(false)]
        public int TotalSalesForceAgents { get { return TotalCCAdvancedAndPremiumEmployeeLicenses; } }
        /// <summary>
        /// Enterprise Edition allows screen pop when there is at least one advanced or premium
        /// agent license. Business Edition uses its own screen-pop license count instead.
        /// </summary>
        [Browsable(false)]
        public bool IsLicensedForScreenPop
        {
            get 
            {
                if (this.IsBusinessEdition == false)
                {
                    return TotalCCAdvancedAndPremiumEmployeeLicenses > 0;
                }
                else
                {
                    return TotalBEContactCenterScreenPopLicenses > 0;
                }
            }
        }

        /// <summary>
        /// Needs both screen pop (under the edition rule above) and the CRM connector flag.
        /// </summary>
        [Browsable(false)]
        public bool IsLicensedForScreenPopCRM
        {
            get
            {
                return IsLicensedForScreenPop && IsLicensedForCRMConnector;                
            }
        }

        [Browsable(false)]
        public bool IsLicensedForMCC
        {
            get
            {
                return this.CCStarterPackType == CCStarterPackType.Premium;
            }
        }

        /// <summary>
        /// Only the two vendor-specific recording flags count; IsLicensedForThirdPartyConnector
        /// does not make this true.
        /// </summary>
        [Browsable(false)]
        public bool IsLicensedForCallRecording
        { 
            get { return IsLicensedForCalvoniaCallRecording || IsLicensedForVerintCallRecording; }
        }

        [Browsable(false)]
        public int TotalCCAdvancedAndPremiumEmployeeLicenses 
        { 
            get 
            { 
                return this.TotalCCAdvancedEmployeeLicenses + this.TotalCCPremiumEmployeeLicenses;
            } 
        }

        /// <summary>
        /// Same edition split as IsLicensedForScreenPop. Business Edition uses the
        /// integrated-client license count instead of the screen-pop count.
        /// </summary>
        [Browsable(false)]
        public bool IsLicensedForCTIToolkitClient
        {
            get
            {
                if (this.IsBusinessEdition == false)
                {
                    return TotalCCAdvancedAndPremiumEmployeeLicenses > 0;
                }
                else
                {
                    return TotalBEContactCenterIntegratedClientLicenses > 0;
                }
            }
        }

        /// <summary>
        /// Same condition as IsLicensedForWorkforceScheduling.
        /// IsLicensedForWorkforceManagementConnector plays no part.
        /// </summary>
        [Browsable(false)]
        public bool IsLicensedForEmployeePortal
        {
            get
            { 
                return TotalWorkforceSchedulingEmployeeLicenses > 0;
            }
        }


        [Browsable(false)]
        public bool IsLicensedForSMS
        {
            get { return this.CCStarterPackType == CCStarterPackType.Premium; }
        }

        /// <summary>
        /// Holds report numbers as a comma-separated list with no spaces, such as "3,12,7". The
        /// constructor sets it to empty, meaning no custom reports.
        /// </summary>
        [Category("\tOther")]
        [EmbeddedInLicenseFile]
        public string CustomReports { get; set; }

        [Browsable(false)]
        public bool IsLicensedForCustomReports
        {
            get { return String.IsNullOrEmpty(this.CustomReports) == false; }
        }

        /// <summary>
        /// Matches whole entries only. With "3,12,7", asking for 12 matches ",12," and 7 matches
        /// the ",7" ending. Asking for 1 or 2 fails all four checks, so a number inside a longer
        /// one never matches. A list with spaces such as "3, 12" would not match 12.
        /// </summary>
        public bool IsLicensedForCustomReport(int reportNumber)
        {
            // Returns early on null or empty, so the string calls below never run against a null
            // list.
            if (IsLicensedForCustomReports== false)
            {
                return false;
            }
            return this.CustomReports == reportNumber.ToString()
                            || this.CustomReports.StartsWith(String.Format("{0},", reportNumber))
                            || this.CustomReports.Contains(String.Format(",{0},", reportNumber))
                            || this.CustomReports.EndsWith(String.Format(",{0}", reportNumber));
        }

        /// <summary>
        /// Stored separately from InstalledProfessionalServicesExtensions and ProServeExtensions;
        /// nothing here keeps the three in step.
        /// </summary>
        [Browsable(false)]
        public bool IsProfessionalServicesWorkInstalled { get; set; }

        [Browsable(false)]
        public List<ProfessionalServicesExtension> InstalledProfessionalServicesExtensions { get; set; }

        [Category("\tOther")]
        [EmbeddedInLicenseFile]
        public string ProServeExtensions { get; set; }

        #endregion
        
        /// <summary>
        /// Loads lazily: the first read with no value set triggers a licensing-service call through
        /// RefreshAllocationInfo. Every read, not just the first, hands this instance to the
        /// allocation through SetLicense before returning it. If the service response carries no
        /// allocation, the field stays null and the SetLicense call fails.
        /// </summary>
        [Browsable(false)]
        public LicenseAllocation Allocation 
        {
            get
            {
                if (mAllocation == null)
                {
                    RefreshAllocationInfo();
                }
                mAllocation.SetLicense(this);
                
                return mAllocation;
            }
            set
            {
                // Stores the value without calling SetLicense. The binding to this instance
                // happens on the next read through the getter.
                mAllocation = value;
            }
        }

        /// <summary>
        /// Requests license data with allocation included and keeps only its Allocation. Every
        /// other value in the response's license is discarded, so the stored properties of this
        /// instance are not refreshed. Calling it again makes a new service request and replaces
        /// the current allocation.
        /// </summary>
        public void RefreshAllocationInfo()
        {
            var response = ServiceFactory.Management.CreateLicensingService().GetLicenseInformation(new GetLicenseInformationRequest() { IncludeAllocationInformation = true });
            // The response check runs before its License is read, so a failed call stops here and
            // the current allocation stays as it was.
            response.CheckErrorsAndThrow();
            this.Allocation = response.License.Allocation;
        }

        #region LicenseInfo Text File for 3rd Party Support Services

        /// <summary>
        /// Path.GetDirectoryName keeps only the parent part of the given path. For example,
        /// "dir\sub" writes to "dir\CCMv5.txt", while "dir\sub\" writes to "dir\sub\CCMv5.txt". The
        /// path handling runs before the try block, so a null or malformed path throws to the
        /// caller instead of being logged.
        /// </summary>
        public static void WriteLicenseInfoTextFile(LicenseInformation licenseInfo, string aDirectoryPath)
        {
           
            string textFilePath = Path.Combine(Path.GetDirectoryName(aDirectoryPath), cLicenseInfoTextFileName);

            try
            {
                // The false argument truncates any existing file instead of appending to it.
                using (StreamWriter textWriter = new StreamWriter(textFilePath, false))
                {
                    textWriter.WriteLine("");
                    textWriter.WriteLine("[CORE ACCOUNT INFORMATION]");
                    textWriter.WriteLine("Version= {0}", licenseInfo.SoftwareVersion);
                    textWriter.WriteLine("Site Key= {0}", licenseInfo.SiteKey);
                    textWriter.WriteLine("Is Registered = {0}", licenseInfo.IsLicensed);
                    textWriter.WriteLine("Maintenance ends = {0}", licenseInfo.WarrantyExpiresDate);
                    textWriter.WriteLine("Maintenance level = {0}", licenseInfo.WarrantyType);
                    textWriter.WriteLine("Company Name= {0}", licenseInfo.CompanyName);
                    textWriter.WriteLine("Address= {0}", licenseInfo.CompanyAddress1);
                    textWriter.WriteLine("Address2= {0}", licenseInfo.CompanyAddress2);
                    textWriter.WriteLine("Address3= {0}", licenseInfo.CompanyAddress3);
                    textWriter.WriteLine("Date ordered= {0}", licenseInfo.InstallationDate);
                    textWriter.WriteLine("");
                    textWriter.WriteLine("[Contact Center Licensing]");
                    // Exactly one edition block is written, chosen by IsBusinessEdition. The
                    // call-accounting and add-on sections that follow are written for both
                    // editions.
                    if (licenseInfo.IsBusinessEdition == false)
                    {
                        textWriter.WriteLine("");
                        textWriter.WriteLine("[Enterprise Edition]");
                        textWriter.WriteLine("");
                        textWriter.WriteLine("Contact Center Starter Pack = {0}", licenseInfo.CCStarterPackType);
                        // This line is fixed text; no property holds an advanced-supervisor count.
                        textWriter.WriteLine("Contact Center Advanced Supervisors = Unlimited");
                        textWriter.WriteLine("Contact Center Premium Supervisors = {0}", licenseInfo.TotalCCPremiumSupervisorLicenses);
                        textWriter.WriteLine("Contact Center Standard Agents = {0}", licenseInfo.TotalCCStandardEmployeeLicenses);
                        textWriter.WriteLine("Contact Center Advanced Agents = {0}", licenseInfo.TotalCCAdvancedEmployeeLicenses);
                        textWriter.WriteLine("Contact Center Premium Agents = {0}", licenseInfo.TotalCCPremiumEmployeeLicenses);
                        textWriter.WriteLine("Contact Center Network License = {0}", licenseInfo.IsLicensedForCCNetworkLicense);
                        textWriter.WriteLine("");
                        textWriter.WriteLine("[IQ Routing Licensing]");
                        textWriter.WriteLine("");
                        textWriter.WriteLine("iQueue Standard Starter Packs = {0}", licenseInfo.TotalRoutingStandardStarterPacks);
                        textWriter.WriteLine("iQueue Standard Ports = {0}", licenseInfo.TotalRoutingStandardPorts);
                        textWriter.WriteLine("iQueue Advanced Starter Packs = {0}", licenseInfo.TotalRoutingAdvancedStarterPacks);
                        textWriter.WriteLine("iQueue Advanced Ports = {0}", licenseInfo.TotalRoutingAdvancedPorts);
                        textWriter.WriteLine("iQueue Premium Starter Packs = {0}", licenseInfo.TotalRoutingPremiumStarterPacks);
                        textWriter.WriteLine("iQueue Premium Ports = {0}", licenseInfo.TotalRoutingPremiumPorts);
                        textWriter.WriteLine("");
                        textWriter.WriteLine("[Workforce Management Licensing]");
                        textWriter.WriteLine("");
                        textWriter.WriteLine("Workforce Management Connector = {0}", licenseInfo.IsLicensedForWorkforceManagementConnector);
                        textWriter.WriteLine("Workforce Agents = {0}", licenseInfo.TotalWorkforceSchedulingEmployeeLicenses);
                    }
                    else
                    {
                        textWriter.WriteLine("");
                        textWriter.WriteLine("[Business Edtion (BE)]");
                        textWriter.WriteLine("");
                        textWriter.WriteLine("Contact Center Reporting Agents = {0}", licenseInfo.TotalBEReportingEmployeeLicenses);
                        textWriter.WriteLine("Contact Center Supervisors = {0}", licenseInfo.TotalBESupervisorLicenses);
                        textWriter.WriteLine("Contact Center Desktop Agents = {0}", licenseInfo.TotalBEDesktopEmployeeLicenses);
                        // This value comes from the starter pack type through
                        // IsLicensedForInteractiveContactCentre, not from
                        // IsLicensedForBEInteractiveContactCenter.
                        textWriter.WriteLine("Contact Center Interactive Contact Center Enabled = {0}", licenseInfo.IsLicensedForInteractiveContactCentre);
                        textWriter.WriteLine("Multimedia = {0}", licenseInfo.IsLicensedForBEMultimediaContactCenter);
                        textWriter.WriteLine("Multimedia Agents = {0}", licenseInfo.TotalBEMultimediaContactCenterEmployeeLicenses);
                        textWriter.WriteLine("IQ Business Edition = {0}", licenseInfo.IsLicensedForBEIQ);
                        textWriter.WriteLine("IQ Business Edition Ports = {0}", licenseInfo.TotalBEIQPorts);
                        textWriter.WriteLine("ScreenPop Licenses = {0}", licenseInfo.TotalBEContactCenterScreenPopLicenses);
                    }

                    // With call accounting licensed, the real counts go under one header. Without
                    // it, a different header is written with fixed zero and false values, so the
                    // file always contains call-accounting entries.
                    if (licenseInfo.IsLicensedForCallAccounting)
                    {
                        textWriter.WriteLine("");
                        textWriter.WriteLine("[Call Accounting Licensing]");
                        textWriter.WriteLine("");
                        textWriter.WriteLine("CA Extensions = {0}", licenseInfo.TotalCallAccountingExtensionLicenses);
                        textWriter.WriteLine("CA Network License = {0}", licenseInfo.IsLicensedForCANetworkLicense);
                        textWriter.WriteLine("");
                    }
                    else
                    {
                        textWriter.WriteLine("[CALL ACCOUNTING]");
                        textWriter.WriteLine("CA Extensions = 0");
                        textWriter.WriteLine("CA Network License = false");
                    }
                    // This section and the misc section are written for both editions. The values
                    // come from a mix of stored flags and the derived traffic-reporting flag.
                    textWriter.WriteLine("");
                    textWriter.WriteLine("[Contact Center Add On Products]");
                    textWriter.WriteLine("");
                    textWriter.WriteLine("Traffic Enabled= {0}", licenseInfo.IsLicensedForTrafficReporting);
                    textWriter.WriteLine("Contact Center SoftPhone Licenses = {0}", licenseInfo.TotalCCSoftphoneLicenses);
                    textWriter.WriteLine("CTI Toolkit Server = {0}", licenseInfo.IsLicensedForCTIDeveloperTookitServer);
                    textWriter.WriteLine("SalesForce Integration = {0}", licenseInfo.IsLicensedForSalesForceConnector);
                    textWriter.WriteLine("MS CRM Connector = {0}", licenseInfo.IsLicensedForCRMConnector);
                    textWriter.WriteLine("Verint Call Recording = {0}", licenseInfo.IsLicensedForVerintCallRecording);
                    textWriter.WriteLine("Calvonia Call Recording = {0}", licenseInfo.IsLicensedForCalvoniaCallRecording);
                    textWriter.WriteLine("Third Party Call Recording = {0}", licenseInfo.IsLicensedForThirdPartyConnector);
                    textWriter.WriteLine("High Availability = {0}", licenseInfo.IsLicensedForHighAvailability);                    
                    textWriter.WriteLine("");
                    textWriter.WriteLine("[Misc. Items]");
                    textWriter.WriteLine("");
                    textWriter.WriteLine("ProServe Extensions = {0}", licenseInfo.ProServeExtensions);
                    textWriter.WriteLine("Custom Reports = {0}", licenseInfo.CustomReports);
                    textWriter.WriteLine("Demo expires = {0}", licenseInfo.DemoExpiresDate);
                    textWriter.WriteLine("Demo days = {0}", licenseInfo.DaysRemainingBeforeDemoExpires);
                    textWriter.WriteLine("Demo = {0}", licenseInfo.IsDemo);

                    // The using block would also close the writer on the way out; the explicit
                    // Flush and Close finish the file before the block ends.
                    textWriter.Flush();
                    textWriter.Close();
                }
            }
            catch (Exception e)
            {
                // Any failure inside the try, including a null licenseInfo, is only logged with
                // the target path and exception text. The method returns normally, so callers
                // cannot tell whether the file was written.
                Logger.Log(Level.Error, string.Format("WriteLicenseInfoTextFile - Error writing license information to {0}:  {1}", textFilePath, e));
            }
        }

        #endregion

        #region Other Housekeeping

        /// <summary>
        /// Builds the new instance by serializing this one to XML and reading it back. What the
        /// copy holds is whatever that round trip carries, and the derived read-only properties are
        /// recomputed from the copied values.
        /// </summary>
        public LicenseInformation Copy()
        {
            return Serializer.FromXml<LicenseInformation>(Serializer.ToXml(this));
        }
        #endregion
    }
}
