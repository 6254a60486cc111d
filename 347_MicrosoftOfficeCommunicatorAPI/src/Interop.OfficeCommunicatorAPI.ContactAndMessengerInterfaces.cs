/*
 * Declares early-bound COM views of a messenger client: a contact collection, a single contact, an
 * extended contact, and the main messenger object. None of these interfaces has managed code. The
 * runtime routes every call to the COM object whose interface ID matches the Guid. Lookups and
 * conversation starters return bare IDispatch objects, which callers cast to the contact
 * interfaces before reading them. Declaration order inside each interface fixes its vtable slots,
 * so members must not be reordered, inserted or removed.
 */
namespace Microsoft.Office.CommunicatorAPI
{
    using System;
    using System.Reflection;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeLibType 0x1040 combines the FDual and FDispatchable flags, so the object can be called
    /// through its vtable or late-bound through IDispatch. DefaultMember names Item as the default
    /// member, matching its DispId 0.
    /// </summary>
    [ComImport, DefaultMember("Item"), Guid("E7479A0D-BB19-44A5-968F-6F41D93EE0BC"), TypeLibType((short) 0x1040)]
    public interface IMessengerContacts : IEnumerable
    {
        /// <summary>
        /// Count and Item give index-based access. The range of valid Index values is decided by
        /// the COM object, not checked here.
        /// </summary>
        [DispId(0x700)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x700)] get; }
        /// <summary>
        /// DispId 0 is the COM default value member, so late-bound callers can index the collection
        /// without naming Item. The element comes back as an IDispatch reference.
        /// </summary>
        [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Item([In] int Index);
        /// <summary>
        /// The contact travels as an IDispatch pointer, so a COM object received from Item or
        /// GetContact can be passed straight back.
        /// </summary>
        [DispId(0x701), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In, MarshalAs(UnmanagedType.IDispatch)] object pMContact);
        /// <summary>
        /// DispId -4 is the standard new-enum member, and TypeLibFunc 1 marks it restricted. The
        /// custom marshaler wraps the returned IEnumVARIANT as an IEnumerator, which is what lets
        /// foreach walk the contacts. new hides the inherited IEnumerable member, so this
        /// declaration, with its marshaler, is the one bound to the slot.
        /// </summary>
        [DispId(-4), TypeLibFunc(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Read-mostly view of one contact: Blocked and the Property pair are its only writable
    /// members.
    /// </summary>
    [ComImport, TypeLibType((short) 0x1040), Guid("E7479A0F-BB19-44A5-968F-6F41D93EE0BC")]
    public interface IMessengerContact
    {
        /// <summary>
        /// Each string comes back as a BSTR, which the marshaler copies into a managed string.
        /// </summary>
        [DispId(1536)]
        string FriendlyName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1536)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// ComAliasName only records the type library name of the enum. The value crosses the
        /// boundary as its underlying integer.
        /// </summary>
        [DispId(0x601), ComAliasName("Microsoft.Office.CommunicatorAPI.MISTATUS")]
        MISTATUS Status { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x601)] [return: ComAliasName("Microsoft.Office.CommunicatorAPI.MISTATUS")] get; }
        [DispId(0x602)]
        string SigninName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x602)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x603)]
        string ServiceName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x603)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Getter and setter share DispId 0x604, forming one COM property with get and put
        /// accessors.
        /// </summary>
        [DispId(0x604)]
        bool Blocked { [DispId(0x604), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x604)] [param: In] set; }
        [DispId(0x607)]
        bool CanPage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x607)] get; }
        /// <summary>
        /// C# offers only indexers for arguments on a property, so the parameterized PhoneNumber
        /// property appears as this read-only indexer. IndexerName keeps its name as PhoneNumber
        /// for reflection and other languages.
        /// </summary>
        [DispId(0x608), IndexerName("PhoneNumber")]
        string this[[ComAliasName("Microsoft.Office.CommunicatorAPI.MPHONE_TYPE"), In] MPHONE_TYPE PhoneType] { [DispId(0x608), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// IsSelf has DispId 0x605 yet sits after 0x608. Vtable slots follow declaration order,
        /// while DispIds only name members for IDispatch, so one order must not be rearranged to
        /// match the other.
        /// </summary>
        [DispId(0x605)]
        bool IsSelf { [DispId(0x605), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// C# cannot declare a named property that takes arguments, so the COM Property property
        /// appears as this get_/set_ pair. SpecialName and the shared DispId 0x606 tie the pair
        /// back into one property. The value travels as a VARIANT, so the caller casts or unboxes
        /// the object according to ePropType.
        /// </summary>
        [DispId(0x606), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Property([In, ComAliasName("Microsoft.Office.CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType);
        /// <summary>
        /// The marshaler turns pvPropVal into a VARIANT whose type follows the object's runtime
        /// type, for example a string becomes a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x606)]
        void set_Property([In, ComAliasName("Microsoft.Office.CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType, [In, MarshalAs(UnmanagedType.Struct)] object pvPropVal);
        [DispId(0x609)]
        string ServiceId { [DispId(0x609), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    /// <summary>
    /// Messenger interface. Each vContact is a VARIANT, and every method returning IDispatch hands
    /// back a late-bound COM object the caller must cast to use.
    /// </summary>
    [ComImport, Guid("D50C3386-0F89-48F8-B204-3604629DEE10"), TypeLibType((short) 0x1040)]
    public interface IMessenger3 : IMessenger2
    {
        /// <summary>
        /// MarshalAs Struct makes vContact a VARIANT. The runtime picks its VARIANT type from the
        /// object passed: a string becomes a BSTR, and a COM object becomes an interface pointer.
        /// </summary>
        [DispId(0x505), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ViewProfile([In, MarshalAs(UnmanagedType.Struct)] object vContact);
        [DispId(0x501), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)]
        object StartVoice([In, MarshalAs(UnmanagedType.Struct)] object vContact);
        [DispId(0x50f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)]
        object InviteApp([In, MarshalAs(UnmanagedType.Struct)] object vContact, [In, MarshalAs(UnmanagedType.BStr)] string bstrAppID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x512)]
        void SendMail([In, MarshalAs(UnmanagedType.Struct)] object vContact);
        [DispId(0x50d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenInbox();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x50c)] [return: MarshalAs(UnmanagedType.IDispatch)]
        object SendFile([In, MarshalAs(UnmanagedType.Struct)] object vContact, [In, MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x50b)]
        void Signout();
        /// <summary>
        /// hwndParent is a window handle narrowed to int. Callers holding an IntPtr convert it with
        /// ToInt32, which throws OverflowException in a 64-bit process if the handle does not fit.
        /// The password crosses as a plain BSTR.
        /// </summary>
        [DispId(0x511), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Signin([In] int hwndParent, [In, MarshalAs(UnmanagedType.BStr)] string bstrSigninName, [In, MarshalAs(UnmanagedType.BStr)] string bstrPassword);
        /// <summary>
        /// The contact comes back as IDispatch. Cast it to IMessengerContact or
        /// IMessengerContactAdvanced to read its properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x506)] [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetContact([In, MarshalAs(UnmanagedType.BStr)] string bstrSigninName, [In, MarshalAs(UnmanagedType.BStr)] string bstrServiceId);
        [DispId(0x507), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OptionsPages([In] int hwndParent, [In, ComAliasName("Microsoft.Office.CommunicatorAPI.MOPTIONPAGE")] MOPTIONPAGE MOPTIONPAGE);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x508)]
        void AddContact([In] int hwndParent, [In, MarshalAs(UnmanagedType.BStr)] string bstrEMail);
        /// <summary>
        /// The three trailing VARIANTs are optional. A caller with no value passes Type.Missing,
        /// which marshals as the COM parameter-not-found VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x509)]
        void FindContact([In] int hwndParent, [In, MarshalAs(UnmanagedType.BStr)] string bstrFirstName, [In, MarshalAs(UnmanagedType.BStr)] string bstrLastName, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vbstrCity, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vbstrState, [In, MarshalAs(UnmanagedType.Struct), Optional] object vbstrCountry);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x50a)] [return: MarshalAs(UnmanagedType.IDispatch)]
        object InstantMessage([In, MarshalAs(UnmanagedType.Struct)] object vContact);
        [DispId(0x514), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)]
        object Phone([In, MarshalAs(UnmanagedType.Struct)] object vContact, [ComAliasName("Microsoft.Office.CommunicatorAPI.MPHONE_TYPE"), In] MPHONE_TYPE ePhoneNumber, [In, MarshalAs(UnmanagedType.BStr)] string bstrNumber);
        [DispId(0x515), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MediaWizard([In] int hwndParent);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x516)] [return: MarshalAs(UnmanagedType.IDispatch)]
        object Page([In, MarshalAs(UnmanagedType.Struct)] object vContact);
        [DispId(0x513), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AutoSignin();
        /// <summary>
        /// Read-only parameterized property: only a get_ accessor exists, unlike MyProperty at
        /// 0x51a, which has both.
        /// </summary>
        [DispId(0x510), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        string get_MyPhoneNumber([In, ComAliasName("Microsoft.Office.CommunicatorAPI.MPHONE_TYPE")] MPHONE_TYPE PhoneType);
        /// <summary>
        /// get_MyProperty and set_MyProperty share DispId 0x51a and form one property keyed by
        /// MCONTACTPROPERTY. The value crosses as a VARIANT.
        /// </summary>
        [DispId(0x51a), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)]
        object get_MyProperty([In, ComAliasName("Microsoft.Office.CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x51a)]
        void set_MyProperty([In, ComAliasName("Microsoft.Office.CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType, [In, MarshalAs(UnmanagedType.Struct)] object pvPropVal);
        [DispId(0x51e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)]
        object StartVideo([In, MarshalAs(UnmanagedType.Struct)] object vContact);
        [DispId(0x520), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateGroup([In, MarshalAs(UnmanagedType.BStr)] string bstrName, [In, MarshalAs(UnmanagedType.Struct)] object vService);
        /// <summary>
        /// Same get_/set_ pattern as on the contact, but keyed by MMESSENGERPROPERTY at DispId
        /// 0x522. It is a separate member from MyProperty even though both take property enums.
        /// </summary>
        [DispId(0x522), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)]
        object get_Property([In, ComAliasName("Microsoft.Office.CommunicatorAPI.MMESSENGERPROPERTY")] MMESSENGERPROPERTY ePropType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x522)]
        void set_Property([In, ComAliasName("Microsoft.Office.CommunicatorAPI.MMESSENGERPROPERTY")] MMESSENGERPROPERTY ePropType, [In, MarshalAs(UnmanagedType.Struct)] object pvPropVal);
    }

    /// <summary>
    /// A ComImport interface does not inherit its base interface's vtable slots. Every
    /// IMessengerContact member is therefore declared again here, in the same order, ahead of the
    /// three new methods. The base list lets a reference be used wherever IMessengerContact is
    /// expected.
    /// </summary>
    [ComImport, TypeLibType((short) 0x1040), Guid("34D5705D-9C62-4B9D-8DCB-6C9DA8C238B4")]
    public interface IMessengerContactAdvanced : IMessengerContact
    {
        [DispId(1536)]
        string FriendlyName { [DispId(1536), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x601), ComAliasName("Microsoft.Office.CommunicatorAPI.MISTATUS")]
        MISTATUS Status { [DispId(0x601), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: ComAliasName("Microsoft.Office.CommunicatorAPI.MISTATUS")] get; }
        [DispId(0x602)]
        string SigninName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x602)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x603)]
        string ServiceName { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x603), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x604)]
        bool Blocked { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x604)] get; [DispId(0x604), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x607)]
        bool CanPage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x607)] get; }
        [DispId(0x608), IndexerName("PhoneNumber")]
        string this[[ComAliasName("Microsoft.Office.CommunicatorAPI.MPHONE_TYPE"), In] MPHONE_TYPE PhoneType] { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x608)] get; }
        [DispId(0x605)]
        bool IsSelf { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x605)] get; }
        [DispId(0x606), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Property([In, ComAliasName("Microsoft.Office.CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType);
        [SpecialName, DispId(0x606), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Property([In, ComAliasName("Microsoft.Office.CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType, [In, MarshalAs(UnmanagedType.Struct)] object pvPropVal);
        [DispId(0x609)]
        string ServiceId { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x609)] get; }
        /// <summary>
        /// The struct is returned by value, so its managed layout must match the native structure
        /// the COM object fills in.
        /// </summary>
        [DispId(0x620), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        PresenceStatusAndAvailabilityStruct GetPresenceStatusAndAvailability();
        [DispId(0x621), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        MessageStruct GetPresenceNote();
        /// <summary>
        /// The added methods follow the redeclared base members, so any further member belongs
        /// after GetToolTip to keep the existing slots where they are.
        /// </summary>
        [DispId(0x622), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        MessageStruct GetToolTip();
    }
}
