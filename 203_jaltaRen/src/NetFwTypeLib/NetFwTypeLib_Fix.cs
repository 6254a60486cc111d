/*
 * Declares local COM interop views of the Windows Firewall type library, marked for type
 * equivalence so they stand in for the library's interfaces at runtime. The older path runs from
 * the manager's LocalPolicy to a policy whose CurrentProfile holds the on/off switch and the
 * authorized-programs list. The newer policy exposes per-profile switches and a rule collection.
 * Each Guid and DispId must match the type library's, since COM finds interfaces and members by
 * them.
 */
namespace NetFwTypeLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// One entry on the authorized-programs list: Name is its label, and ProcessImageFileName is
    /// the executable path that Remove uses as the key.
    /// </summary>
    [ComImport, Guid("B5E64FFA-C2C5-444E-A301-FB5E00018050"), TypeIdentifier]
    public interface INetFwAuthorizedApplication
    {
        string Name
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        string ProcessImageFileName
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        bool Enabled
        {
            [DispId(6)]
            get;
            [DispId(6)]
            [param: In]
            set;
        }
    }
    /// <summary>
    /// Add takes the entry object, while Remove takes only its executable path. Enumerating with
    /// foreach yields plain objects that must be cast to INetFwAuthorizedApplication.
    /// </summary>
    [
    ComImport,
    TypeIdentifier,
    Guid("644EFD52-CCF9-486C-97A2-39F352570B30")
    ]
    public interface INetFwAuthorizedApplications : System.Collections.IEnumerable
    {
        [DispId(2)]
        void Add([
             In,
             MarshalAs(UnmanagedType.Interface)
        ] NetFwTypeLib.INetFwAuthorizedApplication app);
        [DispId(3)]
        void Remove([
             In,
             MarshalAs(UnmanagedType.BStr)
        ] string imageFileName);
    }
    /// <summary>
    /// This is the entry point of the older API; LocalPolicy leads to INetFwPolicy and then on to
    /// the active profile.
    /// </summary>
    [
    ComImport,
    TypeIdentifier,
    Guid("F7898AF5-CAC4-4632-A2EC-DA06E5111AF2")
    ]
    public interface INetFwMgr
    {
        NetFwTypeLib.INetFwPolicy LocalPolicy
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    [
    ComImport,
    TypeIdentifier,
    Guid("D46D2478-9AC9-4008-9DC7-5563CE5536CC")
    ]
    public interface INetFwPolicy
    {
        /// <summary>
        /// Changes made through CurrentProfile apply to whichever profile is in force, not to a
        /// fixed one.
        /// </summary>
        NetFwTypeLib.INetFwProfile CurrentProfile
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    [
    ComImport,
    TypeIdentifier,
    Guid("98325047-C671-4174-8D81-DEFCD3F03186")
    ]
    public interface INetFwPolicy2
    {
        /// <summary>
        /// IndexerName keeps the COM name FirewallEnabled; from C# it reads as policy[profile], for
        /// example policy[NET_FW_PROFILE2_PUBLIC] = true.
        /// </summary>
        [IndexerName("FirewallEnabled")]
        bool this[
             [In]
        NetFwTypeLib.NET_FW_PROFILE_TYPE2_ profileType
         ]
        {
            [DispId(2)]
            get;
            [DispId(2)]
            [param: In]
            set;
        }

        /// <summary>
        /// Rules holds INetFwRule objects and is the newer counterpart of the authorized-programs
        /// list.
        /// </summary>
        NetFwTypeLib.INetFwRules Rules
        {
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    [
    ComImport,
    TypeIdentifier,
    Guid("174A0DDA-E9F9-449D-993B-21AB667CA456")
    ]
    public interface INetFwProfile
    {
        bool FirewallEnabled
        {
            [DispId(2)]
            get;
            [DispId(2)]
            [param: In]
            set;
        }

        NetFwTypeLib.INetFwAuthorizedApplications AuthorizedApplications
        {
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    [
    ComImport,
    TypeIdentifier,
    Guid("AF230D27-BABA-4E42-ACED-F524F22CFCE2")
    ]
    public interface INetFwRule
    {
        string Name
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        int Protocol
        {
            [DispId(5)]
            get;
            [DispId(5)]
            [param: In]
            set;
        }

        /// <summary>
        /// LocalPorts is one string, for example "80,443", and applies only once Protocol is TCP or
        /// UDP.
        /// </summary>
        string LocalPorts
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(6)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }

    /// <summary>
    /// Repeats Name, Protocol and LocalPorts with the same DispIds, so either interface reaches the
    /// same properties.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("9C27C8DA-189B-4DDE-89F7-8B39A316782C")]
    public interface INetFwRule2 : INetFwRule
    {
        string Name
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        string Description
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        string ApplicationName
        {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(3)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        string serviceName
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(4)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        int Protocol
        {
            [DispId(5)]
            get;
            [DispId(5)]
            [param: In]
            set;
        }

        string LocalPorts
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(6)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        bool Enabled
        {
            [DispId(14)]
            get;
            [DispId(14)]
            [param: In]
            set;
        }

        /// <summary>
        /// Profiles is a bit mask of NET_FW_PROFILE_TYPE2_ values; for example, domain (1) plus
        /// private (2) gives 3.
        /// </summary>
        int Profiles
        {
            [DispId(16)]
            get;
            [DispId(16)]
            [param: In]
            set;
        }
    }

    /// <summary>
    /// Add takes a rule object, while Remove takes the rule's Name, so rules are located by name.
    /// </summary>
    [
    ComImport,
    TypeIdentifier,
    Guid("9C4C6277-5027-441E-AFAE-CA1F542DA009")
    ]
    public interface INetFwRules : System.Collections.IEnumerable
    {
        [DispId(2)]
        void Add([
             In,
             MarshalAs(UnmanagedType.Interface)
        ] NetFwTypeLib.INetFwRule rule);
        [DispId(3)]
        void Remove([
             In,
             MarshalAs(UnmanagedType.BStr)
        ] string Name);
    }
    /// <summary>
    /// Values 6 and 17 are the IANA numbers for TCP and UDP; 256 lies outside the 0–255 range and
    /// means any protocol.
    /// </summary>
    [TypeIdentifier("58fbcf7c-e7a9-467c-80b3-fc65e8fcca08", "NetFwTypeLib.NET_FW_IP_PROTOCOL_")]
    public enum NET_FW_IP_PROTOCOL_
    {
        NET_FW_IP_PROTOCOL_TCP = 6,
        NET_FW_IP_PROTOCOL_UDP = 17,
        NET_FW_IP_PROTOCOL_ANY = 256,
    }
    [TypeIdentifier("58fbcf7c-e7a9-467c-80b3-fc65e8fcca08", "NetFwTypeLib.NET_FW_PROFILE_TYPE2_")]
    public enum NET_FW_PROFILE_TYPE2_
    {
        /// <summary>
        /// Each profile is a separate bit, so profiles can be ORed together; ALL sets every bit of
        /// a positive int.
        /// </summary>
        NET_FW_PROFILE2_DOMAIN = 1,
        NET_FW_PROFILE2_PRIVATE = 2,
        NET_FW_PROFILE2_PUBLIC = 4,
        NET_FW_PROFILE2_ALL = 0x7fffffff,
    }

}
