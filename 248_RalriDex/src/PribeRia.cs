/*
 * Declares the managed side of a COM type library so .NET code can call a component through
 * runtime-callable wrappers: a creatable query result class, interfaces for records, tab-set
 * collections and user info results, and two enums whose integer values cross the COM boundary. No
 * member has a managed body; each one is dispatched by the runtime to the COM object. DispIds
 * steer late-bound IDispatch calls, and on the dual interfaces declaration order fixes the vtable
 * slots that early-bound calls use. Result and record objects expose a status as an SError value,
 * which callers compare with NO_SF_ERROR after a call.
 */
namespace RalriDex
{
    using System.Runtime.CompilerServices;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so members are reached
    /// through the implemented interfaces, and the Guid is the CLSID used when the class is created
    /// with new. The ComSourceInterfaces string is a null-separated list of event interfaces ended
    /// by a double null, which is why the literal carries the trailing zeros. Events surface
    /// through _IQueryResultSetEvents4_Event.
    /// </summary>
    [Guid("20D978E8-45E1-48AB-81F4-604A1E1E2864")]
    [ComSourceInterfaces("RalriDex._IQueryResultSetEvents4\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class QueryResultSet4Class : IQueryResultSet4, QueryResultSet4, _IQueryResultSetEvents4_Event, IEnumerable
    {
        /// <summary>
        /// DispId 100 matches ISObject4.Error, so late-bound status reads use the same id on result
        /// sets and records.
        /// </summary>
        [DispId(100)]
        public virtual extern SError Error { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Nothing caches the value in managed code, so every read of Size makes a fresh call into
        /// the COM object.
        /// </summary>
        [DispId(20)]
        public virtual extern int Size { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the returned IEnumVARIANT in an
        /// IEnumerator so foreach works over the set. It is named by an assembly-qualified string,
        /// so the CustomMarshalers assembly must load with the version and key given.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshal" +
            "er, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Item at DispId 0 (DISPID_VALUE) together with DefaultMember makes Item the default member,
    /// so late-bound clients can index the object directly. Because the interface is dual,
    /// early-bound calls use vtable slots taken from declaration order after ISFCom4's members.
    /// Reordering or inserting members changes which native method a call reaches, while DispIds
    /// govern only IDispatch calls.
    /// </summary>
    [Guid("8FD82B07-7B49-4B6D-BABB-BB103B898746")]
    [DefaultMember("Item")]
    [TypeLibType((TypeLibTypeFlags.FHidden | (TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)))]
    [ComImport()]
    public interface ISObject4 : ISFCom4
    {
        // members that 277's CTIAppExchange calls (DispIds as 277's copy of this interface gives them)
        [DispId(100)]
        SError Error { get; }
        /// <summary>
        /// Returned as a BSTR and converted to a managed string, and meant to be read alongside
        /// Error.
        /// </summary>
        [DispId(101)]
        string ErrorMessage { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        string ObjectType { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(7)]
        bool Createable { get; }
        /// <summary>
        /// Marshaled as a VARIANT and typed dynamic, so member names used on Fields are checked
        /// only at run time.
        /// </summary>
        [DispId(10)]
        dynamic Fields { [return: MarshalAs(UnmanagedType.Struct)] get; }
        [DispId(29)]
        string Label { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(36)]
        string PluralLabel { [return: MarshalAs(UnmanagedType.BStr)] get; }

        
        /// <summary>
        /// The key is sent as a VARIANT whose type follows the managed argument: a string becomes a
        /// BSTR and an int becomes VT_I4.
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Field4 Item([MarshalAs(UnmanagedType.Struct)] object key);
        
        /// <summary>
        /// Update, Create, Refresh and Delete take no arguments and return void. A failing HRESULT
        /// is raised by the runtime as an exception, and any other outcome has to be read from
        /// Error and ErrorMessage.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Update();
        
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Create();
        
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Refresh();
        
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Delete();
        
        /// <summary>
        /// Returns the SObject4 coclass interface and not ISObject4, so the copy is used through
        /// that type.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SObject4 Clone();
        
        /// <summary>
        /// [In] marks the BSTR as input only, so nothing is copied back into the caller's string.
        /// </summary>
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLayoutXML([MarshalAs(UnmanagedType.BStr)] [In()] string id);
        
        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string RecordTypeLayoutId([MarshalAs(UnmanagedType.BStr)] [In()] string __MIDL_0014);
        
        /// <summary>
        /// In COM interop a bool return is marshaled as a VARIANT_BOOL by default, which is then
        /// mapped to a managed true or false.
        /// </summary>
        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool RecordTypeIdAvailable([MarshalAs(UnmanagedType.BStr)] [In()] string __MIDL_0015);
        
        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SObject4 GetJoinResults([MarshalAs(UnmanagedType.BStr)] [In()] string __MIDL_0016);
        
        /// <summary>
        /// Undelete follows the same void pattern as Delete, so its outcome is likewise read from
        /// Error.
        /// </summary>
        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Undelete();
    }
    
    /// <summary>
    /// BRIEFCASE_NOT_SET is 0, the value a default-initialized field of this type holds.
    /// </summary>
    public enum SBriefcaseType
    {
        BRIEFCASE_NOT_SET = 0,
        
        BRIEFCASEANDACCOUNT = 1,
        
        BRIEFCASEANDACTIVITY = 2,
        
        BRIEFCASEANDOPPORTUNITY = 3,
        
        BRIEFCASEONLY = 4,
    }
    
    /// <summary>
    /// FNonExtensible tells IDispatch clients that no members exist beyond those described. Item
    /// returns a VARIANT as object, so callers must cast the result to the type they expect.
    /// </summary>
    [Guid("CEE6C79F-770F-42F0-BB98-97BE654F63D6")]
    [DefaultMember("Item")]
    [TypeLibType((TypeLibTypeFlags.FNonExtensible | (TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)))]
    [ComImport()]
    public interface ITabSetCollection4 : ISFCom4, IEnumerable
    {
        
        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Item([MarshalAs(UnmanagedType.Struct)] object key);
        
        /// <summary>
        /// The new modifier hides IEnumerable.GetEnumerator, so a call through this interface type
        /// uses this DISPID_NEWENUM slot and its custom marshaler.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshal" +
            "er, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        new IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// The only member declared here is Equals, and it follows whatever ISFCom4 contributes in
    /// vtable order.
    /// </summary>
    [Guid("FB6756C7-21C0-4536-82B1-77A2BC3A2AC8")]
    [TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable))]
    [ComImport()]
    public interface IUserInfoResult8 : ISFCom4
    {
        
        /// <summary>
        /// This Equals overloads object.Equals. An argument statically typed UserInfoResult8 binds
        /// to this COM method, while arguments of any other type resolve to object.Equals.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Equals([MarshalAs(UnmanagedType.Interface)] [In()] UserInfoResult8 pVal);
    }
    
    /// <summary>
    /// The values must equal the integers the COM server returns, because the Error properties hand
    /// them across unchanged. Casting an unlisted integer to SError still succeeds and yields an
    /// unnamed value.
    /// </summary>
    public enum SError
    {
        NO_SF_ERROR = 0,
        
        /// <summary>
        /// Values 0 and 1 stand apart from the numbered blocks that follow, which start at 1000 and
        /// 5000.
        /// </summary>
        MELVEFEN_INTERNAL_ERROR = 1,
        
        /// <summary>
        /// Codes 1000 to 1010 form a block about local files, folders, labels and locale, separate
        /// from the 5000 series.
        /// </summary>
        INVALID_LABEL_FILE = 1000,
        
        INVALID_MANIFEST_FILE = 1001,
        
        ERROR_GETTING_LABELS = 1002,
        
        INVALID_LABEL_PATH = 1003,
        
        FAILED_TO_CREATE_DIRECTORY = 1004,
        
        FAILED_TO_GET_TEMPFOLDER = 1005,
        
        FAILED_TO_OPEN_FILE = 1006,
        
        FAILED_TO_READ_FILE = 1007,
        
        INVALID_CLIENT_FOR_LOCALIZATION = 1008,
        
        LOCALE_NOT_SUPPORTED = 1009,
        
        INVALID_APP_DATA_FOLDER = 1010,
        
        /// <summary>
        /// The 5000 block runs without gaps up to 5136, and each name keeps its exact spelling
        /// because callers match on these identifiers.
        /// </summary>
        ASSIGNEE_TYPE_REQUIRED = 5000,
        
        CANNOT_CASCADE_PRODUCT_ACTIVE = 5001,
        
        CANNOT_INSERT_UPDATE_ACTIVATE_ENTITY = 5002,
        
        CANNOT_REPARENT_RECORD = 5003,
        
        CANNOT_RESOLVE_NAME = 5004,
        
        CANNOT_UPDATE_CONVERTED_LEAD = 5005,
        
        CANT_DISABLE_CORP_CURRENCY = 5006,
        
        CANT_UNSET_CORP_CURRENCY = 5007,
        
        CHILD_SHARE_FAILS_PARENT = 5008,
        
        CIRCULAR_DEPENDENCY = 5009,
        
        CUSTOM_ENTITY_OR_FIELD_LIMIT = 5010,
        
        CUSTOM_FIELD_INDEX_LIMIT_EXCEEDED = 5011,
        
        DELETE_FAILED = 5012,
        
        DEPENDENCY_EXISTS = 5013,
        
        DUPLICATE_CASE_SOLUTION = 5014,
        
        DUPLICATE_DEVELOPER_NAME = 5015,
        
        DUPLICATE_MASTER_LABEL = 5016,
        
        DUPLICATE_USERNAME = 5017,
        
        DUPLICATE_VALUE = 5018,
        
        ENTITY_FAILED_IFLASTMODIFIED_ON_UPDATE = 5019,
        
        ENTITY_IS_ARCHIVED = 5020,
        
        ENTITY_IS_DELETED = 5021,
        
        ENTITY_IS_LOCKED = 5022,
        
        FAILED_ACTIVATION = 5023,
        
        FIELD_INTEGRITY_EXCEPTION = 5024,
        
        INACTIVE_OWNER_OR_USER = 5025,
        
        INSUFFICIENT_ACCESS_ON_CROSS_REFERENCE_ENTITY = 5026,
        
        INSUFFICIENT_ACCESS_OR_READONLY = 5027,
        
        INVALID_ACCESS_LEVEL = 5028,
        
        INVALID_ARGUMENT_TYPE = 5029,
        
        INVALID_ASSIGNEE_TYPE = 5030,
        
        INVALID_ASSIGNMENT_RULE = 5031,
        
        INVALID_BATCH_OPERATION = 5032,
        
        INVALID_CREDIT_CARD_INFO = 5033,
        
        INVALID_CROSS_REFERENCE_KEY = 5034,
        
        INVALID_CROSS_REFERENCE_TYPE_FOR_FIELD = 5035,
        
        INVALID_CURRENCY_ISO = 5036,
        
        INVALID_EMAIL_ADDRESS = 5037,
        
        INVALID_EMPTY_KEY_OWNER = 5038,
        
        INVALID_FIELD_FOR_INSERT_UPDATE = 5039,
        
        INVALID_FILTER_ACTION = 5040,
        
        INVALID_ID_FIELD = 5041,
        
        INVALID_LINEITEM_CLONE_STATE = 5042,
        
        INVALID_OPERATOR = 5043,
        
        INVALID_OR_NULL_FOR_RESTRICTED_PICKLIST = 5044,
        
        INVALID_STATUS = 5045,
        
        INVALID_TYPE = 5046,
        
        INVALID_TYPE_FOR_OPERATION = 5047,
        
        INVALID_TYPE_ON_FIELD_IN_RECORD = 5048,
        
        LAST_MODIFIED_SINCE_TOO_OLD = 5049,
        
        LICENSE_LIMIT_EXCEEDED = 5050,
        
        MALFORMED_ID = 5051,
        
        MAXIMUM_CCEMAILS_EXCEEDED = 5052,
        
        MAXIMUM_DASHBOARD_COMPONENTS_EXCEEDED = 5053,
        
        MAXIMUM_SIZE_OF_ATTACHMENT = 5054,
        
        MAXIMUM_SIZE_OF_DOCUMENT = 5055,
        
        MAX_ACTIONS_PER_RULE_EXCEEDED = 5056,
        
        MAX_ACTIVE_RULES_EXCEEDED = 5057,
        
        MAX_TASK_DESCRIPTION_EXCEEEDED = 5058,
        
        MISSING_ARGUMENT = 5059,
        
        NUMBER_OUTSIDE_VALID_RANGE = 5060,
        
        REQUIRED_FIELD_MISSING = 5061,
        
        SHARE_NEEDED_FOR_CHILD_OWNER = 5062,
        
        STANDARD_PRICE_NOT_DEFINED = 5063,
        
        STORAGE_LIMIT_EXCEEDED = 5064,
        
        TEXT_DATA_OUTSIDE_SUPPORTED_CHARSET = 5065,
        
        UNKNOWN_EXCEPTION = 5066,
        
        UNSPECIFIED_EMAIL_ADDRESS = 5067,
        
        /// <summary>
        /// From here the codes concern API access, quotas, login and session state rather than
        /// single record operations.
        /// </summary>
        API_CURRENTLY_DISABLED = 5068,
        
        API_DISABLED_FOR_ORG = 5069,
        
        EXCEEDED_ID_LIMIT_ON_RETRIEVE = 5070,
        
        EXCEEDED_QUOTA = 5071,
        
        EXCEEDED_RATE_LIMIT = 5072,
        
        FUNCTIONALITY_NOT_ENABLED = 5073,
        
        INSUFFICIENT_ACCESS = 5074,
        
        INVALID_BATCH_SIZE = 5075,
        
        INVALID_CLIENT = 5076,
        
        INVALID_FIELD = 5077,
        
        INVALID_LOGIN = 5078,
        
        INVALID_QUERY_FILTER_OPERATOR = 5079,
        
        INVALID_QUERY_LOCATOR = 5080,
        
        INVALID_REPLICATION_DATE = 5081,
        
        INVALID_SEARCH = 5082,
        
        INVALID_SEARCH_SCOPE = 5083,
        
        INVALID_SESSION_ID = 5084,
        
        LOGIN_DURING_RESTRICTED_DOMAIN = 5085,
        
        LOGIN_DURING_RESTRICTED_TIME = 5086,
        
        MALFORMED_QUERY = 5087,
        
        MALFORMED_SEARCH = 5088,
        
        ORG_LOCKED = 5089,
        
        PASSWORD_LOCKOUT = 5090,
        
        SERVER_UNAVAILABLE = 5091,
        
        TRIAL_EXPIRED = 5092,
        
        UNSUPPORTED_API_VERSION = 5093,
        
        UNSUPPORTED_CLIENT = 5094,
        
        /// <summary>
        /// These five codes share a prefix and sit together from 5095 to 5099.
        /// </summary>
        SFDB_PARSE_ERROR = 5095,
        
        SFDB_SYNC_IN_PROGRESS = 5096,
        
        SFDB_FAILED_CREATE_TABLE = 5097,
        
        SFDB_INTERNAL_ERROR = 5098,
        
        SFDB_QUERY_ERROR = 5099,
        
        ENTITY_DESCRIPTION_LOAD_FAILURE = 5100,
        
        ENTITY_DESCRIPTION_LOAD_FAILURE_ENTITY_NOT_FOUND = 5101,
        
        BATCH_CALL_ERROR = 5102,
        
        HTTP_ERROR = 5103,
        
        SFLOOKUP_UKNOWN_ENTITY = 5104,
        
        SFDB_USER_VALID_BUT_NOT_SYNCED = 5105,
        
        UNRESOLVED_OFFLINE_FK = 5106,
        
        INVALID_SERVLET_RESPONSE = 5107,
        
        INVALID_LOCAL_ID = 5108,
        
        PASSWORD_EXPIRED = 5109,
        
        HTTP_REQUEST_TIMED_OUT = 5110,
        
        EXCEEDED_MAX_TYPES_LIMIT = 5111,
        
        EMAIL_TO_CASE_NOT_ENABLED = 5112,
        
        EMAIL_TO_CASE_LIMIT_EXCEEDED = 5113,
        
        EXCEEDED_LEAD_CONVERT_LIMIT = 5114,
        
        EXCEEDED_MAX_SIZE_REQUEST = 5115,
        
        IMAGE_TOO_LARGE = 5116,
        
        INVALID_NEW_PASSWORD = 5117,
        
        INVALID_OPERATION_WITH_EXPIRED_PASSWORD = 5118,
        
        INVALID_QUERY_SCOPE = 5119,
        
        INVALID_SOAP_HEADER = 5120,
        
        INVALID_SSO_GATEWAY_URL = 5121,
        
        OPERATION_TOO_LARGE = 5122,
        
        PRIVATE_CONTACT_ON_ASSET = 5123,
        
        QUERY_TIMEOUT = 5124,
        
        SSO_SERVICE_DOWN = 5125,
        
        BAD_CUSTOM_ENTITY_PARENT_DOMAIN = 5126,
        
        CANNOT_DEACTIVATE_DIVISION = 5127,
        
        CUSTOM_INDEX_EXISTS = 5128,
        
        INVALID_CURRENCY_CONV_RATE = 5129,
        
        INVALID_INET_ADDRESS = 5130,
        
        INVALID_OPERATION = 5131,
        
        NONUNIQUE_SHIPPING_ADDRESS = 5132,
        
        TOO_MANY_ENUM_VALUE = 5133,
        
        TRANSFER_REQUIRES_READ = 5134,
        
        /// <summary>
        /// FIELD_CUSTOM_VALIDATION_EXCEPTION at 5136 is the highest value, so a new code must take
        /// a number the server actually returns rather than the next free slot.
        /// </summary>
        NOT_MODIFIED = 5135,
        
        FIELD_CUSTOM_VALIDATION_EXCEPTION = 5136,
    }
}
