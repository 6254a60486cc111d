/*
 * Shared enums for the configuration objects: host-name kinds, a 64-bit set of role permission
 * flags, VWM destination kinds, service levels, media-server functions, stop bits, telephony
 * endpoint kinds and license extension kinds. Several are bound to a LocalizedEnumConverter.
 */
using System;
using System.ComponentModel;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Common;
using jaltaRen.Lookup;
using Csla;

namespace jaltaRen.Configuration.BusinessObjects
{
    public enum TCPNameTypes
    {
        IPAddress,
        DNSName,
    }

    /// <summary>
    /// Each role is one bit, so roles combine with | and are tested with &amp;. For example,
    /// AccessWebSite | AccessReporting is 0x6, and 0x6 &amp; ManageSecurity is 0. Bit 0x1 is
    /// unassigned. The base type is long because the top three values, from 0x80000000 upward, do
    /// not fit in an int.
    /// </summary>
    [Flags]
    public enum RoleBitPositions : long
    {
        AccessWebSite = 0x2,
        AccessReporting = 0x4,
        ManageYourSiteConfiguration = 0x8,
        ManageEnterpriseConfiguration = 0x10,
        ManageEnterpriseWideDevices = 0x20,
        ManageSecurity = 0x40,
        AccessSuperAdvisor = 0x80,
        AccessSuperAuditor = 0x100,
        ManageWallBoards = 0x200,
        AccessACDInspector = 0x400,
        AccessSMDRInspector = 0x800,
        /// <summary>
        /// These decimal literals are still single bits: 4096 is 0x1000 and 8192 is 0x2000, and the
        /// later ones up to 524288 are 0x80000.
        /// </summary>
        AccessACDLink = 4096,
        ManageContacts = 8192,
        AccessAgentAdvisor = 0x4000,
        CreateRealTimeMonitors = 0x8000,
        CreatePersonalRealTimeProfiles = 65536,
        MarkRealTimeProfilesGlobal = 131072,
        AccessRealTimeChat = 262144,
        ManageRealTimeInteractive = 524288,
        Manage6120People = 0x100000,
        Access6120CCS = 0x200000,
        Manage6120CCS = 0x400000,
        Access6125RTA = 0x800000,
        Manage6125RTA = 0x1000000,
        Manage6110Logins = 0x2000000,
        ManageLoggedInUserInRealTimeInteractive = 0x4000000,
        AccessCCC = 0x8000000,
        ManageForecasting = 0x10000000,
        ManageServerAlarms = 0x20000000,
        ConfigureServerAlarms = 0x40000000,
        ManageVWMDeviceConfiguration = 0x80000000L,
        ManageVWMCallflowPortDeviceConfiguration = 0x100000000,
        ManageVWMPromptConfiguration = 0x200000000
    }

    [Serializable]
    public enum VWMDestinationType
    {
        Agent,
        Extension,
        Queue,
        DN
    }

    public enum ServiceLevel
    {
        Unknown,

        IpDeviceOnly,

        Full,

        MultiDevice,

        Trusted
    }

    [TypeConverter(typeof(LocalizedEnumConverter<MediaServerFunction>))]
    public enum MediaServerFunction
    {
        /// <summary>
        /// default(MediaServerFunction) is AgentExtensionGateway (0), not Unknown, so a field that
        /// was never set does not read as Unknown.
        /// </summary>
        Unknown = -1,
        AgentExtensionGateway = 0,
        QueuingGateway = 1,
        EnterpriseNode = 2,
        Backend = 3,
        Agents = 4,
        PhoneSystem = 5,
    }

    public enum StopBits
    {
        /// <summary>
        /// StopBits1 is 0 and StopBits2 is 1, which do not match the numbers of
        /// System.IO.Ports.StopBits (One = 1, Two = 2).
        /// </summary>
        StopBits1, StopBits2
    }

    [TypeConverter(typeof(LocalizedEnumConverter<TelephonyEndPointType>))]
    public enum TelephonyEndPointType
    {
        DeskPhone,
        Softphone,
        Disabled = 2,
        PhoneSystem = 3,
    };

    public enum LicenseExtensionType
    {
        None,
        Costed,
        Resilient,
        NonCosted = 3,
    };
}
