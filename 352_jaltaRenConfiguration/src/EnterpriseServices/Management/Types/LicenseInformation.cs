/*
 * Holds the license entitlements of an installation as a data-contract type that can be exchanged
 * with the licensing service, shown in a property grid and written out as a text summary. The
 * stored values are plain auto-properties covering company details, warranty, demo state and seat,
 * port and feature counts. Feature flags, totals and edition classifications are getter-only
 * properties that recompute from those stored values on every read, layered so that raw counts
 * feed starter-pack and seat flags, which in turn feed checks such as IsEnterpriseEdition.
 * Allocation data is loaded lazily: GetAllocation calls RefreshAllocationInfo on first use, which
 * queries the licensing service through ServiceFactory. WriteLicenseInfoTextFile dumps selected
 * stored and derived values into a sectioned text file, and Copy builds a separate instance
 * through a serialization round trip.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Management.Types
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using jaltaRen.Configuration.EnterpriseServices.Client;
    using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.Common.SerializationServices;

    #region Schema Information

    // Sets the XML type name and namespace used by XmlSerializer; these are literal strings, so
    // renaming the class leaves the XML name unchanged.
    [XmlType(Namespace = "http://www.vendor.example/es/2005/07/management/types/", TypeName = "LicenseInformation")]

    #endregion

    [System.Runtime.Serialization.DataContract]
    [System.Runtime.Serialization.KnownType(typeof(LicenseAllocation))]
    public class LicenseInformation
    {
        /// <summary>
        /// Fixed file name for the summary written by WriteLicenseInfoTextFile; each write replaces
        /// any existing file of this name.
        /// </summary>
        private const string cLicenseInfoTextFileName = @"CCMv5.txt";

        #region Company Information

        /// <summary>
        /// The leading tabs belong to the category name itself, and each group uses a different
        /// count. Under ordinal ordering a tab sorts before any letter, so groups with more tabs
        /// come first: General, with one more tab than Company Information, sorts ahead of it, and
        /// Other, with a single tab, sorts last.
        /// </summary>
        [Category("\t\t\t\t\t\t\t\t\t\t\t\t\tCompany Information")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string CompanyName { get; set; }

        [Category("\t\t\t\t\t\t\t\t\t\t\t\t\tCompany Information")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string CompanyAddress1 { get; set; }

        [Category("\t\t\t\t\t\t\t\t\t\t\t\t\tCompany Information")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string CompanyAddress2 { get; set; }

        [Category("\t\t\t\t\t\t\t\t\t\t\t\t\tCompany Information")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string CompanyAddress3 { get; set; }

        [Category("\t\t\t\t\t\t\t\t\t\t\t\t\tCompany Information")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string SiteKey { get; set; }

        /// <summary>
        /// Browsable(false) only hides a property from property-grid display; a hidden property
        /// marked DataMember is still serialized.
        /// </summary>
        [Browsable(false)]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public bool IsDeferredLicense { get; set; }

        #endregion

        #region General

        /// <summary>
        /// Written to the text summary under the label "Date ordered".
        /// </summary>
        [Category("\t\t\t\t\t\t\t\t\t\t\t\t\t\tGeneral")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public DateTime InstallationDate { get; set; }

        [Browsable(false)]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string UniqueInstallID { get; set; }

        [Browsable(false)]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public int SubscriptionExpiration { get; set; }

        /// <summary>
        /// Stored as received; nothing in this class derives it from SubscriptionExpiration.
        /// </summary>
        [Category("\t\tSubscription")]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public int SubscriptionDaysRemaining { get; set; }

        #endregion

        #region Warranty

        /// <summary>
        /// Whole days from local now to WarrantyExpiresDate; TimeSpan.Days truncates toward zero,
        /// so 30 hours left gives 1 and 20 hours left gives 0. This getter is not serialized and
        /// changes as the clock moves.
        /// </summary>
        [Browsable(false)]
        public int DaysRemainingBeforeWarrantyExpires
        {
            get
            {
                return (WarrantyExpiresDate - System.DateTime.Now).Days;
            }
        }

        [Browsable(false)]
        public bool IsWarrantyExpired
        {
            get
            {
                // Zero counts as expired, so a warranty with 20 hours left already reports
                // expired. An unset WarrantyExpiresDate (DateTime.MinValue) gives a large negative
                // count and is therefore also expired.
                return DaysRemainingBeforeWarrantyExpires <= 0;
            }
        }

        /// <summary>
        /// Input to the two warranty getters above; the text summary writes it as "Maintenance
        /// ends".
        /// </summary>
        [Category("\t\t\t\t\t\t\t\t\t\t\t\tWarranty")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public DateTime WarrantyExpiresDate { get; set; }

        #endregion

        #region Software Version

        [Browsable(false)]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public bool IsDemo { get; set; }

        /// <summary>
        /// Unlike the warranty values, the demo days and the demo-expired flag are stored as sent
        /// and are not recomputed from DemoExpiresDate here.
        /// </summary>
        [Browsable(false)]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public int DaysRemainingBeforeDemoExpires { get; set; }

        [Browsable(false)]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public DateTime DemoExpiresDate { get; set; }

        [Browsable(false)]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public bool IsDemoExpired { get; set; }

        [Category("\t\t\t\t\t\t\t\t\t\t\t\tWarranty")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public WarrantyType WarrantyType { get; set; }

        [Category("\t\t\t\t\t\t\t\t\t\t\t\t\t\tGeneral")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string SoftwareVersion { get; set; }

        [Browsable(false)]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string SoftwareInformationalVersion { get; set; }

        [Browsable(false)]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string ServicePackLevel { get; set; }

        [Browsable(false)]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string ProductVersion { get; set; }

        /// <summary>
        /// Gate for the edition classifications: IsMultimediaEnterprise, the IsBusinessReporter
        /// family, IsCallAccountingOnly and IsVoiceEnterpriseWithBusinessReporter are all false
        /// while this is false. The individual IsLicensedFor feature getters do not read it.
        /// </summary>
        [Browsable(false)]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public bool IsLicensed { get; set; }

        #endregion

        #region Contact Center Licensing

        /// <summary>
        /// A positive value is required for IsLicensedForElderixCC, and it is also returned by
        /// TotalCallAccountingMediaServerLicenses when business reporting or call accounting is
        /// licensed.
        /// </summary>
        [Category("\t\t\t\t\t\t\t\t\t\t\tContact Center Management")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public int TotalVoiceMediaServerLicenses { get; set; }

        [Category("\t\t\t\t\t\t\t\t\t\t\tContact Center Management")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 6)]
        public int TotalSIPMediaServerLicenses { get; set; }

        /// <summary>
        /// Excludes the business-reporter, call-accounting-only and enterprise-edition
        /// classifications, and adds a [Workgroup] line to the text summary.
        /// </summary>
        [Category("\t\t\t\t\t\t\t\t\t\t\tContact Center Management")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 5)]
        public bool IsWorkgroupEdition { get; set; }

        [Category("\t\t\t\t\t\t\t\t\t\t\tContact Center Management")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 5)]
        public bool IsHostedLicense { get; set; }

        /// <summary>
        /// Hidden from the grid but shown through TotalVoiceEmployeeLicenses; it also feeds
        /// TotalSalesForceAgents and, through TotalEmployeeLicenses, HasCCStarterPack.
        /// </summary>
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        [Browsable(false)]
        public int TotalCCPremiumEmployeeLicenses { get; set; }



        [Category("\t\t\t\t\t\t\t\t\t\t\tContact Center Management")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public int TotalCCPremiumSupervisorLicenses { get; set; }



        [Category("\t\t\t\t\t\t\t\t\t\t\tContact Center Management")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public int ConcurrentAgentLicenses { get; set; }







        /// <summary>
        /// Read-only alias of TotalCCPremiumEmployeeLicenses, shown in the grid but not serialized;
        /// a positive value makes IsLicensedForVoice true.
        /// </summary>
        [Category("\t\t\t\t\t\t\t\t\t\t\tContact Center Management")]
        public int TotalVoiceEmployeeLicenses
        {
            get
            {
                return TotalCCPremiumEmployeeLicenses;
            }
        }

        /// <summary>
        /// Read-only alias of TotalBEMultimediaContactCenterEmployeeLicenses; a positive value
        /// switches on IsLicensedForMCC and, through it, chat, email, SMS, open media and the four
        /// MCC media-server counts.
        /// </summary>
        [Category("\t\t\t\t\t\t\t\t\t\t\tContact Center Management")]
        public int TotalMccEmployeeLicenses
        {
            get
            {
                return TotalBEMultimediaContactCenterEmployeeLicenses;
            }
        }

        /// <summary>
        /// Either network flag turns on IsLicensedForZENVAFENResiliency; this flag alone also makes
        /// TotalIVRMediaServerLicenses report int.MaxValue whenever IVR is licensed.
        /// </summary>
        [Category("\t\t\t\t\t\t\t\t\t\tNetwork Licensing")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public bool IsLicensedForCCNetworkLicense { get; set; }

        [Category("\t\t\t\t\t\t\t\t\t\tNetwork Licensing")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public bool IsLicensedForCANetworkLicense { get; set; }

        #endregion

        #region IVR Licensing

        /// <summary>
        /// Display names differ from the underlying fields: "IVR" reads the premium IVR tier and
        /// "Messaging and Routing" reads the standard tier. Because premium takes precedence in
        /// IVRLicenseType, this is true whenever any premium ports exist.
        /// </summary>
        [Category("\t\t\t\t\t\t\tIVR Routing")]
        public bool HasLicenseForIVR
        {
            get
            {
                return HasPremiumIvrLicense;
            }
        }

        [Category("\t\t\t\t\t\t\tIVR Routing")]
        public int TotalIVRPortLicenses
        {
            get
            {
                return TotalIVRPremiumPorts;
            }
        }

        /// <summary>
        /// True only when standard ports exist and premium ports do not; with both present the
        /// license counts as premium and this is false.
        /// </summary>
        [Category("\t\t\t\t\t\t\tIVR Routing")]
        public bool HasLicenseForMessagingAndRouting
        {
            get
            {
                return HasStandardIvrLicense;
            }
        }

        [Category("\t\t\t\t\t\t\tIVR Routing")]
        public int TotalMessagingAndRoutingPortLicenses
        {
            get
            {
                return TotalIVRStandardPorts;
            }
        }

        /// <summary>
        /// Any positive count counts as exactly one standard starter pack in
        /// TotalIVRStandardStarterPacks.
        /// </summary>
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        [Browsable(false)]
        public int TotalIVRStandardPorts { get; set; }

        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        [Browsable(false)]
        public int TotalIVRPremiumPorts { get; set; }

        /// <summary>
        /// Stored directly, unlike the standard and premium starter packs, which are derived from
        /// their port counts. It counts toward IsLicensedForIVR but not toward HasIvrLicense.
        /// </summary>
        [Category("\t\t\t\t\t\t\tIVR Routing")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public int TotalIVRRedundantStarterPacks { get; set; }

        [Category("\t\t\t\t\t\t\tIVR Routing")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public int TotalIVRRedundantPorts { get; set; }

        [Category("\t\t\t\t\t\t\tIVR Routing")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 6)]
        public bool IsLicensedForTTS { get; set; }



        [Category("\t\t\t\t\t\t\tIVR Routing")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 6)]
        public bool IsLicensedForASR { get; set; }

        [Category("\t\t\t\t\t\t\tIVR Routing")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 6)]
        public bool IsLicensedForCodecG729 { get; set; }

        [Category("\t\t\t\t\t\t\tIVR Routing")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 6)]
        public bool IsLicensedForLyncCC { get; set; }
        #endregion

        #region Licensing Workforce Scheduling / Management Connector

        [Category("\t\t\t\t\t\tWorkforce Scheduling")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public bool IsLicensedForWorkforceManagementConnector { get; set; }

        /// <summary>
        /// A positive count switches on workforce scheduling, real-time schedule adherence,
        /// contact-centre scheduling and the employee portal.
        /// </summary>
        [Category("\t\t\t\t\t\tWorkforce Scheduling")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public int TotalWorkforceSchedulingEmployeeLicenses { get; set; }

        #endregion

        #region Licensing Call Accounting / Traffic Reporting

        /// <summary>
        /// Together with the call-accounting flag below, this selects among the business-reporter
        /// and call-accounting classifications and enables traffic reporting.
        /// </summary>
        [Category("\t\t\t\t\tCall Accounting")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public bool IsLicensedForBusinessReporter { get; set; }

        [Category("\t\t\t\t\tCall Accounting")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public bool IsLicensedForCallAccounting { get; set; }

        [Category("\t\t\t\t\tCall Accounting")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public int TotalCallAccountingExtensionLicenses { get; set; }

        /// <summary>
        /// Read-only alias that shows the screen-pop license count under the Call Accounting
        /// category; the text summary also writes that count as the client license total.
        /// </summary>
        [Category("\t\t\t\t\tCall Accounting")]
        public int TotalBusinessReporterClientLicenses
        {
            get
            {
                return TotalBEContactCenterScreenPopLicenses;
            }
        }

        #endregion

        #region Licensing SoftPhone

        [Category("\t\t\t\tSoftphone")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public int TotalCCSoftphoneLicenses { get; set; }

        #endregion

        #region Licensing Call Recording

        /// <summary>
        /// IsLicensedForCallRecording combines this flag and the next one only; the third-party
        /// connector flag is reported on its own.
        /// </summary>
        [Category("\t\t\tCall Recording")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public bool IsLicensedForCalvoniaCallRecording { get; set; }

        [Category("\t\t\tCall Recording")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public bool IsLicensedForVerintCallRecording { get; set; }

        [Category("\t\t\tCall Recording")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public bool IsLicensedForThirdPartyConnector { get; set; }
        #endregion

        #region Licensing Other

        [Category("\tOther")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public bool IsLicensedForCTIDeveloperTookitServer { get; set; }

        [Category("\tOther")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public bool IsLicensedForCRMConnector { get; set; }

        [Category("\tOther")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public bool IsLicensedForSalesForceConnector { get; set; }

        [Category("\tOther")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public bool IsLicensedForHighAvailability { get; set; }

        /// <summary>
        /// Order 7 places these two members after every Order 1, 5 and 6 member in the serialized
        /// XML.
        /// </summary>
        [Category("\tOther")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 7)]
        public int TotalPreviewDialerLicenses { get; set; }

        [Category("\tOther")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 7)]
        public int TotalWebCRMAgentLicenses { get; set; }

        /// <summary>
        /// Feeds screen pop, the CTI toolkit client, the business reporter client,
        /// TotalSalesForceAgents and the Business Reporter client count in the text summary.
        /// </summary>
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        [Browsable(false)]
        public int TotalBEContactCenterScreenPopLicenses { get; set; }

        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        [Browsable(false)]
        public int TotalBEMultimediaContactCenterEmployeeLicenses { get; set; }

        /// <summary>
        /// Any employee seat, voice or multimedia, counts as a starter pack. For example, 0 voice
        /// and 5 multimedia seats gives a total of 5 and true.
        /// </summary>
        [Browsable(false)]
        public bool HasCCStarterPack
        {
            get
            {
                return TotalEmployeeLicenses > 0;
            }
        }

        /// <summary>
        /// Multimedia seats on a licensed install; the base for IsMccOnly.
        /// </summary>
        [Browsable(false)]
        public bool IsMultimediaEnterprise
        {
            get
            {
                return IsLicensed && IsLicensedForMCC;
            }
        }

        [Browsable(false)]
        public bool IsMccOnly
        {
            get
            {
                // IsLicensedForElderixCC also counts multimedia seats, so an install with 5
                // multimedia seats and 1 voice media server license is not MCC-only, even with no
                // voice seats. An IVR setup made only of redundant packs does not count as an IVR
                // license here.
                return IsMultimediaEnterprise && !IsLicensedForElderixCC && !IsLicensedForSIPCC && !this.HasIvrLicense;
            }
        }

        [Browsable(false)]
        public bool IsBusinessReporter
        {
            get
            {
                // Requires no employee seats and no standard or premium IVR license.
                // IsBusinessReporterWithIvr differs only in the HasIvrLicense term, so at most one
                // of the two is true.
                return IsLicensed && IsLicensedForBusinessReporter && !IsWorkgroupEdition && !HasCCStarterPack && !HasIvrLicense;
            }
        }

        [Browsable(false)]
        public bool IsBusinessReporterWithIvr
        {
            get
            {
                return IsLicensed && IsLicensedForBusinessReporter && !IsWorkgroupEdition && !HasCCStarterPack && HasIvrLicense;
            }
        }

        [Browsable(false)]
        public bool IsBusinessReporterOnly
        {
            get
            {
                // This and IsBusinessReporterWithCallAccounting split IsBusinessReporter by the
                // call-accounting flag, so exactly one of them is true whenever IsBusinessReporter
                // is.
                return this.IsBusinessReporter && !IsLicensedForCallAccounting;
            }
        }

        [Browsable(false)]
        public bool IsBusinessReporterWithCallAccounting
        {
            get
            {
                return this.IsBusinessReporter && this.IsLicensedForCallAccounting;
            }
        }

        [Browsable(false)]
        public bool IsCallAccountingOnly
        {
            get
            {
                // Negates the business-reporter flag, so it never overlaps IsBusinessReporter; the
                // two are combined in IsBusinessReporterAndOrCallAccountingOnly.
                return IsLicensed && IsLicensedForCallAccounting && !IsLicensedForBusinessReporter && !IsWorkgroupEdition && !HasCCStarterPack && !HasIvrLicense;
            }
        }

        [Browsable(false)]
        public bool IsBusinessReporterAndOrCallAccountingOnly
        {
            get
            {
                return this.IsBusinessReporter || this.IsCallAccountingOnly;
            }
        }

        [Browsable(false)]
        public bool IsVoiceEnterpriseWithBusinessReporter
        {
            get
            {
                // Unlike the pure business-reporter profiles, this one needs employee seats; IVR
                // state is not considered.
                return IsLicensed && !IsWorkgroupEdition && HasCCStarterPack && IsLicensedForBusinessReporter;
            }
        }

        [Browsable(false)]
        public int TotalIVRStandardStarterPacks
        {
            get
            {
                // The count is capped at one pack: 30 standard ports gives 1 and 0 or fewer gives
                // 0.
                if (TotalIVRStandardPorts <= 0)
                {
                    return 0;
                }
                return 1;
            }
        }

        [Browsable(false)]
        public int TotalIVRPremiumStarterPacks
        {
            get
            {
                // Same one-pack cap for premium ports as the standard tier above.
                if (TotalIVRPremiumPorts <= 0)
                {
                    return 0;
                }
                return 1;
            }
        }

        /// <summary>
        /// Virtual, so an override also changes IsIvrOnly and TotalIVRMediaServerLicenses, which
        /// read it. Redundant starter packs alone are enough to make it true.
        /// </summary>
        [Browsable(false)]
        public virtual bool IsLicensedForIVR
        {
            get
            {
                return this.TotalIVRStandardStarterPacks > 0 || this.TotalIVRPremiumStarterPacks > 0 || this.TotalIVRRedundantStarterPacks > 0;
            }
        }

        [Browsable(false)]
        public virtual bool IsIvrOnly
        {
            get
            {
                // IVR of any kind with no employee seats and neither business-reporter nor
                // call-accounting-only profile. IsIvrOnly is itself virtual and is read by
                // IsEnterpriseEdition.
                return IsLicensedForIVR && !this.IsBusinessReporterAndOrCallAccountingOnly && TotalEmployeeLicenses == 0;
            }
        }

        [Browsable(false)]
        public bool IsLicensedForWorkforceScheduling
        {
            get
            {
                return TotalWorkforceSchedulingEmployeeLicenses > 0;
            }
        }

        [Browsable(false)]
        public bool IsLicensedForCallAccountingSubscriber
        {
            get
            {
                // Needs at least one of the two reporting flags and a positive extension count;
                // for example, call accounting licensed with 0 extensions gives false.
                return (IsLicensedForBusinessReporter || IsLicensedForCallAccounting) && TotalCallAccountingExtensionLicenses > 0;
            }
        }

        [Browsable(false)]
        public bool IsLicensedForTrafficReporting
        {
            get
            {
                return IsLicensedForBusinessReporter || IsLicensedForCallAccounting;
            }
        }

        [Browsable(false)]
        public bool IsLicensedForChat
        {
            get
            {
                // Chat, email, open media and SMS all share the single MCC seat condition; there
                // are no separate per-channel counts.
                return IsLicensedForMCC;
            }
        }

        [Browsable(false)]
        public bool IsLicensedForEmail
        {
            get
            {
                return IsLicensedForMCC;
            }
        }

        [Browsable(false)]
        public bool IsLicensedForOpenMedia
        {
            get
            {
                return IsLicensedForMCC;
            }
        }

        [Browsable(false)]
        public bool IsLicensedForInteractiveContactCentre
        {
            get
            {
                // Interactive contact centre, visual queue, flexible reporting and chat
                // integration all reduce to HasCCStarterPack.
                return HasCCStarterPack;
            }
        }

        [Browsable(false)]
        public bool IsLicensedForVoice
        {
            get
            {
                // Counts voice seats only; multimedia seats do not make voice licensed.
                return TotalVoiceEmployeeLicenses > 0;
            }
        }

        [Browsable(false)]
        public bool IsLicensedForRealTimeScheduleAherence
        {
            get
            {
                return this.IsLicensedForWorkforceScheduling;
            }
        }

        [Browsable(false)]
        public bool IsLicensedForContactCentreScheduling
        {
            get
            {
                return this.IsLicensedForWorkforceScheduling;
            }

        }
        [Browsable(false)]
        public bool IsLicensedForVisualQueue
        {
            get
            {
                return HasCCStarterPack;
            }
        }

        [Browsable(false)]
        public bool IsEnterpriseEdition
        {
            get
            {
                // Given HasCCStarterPack, the business-reporter, call-accounting-only and IVR-only
                // profiles each require zero employee seats, so the result turns on
                // IsWorkgroupEdition and IsMccOnly. For example, 10 voice seats on a non-workgroup
                // install gives true.
                return HasCCStarterPack && !IsWorkgroupEdition && !IsBusinessReporterAndOrCallAccountingOnly && !IsIvrOnly && !IsMccOnly;
            }
        }

        [Browsable(false)]
        public bool IsLicensedForContactCentrePhoneset
        {
            get
            {
                // Phoneset access is granted either to the pure reporting profiles or to any
                // install with employee seats.
                return IsBusinessReporterAndOrCallAccountingOnly || HasCCStarterPack;
            }
        }

        [Browsable(false)]
        public bool IsLicensedForContactCentreSoftphone
        {
            get
            {
                return TotalCCSoftphoneLicenses > 0;
            }
        }

        [Browsable(false)]
        public bool IsLicensedForFlexibleReporting
        {
            get
            {
                return HasCCStarterPack;
            }
        }

        [Browsable(false)]
        public bool IsLicensedForChatIntegration
        {
            get
            {
                return HasCCStarterPack;
            }
        }

        [Browsable(false)]
        public bool IsLicensedForResiliency
        {
            get
            {
                // True for the resilient call-accounting case or whenever either network license
                // flag is set.
                return IsLicensedForResilientCallAccountingReporting || this.IsLicensedForZENVAFENResiliency;
            }
        }

        [Browsable(false)]
        public bool IsLicensedForResilientCallAccountingReporting
        {
            get
            {
                // Needs a network license of either kind and at least one of the two reporting
                // products.
                return (IsLicensedForCCNetworkLicense || IsLicensedForCANetworkLicense) && (IsLicensedForBusinessReporter || IsLicensedForCallAccounting);
            }
        }

        [Browsable(false)]
        public bool IsLicensedForZENVAFENResiliency
        {
            get
            {
                return IsLicensedForCCNetworkLicense || IsLicensedForCANetworkLicense;
            }
        }

        [Browsable(false)]
        public bool IsLicensedForAcd
        {
            get
            {
                // ACD needs voice seats and none of the reporting-only profiles.
                return IsLicensedForVoice && !IsBusinessReporterAndOrCallAccountingOnly && !IsBusinessReporterOnly && !IsBusinessReporterWithCallAccounting && !IsCallAccountingOnly;
            }
        }

        [Browsable(false)]
        public int TotalEmployeeLicenses
        {
            get
            {
                // Voice plus multimedia seats; this sum drives HasCCStarterPack, IsIvrOnly, screen
                // pop and the CTI toolkit client. For example, 8 voice and 2 multimedia seats
                // gives 10.
                return (TotalVoiceEmployeeLicenses + TotalMccEmployeeLicenses);
            }
        }

        [Browsable(false)]
        public int TotalCallAccountingMediaServerLicenses
        {
            get
            {
                // No media-server allowance for call accounting unless one of the two reporting
                // products is licensed; otherwise the voice media server count is reused as it
                // stands.
                if (IsLicensedForBusinessReporter == false && IsLicensedForCallAccounting == false)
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
                int numberOfIvrServers = 0;
                if (IsLicensedForIVR)
                {
                    if (IsLicensedForCCNetworkLicense)
                    {
                        // With a CC network license the count is int.MaxValue, so any server count
                        // compared against it falls within it.
                        numberOfIvrServers = int.MaxValue;
                    }
                    else
                    {
                        // One per tier that has any allowance: 12 standard ports, 0 premium ports
                        // and 1 redundant pack gives 1 + 0 + 1 = 2 servers.
                        numberOfIvrServers = TotalIVRStandardStarterPacks + TotalIVRPremiumStarterPacks + TotalIVRRedundantStarterPacks;
                    }
                }
                return numberOfIvrServers;
            }
        }

        [Browsable(false)]
        public int TotalMccMediaServerLicenses
        {
            get
            {
                // Each of the four channel counts is 0 or 1 depending on IsLicensedForMCC, so the
                // total is 0 or 4.
                return TotalMCCChatMediaServerLicenses + TotalMCCEmailMediaServerLicenses + TotalMCCSMSMediaServerLicenses + TotalMCCOpenMediaMediaServerLicenses;
            }
        }

        [Browsable(false)]
        public int TotalMCCOpenMediaMediaServerLicenses
        {
            get
            {
                if (IsLicensedForMCC == false)
                {
                    return 0;
                }
                return 1;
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
                return 1;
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
                return 1;
            }
        }

        [Browsable(false)]
        public int TotalMCCSMSMediaServerLicenses
        {
            get
            {
                if (IsLicensedForMCC == false)
                {
                    return 0;
                }
                return 1;
            }
        }

        [Browsable(false)]
        public int TotalIVRPorts
        {
            get
            {
                // Counts every port including redundant ones; TotalIVRConcurrentCalls returns the
                // same value.
                return (TotalIVRPortsExcludingRedundant + TotalIVRRedundantPorts);
            }
        }

        [Browsable(false)]
        public int TotalIVRPortsExcludingRedundant
        {
            get
            {
                return (TotalIVRStandardPorts + TotalIVRPremiumPorts);
            }
        }

        [Browsable(false)]
        public int TotalIVRServers
        {
            get
            {
                // Sums the same three pack counts as TotalIVRMediaServerLicenses, but without the
                // network-license override.
                return (TotalIVRPremiumStarterPacks + TotalIVRRedundantStarterPacks + TotalIVRStandardStarterPacks);
            }
        }

        [Browsable(false)]
        public int TotalIVRPortsAllowedToBeInUse
        {
            get
            {
                // Only a fifth of the redundant ports count as usable. Convert.ToInt32 rounds to
                // the nearest integer, with halves going to the even one: 7 redundant ports gives
                // 1.4, which rounds to 1, and 8 gives 1.6, which rounds to 2. For example, 10
                // standard, 0 premium and 8 redundant ports gives 12.
                return (TotalIVRStandardPorts + TotalIVRPremiumPorts + Convert.ToInt32(TotalIVRRedundantPorts * 0.2));
            }
        }

        [Browsable(false)]
        public int TotalIVRConcurrentCalls
        {
            get
            {
                return TotalIVRPorts;
            }
        }

        /// <summary>
        /// Premium is checked first, so an install with both standard and premium ports reports
        /// Premium. Redundant packs are not considered, so a redundant-only setup reports None.
        /// </summary>
        [Browsable(false)]
        private EnterpriseVWMLicense IVRLicenseType
        {
            get
            {
                if (TotalIVRPremiumStarterPacks > 0)
                {
                    return EnterpriseVWMLicense.Premium;
                }
                if (TotalIVRStandardStarterPacks > 0)
                {
                    return EnterpriseVWMLicense.Standard;
                }
                return EnterpriseVWMLicense.None;
            }
        }

        [Browsable(false)]
        public bool HasIvrLicense
        {
            get
            {
                // False when only redundant IVR packs exist, even though IsLicensedForIVR is true
                // in that case.
                return IVRLicenseType != EnterpriseVWMLicense.None;
            }
        }

        [Browsable(false)]
        public bool HasPremiumIvrLicense
        {
            get
            {
                return IVRLicenseType == EnterpriseVWMLicense.Premium;
            }
        }

        [Browsable(false)]
        public bool HasStandardIvrLicense
        {
            get
            {
                return IVRLicenseType == EnterpriseVWMLicense.Standard;
            }
        }

        [Browsable(false)]
        public int TotalSalesForceAgents
        {
            get
            {
                // Adds premium employee seats and screen-pop licenses; multimedia seats are not
                // included.
                return TotalCCPremiumEmployeeLicenses + TotalBEContactCenterScreenPopLicenses;
            }
        }

        [Browsable(false)]
        public bool IsLicensedForScreenPop
        {
            get
            {
                // Uses the same formula as IsLicensedForCTIToolkitClient, so the two flags are
                // always equal.
                return (TotalBEContactCenterScreenPopLicenses + TotalEmployeeLicenses) > 0;
            }
        }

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
                // The single source for every MCC-related flag and media-server count in this
                // class.
                return TotalMccEmployeeLicenses > 0;
            }
        }

        [Browsable(false)]
        public bool IsLicensedForCallRecording
        {
            get
            {
                return IsLicensedForCalvoniaCallRecording || IsLicensedForVerintCallRecording;
            }
        }

        [Browsable(false)]
        public bool IsLicensedForCTIToolkitClient
        {
            get
            {
                return (TotalBEContactCenterScreenPopLicenses + TotalEmployeeLicenses) > 0;
            }
        }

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
            get
            {
                return IsLicensedForMCC;
            }
        }

        #endregion

        #region Workgroup, Branch, Site Licensing

        [Browsable(false)]
        public bool IsLicensedForElderixCC
        {
            get
            {
                // Needs a voice media server license plus any employee seat, extension license or
                // premium IVR port. TotalIVRPortLicenses reads premium ports only, so standard
                // ports alone do not qualify: 1 server and 4 standard ports gives false, while 1
                // server and 4 premium ports gives true.
                return TotalVoiceMediaServerLicenses > 0 && (TotalEmployeeLicenses > 0 || TotalCallAccountingExtensionLicenses > 0 || TotalIVRPortLicenses > 0);
            }
        }

        [Browsable(false)]
        public bool IsLicensedForSIPCC
        {
            get
            {
                return TotalSIPMediaServerLicenses > 0;
            }
        }

        [Browsable(false)]
        public bool IsLicensedForBusinessReporterClient
        {
            get
            {
                return TotalBEContactCenterScreenPopLicenses > 0;
            }
        }

        #endregion

        #region Custom Reports and ProServe

        /// <summary>
        /// Comma-separated report numbers, read by IsLicensedForCustomReport; the constructor sets
        /// it to empty.
        /// </summary>
        [Category("\tOther")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string CustomReports { get; set; }

        [Browsable(false)]
        public bool IsLicensedForCustomReports
        {
            get
            {
                // Null and empty both mean no custom reports.
                return string.IsNullOrEmpty(CustomReports) == false;
            }
        }

        /// <summary>
        /// Returns false straight away when no list is stored, so the string checks below never run
        /// on null.
        /// </summary>
        public bool IsLicensedForCustomReport(int reportNumber)
        {
            if (IsLicensedForCustomReports == false)
            {
                return false;
            }

            // Matches the number as a whole entry: either the only entry, the first, a middle one
            // between commas, or the last. For "3,12,7", 12 matches through ",12," and 1 does not
            // match. Matching is exact text, so an entry stored as " 12", with a space, does not
            // match 12.
            string number = reportNumber.ToString();
            return CustomReports == number
                   || CustomReports.StartsWith(number + ",")
                   || CustomReports.Contains(string.Format(",{0},", reportNumber))
                   || CustomReports.EndsWith("," + number);
        }

        #endregion

        #region Professional Services

        [Browsable(false)]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public bool IsProfessionalServicesWorkInstalled { get; set; }

        /// <summary>
        /// The constructor starts this as an empty list; a deserialized instance holds whatever
        /// list was serialized.
        /// </summary>
        [Browsable(false)]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public List<ProfessionalServicesExtension> InstalledProfessionalServicesExtensions { get; set; }

        [Category("\tOther")]
        [EmbeddedInLicenseFile]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string ProServeExtensions { get; set; }

        #endregion

        /// <summary>
        /// The data-contract serializer does not run constructors, so these defaults apply only to
        /// instances built with new. Deserialized copies keep whatever values were serialized.
        /// </summary>
        public LicenseInformation()
        {
            #region ProServe and Custom Reports
            CustomReports = string.Empty;
            ProServeExtensions = string.Empty;

            InstalledProfessionalServicesExtensions = new List<ProfessionalServicesExtension>();
            #endregion
        }

        #region License Allocations
        /// <summary>
        /// Private, but serialized under Order 2, so the allocation travels with the object through
        /// the service and through Copy; null means not yet loaded.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 2)]
        LicenseAllocation mAllocation;
        #endregion

        /// <summary>
        /// Loads lazily on the first call. After that the stored allocation is reused until
        /// SetAllocation or RefreshAllocationInfo replaces it.
        /// </summary>
        public LicenseAllocation GetAllocation()
        {
            // Not loaded yet, so refresh Allocation information from service
            if (mAllocation == null)
            {
                RefreshAllocationInfo();
            }

            // Rebinds the allocation to this instance on every call, because an allocation set
            // from outside or taken from a service response can belong to a different
            // LicenseInformation object.
            mAllocation.SetLicense(this);

            return mAllocation;
        }

        /// <summary>
        /// Accepts null, which makes the next GetAllocation call fetch from the service again.
        /// </summary>
        public void SetAllocation(LicenseAllocation aValue)
        {
            mAllocation = aValue;
        }

        public void RefreshAllocationInfo()
        {
            // Requests a full license with allocation data, but only the allocation is taken from
            // the response; this object's other properties are left as they are.
            GetLicenseInformationResponse response = ServiceFactory.Management.CreateLicensingService().GetLicenseInformation(new GetLicenseInformationRequest() { IncludeAllocationInformation = true });
            // Service errors are thrown before response.License is read, and mAllocation then
            // keeps its previous value.
            response.CheckErrorsAndThrow();

            // Falls back to a new allocation built around this instance when the service returns
            // none, so mAllocation is non-null after a successful call.
            SetAllocation(response.License.mAllocation ?? new LicenseAllocation(this));
        }

        /// <summary>
        /// Static, so any instance can be written out. Failures while writing are logged and not
        /// rethrown, and callers receive no signal that the file is missing.
        /// </summary>
        public static void WriteLicenseInfoTextFile(LicenseInformation licenseInfo, string aDirectoryPath)
        {
            // GetDirectoryName drops the last path segment, so the file goes into the parent of
            // the given path: a file path such as dir\license.dat places it in dir. This line runs
            // outside the try, so a path with no directory part throws to the caller instead of
            // being logged.
            string fullPathToTextLicenseFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(aDirectoryPath), cLicenseInfoTextFileName);
            try
            {
                // append is false, so an existing file is overwritten rather than extended.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fullPathToTextLicenseFile, false))
                {
                    sw.WriteLine("[CORE ACCOUNT INFORMATION]");
                    sw.WriteLine("");

                    sw.WriteLine("Version= {0}", licenseInfo.SoftwareVersion);
                    sw.WriteLine("Site Key= {0}", licenseInfo.SiteKey);
                    sw.WriteLine("Is Registered = {0}", licenseInfo.IsLicensed);
                    sw.WriteLine("Maintenance ends = {0}", licenseInfo.WarrantyExpiresDate);
                    sw.WriteLine("Maintenance level = {0}", licenseInfo.WarrantyType);
                    sw.WriteLine("Company Name= {0}", licenseInfo.CompanyName);
                    sw.WriteLine("Address= {0}", licenseInfo.CompanyAddress1);
                    sw.WriteLine("Address2= {0}", licenseInfo.CompanyAddress2);
                    sw.WriteLine("Address3= {0}", licenseInfo.CompanyAddress3);
                    sw.WriteLine("Date ordered= {0}", licenseInfo.InstallationDate);
                    sw.WriteLine("");
                    sw.WriteLine("[Contact Center Licensing]");
                    if (licenseInfo.IsWorkgroupEdition)
                    {
                        sw.WriteLine("[Workgroup]");
                    }
                    sw.WriteLine("");
                    // Advanced supervisors are written as the literal word Unlimited; no property
                    // supplies a count for them.
                    sw.WriteLine("Advanced Supervisors = Unlimited");
                    sw.WriteLine("System Administrators = {0}", licenseInfo.TotalCCPremiumSupervisorLicenses);
                    sw.WriteLine("Concurrent Voice Agents = {0}", licenseInfo.TotalVoiceEmployeeLicenses);
                    sw.WriteLine("Concurrent Multimedia Agents = {0}", licenseInfo.TotalMccEmployeeLicenses);
                    sw.WriteLine("Network License = {0}", licenseInfo.IsLicensedForCCNetworkLicense);

                    sw.WriteLine("");
                    sw.WriteLine("[IVR Licensing]");
                    sw.WriteLine("");
                    // These come from the tier getters, so with both port types present this line
                    // prints False and the IVR line prints True.
                    sw.WriteLine("Messaging & Routing = {0}", licenseInfo.HasStandardIvrLicense);
                    sw.WriteLine("Messaging & Routing ports = {0}", licenseInfo.TotalIVRStandardPorts);
                    sw.WriteLine("IVR = {0}", licenseInfo.HasPremiumIvrLicense);
                    sw.WriteLine("IVR ports = {0}", licenseInfo.TotalIVRPremiumPorts);
                    sw.WriteLine("Redundant IVR Licenses = {0}", licenseInfo.TotalIVRRedundantStarterPacks);
                    sw.WriteLine("Redundant IVR ports = {0}", licenseInfo.TotalIVRRedundantPorts);
                    sw.WriteLine("TTS License = {0}", licenseInfo.IsLicensedForTTS);
                    sw.WriteLine("ASR License = {0}", licenseInfo.IsLicensedForASR);
                    sw.WriteLine("Codec G729 License = {0}", licenseInfo.IsLicensedForCodecG729);

                    sw.WriteLine("");
                    sw.WriteLine("[Workforce Management Licensing]");
                    sw.WriteLine("");
                    sw.WriteLine("Workforce Management Connector = {0}", licenseInfo.IsLicensedForWorkforceManagementConnector);
                    sw.WriteLine("Workforce Agents = {0}", licenseInfo.TotalWorkforceSchedulingEmployeeLicenses);

                    sw.WriteLine("");
                    sw.WriteLine("[Business Reporter Licensing]");
                    sw.WriteLine("");
                    sw.WriteLine("Business Reporter License = {0}", licenseInfo.IsLicensedForBusinessReporter);
                    sw.WriteLine("Call Accounting License = {0}", licenseInfo.IsLicensedForCallAccounting);
                    sw.WriteLine("Extension Licenses = {0}", licenseInfo.TotalCallAccountingExtensionLicenses);
                    sw.WriteLine("Business Reporter Client Licenses = {0}", licenseInfo.TotalBEContactCenterScreenPopLicenses);
                    sw.WriteLine("Network License = {0}", licenseInfo.IsLicensedForCANetworkLicense);

                    sw.WriteLine("");
                    sw.WriteLine("[Contact Center Add On Products]");
                    sw.WriteLine("");
                    sw.WriteLine("Traffic Enabled = {0}", licenseInfo.IsLicensedForTrafficReporting);
                    sw.WriteLine("Contact Center SoftPhone Licenses = {0}", licenseInfo.TotalCCSoftphoneLicenses);
                    sw.WriteLine("CTI Toolkit Server = {0}", licenseInfo.IsLicensedForCTIDeveloperTookitServer);
                    sw.WriteLine("SalesForce Integration = {0}", licenseInfo.IsLicensedForSalesForceConnector);
                    sw.WriteLine("MS CRM Connector = {0}", licenseInfo.IsLicensedForCRMConnector);
                    sw.WriteLine("Verint Call Recording = {0}", licenseInfo.IsLicensedForVerintCallRecording);
                    sw.WriteLine("Calvonia Call Recording = {0}", licenseInfo.IsLicensedForCalvoniaCallRecording);
                    sw.WriteLine("Third Party Call Recording = {0}", licenseInfo.IsLicensedForThirdPartyConnector);

                    sw.WriteLine("High Availability = {0}", licenseInfo.IsLicensedForHighAvailability);
                    sw.WriteLine("Preview Dialer Licenses = {0}", licenseInfo.TotalPreviewDialerLicenses);
                    sw.WriteLine("Web CRM Agent Licenses = {0}", licenseInfo.TotalWebCRMAgentLicenses);

                    sw.WriteLine("");
                    sw.WriteLine("[Misc. Items]");
                    sw.WriteLine("");
                    sw.WriteLine("ProServe Extensions = {0}", licenseInfo.ProServeExtensions);
                    sw.WriteLine("Custom Reports = {0}", licenseInfo.CustomReports);
                    // Dates and booleans are formatted with default ToString under the current
                    // culture.
                    sw.WriteLine("Demo expires = {0}", licenseInfo.DemoExpiresDate);
                    sw.WriteLine("Demo days = {0}", licenseInfo.DaysRemainingBeforeDemoExpires);
                    sw.WriteLine("Demo = {0}", licenseInfo.IsDemo);

                    sw.Flush();
                    sw.Close();
                }

            }
            catch (Exception exc)
            {
                // Logs the target path and the full exception text, then returns normally.
                Logger.Log(Level.Error, string.Format("WriteLicenseInfoTextFile - Error writing license information to {0}:  {1}", fullPathToTextLicenseFile, exc));
            }
        }


        /// <summary>
        /// Builds an independent instance by serializing this one to data-contract XML and reading
        /// it back. Only members marked DataMember, including the private allocation field, are
        /// carried across; getter-only values are recomputed from them in the copy.
        /// </summary>
        public LicenseInformation Copy()
        {
            return Serializer.FromXmlToContractObject<LicenseInformation>(Serializer.ToDataContract(this));
        }
    }
}
