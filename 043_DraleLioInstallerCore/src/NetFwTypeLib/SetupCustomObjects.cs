/*
 * Declares COM interop views of the Windows Firewall API. It has no state or logic of its own:
 * every member call goes through the runtime to the firewall COM object behind the interface. Two
 * object chains lead from here. The older one runs from INetFwMgr.LocalPolicy to
 * INetFwPolicy.CurrentProfile to INetFwProfile.AuthorizedApplications, whose Add and Remove manage
 * INetFwAuthorizedApplication entries keyed by executable path. The rule-based one runs from
 * INetFwPolicy2.Rules to INetFwRules, which enumerates INetFwRule items and removes rules by name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows;

namespace NetFwTypeLib
{
    /// <summary>
    /// ComImport marks this as an existing COM interface whose IID is the Guid value.
    /// TypeIdentifier lets the runtime treat it as equivalent to any other interface declared with
    /// the same GUID, so an object typed through another interop declaration can be cast to it; the
    /// same pair of attributes holds for each interface below.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("B5E64FFA-C2C5-444E-A301-FB5E00018050"), System.Runtime.InteropServices.TypeIdentifier]
    public interface INetFwAuthorizedApplication
    {
        /// <summary>
        /// DispId carries the dispatch identifier that the firewall API assigns to this member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string Name
        {
            // InternalCall leaves the accessor without a managed body, and the runtime routes the
            // call to the COM object. The BSTR return value is converted into a .NET string.
            [System.Runtime.InteropServices.DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The value is passed in as a BSTR; the In attribute marks it input-only, so nothing
            // is copied back after the call.
            [System.Runtime.InteropServices.DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Full path of the executable; this, not Name, is the value that
        /// INetFwAuthorizedApplications.Remove matches on.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        string ProcessImageFileName
        {
            [System.Runtime.InteropServices.DispId(2), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(2), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// No MarshalAs is given, so COM interop uses its default bool conversion for COM
        /// interfaces, VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        bool Enabled
        {
            [System.Runtime.InteropServices.DispId(6), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(6), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
    }

    /// <summary>
    /// Programs allowed through the current profile. Because the interface extends IEnumerable,
    /// foreach over it yields the stored entries.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("644EFD52-CCF9-486C-97A2-39F352570B30"), System.Runtime.InteropServices.TypeIdentifier]
    public interface INetFwAuthorizedApplications : System.Collections.IEnumerable
    {
        /// <summary>
        /// MarshalAs Interface passes the argument as a COM interface pointer rather than as a
        /// variant.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] INetFwAuthorizedApplication app);
        /// <summary>
        /// Takes the executable path that was set in ProcessImageFileName on the added entry, not
        /// its display Name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Remove([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string imageFileName);
    }

    /// <summary>
    /// Start of the older chain; LocalPolicy leads to the profile that holds authorized
    /// applications.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("F7898AF5-CAC4-4632-A2EC-DA06E5111AF2"), System.Runtime.InteropServices.TypeIdentifier]
    public interface INetFwMgr
    {
        [System.Runtime.InteropServices.DispId(1)]
        INetFwPolicy LocalPolicy
        {
            [System.Runtime.InteropServices.DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Only CurrentProfile is exposed, which is the profile whose application list Add and Remove
    /// change.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("D46D2478-9AC9-4008-9DC7-5563CE5536CC"), System.Runtime.InteropServices.TypeIdentifier]
    public interface INetFwPolicy
    {
        [System.Runtime.InteropServices.DispId(1)]
        INetFwProfile CurrentProfile
        {
            [System.Runtime.InteropServices.DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Nothing declared here returns INetFwPolicy2, so it is not reached from INetFwMgr. Its Rules
    /// collection is the entry point to rule-based management.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("98325047-C671-4174-8D81-DEFCD3F03186"), System.Runtime.InteropServices.TypeIdentifier]
    public interface INetFwPolicy2
    {
        [System.Runtime.InteropServices.DispId(7)]
        INetFwRules Rules
        {
            [System.Runtime.InteropServices.DispId(7), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// AuthorizedApplications is the collection that the older chain finally modifies.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("174A0DDA-E9F9-449D-993B-21AB667CA456"), System.Runtime.InteropServices.TypeIdentifier]
    public interface INetFwProfile
    {
        [System.Runtime.InteropServices.DispId(10)]
        INetFwAuthorizedApplications AuthorizedApplications
        {
            [System.Runtime.InteropServices.DispId(10), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// A single firewall rule, the item type produced by enumerating INetFwRules.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("AF230D27-BABA-4E42-ACED-F524F22CFCE2"), System.Runtime.InteropServices.TypeIdentifier]
    public interface INetFwRule
    {
        /// <summary>
        /// The rule's Name is the key that INetFwRules.Remove matches.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string Name
        {
            [System.Runtime.InteropServices.DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Path of the program the rule applies to.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        string ApplicationName
        {
            [System.Runtime.InteropServices.DispId(3), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(3), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Windows service the rule is scoped to; the lowercase property name is kept as declared.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        string serviceName
        {
            [System.Runtime.InteropServices.DispId(4), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(4), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// This is a string rather than a number because the firewall API accepts port lists and
        /// ranges such as "80,443" or "5000-5010".
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        string LocalPorts
        {
            [System.Runtime.InteropServices.DispId(6), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(6), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }

    /// <summary>
    /// foreach uses IEnumerable.GetEnumerator, which COM interop maps to the object's own
    /// enumerator; each item it yields is cast to INetFwRule.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("9C4C6277-5027-441E-AFAE-CA1F542DA009"), System.Runtime.InteropServices.TypeIdentifier]
    public interface INetFwRules : System.Collections.IEnumerable
    {
        /// <summary>
        /// Deletes a rule by its Name; the parameter is marshalled as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Remove([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
    }
}
