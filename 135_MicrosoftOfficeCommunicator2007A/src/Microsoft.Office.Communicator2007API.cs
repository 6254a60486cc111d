/*
 * Gives .NET code managed views of a COM messaging component, so that it can drive the component
 * through interop. MessengerClass is an imported coclass. Creating it with new activates the COM
 * class registered under its Guid. Each extern method then forwards to that object, with strings
 * marshaled as BSTR, object arguments as VARIANT and returned objects as IDispatch.
 * IMessengerWindow describes a window object whose position, size and view options can be read and
 * set. The enums supply the numeric codes these members take; each __MIDL-named enum either
 * repeats a readable-named enum's values or adds codes of its own.
 */
namespace Microsoft.Office.Communicator2007API {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Imported interface: no member has a managed body, so every call is routed through COM
    /// interop to the object behind the reference. Casting a COM object to this type queries for
    /// this Guid and throws InvalidCastException if the object does not support it.
    /// </summary>
    [ComImport()]
    [TypeLibType(((short)(4160)))]
    [Guid("D6B0E4C8-FAD6-4885-B271-0DC5A584ADF8")]
    public interface IMessengerWindow {
        /// <summary>
        /// Late-bound callers reach each member by its DispId number, so renumbering one sends
        /// calls to a different member or to none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2053)]
        void Close();
        /// <summary>
        /// Only a getter is declared, so the handle is read-only from managed code, and it is
        /// carried as a 32-bit int.
        /// </summary>
        [DispId(2048)]
        int HWND {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2048)]
            get;
        }
        /// <summary>
        /// Left, Top, Width and Height each pair a getter and a setter under one DispId, so reading
        /// and assigning the same name reach the same COM property; [param: In()] marks the
        /// assigned value as input only.
        /// </summary>
        [DispId(2049)]
        int Left {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2049)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2049)]
            [param: In()]
            set;
        }
        [DispId(2050)]
        int Top {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2050)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2050)]
            [param: In()]
            set;
        }
        [DispId(2051)]
        int Width {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2051)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2051)]
            [param: In()]
            set;
        }
        [DispId(2052)]
        int Height {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2052)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2052)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-only like HWND: no setter is declared.
        /// </summary>
        [DispId(2055)]
        bool IsClosed {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2055)]
            get;
        }
        /// <summary>
        /// Show and Close take no arguments and return nothing, so a failing HRESULT from the
        /// component reaches the caller only as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2054)]
        void Show();
        /// <summary>
        /// IndexerName gives this indexer the metadata name Property. C# code writes
        /// window[MWINDOWPROPERTY.MWINDOWPROP_VIEW_SIDEBAR], while languages with named indexed
        /// properties see Property. The value travels as a VARIANT, so it is typed object and the
        /// caller must cast it.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("Property")]
        [DispId(2056)]
        object this[
                    [In()]
                    [ComAliasName("Microsoft.Office.Communicator2007API.MWINDOWPROPERTY")]
                    MWINDOWPROPERTY ePropType] {
            // The getter and the setter share DispId 2056, making them the get and put sides of
            // one COM property keyed by ePropType.
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2056)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2056)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }

    /// <summary>
    /// Keys for MessengerClass.get_MyProperty and set_MyProperty; INVALID is -1, below the usable
    /// codes 0 and 1.
    /// </summary>
    public enum MCONTACTPROPERTY {
        
        MCONTACTPROP_INVALID_PROPERTY = -1,
        
        MCONTACTPROP_GROUPS_PROPERTY = 0,
        
        MCONTACTPROP_EMAIL = 1,
    }

    /// <summary>
    /// Every value from ONLINE (2) to CUSTOM (178) leaves remainder 2 when divided by 4, and from
    /// IDLE (18) upward each step is 16. The four LOCAL codes are 256, 512, 768 and 1024, all
    /// multiples of 256, so their low byte is 0 and none coincides with an earlier member; for
    /// example 768 is 3 × 256.
    /// </summary>
    public enum MISTATUS {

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

        MISTATUS_ALLOW_URGENT_INTERRUPTIONS = 146,

        MISTATUS_MAY_BE_AVAILABLE = 162,

        MISTATUS_CUSTOM = 178,

        MISTATUS_LOCAL_FINDING_SERVER = 256,

        MISTATUS_LOCAL_CONNECTING_TO_SERVER = 512,

        MISTATUS_LOCAL_SYNCHRONIZING_WITH_SERVER = 768,

        MISTATUS_LOCAL_DISCONNECTING_FROM_SERVER = 1024,
    }

    /// <summary>
    /// Keys for MessengerClass.get_Property and set_Property.
    /// </summary>
    public enum MMESSENGERPROPERTY {
        
        MMESSENGERPROP_VERSION = 0,
        
        MMESSENGERPROP_PLCID = 1,
    }

    /// <summary>
    /// Eight contiguous page codes, 0 to 7, passed as the second argument of OptionsPages.
    /// </summary>
    public enum MOPTIONPAGE {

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
    /// Selects a number type for get_MyPhoneNumber and Phone; ALL is -1, outside the 0 to 3 range
    /// of the single types.
    /// </summary>
    public enum MPHONE_TYPE {

        MPHONE_TYPE_ALL = -1,

        MPHONE_TYPE_HOME = 0,

        MPHONE_TYPE_WORK = 1,

        MPHONE_TYPE_MOBILE = 2,

        MPHONE_TYPE_CUSTOM = 3,
    }

    /// <summary>
    /// Has one member, -1, and no value at 0.
    /// </summary>
    public enum MSERVICEPROPERTY {
        
        MSERVICEPROP_INVALID_PROPERTY = -1,
    }

    /// <summary>
    /// Two codes, 0 and 1.
    /// </summary>
    public enum MUAFOLDER {

        MUAFOLDER_INBOX = 0,

        MUAFOLDER_ALL_OTHER_FOLDERS = 1,
    }

    public enum MUASORT {

        MUASORT_GROUPS = 0,

        MUASORT_ONOFFLINE = 1,
    }

    /// <summary>
    /// Keys for the IMessengerWindow indexer; INVALID is -1, and the two view options are 0 and 1.
    /// </summary>
    public enum MWINDOWPROPERTY {
        
        MWINDOWPROP_INVALID_PROPERTY = -1,
        
        MWINDOWPROP_VIEW_SIDEBAR = 0,
        
        MWINDOWPROP_VIEW_TOOLBAR = 1,
    }

    /// <summary>
    /// new MessengerClass() makes the runtime activate the COM class registered under this Guid,
    /// and each extern method below forwards to it through an InternalCall stub.
    /// ComSourceInterfaces names DMessengerEvents as the event source interface; the null
    /// characters terminate that list of names. The methods are virtual, so a subclass can override
    /// them.
    /// </summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Microsoft.Office.Communicator2007API.DMessengerEvents\0\0")]
    [TypeLibType(((short)(11)))]
    [Guid("8885370D-B33E-44B7-875D-28E403CF9270")]
    public class MessengerClass : IMessenger3, Messenger, DMessengerEvents_Event {
        
        /// <summary>
        /// An object parameter marked UnmanagedType.Struct is marshaled as a VARIANT whose type
        /// follows the managed value passed; for example, a string becomes VT_BSTR and an int
        /// becomes VT_I4.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1285)]
        public virtual extern void ViewProfile([In()] [MarshalAs(UnmanagedType.Struct)] object vContact);
        
        /// <summary>
        /// The result is an IDispatch pointer wrapped as object; callers must cast it or use late
        /// binding to reach its members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1281)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object StartVoice([In()] [MarshalAs(UnmanagedType.Struct)] object vContact);
        
        /// <summary>
        /// The contact crosses as a VARIANT and the application id as a BSTR; a null string crosses
        /// as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1295)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object InviteApp([In()] [MarshalAs(UnmanagedType.Struct)] object vContact, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrAppID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1298)]
        public virtual extern void SendMail([In()] [MarshalAs(UnmanagedType.Struct)] object vContact);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1293)]
        public virtual extern void OpenInbox();
        
        /// <summary>
        /// It has the same shape as InviteApp: the second argument is a file name passed as a BSTR,
        /// and the result is an IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1292)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object SendFile([In()] [MarshalAs(UnmanagedType.Struct)] object vContact, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1291)]
        public virtual extern void Signout();
        
        /// <summary>
        /// The parent window handle is passed as an int, and the sign-in name and password are
        /// passed as BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1297)]
        public virtual extern void Signin([In()] int hwndParent, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrSigninName, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrPassword);
        
        /// <summary>
        /// Both identifiers go in as BSTRs, and the contact comes back as IDispatch typed object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1286)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetContact([In()] [MarshalAs(UnmanagedType.BStr)] string bstrSigninName, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrServiceId);
        
        /// <summary>
        /// The enum argument crosses as its underlying int, so any int cast to MOPTIONPAGE reaches
        /// the component, not only the eight named pages.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1287)]
        public virtual extern void OptionsPages([In()] int hwndParent, [In()] [ComAliasName("Microsoft.Office.Communicator2007API.MOPTIONPAGE")] MOPTIONPAGE MOPTIONPAGE);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1288)]
        public virtual extern void AddContact([In()] int hwndParent, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrEMail);
        
        /// <summary>
        /// First and last name are required. The last three parameters are [Optional] object; when
        /// C# callers omit them, Type.Missing is passed, which arrives as a VARIANT marking the
        /// argument as not supplied.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1289)]
        public virtual extern void FindContact(
                    [In()] int hwndParent, 
                    [In()] [MarshalAs(UnmanagedType.BStr)] string bstrFirstName, 
                    [In()] [MarshalAs(UnmanagedType.BStr)] string bstrLastName, 
                    [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object vbstrCity, 
                    [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object vbstrState, 
                    [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object vbstrCountry);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1290)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object InstantMessage([In()] [MarshalAs(UnmanagedType.Struct)] object vContact);
        
        /// <summary>
        /// Three inputs: the contact as a VARIANT, the number type as an MPHONE_TYPE int, and the
        /// number as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1300)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Phone(
                    [In()] [MarshalAs(UnmanagedType.Struct)] object vContact, 
                    [In()] [ComAliasName("Microsoft.Office.Communicator2007API.MPHONE_TYPE")] MPHONE_TYPE ePhoneNumber, 
                    [In()] [MarshalAs(UnmanagedType.BStr)] string bstrNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1301)]
        public virtual extern void MediaWizard([In()] int hwndParent);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1302)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Page([In()] [MarshalAs(UnmanagedType.Struct)] object vContact);
        
        /// <summary>
        /// Unlike Signin, this takes no window handle, name or password.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1299)]
        public virtual extern void AutoSignin();
        
        /// <summary>
        /// SpecialName marks this as the accessor of a COM property that takes an argument. C# has
        /// no syntax for such properties, so callers invoke the method directly; for example,
        /// get_MyPhoneNumber(MPHONE_TYPE.MPHONE_TYPE_WORK) passes 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [DispId(1296)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_MyPhoneNumber([In()] [ComAliasName("Microsoft.Office.Communicator2007API.MPHONE_TYPE")] MPHONE_TYPE PhoneType);
        
        /// <summary>
        /// get_MyProperty and set_MyProperty share DispId 1306, so they are the read and write
        /// sides of one property keyed by MCONTACTPROPERTY, with the value held in a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [DispId(1306)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_MyProperty([In()] [ComAliasName("Microsoft.Office.Communicator2007API.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [DispId(1306)]
        public virtual extern void set_MyProperty(
                    [In()] [ComAliasName("Microsoft.Office.Communicator2007API.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType, 
                    [In()] [MarshalAs(UnmanagedType.Struct)] object pvPropVal);
        
        /// <summary>
        /// It has the same shape as StartVoice: a VARIANT contact goes in and an IDispatch comes
        /// out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1310)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object StartVideo([In()] [MarshalAs(UnmanagedType.Struct)] object vContact);
        
        /// <summary>
        /// The group name crosses as a BSTR and the service as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1312)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object CreateGroup([In()] [MarshalAs(UnmanagedType.BStr)] string bstrName, [In()] [MarshalAs(UnmanagedType.Struct)] object vService);
        
        /// <summary>
        /// Paired with set_Property under DispId 1314, as MyProperty is under 1306, but keyed by
        /// MMESSENGERPROPERTY.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [DispId(1314)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Property([In()] [ComAliasName("Microsoft.Office.Communicator2007API.MMESSENGERPROPERTY")] MMESSENGERPROPERTY ePropType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [DispId(1314)]
        public virtual extern void set_Property(
                    [In()] [ComAliasName("Microsoft.Office.Communicator2007API.MMESSENGERPROPERTY")] MMESSENGERPROPERTY ePropType, 
                    [In()] [MarshalAs(UnmanagedType.Struct)] object pvPropVal);
    }

    /// <summary>
    /// Eleven properties are numbered 0 to 10, and MAX equals that count, 11. A loop from 0 while i
    /// &lt; MAX therefore visits each property once and stops before MAX itself.
    /// </summary>
    public enum PRESENCE_PROPERTY {

        PRESENCE_PROP_MSTATE = 0,

        PRESENCE_PROP_AVAILABILITY = 1,

        PRESENCE_PROP_IS_BLOCKED = 2,

        PRESENCE_PROP_PRESENCE_NOTE = 3,

        PRESENCE_PROP_IS_OOF = 4,

        PRESENCE_PROP_TOOL_TIP = 5,

        PRESENCE_PROP_CUSTOM_STATUS_STRING = 6,

        PRESENCE_PROP_DEVICE_TYPE = 7,

        PRESENCE_PROP_CURRENT_CALENDAR_STATE = 8,

        PRESENCE_PROP_NEXT_CALENDAR_STATE = 9,

        PRESENCE_PROP_NEXT_CALENDAR_STATE_TIME = 10,

        PRESENCE_PROP_MAX = 11,
    }

    /// <summary>
    /// The names and values match MISTATUS, but this is a distinct type. Converting needs a cast,
    /// which keeps the number: casting this BUSY to MISTATUS gives MISTATUS_BUSY, 10.
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0000_0000_0001 {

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

        MISTATUS_ALLOW_URGENT_INTERRUPTIONS = 146,

        MISTATUS_MAY_BE_AVAILABLE = 162,

        MISTATUS_CUSTOM = 178,

        MISTATUS_LOCAL_FINDING_SERVER = 256,

        MISTATUS_LOCAL_CONNECTING_TO_SERVER = 512,

        MISTATUS_LOCAL_SYNCHRONIZING_WITH_SERVER = 768,

        MISTATUS_LOCAL_DISCONNECTING_FROM_SERVER = 1024,
    }

    /// <summary>
    /// Repeats MMESSENGERPROPERTY value for value.
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0000_0000_0002 {
        
        MMESSENGERPROP_VERSION = 0,
        
        MMESSENGERPROP_PLCID = 1,
    }

    /// <summary>
    /// Repeats MCONTACTPROPERTY, including -1 for INVALID.
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0000_0000_0003 {
        
        MCONTACTPROP_INVALID_PROPERTY = -1,
        
        MCONTACTPROP_GROUPS_PROPERTY = 0,
        
        MCONTACTPROP_EMAIL = 1,
    }

    /// <summary>
    /// Repeats MWINDOWPROPERTY.
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0000_0000_0004 {
        
        MWINDOWPROP_INVALID_PROPERTY = -1,
        
        MWINDOWPROP_VIEW_SIDEBAR = 0,
        
        MWINDOWPROP_VIEW_TOOLBAR = 1,
    }

    /// <summary>
    /// Repeats MPHONE_TYPE, with ALL at -1.
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0000_0000_0005 {

        MPHONE_TYPE_ALL = -1,

        MPHONE_TYPE_HOME = 0,

        MPHONE_TYPE_WORK = 1,

        MPHONE_TYPE_MOBILE = 2,

        MPHONE_TYPE_CUSTOM = 3,
    }

    /// <summary>
    /// Repeats MOPTIONPAGE, 0 to 7.
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0000_0000_0006 {

        MOPT_GENERAL_PAGE = 0,

        MOPT_PRIVACY_PAGE = 1,

        MOPT_EXCHANGE_PAGE = 2,

        MOPT_ACCOUNTS_PAGE = 3,

        MOPT_CONNECTION_PAGE = 4,

        MOPT_PREFERENCES_PAGE = 5,

        MOPT_SERVICES_PAGE = 6,

        MOPT_PHONE_PAGE = 7,
    }

    public enum __MIDL___MIDL_itf_msgrua_0000_0000_0007 {

        MUAFOLDER_INBOX = 0,

        MUAFOLDER_ALL_OTHER_FOLDERS = 1,
    }

    public enum __MIDL___MIDL_itf_msgrua_0000_0000_0008 {
        
        MSERVICEPROP_INVALID_PROPERTY = -1,
    }

    public enum __MIDL___MIDL_itf_msgrua_0000_0000_0009 {

        MUASORT_GROUPS = 0,

        MUASORT_ONOFFLINE = 1,
    }

    /// <summary>
    /// Codes run 1 to 3 with no member at 0, so a default-initialized value of this type matches no
    /// name.
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0001_0050_0001 {

        ADDRESS_TYPE_SMTP = 1,

        ADDRESS_TYPE_DISPLAY_NAME = 2,

        ADDRESS_TYPE_EXTERNAL = 3,
    }

    /// <summary>
    /// There is no 0 member here either, so only an explicit 1 or 2 names a mode.
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0001_0050_0002 {

        CONTACT_RESOLUTION_CACHED_ONLY = 1,

        CONTACT_RESOLUTION_ANY = 2,
    }

    /// <summary>
    /// Each value is a single bit, from 1 to 32, so an OR of members can be split back apart; for
    /// example, IM | AUDIO is 1 + 8 = 9. Without a Flags attribute, ToString of 9 prints "9" rather
    /// than the two names.
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0001_0050_0003 {

        CONVERSATION_TYPE_IM = 1,

        CONVERSATION_TYPE_PHONE = 2,

        CONVERSATION_TYPE_LIVEMEETING = 4,

        CONVERSATION_TYPE_AUDIO = 8,

        CONVERSATION_TYPE_VIDEO = 16,

        CONVERSATION_TYPE_PSTN = 32,
    }

    /// <summary>
    /// Two property codes, 0 and 1.
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0001_0054_0001 {

        CONTACT_PROP_TITLE = 0,

        CONTACT_PROP_OFFICE = 1,
    }

    /// <summary>
    /// Six contiguous states, 0 to 5; a default-initialized value reads as NOT_AVAILABLE because
    /// that member is 0.
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0001_0054_0002 {

        CALENDAR_STATE_NOT_AVAILABLE = 0,

        CALENDAR_STATE_FREE = 1,

        CALENDAR_STATE_TENTATIVE = 2,

        CALENDAR_STATE_NOTWORKING = 3,

        CALENDAR_STATE_BUSY = 4,

        CALENDAR_STATE_OUT_OF_OFFICE = 5,
    }

    /// <summary>
    /// Repeats PRESENCE_PROPERTY, including MAX as 11.
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0001_0054_0003 {
        
        PRESENCE_PROP_MSTATE = 0,
        
        PRESENCE_PROP_AVAILABILITY = 1,
        
        PRESENCE_PROP_IS_BLOCKED = 2,
        
        PRESENCE_PROP_PRESENCE_NOTE = 3,
        
        PRESENCE_PROP_IS_OOF = 4,
        
        PRESENCE_PROP_TOOL_TIP = 5,
        
        PRESENCE_PROP_CUSTOM_STATUS_STRING = 6,
        
        PRESENCE_PROP_DEVICE_TYPE = 7,
        
        PRESENCE_PROP_CURRENT_CALENDAR_STATE = 8,
        
        PRESENCE_PROP_NEXT_CALENDAR_STATE = 9,
        
        PRESENCE_PROP_NEXT_CALENDAR_STATE_TIME = 10,
        
        PRESENCE_PROP_MAX = 11,
    }
}
