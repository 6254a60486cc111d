/*
 * Declares the managed view of a COM messaging component: a marshaled message record, enumerations
 * of result codes and options, and a class whose members forward each call to the COM object
 * behind it. None of the methods has a managed body. Each extern member is bound by the runtime to
 * the COM object, and its arguments are converted as the MarshalAs attributes direct. A failing
 * result comes back as an exception, because no method is marked PreserveSig. A caller can compare
 * that exception's HResult with the named MSGRConstants values.
 */
namespace Microsoft.Office.CommunicatorAPI {
	using System.Runtime.InteropServices;
	
	
	/// <summary>
	/// Sequential layout with Pack=4 keeps the fields in declared order and caps alignment at four
	/// bytes, so the unmanaged side sees the string pointer followed by the integer. Reordering or
	/// adding fields changes the layout the COM side reads.
	/// </summary>
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
	[System.Runtime.InteropServices.GuidAttribute("BBECEEFA-B4F8-41DA-A1CB-9768C3FC2C1E")]
	public struct MessageStruct {
		
		/// <summary>
		/// Marshaled as a BSTR: on the way out the runtime allocates a length-prefixed COM string,
		/// and on the way back it converts to a managed string. A null string maps to a null BSTR.
		/// </summary>
		[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public string bstrMessage;
		
		/// <summary>
		/// Declared as a 32-bit int rather than bool, so its size in the packed layout is exactly
		/// four bytes on every platform.
		/// </summary>
		public int bOutOfOffice;
	}
	
	/// <summary>
	/// Failure members are negative and success members are zero or positive, following the HRESULT
	/// rule that a set high bit means failure. A sign check can therefore sort a code before it is
	/// matched by name. The failure block is contiguous: MSGR_E_CONNECT is -2130705663 and each
	/// following member is one higher, up to MSGR_E_POLICY_RESTRICTED at -2130705578, which makes
	/// 86 codes.
	/// </summary>
	public enum MSGRConstants {
		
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
		
		/// <summary>
		/// Same name stem as MSGR_S_GROUP_ALREADY_EXISTS, but this one is a failure, so code that
		/// matches on the suffix alone would merge two different outcomes.
		/// </summary>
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
		
		/// <summary>
		/// Last member of the contiguous failure range, so a range test from MSGR_E_CONNECT up to
		/// this value covers every component-specific failure listed above.
		/// </summary>
		MSGR_E_POLICY_RESTRICTED = -2130705578,
		
		/// <summary>
		/// The success codes run upward by one from 16777985 to 16777990. Because they are
		/// positive, a call through the extern methods below does not throw for them, and the value
		/// is not returned to the caller.
		/// </summary>
		MSGR_S_ALREADY_IN_THE_MODE = 16777985,
		
		MSGR_S_TRANSFER_SEND_BEGUN = 16777986,
		
		MSGR_S_TRANSFER_SEND_FINISHED = 16777987,
		
		MSGR_S_TRANSFER_RECEIVE_BEGUN = 16777988,
		
		MSGR_S_TRANSFER_RECEIVE_FINISHED = 16777989,
		
		/// <summary>
		/// A success code despite sharing its name stem with the failure
		/// MSGR_E_GROUP_ALREADY_EXISTS, so it never reaches a caller as an exception.
		/// </summary>
		MSGR_S_GROUP_ALREADY_EXISTS = 16777990,
		
		/// <summary>
		/// Lies outside the contiguous failure range, so a range test from MSGR_E_CONNECT to
		/// MSGR_E_POLICY_RESTRICTED does not catch it. Check it separately.
		/// </summary>
		MSGR_E_FAIL = -2147467259,
		
		/// <summary>
		/// Zero is also default(MSGRConstants), so an unset field of this type reads as this
		/// member.
		/// </summary>
		MSGR_S_OK = 0,
	}
	
	/// <summary>
	/// -1 is a sentinel below the valid values, which start at 0. A range check should reject
	/// negatives before the value is used as a property selector.
	/// </summary>
	public enum MWINDOWPROPERTY {
		
		MWINDOWPROP_INVALID_PROPERTY = -1,
		
		MWINDOWPROP_VIEW_SIDEBAR = 0,
		
		MWINDOWPROP_VIEW_TOOLBAR = 1,
	}
	
	/// <summary>
	/// Two-value selector, and default(MUAFOLDER) is MUAFOLDER_INBOX because it is 0.
	/// </summary>
	public enum MUAFOLDER {
		
		MUAFOLDER_INBOX = 0,
		
		MUAFOLDER_ALL_OTHER_FOLDERS = 1,
	}
	
	/// <summary>
	/// Two-value selector, and default(MUASORT) is MUASORT_GROUPS because it is 0.
	/// </summary>
	public enum MUASORT {
		
		MUASORT_GROUPS = 0,
		
