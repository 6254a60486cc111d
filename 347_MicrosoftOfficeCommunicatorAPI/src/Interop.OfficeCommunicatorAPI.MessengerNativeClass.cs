/*
 * Declares the managed side of a COM messaging client so .NET code can sign in, look up contacts,
 * start conversations and read presence through the native component. MessengerNativeClass holds
 * no managed logic. Each of its methods is an extern call that the runtime forwards to the COM
 * object registered under the class Guid, and constructing the class activates that object. The
 * enums supply the typed arguments those calls take and the result codes and status values the
 * component reports. The struct mirrors a native memory layout and must match it field for field.
 */
namespace Microsoft.Office.CommunicatorAPI
{


    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Constructing this class makes COM create the object registered under the Guid below.
    /// ComSourceInterfaces names the outgoing event interface; its list is null-separated and ends
    /// with the double null. Implementing DMessengerEvents_Event lets callers subscribe to those
    /// COM events as ordinary .NET events.
    /// </summary>
    [ComImport()]
    [Guid("013921E1-A5CE-4FAC-88B0-68E310174EC2")]
    [ClassInterface((short)0)]
    [ComSourceInterfaces("Microsoft.Office.CommunicatorAPI.DMessengerEvents\0\0")]
    [TypeLibType((short)11)]
    public class MessengerNativeClass : IMessenger3, MessengerNative, DMessengerEvents_Event
    {

