/*
 * Declares managed bindings for COM classes and one event interface, so .NET code can drive a
 * session object that logs in, queries, writes records and manages an offline store. No member has
 * a managed body: each is extern with InternalCall, so the runtime forwards every call to the COM
 * object identified by the class Guid. DispId fixes which dispatch member each call reaches, and
 * MarshalAs fixes how arguments cross, with strings as BSTRs and loosely typed record lists and
 * dates as VARIANTs. Session calls return QueryResultSet4, SObject4, TabSetCollection4 or
 * LocalizationContext4 objects, and QueryFinished hands a QueryResultSet4 to a managed handler.
 */
namespace RalriDex
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Collections;
	using System.Reflection;


	/// <summary>
	/// Event interface called back through IDispatch::Invoke, so only DispId 10 of its member must
	/// match the COM source; method order in this declaration does not matter.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("2E742073-0B98-48FC-B35A-87D2EA8C57B2")]
	[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _IQueryResultSetEvents4
	{
		/// <summary>
		/// FHidden hides this member from type library browsers only; it can still be invoked
		/// through dispatch.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void QueryFinished([In, MarshalAs(UnmanagedType.Interface)] QueryResultSet4 pIQR);
	}
	/// <summary>
	/// Not exposed to COM; its signature mirrors QueryFinished, so a handler of this type can
	/// receive the result set the event carries.
	/// </summary>
	[ComVisible(false)]
	public delegate void _IQueryResultSetEvents4_QueryFinishedEventHandler([In, MarshalAs(UnmanagedType.Interface)] QueryResultSet4 pIQR);

	
	/// <summary>
	/// The ComSourceInterfaces string names the event source interface; the list is separated by
	/// null characters and ends with an extra one. ComImport with ClassInterfaceType.None means
	/// constructing this class creates the COM object by its Guid rather than running managed code.
	/// </summary>
	[ComSourceInterfaces("RalriDex._ISForceSessionEvents4\0\0")]
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("CB3B0702-FCB6-4B25-A718-0658FFBA8272")]
	[ComConversionLoss()]
	[ComImport()]
	public class MelveFenSession4Class : ISForceSession4, MelveFenSession4, _ISForceSessionEvents4_Event
	{
		/// <summary>
		/// Read-only; there is no setter, so the message can only come from the COM side.
		/// </summary>
		[DispId(0x65)]
		public virtual extern string ErrorMessage { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// Both directions marshal as BSTR, so a managed string can be assigned as well as read.
		/// </summary>
		[DispId(4)]
		public virtual extern string SessionId { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(5)]
		public virtual extern string UserId { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(6)]
		public virtual extern string ServerUrl { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(0x1a)]
		public virtual extern string UserFullName { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// Plain ints with no unit conversion: whatever number is set is passed unchanged to the
		/// COM object.
		/// </summary>
		[DispId(70)]
		public virtual extern int HTTPConnectTimeout { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		[DispId(0x47)]
		public virtual extern int HTTPReceiveTimeout { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		/// <summary>
		/// Write-only: with no getter, managed code cannot read back the value it set.
		/// </summary>
		[DispId(0x51)]
		public virtual extern bool UseCache { [MethodImpl(MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// Returns the COM object's boolean result directly; the password crosses as a plain BSTR.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Login([MarshalAs(UnmanagedType.BStr)] string username, [MarshalAs(UnmanagedType.BStr)] string password);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern void SetServerUrl([MarshalAs(UnmanagedType.BStr)] string Url);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(7)]
		public virtual extern SObject4 CreateObject([MarshalAs(UnmanagedType.BStr)] string objectName);
		/// <summary>
		/// Every query-style method takes an async flag and returns a QueryResultSet4; the flag is
		/// passed straight through without being interpreted here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(11)]
		public virtual extern QueryResultSet4 Query([MarshalAs(UnmanagedType.BStr)] string qString, bool async);
		/// <summary>
		/// MarshalAs Struct on idList sends it as a VARIANT, so the caller may pass a boxed array
		/// or a single value and the COM side decides how to read it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern QueryResultSet4 Retrieve([MarshalAs(UnmanagedType.BStr)] string fieldList, [MarshalAs(UnmanagedType.BStr)] string EntityType, [MarshalAs(UnmanagedType.Struct)] object idList, bool async);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(13)]
		public virtual extern QueryResultSet4 Search([MarshalAs(UnmanagedType.BStr)] string searchExpr, bool async);
		/// <summary>
		/// Update, Create, Refresh and Delete return nothing; the records travel in the sobjects
		/// VARIANT, and no result comes back through the return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		public virtual extern void Update([MarshalAs(UnmanagedType.Struct)] object sobjects, bool async);
		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Create([MarshalAs(UnmanagedType.Struct)] object sobjects, bool async);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		public virtual extern void Refresh([MarshalAs(UnmanagedType.Struct)] object sobjects, bool async);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		public virtual extern void Delete([MarshalAs(UnmanagedType.Struct)] object sobjects, bool async);
		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetUserInfo();
		/// <summary>
		/// Dates are typed object and sent as VARIANTs, so a DateTime or any other boxed value can
		/// be passed without a compile-time check.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern QueryResultSet4 GetUpdated([MarshalAs(UnmanagedType.BStr)] string EntityType, [MarshalAs(UnmanagedType.Struct)] object startDate, [MarshalAs(UnmanagedType.Struct)] object endDate, bool async);
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(32)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern QueryResultSet4 GetDeleted([MarshalAs(UnmanagedType.BStr)] string EntityType, [MarshalAs(UnmanagedType.Struct)] object startDate, [MarshalAs(UnmanagedType.Struct)] object endDate, bool async);
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(50)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern LocalizationContext4 GetLocalizationContext([In, MarshalAs(UnmanagedType.BStr)] string appName, [In, MarshalAs(UnmanagedType.BStr)] string version, [In, MarshalAs(UnmanagedType.BStr)] string languageId);
		[DispId(51)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetSoapHeader([MarshalAs(UnmanagedType.BStr)] string section, [MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] string Value);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(52)]
		public virtual extern void SetCookie([MarshalAs(UnmanagedType.BStr)] string Url, [MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] string Value);
		/// <summary>
		/// soapRequest is a ref VARIANT marked In and Optional; the result of the request comes
		/// back only as the returned BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(53)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string MakeHttpRequest([MarshalAs(UnmanagedType.BStr)] string Url, [MarshalAs(UnmanagedType.BStr)] string method, [MarshalAs(UnmanagedType.BStr)] string payload, [MarshalAs(UnmanagedType.BStr)] string saveResultFilename, bool async, bool convertToUTF16, [In, MarshalAs(UnmanagedType.Struct), Optional] ref object soapRequest);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(60)]
		public virtual extern void SyncOfflineDB([MarshalAs(UnmanagedType.BStr)] string un, [MarshalAs(UnmanagedType.BStr)] string pw, [MarshalAs(UnmanagedType.BStr)] string sid);
		[DispId(61)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern string QueryOfflineDB([MarshalAs(UnmanagedType.BStr)] string Query);
		[DispId(62)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ConfigOfflineDB();
		[DispId(65)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CancelSync();
		[DispId(66)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool ResolveDBErrors([In] bool checkOnly);
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(67)]
		public virtual extern string DoLookupSearch([In, MarshalAs(UnmanagedType.BStr)] string EntityType, [In, MarshalAs(UnmanagedType.BStr)] string searchString, [In] bool doDefaultSearch, [In] bool doSOSLQuery);
		[DispId(68)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern SBriefcaseType SetBriefcase();
		/// <summary>
		/// The parameter name is escaped with @ because in is a C# keyword; the name on the COM
		/// side is unaffected.
		/// </summary>
		[DispId(74)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Parse([In, MarshalAs(UnmanagedType.BStr)] string @in);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(76)]
		public virtual extern void EmptyOfflineStore();
		/// <summary>
		/// langId is an Optional VARIANT, so late-bound callers may omit it; Error is passed in by
		/// value.
		/// </summary>
		[DispId(78)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern string GetErrorLabel([In] SError Error, [In, MarshalAs(UnmanagedType.Struct), Optional] object langId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(79)]
		public virtual extern void SetProxyInfo([MarshalAs(UnmanagedType.BStr)] string username, [MarshalAs(UnmanagedType.BStr)] string password, [MarshalAs(UnmanagedType.BStr)] string Url, [MarshalAs(UnmanagedType.BStr)] string configUrl);
		[DispId(80)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Upsert([MarshalAs(UnmanagedType.BStr)] string externalIdFieldname, [MarshalAs(UnmanagedType.Struct)] object sobjects);
		[DispId(82)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Undelete([MarshalAs(UnmanagedType.Struct)] object sobjects, bool async);
		[DispId(83)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern QueryResultSet4 QueryAll([MarshalAs(UnmanagedType.BStr)] string qString, bool async);
		[DispId(86)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DescribeSObjects([In, MarshalAs(UnmanagedType.Struct)] object types);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(87)]
		public virtual extern void Merge([In, MarshalAs(UnmanagedType.Struct)] object mergeRequests, bool async);
		/// <summary>
		/// Refresh is an Optional VARIANT, not a bool, so any boxed value reaches the COM object
		/// unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(90)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern TabSetCollection4 GetTabSets([In, MarshalAs(UnmanagedType.Struct), Optional] object Refresh);
		/// <summary>
		/// Both offline-data methods are hidden in the type library but still callable from managed
		/// code like any other member.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(91)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern QueryResultSet4 GetOfflineData([In] bool reset, [In] bool userRequested, [In] bool async);
		[DispId(92)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AckOfflineData([In, MarshalAs(UnmanagedType.BStr)] string Token, [In] bool async);
	}
	
	/// <summary>
	/// DefaultMember names Item, and Item has DispId 0, the dispatch default value, so late-bound
	/// callers that index the object reach Item.
	/// </summary>
	[DefaultMember("Item")]
	[ComImport()]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("69872B33-C2A2-461F-A547-17DA4E71E9DB")]
	public class SObject4Class : ISObject4, SObject4
	{
		/// <summary>
		/// Exposes the last error as an SError value alongside the text in ErrorMessage.
		/// </summary>
		[DispId(100)]
		public virtual extern SError Error { [MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(101)]
		public virtual extern string ErrorMessage { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(5)]
		public virtual extern string ObjectType { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(7)]
		public virtual extern bool Createable { [MethodImpl(MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// Returned as a VARIANT typed dynamic, so member access on the result is resolved only at
		/// run time and errors surface then, not at compile time.
		/// </summary>
		[DispId(10)]
		public virtual extern dynamic Fields { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }
		[DispId(29)]
		public virtual extern string Label { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(36)]
		public virtual extern string PluralLabel { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		/// <summary>
		/// key is a VARIANT, so one method accepts whatever key types the COM object supports and
		/// returns a Field4.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern Field4 Item([MarshalAs(UnmanagedType.Struct)] object key);
		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Update();
		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Create();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		public virtual extern void Refresh();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		public virtual extern void Delete();
		/// <summary>
		/// Returns another SObject4 through the interface, not an SObject4Class instance, so
		/// callers work through the interface type.
		/// </summary>
		[DispId(38)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern SObject4 Clone();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(39)]
		public virtual extern string GetLayoutXML([In, MarshalAs(UnmanagedType.BStr)] string id);
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(42)]
		public virtual extern string RecordTypeLayoutId([In, MarshalAs(UnmanagedType.BStr)] string recordTypeId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(44)]
		public virtual extern bool RecordTypeIdAvailable([In, MarshalAs(UnmanagedType.BStr)] string recordTypeId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(45)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern SObject4 GetJoinResults([In, MarshalAs(UnmanagedType.BStr)] string relationshipName);
		/// <summary>
		/// Per-record counterpart of the session-level Undelete; it takes no arguments and acts on
		/// this record.
		/// </summary>
		[DispId(47)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Undelete();
	}
	
	/// <summary>
	/// Enumerable because GetEnumerator has DispId -4, the standard new-enumerator slot, which lets
	/// foreach walk the COM collection.
	/// </summary>
	[Guid("7454A6FD-C85D-4199-8F65-322CC5D6BD16")]
	[ClassInterface(ClassInterfaceType.None)]
	[DefaultMember("Item")]
	[ComImport()]
	public class TabSetCollection4Class : ITabSetCollection4, TabSetCollection4, IEnumerable
	{
		/// <summary>
		/// Returns a VARIANT as object, so callers must cast the entry to the type they expect.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0)]
		public virtual extern object Item([MarshalAs(UnmanagedType.Struct)] object key);
		/// <summary>
		/// The custom marshaler wraps the COM IEnumVARIANT in a managed IEnumerator; FRestricted
		/// keeps this member out of scripting views.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern IEnumerator GetEnumerator();
	}
	
	/// <summary>
	/// Exposes only an Equals comparison; other members belong to interfaces declared elsewhere.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), Guid("B4515989-E723-4544-BA9B-A20705FA2A1F")]
	[ComImport()]
	public class UserInfoResult8Class : IUserInfoResult8, UserInfoResult8
	{
		/// <summary>
		/// This is an overload, not an override of Object.Equals: the parameter is the COM
		/// interface type, so only calls with a UserInfoResult8 argument reach the COM comparison.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		public virtual extern bool Equals([In, MarshalAs(UnmanagedType.Interface)] UserInfoResult8 pVal);
	}
}