		MUASORT_ONOFFLINE = 1,
	}
	
	
	/// <summary>
	/// ComImport together with the Guid means `new MessengerClass()` asks COM to create the object
	/// registered under that class id. ClassInterfaceType.None means no class interface is
	/// generated, so callers reach the members through IMessenger3, Messenger or the events
	/// interface. ComSourceInterfaces names DMessengerEvents as the outgoing interface, which lets
	/// the runtime connect the events of DMessengerEvents_Event to COM connection points when a
	/// handler is added.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.ComSourceInterfacesAttribute("Microsoft.Office.CommunicatorAPI.DMessengerEvents")]
	[System.Runtime.InteropServices.GuidAttribute("8885370D-B33E-44B7-875D-28E403CF9270")]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FAppObject | System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FPreDeclId)]
	public class MessengerClass : IMessenger3, Messenger, Microsoft.Office.CommunicatorAPI.DMessengerEvents_Event {
		
		/// <summary>
		/// Every member here is virtual and extern with no body. The DispId is the dispatch number
		/// used when the call goes through IDispatch. Parameters marked Struct travel as VARIANTs,
		/// so vContact is passed as whatever value the component accepts.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1285)]
		public virtual extern void ViewProfile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);
		
		/// <summary>
		/// The IDispatch result arrives wrapped as object. The caller casts it to the interface it
		/// expects, and a cast the COM object does not support throws InvalidCastException at that
		/// point.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1281)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object StartVoice([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);
		
		/// <summary>
		/// vContact becomes a VARIANT and bstrAppID a BSTR, and the result is another dispatch
		/// object to cast.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1295)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object InviteApp([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAppID);
		
		/// <summary>
		/// Returns nothing, so success is known only by the absence of an exception.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1298)]
		public virtual extern void SendMail([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);
		
		/// <summary>
		/// Takes no arguments, yet a failing HRESULT from the component still surfaces as an
		/// exception.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1293)]
		public virtual extern void OpenInbox();
		
		/// <summary>
		/// The file name is passed as a BSTR, and the returned dispatch object is the only handle
		/// the caller gets for the transfer.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1292)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object SendFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName);
		
		[System.Runtime.InteropServices.DispIdAttribute(1291)]
		public virtual extern void Signout();
		
		/// <summary>
		/// hwndParent is a 32-bit int, so a window handle held as an IntPtr must be narrowed with
		/// ToInt32, which throws OverflowException when the value does not fit in 32 bits.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1297)]
		public virtual extern void Signin([System.Runtime.InteropServices.InAttribute()] int hwndParent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSigninName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPassword);
		
		/// <summary>
		/// Both identifiers go over as BSTRs, and the contact comes back as a dispatch object.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1286)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object GetContact([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSigninName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrServiceId);
		
		/// <summary>
		/// The parameter shares its name with its type MOPTIONPAGE and is passed as the enum's
		/// underlying integer. ComAliasName records the type-library name of that type.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1287)]
		public virtual extern void OptionsPages([System.Runtime.InteropServices.InAttribute()] int hwndParent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.CommunicatorAPI.MOPTIONPAGE")] MOPTIONPAGE MOPTIONPAGE);
		
		[System.Runtime.InteropServices.DispIdAttribute(1288)]
		public virtual extern void AddContact([System.Runtime.InteropServices.InAttribute()] int hwndParent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEMail);
		
		/// <summary>
		/// The last three parameters are VARIANTs marked Optional, so a caller may leave them out
		/// while the first and last names stay required.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1289)]
		public virtual extern void FindContact([System.Runtime.InteropServices.InAttribute()] int hwndParent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFirstName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrLastName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vbstrCity, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vbstrState, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vbstrCountry);
		
		[System.Runtime.InteropServices.DispIdAttribute(1290)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object InstantMessage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);
		
		/// <summary>
		/// Takes a MPHONE_TYPE selector alongside the explicit bstrNumber string, and returns a
		/// dispatch object for the call.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1300)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object Phone([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.CommunicatorAPI.MPHONE_TYPE")] MPHONE_TYPE ePhoneNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);
		
		/// <summary>
		/// Only a parent window handle is passed, narrowed to int as in Signin.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1301)]
		public virtual extern void MediaWizard([System.Runtime.InteropServices.InAttribute()] int hwndParent);
		
		[System.Runtime.InteropServices.DispIdAttribute(1302)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object Page([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);
		
		/// <summary>
		/// No arguments and no result, so any failure is reported only as an exception.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1299)]
		public virtual extern void AutoSignin();
		
		/// <summary>
		/// SpecialName marks this as the getter of an indexed COM property keyed by MPHONE_TYPE.
		/// The BSTR it returns is converted to a managed string.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		[System.Runtime.InteropServices.DispIdAttribute(1296)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string get_MyPhoneNumber([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.CommunicatorAPI.MPHONE_TYPE")] MPHONE_TYPE PhoneType);
		
		/// <summary>
		/// get_MyProperty and set_MyProperty share DispId 1306 because they are the read and write
		/// halves of one indexed property keyed by MCONTACTPROPERTY. The value travels as a
		/// VARIANT, so the runtime type of the returned object can differ from key to key.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		[System.Runtime.InteropServices.DispIdAttribute(1306)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object get_MyProperty([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType);
		
		/// <summary>
		/// pvPropVal is marshaled as a VARIANT, so a managed int, string or bool is converted to
		/// the matching VARIANT type before the component sees it.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		[System.Runtime.InteropServices.DispIdAttribute(1306)]
		public virtual extern void set_MyProperty([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pvPropVal);
		
		[System.Runtime.InteropServices.DispIdAttribute(1310)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object StartVideo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);
		
		/// <summary>
		/// vService is a VARIANT, and the new group is returned as a dispatch object to cast.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1312)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object CreateGroup([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vService);
		
		/// <summary>
		/// Same getter and setter pairing as MyProperty, sharing DispId 1314 but keyed by
		/// MMESSENGERPROPERTY.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		[System.Runtime.InteropServices.DispIdAttribute(1314)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object get_Property([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.CommunicatorAPI.MMESSENGERPROPERTY")] MMESSENGERPROPERTY ePropType);
		
		/// <summary>
		/// The write half of Property, and its VARIANT value is converted as in set_MyProperty.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		[System.Runtime.InteropServices.DispIdAttribute(1314)]
		public virtual extern void set_Property([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.CommunicatorAPI.MMESSENGERPROPERTY")] MMESSENGERPROPERTY ePropType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pvPropVal);
	}
}