        /// <summary>
        /// Every method in this class is InternalCall with a DispId, so its body runs inside the
        /// COM object, and each DispId must equal the one that object publishes. A contact passed
        /// as object is marshaled as a VARIANT, so callers may hand over whatever the native side
        /// accepts for a contact.
        /// </summary>
        [DispId(1285)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ViewProfile([In()][MarshalAs(UnmanagedType.Struct)] object vContact);

        /// <summary>
        /// The result is an IDispatch pointer wrapped as object, and callers cast it to the COM
        /// interface they need. Without PreserveSig, a failing HRESULT from the native call
        /// surfaces as a COMException rather than as a return value.
        /// </summary>
        [DispId(1281)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object StartVoice([In()][MarshalAs(UnmanagedType.Struct)] object vContact);

        /// <summary>
        /// The contact goes over as a VARIANT and the application id as a BSTR. The return value is
        /// an IDispatch wrapper like the other session-starting calls.
        /// </summary>
        [DispId(1295)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object InviteApp([In()][MarshalAs(UnmanagedType.Struct)] object vContact, [In()][MarshalAs(UnmanagedType.BStr)] string bstrAppID);

        [DispId(1298)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SendMail([In()][MarshalAs(UnmanagedType.Struct)] object vContact);

        [DispId(1293)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OpenInbox();

        /// <summary>
        /// bstrFileName is marshaled as a BSTR and interpreted entirely by the native object.
        /// </summary>
        [DispId(1292)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object SendFile([In()][MarshalAs(UnmanagedType.Struct)] object vContact, [In()][MarshalAs(UnmanagedType.BStr)] string bstrFileName);

        [DispId(1291)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Signout();

        /// <summary>
        /// hwndParent is a window handle carried as a plain int. The sign-in name and password both
        /// cross as BSTRs. Failures come back as a COMException whose HResult can be compared with
        /// the MSGR_E_ values below.
        /// </summary>
        [DispId(1297)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Signin([In()] int hwndParent, [In()][MarshalAs(UnmanagedType.BStr)] string bstrSigninName, [In()][MarshalAs(UnmanagedType.BStr)] string bstrPassword);

        /// <summary>
        /// Both strings are marshaled as BSTRs. The returned IDispatch object stands for the
        /// contact and can be passed back into calls that take vContact.
        /// </summary>
        [DispId(1286)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetContact([In()][MarshalAs(UnmanagedType.BStr)] string bstrSigninName, [In()][MarshalAs(UnmanagedType.BStr)] string bstrServiceId);

        /// <summary>
        /// The page argument is the MOPTIONPAGE enum, passed as its underlying integer. Any value
        /// outside the declared members still reaches the native side unchanged.
        /// </summary>
        [DispId(1287)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OptionsPages([In()] int hwndParent, [In()] [ComAliasName("Microsoft.Office.CommunicatorAPI.MOPTIONPAGE")] MOPTIONPAGE MOPTIONPAGE);

        [DispId(1288)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddContact([In()] int hwndParent, [In()][MarshalAs(UnmanagedType.BStr)] string bstrEMail);

        /// <summary>
        /// City, state and country are optional VARIANT parameters, so callers can pass strings or
        /// leave them out. First and last name are required BSTRs.
        /// </summary>
        [DispId(1289)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FindContact([In()] int hwndParent, [In()][MarshalAs(UnmanagedType.BStr)] string bstrFirstName, [In()][MarshalAs(UnmanagedType.BStr)] string bstrLastName, [In()][Optional()][MarshalAs(UnmanagedType.Struct)] object vbstrCity, [In()][Optional()][MarshalAs(UnmanagedType.Struct)] object vbstrState, [In()][Optional()][MarshalAs(UnmanagedType.Struct)] object vbstrCountry);

        [DispId(1290)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object InstantMessage([In()][MarshalAs(UnmanagedType.Struct)] object vContact);

        /// <summary>
        /// ePhoneNumber selects a kind of number from MPHONE_TYPE, and bstrNumber carries the
        /// digits as a BSTR.
        /// </summary>
        [DispId(1300)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Phone([In()][MarshalAs(UnmanagedType.Struct)] object vContact, [In()] [ComAliasName("Microsoft.Office.CommunicatorAPI.MPHONE_TYPE")] MPHONE_TYPE ePhoneNumber, [In()][MarshalAs(UnmanagedType.BStr)] string bstrNumber);

        [DispId(1301)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MediaWizard([In()] int hwndParent);

        [DispId(1302)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Page([In()][MarshalAs(UnmanagedType.Struct)] object vContact);

        [DispId(1299)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AutoSignin();

        /// <summary>
        /// SpecialName together with the get_ prefix makes this the read accessor of an indexed
        /// property keyed by MPHONE_TYPE. No setter is declared, so the property is read-only from
        /// managed code.
        /// </summary>
        [DispId(1296)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern string get_MyPhoneNumber([In()] [ComAliasName("Microsoft.Office.CommunicatorAPI.MPHONE_TYPE")] MPHONE_TYPE PhoneType);

        /// <summary>
        /// get_MyProperty and set_MyProperty share DispId 1306 because they are the two halves of
        /// one COM property. Changing one DispId without the other would split the pair. The value
        /// travels as a VARIANT, so its runtime type depends on the MCONTACTPROPERTY key.
        /// </summary>
        [DispId(1306)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_MyProperty([In()] [ComAliasName("Microsoft.Office.CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType);

        [DispId(1306)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_MyProperty([In()] [ComAliasName("Microsoft.Office.CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType, [In()][MarshalAs(UnmanagedType.Struct)] object pvPropVal);

        [DispId(1310)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object StartVideo([In()][MarshalAs(UnmanagedType.Struct)] object vContact);

        /// <summary>
        /// The group name crosses as a BSTR and the service as a VARIANT. The new group comes back
        /// as an IDispatch wrapper.
        /// </summary>
        [DispId(1312)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object CreateGroup([In()][MarshalAs(UnmanagedType.BStr)] string bstrName, [In()][MarshalAs(UnmanagedType.Struct)] object vService);

        /// <summary>
        /// get_Property and set_Property likewise share DispId 1314 and form one indexed property
        /// keyed by MMESSENGERPROPERTY. Values move as VARIANTs in both directions.
        /// </summary>
        [DispId(1314)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_Property([In()] [ComAliasName("Microsoft.Office.CommunicatorAPI.MMESSENGERPROPERTY")] MMESSENGERPROPERTY ePropType);

        [DispId(1314)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_Property([In()] [ComAliasName("Microsoft.Office.CommunicatorAPI.MMESSENGERPROPERTY")] MMESSENGERPROPERTY ePropType, [In()][MarshalAs(UnmanagedType.Struct)] object pvPropVal);
    }

    /// <summary>
    /// Sequential layout with Pack = 4 keeps the three 4-byte fields in declared order with no
    /// padding, 12 bytes in all. Reordering, retyping or adding a field would shift what the native
    /// side reads.
    /// </summary>
    [Guid("04FA6AED-FBE9-4379-877D-4F0C10C1D0ED")]
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct PresenceStatusAndAvailabilityStruct
    {
        public uint dwStatus;
        public uint dwAvailability;
        public int lExtendedStatus;
    }


    /// <summary>
    /// Result codes the component reports. Under the COM HRESULT convention, negative values are
    /// failures and non-negative values are successes. The MSGR_E_ members run consecutively, each
    /// one greater than the previous, and the MSGR_S_ members do the same. MSGR_E_FAIL sits apart
    /// from that run, and MSGR_S_OK is zero.
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0000_0001
    {
        MSGR_E_CONNECT = -2130705663,
        MSGR_E_INVALID_SERVER_NAME = -2130705662,
        MSGR_E_INVALID_PASSWORD = -2130705661,
        MSGR_E_ALREADY_LOGGED_ON = -2130705660,
        MSGR_E_SERVER_VERSION = -2130705659,
        MSGR_E_LOGON_TIMEOUT = -2130705658,
        MSGR_E_LIST_FULL = -2130705657,
        MSGR_E_AI_REJECT = -2130705656,
        MSGR_E_AI_REJECT_NOT_INST = -2130705655,
        MSGR_E_USER_NOT_FOUND = -2130705654,
        MSGR_E_ALREADY_IN_LIST = -2130705653,
        MSGR_E_DISCONNECTED = -2130705652,
        MSGR_E_UNEXPECTED = -2130705651,
        MSGR_E_SERVER_TOO_BUSY = -2130705650,
        MSGR_E_INVALID_AUTH_PACKAGES = -2130705649,
        MSGR_E_NEWER_CLIENT_AVAILABLE = -2130705648,
        MSGR_E_AI_TIMEOUT = -2130705647,
        MSGR_E_CANCEL = -2130705646,
        MSGR_E_TOO_MANY_MATCHES = -2130705645,
        MSGR_E_SERVER_UNAVAILABLE = -2130705644,
        MSGR_E_LOGON_UI_ACTIVE = -2130705643,
        MSGR_E_OPTION_UI_ACTIVE = -2130705642,
        MSGR_E_CONTACT_UI_ACTIVE = -2130705641,
        MSGR_E_PRIMARY_SERVICE_NOT_LOGGED_ON = -2130705640,
        MSGR_E_LOGGED_ON = -2130705639,
        MSGR_E_CONNECT_PROXY = -2130705638,
        MSGR_E_PROXY_AUTH = -2130705637,
        MSGR_E_PROXY_AUTH_TYPE = -2130705636,
        MSGR_E_INVALID_PROXY_NAME = -2130705635,
        MSGR_E_NOT_LOGGED_ON = -2130705634,
        MSGR_E_POPUP_UI_ACTIVE = -2130705633,
        MSGR_E_NOT_PRIMARY_SERVICE = -2130705632,
        MSGR_E_TOO_MANY_SESSIONS = -2130705631,
        MSGR_E_TOO_MANY_MESSAGES = -2130705630,
        MSGR_E_REMOTE_LOGIN = -2130705629,
        MSGR_E_INVALID_FRIENDLY_NAME = -2130705628,
        MSGR_E_SESSION_FULL = -2130705627,
        MSGR_E_NOT_ALLOWING_NEW_USERS = -2130705626,
        MSGR_E_INVALID_DOMAIN = -2130705625,
        MSGR_E_TCP_ERROR = -2130705624,
        MSGR_E_SESSION_TIMEOUT = -2130705623,
        MSGR_E_MULTIPOINT_SESSION_BEGIN_TIMEOUT = -2130705622,
        MSGR_E_MULTIPOINT_SESSION_END_TIMEOUT = -2130705621,
        MSGR_E_REVERSE_LIST_FULL = -2130705620,
        MSGR_E_SERVER_ERROR = -2130705619,
        MSGR_E_SYSTEM_CONFIG = -2130705618,
        MSGR_E_NO_DIRECTORY = -2130705617,
        MSGR_E_RETRY_SET = -2130705616,
        MSGR_E_CHILD_WITHOUT_CONSENT = -2130705615,
        MSGR_E_USER_CANCELLED = -2130705614,
        MSGR_E_CANCEL_BEFORE_CONNECT = -2130705613,
        MSGR_E_VOICE_IM_TIMEOUT = -2130705612,
        MSGR_E_NOT_ACCEPTING_PAGES = -2130705611,
        MSGR_E_EMAIL_PASSPORT_NOT_VALIDATED = -2130705610,
        MSGR_E_AUDIO_UI_ACTIVE = -2130705609,
        MSGR_E_NO_HARDWARE = -2130705608,
        MSGR_E_PAGING_UNAVAILABLE = -2130705607,
        MSGR_E_PHONE_INVALID_NUMBER = -2130705606,
        MSGR_E_PHONE_NO_FUNDS = -2130705605,
        MSGR_E_VOICE_NO_ANSWER = -2130705604,
        MSGR_E_VOICE_WAVEIN_DEVICE = -2130705603,
        MSGR_E_FT_TIMEOUT = -2130705602,
        MSGR_E_MESSAGE_TOO_LONG = -2130705601,
        MSGR_E_VOICE_FIREWALL = -2130705600,
        MSGR_E_VOICE_NETCONN = -2130705599,
        MSGR_E_PHONE_CIRCUITS_BUSY = -2130705598,
        MSGR_E_SERVER_PROTOCOL = -2130705597,
        MSGR_E_UNAVAILABLE_VIA_HTTP = -2130705596,
        MSGR_E_PHONE_INVALID_PIN = -2130705595,
        MSGR_E_PHONE_PINPROCEED_TIMEOUT = -2130705594,
        MSGR_E_SERVER_SHUTDOWN = -2130705593,
        MSGR_E_CLIENT_DISALLOWED = -2130705592,
        MSGR_E_PHONE_CALL_NOT_COMPLETE = -2130705591,
        MSGR_E_GROUPS_NOT_ENABLED = -2130705590,
        MSGR_E_GROUP_ALREADY_EXISTS = -2130705589,
        MSGR_E_TOO_MANY_GROUPS = -2130705588,
        MSGR_E_GROUP_DOES_NOT_EXIST = -2130705587,
        MSGR_E_USER_NOT_GROUP_MEMBER = -2130705586,
        MSGR_E_GROUP_NAME_TOO_LONG = -2130705585,
        MSGR_E_GROUP_NOT_EMPTY = -2130705584,
        MSGR_E_BAD_GROUP_NAME = -2130705583,
        MSGR_E_PHONESERVICE_UNAVAILABLE = -2130705582,
        MSGR_E_CANNOT_RENAME = -2130705581,
        MSGR_E_CANNOT_DELETE = -2130705580,
        MSGR_E_INVALID_SERVICE = -2130705579,
        MSGR_E_POLICY_RESTRICTED = -2130705578,
        MSGR_S_ALREADY_IN_THE_MODE = 16777985,
        MSGR_S_TRANSFER_SEND_BEGUN = 16777986,
        MSGR_S_TRANSFER_SEND_FINISHED = 16777987,
        MSGR_S_TRANSFER_RECEIVE_BEGUN = 16777988,
        MSGR_S_TRANSFER_RECEIVE_FINISHED = 16777989,
        MSGR_S_GROUP_ALREADY_EXISTS = 16777990,
        /// <summary>
        /// This failure code lies outside the consecutive MSGR_E_ range, so range checks over that
        /// block will not match it.
        /// </summary>
        MSGR_E_FAIL = -2147467259,
        MSGR_S_OK = 0,
    }

    /// <summary>
    /// Presence values are sparse rather than contiguous. Compare them by member name and never use
    /// them as array indices or loop bounds. Values the native side returns that are not listed
    /// here still cast into the enum without error.
    /// </summary>
    public enum MISTATUS
    {
        MISTATUS_UNKNOWN = 0,
        MISTATUS_OFFLINE = 1,
        MISTATUS_ONLINE = 2,
        MISTATUS_INVISIBLE = 6,
        MISTATUS_BUSY = 10,
        MISTATUS_BE_RIGHT_BACK = 14,
        MISTATUS_IDLE = 18,
        MISTATUS_AWAY = 34,
        MISTATUS_ON_THE_PHONE = 50,
        MISTATUS_OUT_TO_LUNCH = 66,
        MISTATUS_IN_A_MEETING = 82,
        MISTATUS_OUT_OF_OFFICE = 98,
        MISTATUS_DO_NOT_DISTURB = 114,
        MISTATUS_IN_A_CONFERENCE = 130,
        /// <summary>
        /// The four LOCAL states are multiples of 256, far above the other members. Code that
        /// groups statuses by numeric range must keep them separate.
        /// </summary>
        MISTATUS_LOCAL_FINDING_SERVER = 256,
        MISTATUS_LOCAL_CONNECTING_TO_SERVER = 512,
        MISTATUS_LOCAL_SYNCHRONIZING_WITH_SERVER = 768,
        MISTATUS_LOCAL_DISCONNECTING_FROM_SERVER = 1024,
    }

    /// <summary>
    /// Keys for get_Property and set_Property on the messenger object.
    /// </summary>
    public enum MMESSENGERPROPERTY
    {
        MMESSENGERPROP_VERSION = 0,
        MMESSENGERPROP_PLCID = 1,
    }

    /// <summary>
    /// Keys for get_MyProperty and set_MyProperty. The -1 member marks an invalid key, not a
    /// readable property.
    /// </summary>
    public enum MCONTACTPROPERTY
    {
        MCONTACTPROP_INVALID_PROPERTY = -1,
        MCONTACTPROP_GROUPS_PROPERTY = 0,
        MCONTACTPROP_EMAIL = 1,
    }

    /// <summary>
    /// Window property selectors, with -1 as the invalid marker in the same pattern as the contact
    /// properties.
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0000_0005
    {
        MWINDOWPROP_INVALID_PROPERTY = -1,
        MWINDOWPROP_VIEW_SIDEBAR = 0,
        MWINDOWPROP_VIEW_TOOLBAR = 1,
    }

    /// <summary>
    /// Selects which number Phone dials or get_MyPhoneNumber returns. ALL is -1, set apart from the
    /// zero-based concrete kinds.
    /// </summary>
    public enum MPHONE_TYPE
    {
        MPHONE_TYPE_ALL = -1,
        MPHONE_TYPE_HOME = 0,
        MPHONE_TYPE_WORK = 1,
        MPHONE_TYPE_MOBILE = 2,
        MPHONE_TYPE_CUSTOM = 3,
    }

    /// <summary>
    /// Page selector for OptionsPages, numbered from zero in declared order.
    /// </summary>
    public enum MOPTIONPAGE
    {
        MOPT_GENERAL_PAGE = 0,
        MOPT_PRIVACY_PAGE = 1,
        MOPT_EXCHANGE_PAGE = 2,
        MOPT_ACCOUNTS_PAGE = 3,
        MOPT_CONNECTION_PAGE = 4,
        MOPT_PREFERENCES_PAGE = 5,
        MOPT_SERVICES_PAGE = 6,
        MOPT_PHONE_PAGE = 7,
    }

    /// <summary>
    /// Folder selector with two members, the inbox at zero and everything else at one.
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0000_0008
    {
        MUAFOLDER_INBOX = 0,
        MUAFOLDER_ALL_OTHER_FOLDERS = 1,
    }

    /// <summary>
    /// Service property selector, where only the invalid marker is declared.
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0000_0009
    {
        MSERVICEPROP_INVALID_PROPERTY = -1,
    }

    /// <summary>
    /// Sort mode selector: groups at zero, online or offline at one.
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0000_0010
    {
        MUASORT_GROUPS = 0,
        MUASORT_ONOFFLINE = 1,
    }
}
