/*
 * Declares managed views of a COM messaging service object so C# code can call it through runtime
 * callable wrappers; none of the members has a body. IMsgrService is the base, IMsgrSP extends it
 * with logon, contact lists, privacy, state and IM sessions, and IMsgrSP2 extends IMsgrSP with
 * local properties, paging and custom invite mail. Each derived interface restates every inherited
 * member with new, in the base's order, before its own members. This is needed because the runtime
 * builds a COM interface's slot layout only from the members the .NET interface declares itself;
 * inherited .NET members add no slots. InternalCall hands each call to the COM object, with
 * strings marshaled as BSTRs, object values as VARIANTs and interface arguments as COM interface
 * pointers.
 */
namespace Microsoft.Office.Communicator {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// There is no InterfaceType attribute, so the runtime treats this as a dual interface:
    /// early-bound calls go through vtable slots that follow the member order below, after the
    /// IUnknown and IDispatch methods. The Guid must match the interface ID the COM object accepts
    /// in QueryInterface, or casting a wrapper to this type throws InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("E5B42158-AF2C-11D2-8D9D-0000F875C541")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IMsgrSP : Microsoft.Office.Communicator.IMsgrService {
        
        /// <summary>
        /// The members from here through the ProfileField indexer repeat IMsgrService in the same
        /// order and with the same DispIds. new only hides the inherited C# member, but these
        /// copies are what fill this interface's first slots. Deleting or reordering one shifts
        /// every later slot and sends calls to the wrong native method.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60010000)]
        new string ServiceName {
            // The native BSTR comes back as a managed string, and a null BSTR arrives as null.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(0x60010001)]
        new string LogonName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(0x60010002)]
        new string FriendlyName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // FriendlyName is the only string property here with a setter; In marks the BSTR as
            // passed one way only, so nothing the native side does to it is copied back.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The value is a plain int with no alias or enum type, so the managed side puts no
        /// constraint on it and passes it through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60010004)]
        new int Capabilities {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ComAliasName only records the type-library alias. The managed type is the enum, and
        /// because C# enums are not range-checked, a value that matches no declared member can
        /// still arrive here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60010005)]
        [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MSVCSTATUS")]
        new Microsoft.Office.Communicator.MSVCSTATUS Status {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MSVCSTATUS")]
            get;
        }
        
        /// <summary>
        /// The signature is not marked PreserveSig, so a failing HRESULT from the native side is
        /// thrown as an exception instead of being returned; this holds for every method in these
        /// interfaces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void Logoff();
        
        /// <summary>
        /// The int result is the native method's out-retval value, not its HRESULT. Each of the
        /// five criteria is sent as a BSTR, and a null string is sent as a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new int FindUser([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFirstName, [In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrLastName, [In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCity, [In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrState, [In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCountry);
        
        /// <summary>
        /// All four arguments are input only. The three ints are passed by value exactly as given,
        /// and nothing on the managed side checks their range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new int SendInviteMail([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEmailAddress, [In()] int lFindCookie, [In()] int lFindIndex, [In()] int lLCID);
        
        /// <summary>
        /// muType crosses as the enum's underlying integer, and bstrAdditionalInfo crosses as a
        /// BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new int RequestURLPost([In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MURLTYPE")] Microsoft.Office.Communicator.MURLTYPE muType, [In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAdditionalInfo);
        
        /// <summary>
        /// IndexerName makes this indexer appear as a parameterized property named ProfileField to
        /// COM and to languages that use names, while C# still writes service[field]. Values cross
        /// as VARIANTs: the getter yields a boxed value whose runtime type depends on what the
        /// native side returns, and the setter accepts any object that can be converted to a
        /// VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("ProfileField")]
        [System.Runtime.InteropServices.DispId(0x6001000a)]
        new object this[[In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MPFLFIELD")] Microsoft.Office.Communicator.MPFLFIELD MPFLFIELD] {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Not marked new, because IMsgrService has no Logon; it is the first member IMsgrSP adds,
        /// so its slot comes right after the ProfileField setter. User and password are both sent
        /// as BSTRs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Logon([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrUser, [In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPassword);
        
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper typed as
        /// IMsgrUser; a null pointer comes back as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Microsoft.Office.Communicator.IMsgrUser CreateUser([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrLogonName);
        
        /// <summary>
        /// This is a SpecialName method in the getter form of a parameterized property named List.
        /// C# cannot use such a property through property syntax, so C# callers call get_List(list)
        /// directly. No set_List is declared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Microsoft.Office.Communicator.IMsgrUsers get_List([In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MLIST")] Microsoft.Office.Communicator.MLIST MLIST);
        
        /// <summary>
        /// The getter and the setter each take a slot, getter first, so the order of accessors
        /// matters as much as the order of members. The enum crosses as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60020003)]
        [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGPRIVACY")]
        Microsoft.Office.Communicator.MMSGPRIVACY MessagePrivacy {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGPRIVACY")]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGPRIVACY")]
            set;
        }
        
        /// <summary>
        /// A read-write enum property laid out like MessagePrivacy: the getter slot comes before
        /// the setter slot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60020005)]
        [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MPROMPT")]
        Microsoft.Office.Communicator.MPROMPT Prompt {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MPROMPT")]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MPROMPT")]
            set;
        }
        
        /// <summary>
        /// A read-write enum property; nothing on the managed side checks a value before it is sent
        /// to the native setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60020007)]
        [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MSTATE")]
        Microsoft.Office.Communicator.MSTATE LocalState {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MSTATE")]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MSTATE")]
            set;
        }
        
        /// <summary>
        /// Takes an IMsgrUser, for example one from CreateUser, and the list to add it to. The
        /// object passed must be a COM wrapper that implements IMsgrUser, or a managed object the
        /// runtime can expose as that interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddBuddy([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Microsoft.Office.Communicator.IMsgrUser pBuddy, [In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MLIST")] Microsoft.Office.Communicator.MLIST MLIST);
        
        /// <summary>
        /// The argument shape matches AddBuddy: the user as an interface pointer and the list as an
        /// MLIST value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveBuddy([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Microsoft.Office.Communicator.IMsgrUser pBuddy, [In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MLIST")] Microsoft.Office.Communicator.MLIST MLIST);
        
        /// <summary>
        /// Takes a user as an interface pointer and returns a wrapped IMsgrIMSession; a null
        /// pointer from the native side comes back as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Microsoft.Office.Communicator.IMsgrIMSession CreateIMSession([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Microsoft.Office.Communicator.IMsgrUser pUser);
        
        /// <summary>
        /// Read-only, and the last slot of IMsgrSP. IMsgrSP2 must repeat it in the same place
        /// before adding its own members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x6002000c)]
        Microsoft.Office.Communicator.IMsgrIMSessions IMSessions {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// Restates all of IMsgrSP, including the members IMsgrSP itself restated from IMsgrService,
    /// ahead of its own additions. Its layout therefore begins the same as IMsgrSP's, and the
    /// shared members sit at the same slot offsets in both interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("E5B42159-AF2C-11D2-8D9D-0000F875C541")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IMsgrSP2 : Microsoft.Office.Communicator.IMsgrSP {
        
        /// <summary>
        /// These copies of IMsgrService members must stay identical to those in IMsgrService and
        /// IMsgrSP in order, types, DispIds and marshaling attributes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60010000)]
        new string ServiceName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(0x60010001)]
        new string LogonName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(0x60010002)]
        new string FriendlyName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispId(0x60010004)]
        new int Capabilities {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(0x60010005)]
        [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MSVCSTATUS")]
        new Microsoft.Office.Communicator.MSVCSTATUS Status {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MSVCSTATUS")]
            get;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void Logoff();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new int FindUser([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFirstName, [In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrLastName, [In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCity, [In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrState, [In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCountry);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new int SendInviteMail([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEmailAddress, [In()] int lFindCookie, [In()] int lFindIndex, [In()] int lLCID);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new int RequestURLPost([In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MURLTYPE")] Microsoft.Office.Communicator.MURLTYPE muType, [In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAdditionalInfo);
        
        [System.Runtime.CompilerServices.IndexerName("ProfileField")]
        [System.Runtime.InteropServices.DispId(0x6001000a)]
        new object this[[In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MPFLFIELD")] Microsoft.Office.Communicator.MPFLFIELD MPFLFIELD] {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// From here to IMSessions the members repeat IMsgrSP's own additions. Logon and the others
        /// now carry new because IMsgrSP declares them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void Logon([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrUser, [In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPassword);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new Microsoft.Office.Communicator.IMsgrUser CreateUser([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrLogonName);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new Microsoft.Office.Communicator.IMsgrUsers get_List([In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MLIST")] Microsoft.Office.Communicator.MLIST MLIST);
        
        [System.Runtime.InteropServices.DispId(0x60020003)]
        [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGPRIVACY")]
        new Microsoft.Office.Communicator.MMSGPRIVACY MessagePrivacy {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGPRIVACY")]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGPRIVACY")]
            set;
        }
        
        [System.Runtime.InteropServices.DispId(0x60020005)]
        [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MPROMPT")]
        new Microsoft.Office.Communicator.MPROMPT Prompt {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MPROMPT")]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MPROMPT")]
            set;
        }
        
        [System.Runtime.InteropServices.DispId(0x60020007)]
        [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MSTATE")]
        new Microsoft.Office.Communicator.MSTATE LocalState {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MSTATE")]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MSTATE")]
            set;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void AddBuddy([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Microsoft.Office.Communicator.IMsgrUser pBuddy, [In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MLIST")] Microsoft.Office.Communicator.MLIST MLIST);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void RemoveBuddy([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Microsoft.Office.Communicator.IMsgrUser pBuddy, [In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MLIST")] Microsoft.Office.Communicator.MLIST MLIST);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new Microsoft.Office.Communicator.IMsgrIMSession CreateIMSession([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Microsoft.Office.Communicator.IMsgrUser pUser);
        
        [System.Runtime.InteropServices.DispId(0x6002000c)]
        new Microsoft.Office.Communicator.IMsgrIMSessions IMSessions {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// This is the first member new to IMsgrSP2, so it takes the slot directly after
        /// IMSessions. It returns a plain int with no marshaling attribute.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030000)]
        int LocalIPAddress {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// With get_LocalProperty this forms a parameterized property named LocalProperty, again
        /// written as SpecialName methods that C# calls directly. The setter is declared first, so
        /// it holds the earlier slot; swapping the two declarations would swap which native method
        /// each call reaches. pvPropVal is sent as a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        void set_LocalProperty([In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MUSERPROPERTY")] Microsoft.Office.Communicator.MUSERPROPERTY ePropType, [In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pvPropVal);
        
        /// <summary>
        /// The value arrives as a VARIANT converted to object, so its runtime type depends on what
        /// the native side returns for the given ePropType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_LocalProperty([In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MUSERPROPERTY")] Microsoft.Office.Communicator.MUSERPROPERTY ePropType);
        
        /// <summary>
        /// ePhoneType uses the same MUSERPROPERTY enum as the LocalProperty accessors. The int
        /// result is the out-retval value, not the HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SendPage([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Microsoft.Office.Communicator.IMsgrUser pUser, [In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrMessage, [In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MUSERPROPERTY")] Microsoft.Office.Communicator.MUSERPROPERTY ePhoneType);
        
        /// <summary>
        /// Takes SendInviteMail's four arguments in the same order, followed by bstrCustomText. A
        /// caller moving from one method to the other only adds the extra string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SendCustomInviteMail([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEmailAddress, [In()] int lFindCookie, [In()] int lFindIndex, [In()] int lLCID, [In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCustomText);
    }
    
    /// <summary>
    /// The base interface. Its TypeLibType flags mark it as dual and dispatchable, and like the
    /// derived interfaces it has no InterfaceType attribute, so early-bound calls use vtable slots
    /// in the order declared here. Unlike the derived interfaces, it also puts a DispId on each
    /// accessor and method.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("659ECAD9-A5C0-11D2-A440-00C04F795683")]
    [System.Runtime.InteropServices.TypeLibType(((System.Runtime.InteropServices.TypeLibTypeFlags)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))))]
    public interface IMsgrService {
        
        /// <summary>
        /// A read-only BSTR property; it holds the first slot after the IDispatch methods, and both
        /// derived interfaces repeat it in that position.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60010000)]
        string ServiceName {
            [System.Runtime.InteropServices.DispId(0x60010000)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(0x60010001)]
        string LogonName {
            [System.Runtime.InteropServices.DispId(0x60010001)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// The only read-write string property in the base; its getter slot comes before its setter
        /// slot, and both derived interfaces keep that order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60010002)]
        string FriendlyName {
            [System.Runtime.InteropServices.DispId(0x60010002)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter shares the getter's DispId. IDispatch tells a get from a put by the
            // invoke flags, not by the id.
            [System.Runtime.InteropServices.DispId(0x60010002)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispId(0x60010004)]
        int Capabilities {
            [System.Runtime.InteropServices.DispId(0x60010004)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(0x60010005)]
        [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MSVCSTATUS")]
        Microsoft.Office.Communicator.MSVCSTATUS Status {
            [System.Runtime.InteropServices.DispId(0x60010005)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MSVCSTATUS")]
            get;
        }
        
        /// <summary>
        /// Every method in the base carries an explicit DispId, whereas the derived interfaces
        /// declare these methods without one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60010006)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Logoff();
        
        [System.Runtime.InteropServices.DispId(0x60010007)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int FindUser([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFirstName, [In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrLastName, [In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCity, [In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrState, [In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCountry);
        
        [System.Runtime.InteropServices.DispId(0x60010008)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int SendInviteMail([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEmailAddress, [In()] int lFindCookie, [In()] int lFindIndex, [In()] int lLCID);
        
        [System.Runtime.InteropServices.DispId(0x60010009)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int RequestURLPost([In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MURLTYPE")] Microsoft.Office.Communicator.MURLTYPE muType, [In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAdditionalInfo);
        
        /// <summary>
        /// The getter and setter are the last two slots of IMsgrService, and both derived
        /// interfaces place their restated copies in the same two positions before their own
        /// members.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("ProfileField")]
        [System.Runtime.InteropServices.DispId(0x6001000a)]
        object this[[In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MPFLFIELD")] Microsoft.Office.Communicator.MPFLFIELD MPFLFIELD] {
            [System.Runtime.InteropServices.DispId(0x6001000a)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.InteropServices.DispId(0x6001000a)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
    }
}
