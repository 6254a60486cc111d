/*
 * Describes, for .NET code, the events a COM messenger object raises and the enum values that
 * travel with them. DMessengerEvents is a dispatch-only interface: the COM side calls each member
 * through IDispatch::Invoke using the DispId on it, and the runtime marshals IDispatch, BSTR and
 * VARIANT arguments into object and string values. Each event method has a delegate with the same
 * parameter list, so managed handlers can be declared with matching types. Nothing here holds
 * state. The one binding rule is that a method is found by its DispId, not by its position, so
 * DispIds must stay unchanged and unique.
 */
namespace Microsoft.Office.Communicator2007API
{
    /// <summary>
    /// Address kinds carried by the AddressType argument of OnContactResolved. Numbering starts at
    /// 1, so default(ADDRESS_TYPE), which is 0, matches no named member, and an unset field of this
    /// type prints as "0" rather than as a name.
    /// </summary>
    public enum ADDRESS_TYPE
    {
        ADDRESS_TYPE_SMTP = 1,
        ADDRESS_TYPE_DISPLAY_NAME = 2,
        ADDRESS_TYPE_EXTERNAL = 3,
    }

    /// <summary>
    /// Values run consecutively from 0 to 5, so a received value v is one of the named states
    /// exactly when 0 &lt;= v &amp;&amp; v &lt;= 5. default(CALENDAR_STATE) is
    /// CALENDAR_STATE_NOT_AVAILABLE. Nothing here compares these values by size, so the numbers act
    /// only as identifiers, not as a ranking.
    /// </summary>
    public enum CALENDAR_STATE
    {
        CALENDAR_STATE_NOT_AVAILABLE = 0,
        CALENDAR_STATE_FREE = 1,
        CALENDAR_STATE_TENTATIVE = 2,
        CALENDAR_STATE_NOTWORKING = 3,
        CALENDAR_STATE_BUSY = 4,
        CALENDAR_STATE_OUT_OF_OFFICE = 5,
    }

    /// <summary>
    /// Two property selectors, numbered 0 and 1. Because the zero value is CONTACT_PROP_TITLE, an
    /// unset field of this type silently reads as the title selector rather than as "no property".
    /// </summary>
    public enum CONTACT_PROPERTY
    {
        CONTACT_PROP_TITLE = 0,
        CONTACT_PROP_OFFICE = 1,
    }

    /// <summary>
    /// Numbered from 1 with no zero member, so default(CONTACT_RESOLUTION_TYPE) is not one of the
    /// named choices and must be assigned explicitly to mean anything.
    /// </summary>
    public enum CONTACT_RESOLUTION_TYPE
    {
        CONTACT_RESOLUTION_CACHED_ONLY = 1,
        CONTACT_RESOLUTION_ANY = 2,
    }

    /// <summary>
    /// Each member sits on its own bit (1, 2, 4, 8, 16, 32), so values can be OR-ed and tested with
    /// a mask. For example, IM | AUDIO | VIDEO = 1 + 8 + 16 = 25, and (25 &amp; 8) != 0 shows audio
    /// is included. The enum has no Flags attribute, so ToString on 25 yields "25" instead of a
    /// list of names, and Enum.IsDefined returns false for any combination.
    /// </summary>
    public enum CONVERSATION_TYPE
    {
        CONVERSATION_TYPE_IM = 1,
        CONVERSATION_TYPE_PHONE = 2,
        CONVERSATION_TYPE_LIVEMEETING = 4,
        CONVERSATION_TYPE_AUDIO = 8,
        CONVERSATION_TYPE_VIDEO = 16,
        CONVERSATION_TYPE_PSTN = 32,
    }

    /// <summary>
    /// ComImport marks this as a managed description of an existing COM interface, matched by the
    /// Guid, so changing the Guid breaks that match. InterfaceIsIDispatch sends every call through
    /// IDispatch with the member's DispId rather than through vtable slots. That is why the
    /// declaration order below does not follow DispId order and needs no particular order.
    /// TypeLibType records the hidden and dispatchable type-library flags.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.Guid("C9A6A6B6-9BC1-43A5-B06B-E58874EEBC96")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface DMessengerEvents
    {
        /// <summary>
        /// The same two attributes recur on every member. PreserveSig keeps the signature exactly
        /// as written instead of rewriting it into an HRESULT-returning form, and InternalCall
        /// marks the implementation as supplied by the runtime. hr is a COM HRESULT, where 0 is
        /// S_OK and any negative int is a failure code. pMGroup arrives as a runtime callable
        /// wrapper typed object and must be cast to a COM interface before its members can be
        /// called.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1045)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnGroupAdded([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMGroup);

        /// <summary>
        /// Same parameter shape as OnGroupAdded: an HRESULT plus a group object. The two are told
        /// apart only by their DispIds, 1045 and 1046, so swapping DispIds between group methods
        /// would silently route one event to the other handler.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1046)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnGroupRemoved([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMGroup);

        /// <summary>
        /// The parameters carry no name string, only hr and the group object under DispId 1047.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1047)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnGroupNameChanged([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMGroup);

        /// <summary>
        /// Takes two IDispatch objects in a fixed order, group first and contact second. Both are
        /// typed object, so the compiler cannot catch arguments swapped between them in a handler
        /// or in the matching delegate.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1048)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnContactAddedToGroup([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMGroup, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMContact);

        /// <summary>
        /// Mirrors OnContactAddedToGroup parameter for parameter, with DispId 1049 being the only
        /// difference the dispatcher sees.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1049)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnContactRemovedFromGroup([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMGroup, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMContact);

        /// <summary>
        /// The window events, DispIds 1041 to 1044, carry no HRESULT, unlike the group events, and
        /// receive only IDispatch objects.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1041)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnIMWindowCreated([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIMWindow);

        [System.Runtime.InteropServices.DispId(1042)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnIMWindowDestroyed([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIMWindow);

        /// <summary>
        /// Here the contact comes first and the window second, the reverse of the
        /// group-then-contact order in OnContactAddedToGroup. Code sharing one helper across these
        /// events must not assume a uniform argument order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1043)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnIMWindowContactAdded([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pContact, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIMWindow);

        [System.Runtime.InteropServices.DispId(1044)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnIMWindowContactRemoved([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pContact, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIMWindow);

        /// <summary>
        /// Takes no arguments and returns nothing, so the DispId 1032 call itself is the entire
        /// signal.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1032)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnAppShutdown();

        /// <summary>
        /// The only data is hr, so the outcome is read from its sign alone. For example, hr == 0 is
        /// success, while any value with the high bit set, such as one at or above 0x80000000,
        /// reads as a negative int and means failure.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1024)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnSignin([System.Runtime.InteropServices.In()] int hr);

        /// <summary>
        /// Has no hr and no arguments, so this call carries no success or failure indicator.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1025)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnSignout();

        /// <summary>
        /// Pairs the contact object with an HRESULT. Testing hr before relying on pMContact
        /// separates a failed add from a completed one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1026)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnContactListAdd([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMContact);

        [System.Runtime.InteropServices.DispId(1027)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnContactListRemove([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMContact);

        /// <summary>
        /// Receives the previous friendly name, marshalled from a BSTR into string, not the new
        /// one. A null BSTR marshals to a null string, so a handler has to allow for null here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1029)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnMyFriendlyNameChange([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPrevFriendlyName);

        /// <summary>
        /// The status arrives as an MISTATUS value. ComAliasName only records the type-library
        /// alias and does not change how the value is marshalled.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1031)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnMyStatusChange([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MISTATUS")] Microsoft.Office.Communicator2007API.MISTATUS mMyStatus);

        /// <summary>
        /// Unlike the other "My" events, this one has no hr. PhoneType selects which number
        /// changed, and bstrNumber carries its text.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1038)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnMyPhoneChange([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MPHONE_TYPE")] Microsoft.Office.Communicator2007API.MPHONE_TYPE PhoneType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);

        /// <summary>
        /// vPropVal is an object marshalled from a VARIANT (UnmanagedType.Struct), so its .NET type
        /// depends on what the VARIANT holds: a BSTR becomes a string, and a 4-byte integer becomes
        /// an int. ePropType says which property changed, so handlers switch on it before casting
        /// vPropVal.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1033)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnMyPropertyChange([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MCONTACTPROPERTY")] Microsoft.Office.Communicator2007API.MCONTACTPROPERTY ePropType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vPropVal);

        /// <summary>
        /// Parallel to OnMyFriendlyNameChange, but with the contact object inserted between hr and
        /// the previous name. The same null allowance applies to the string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1028)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnContactFriendlyNameChange([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMContact, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPrevFriendlyName);

        /// <summary>
        /// Unlike OnMyStatusChange, this has no hr. It takes the contact first and the MISTATUS
        /// second.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1030)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnContactStatusChange([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMContact, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MISTATUS")] Microsoft.Office.Communicator2007API.MISTATUS mStatus);

        /// <summary>
        /// Same VARIANT-valued property scheme as OnMyPropertyChange, with the contact object
        /// inserted after hr. The same cast-after-switch rule on vPropVal applies.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1034)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnContactPropertyChange([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pContact, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MCONTACTPROPERTY")] Microsoft.Office.Communicator2007API.MCONTACTPROPERTY ePropType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vPropVal);

        /// <summary>
        /// pBoolBlock is passed by value despite its "p" prefix, so it is input only, and a handler
        /// cannot send anything back through it. Under default COM interop marshalling, a bool
        /// travels as VARIANT_BOOL, where true is -1 and false is 0.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1035)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnContactBlockChange([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pContact, [System.Runtime.InteropServices.In()] bool pBoolBlock);

        /// <summary>
        /// Same shape as OnContactBlockChange under DispId 1036, and its bool is likewise input
        /// only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1036)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnContactPagerChange([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pContact, [System.Runtime.InteropServices.In()] bool pBoolPage);

        /// <summary>
        /// After hr come three inputs: the contact, the MPHONE_TYPE naming which number changed,
        /// and the number text marshalled from a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1037)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnContactPhoneChange([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pContact, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MPHONE_TYPE")] Microsoft.Office.Communicator2007API.MPHONE_TYPE PhoneType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);

        /// <summary>
        /// The only member with an in/out parameter. pBoolfEnableDefault is passed by ref with In
        /// and Out, so its incoming value reaches the handler, and whatever the handler leaves in
        /// it is copied back to the COM caller when the call returns. cUnreadEmail is a plain int
        /// count, and mFolder picks the folder through MUAFOLDER.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1039)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnUnreadEmailChange([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MUAFOLDER")] Microsoft.Office.Communicator2007API.MUAFOLDER mFolder, [System.Runtime.InteropServices.In()] int cUnreadEmail, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref bool pBoolfEnableDefault);

        /// <summary>
        /// The address as given and the IM address arrive as two separate BSTR strings. AddressType
        /// (1 SMTP, 2 display name, 3 external) tells how bstrAddress is to be read. hr is the only
        /// success indicator among the four arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1050)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnContactResolved([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.ADDRESS_TYPE")] Microsoft.Office.Communicator2007API.ADDRESS_TYPE AddressType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddress, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrIMAddress);
    }

    /// <summary>
    /// Each delegate repeats, attributes included, the parameter list of the DMessengerEvents
    /// method whose name sits between "DMessengerEvents_" and "EventHandler". They are listed
    /// alphabetically rather than in interface order. ComVisible(false) keeps them out of the COM
    /// view of the assembly, so they serve managed code only. Any change to an event method's
    /// parameters has to be made in its delegate too, or handlers typed by it stop matching.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnAppShutdownEventHandler();

    /// <summary>
    /// Keeps the group-then-contact order of OnContactAddedToGroup, so a handler written for this
    /// type receives pMGroup as its second argument.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnContactAddedToGroupEventHandler([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMGroup, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMContact);

    /// <summary>
    /// The bool stays a by-value input, matching OnContactBlockChange.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnContactBlockChangeEventHandler([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pContact, [System.Runtime.InteropServices.In()] bool pBoolBlock);

    /// <summary>
    /// Contact before previous name, after hr, exactly as in OnContactFriendlyNameChange.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnContactFriendlyNameChangeEventHandler([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMContact, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPrevFriendlyName);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnContactListAddEventHandler([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMContact);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnContactListRemoveEventHandler([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMContact);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnContactPagerChangeEventHandler([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pContact, [System.Runtime.InteropServices.In()] bool pBoolPage);

    /// <summary>
    /// Four parameters in the order hr, contact, phone type, number. A handler with any other order
    /// will not convert to this type.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnContactPhoneChangeEventHandler([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pContact, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MPHONE_TYPE")] Microsoft.Office.Communicator2007API.MPHONE_TYPE PhoneType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);

    /// <summary>
    /// vPropVal keeps its VARIANT marshalling, so a handler of this type still receives a value
    /// whose runtime type varies with ePropType.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnContactPropertyChangeEventHandler([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pContact, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MCONTACTPROPERTY")] Microsoft.Office.Communicator2007API.MCONTACTPROPERTY ePropType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vPropVal);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnContactRemovedFromGroupEventHandler([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMGroup, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMContact);

    /// <summary>
    /// Mirrors OnContactResolved: hr, address type, then the two BSTR-marshalled strings in the
    /// same order.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnContactResolvedEventHandler([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.ADDRESS_TYPE")] Microsoft.Office.Communicator2007API.ADDRESS_TYPE AddressType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddress, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrIMAddress);

    /// <summary>
    /// Contact then status, with no hr, as in OnContactStatusChange.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnContactStatusChangeEventHandler([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMContact, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MISTATUS")] Microsoft.Office.Communicator2007API.MISTATUS mStatus);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnGroupAddedEventHandler([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMGroup);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnGroupNameChangedEventHandler([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMGroup);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnGroupRemovedEventHandler([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMGroup);

    /// <summary>
    /// Contact first and window second, the order OnIMWindowContactAdded uses.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnIMWindowContactAddedEventHandler([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pContact, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIMWindow);

    /// <summary>
    /// Same contact-then-window order as the added-contact delegate above it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnIMWindowContactRemovedEventHandler([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pContact, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIMWindow);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnIMWindowCreatedEventHandler([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIMWindow);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnIMWindowDestroyedEventHandler([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIMWindow);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnMyFriendlyNameChangeEventHandler([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPrevFriendlyName);

    /// <summary>
    /// No hr, matching OnMyPhoneChange, so the handler gets only the phone type and the number.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnMyPhoneChangeEventHandler([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MPHONE_TYPE")] Microsoft.Office.Communicator2007API.MPHONE_TYPE PhoneType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnMyPropertyChangeEventHandler([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MCONTACTPROPERTY")] Microsoft.Office.Communicator2007API.MCONTACTPROPERTY ePropType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vPropVal);

    /// <summary>
    /// hr first, then the MISTATUS value, matching OnMyStatusChange.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnMyStatusChangeEventHandler([System.Runtime.InteropServices.In()] int hr, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MISTATUS")] Microsoft.Office.Communicator2007API.MISTATUS mMyStatus);

    /// <summary>
    /// A single int HRESULT, so handlers decide success only from whether hr is negative.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnSigninEventHandler([System.Runtime.InteropServices.In()] int hr);

    /// <summary>
    /// A parameterless method converts to both this type and
    /// DMessengerEvents_OnAppShutdownEventHandler. The two delegate types are still not assignable
    /// to each other as values.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnSignoutEventHandler();

    /// <summary>
    /// Keeps the ref bool from OnUnreadEmailChange, so a handler of this type can set the value
    /// that goes back to the COM caller. A by-value bool here would remove that return path.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DMessengerEvents_OnUnreadEmailChangeEventHandler([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MUAFOLDER")] Microsoft.Office.Communicator2007API.MUAFOLDER mFolder, [System.Runtime.InteropServices.In()] int cUnreadEmail, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref bool pBoolfEnableDefault);

    /// <summary>
    /// Values 1, 2 and 256 are each a single bit, so they combine without overlap. For example, WEB
    /// | BLOCKED = 1 + 256 = 257, and (257 &amp; 256) != 0 detects the blocked bit. As with
    /// CONVERSATION_TYPE, there is no Flags attribute, and 0 is not a named member.
    /// </summary>
    public enum EXTENDED_STATUS_TYPE
    {
        EXTENDED_STATUS_WEB = 1,
        EXTENDED_STATUS_MOBILE = 2,
        EXTENDED_STATUS_BLOCKED = 256,
    }
}
