#pragma warning disable 1591

namespace Microsoft.Office.Communicator2007API
{
	/// <summary>
	/// ComImport makes the runtime treat this as a native interface. Casting a COM object to it
	/// runs QueryInterface with the GUID below and throws InvalidCastException if that fails. The
	/// TypeLibType value combines the dual and dispatchable flags. With no InterfaceType attribute
	/// the interface is dual, so each member and accessor takes the next vtable slot in declaration
	/// order. Inserting, removing or reordering members sends every later call to the wrong native
	/// function.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("DA0635E8-09AF-480C-88B2-AA9FA1D9DB27")]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4160)))]
	public interface IMessengerAdvanced : Microsoft.Office.Communicator2007API.IMessenger3
	{
		/// <summary>
		/// The DispId must match the type library, because late-bound callers invoke by it, and the
		/// getter repeats the same value. The result arrives as an IDispatch pointer wrapped as
		/// object, or as null when the native side returns no pointer.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1283)]
		object Window
		{
			// InternalCall tells the runtime that COM interop supplies the body instead of managed
			// code; every accessor and method in both interfaces carries it for the same reason.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1283)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// vContact is marshalled as a VARIANT, so its managed type picks what is sent: a string
		/// becomes VT_BSTR, a COM object becomes its interface pointer, and null becomes VT_EMPTY.
		/// PreserveSig is not set, so a failing HRESULT is rethrown as an exception, and a void
		/// return does not mean the call cannot fail.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1285)]
		void ViewProfile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);

		/// <summary>
		/// Read-only, since only a getter is declared. The marshaller copies the returned BSTR into
		/// a managed string and frees the native one; a null BSTR arrives as null.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1280)]
		string ReceiveFileDirectory
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1280)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// The interface behind the returned object is not declared here. A direct cast to an
		/// interface the object lacks throws InvalidCastException, while as yields null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1281)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object StartVoice([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);

		/// <summary>
		/// Both arguments are sent in parameter order: vContact as a VARIANT and bstrAppID as a
		/// BSTR. A null string is sent as a null BSTR.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1295)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object InviteApp([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAppID);

		/// <summary>
		/// vContact is marshalled the same way as in ViewProfile. Nothing is returned, so success
		/// shows only as the absence of an exception.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1298)]
		void SendMail([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);

		/// <summary>
		/// With no arguments and no result, the only outcomes managed code sees are a normal return
		/// or an exception mapped from a failing HRESULT.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1293)]
		void OpenInbox();

		/// <summary>
		/// bstrFileName is passed through as a BSTR with no checks on the managed side. Any
		/// rejection comes from the native object and surfaces as an exception. The returned object
		/// is wrapped like StartVoice's.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1292)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object SendFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName);

		/// <summary>
		/// DispIds in this interface do not follow declaration order (1283, 1285, 1280 and so on).
		/// Slot order and DispId order each have to be kept exactly as they are.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1291)]
		void Signout();

		/// <summary>
		/// hwndParent is marshalled as a 32-bit integer, so a window handle held as IntPtr has to
		/// be converted to int before the call. bstrSigninName and bstrPassword travel as separate
		/// BSTRs that the marshaller allocates and frees.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1297)]
		void Signin([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int hwndParent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSigninName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPassword);

		/// <summary>
		/// Both inputs are BSTRs. The result is an IDispatch-wrapped object, or null when the
		/// native side returns no pointer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1286)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object GetContact([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSigninName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrServiceId);

		/// <summary>
		/// The MOPTIONPAGE argument is sent as the enum's 32-bit integer value, so any int cast to
		/// the enum is passed unchanged, including values the enum does not name. ComAliasName only
		/// records the type-library alias and does not change marshalling.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1287)]
		void OptionsPages([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int hwndParent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] [System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MOPTIONPAGE")] Microsoft.Office.Communicator2007API.MOPTIONPAGE MOPTIONPAGE);

		/// <summary>
		/// hwndParent follows the same 32-bit rule as in Signin, and bstrEMail is sent as a BSTR.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1288)]
		void AddContact([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int hwndParent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEMail);

		/// <summary>
		/// The last three parameters carry Optional. When a C# caller omits one on a COM-imported
		/// interface, the compiler passes Type.Missing, which is marshalled as a VARIANT marking
		/// the parameter as not supplied. Passing null sends VT_EMPTY instead, which is a different
		/// VARIANT. Positional calls can omit only trailing parameters; named arguments allow any
		/// of the three to be skipped.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1289)]
		void FindContact([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int hwndParent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFirstName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrLastName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.OptionalAttribute()] object vbstrCity, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.OptionalAttribute()] object vbstrState, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.OptionalAttribute()] object vbstrCountry);

		/// <summary>
		/// The argument and the result are marshalled as in StartVoice: one VARIANT in, an
		/// IDispatch-wrapped object out.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1290)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object InstantMessage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);

		/// <summary>
		/// The three inputs travel in declared order: vContact as a VARIANT, the MPHONE_TYPE value
		/// as a 32-bit integer and bstrNumber as a BSTR. Reordering them would hand each value to
		/// the wrong native parameter.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1300)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object Phone([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] [System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MPHONE_TYPE")] Microsoft.Office.Communicator2007API.MPHONE_TYPE ePhoneNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);

		/// <summary>
		/// Only the 32-bit window handle is passed and nothing is returned.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1301)]
		void MediaWizard([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int hwndParent);

		/// <summary>
		/// Same shape as InstantMessage: one VARIANT argument and an IDispatch-wrapped result.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1302)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object Page([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);

		/// <summary>
		/// No parameters and no result. As with Signout, failure appears only as an exception.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1299)]
		void AutoSignin();

		/// <summary>
		/// Each read is a fresh call into the native object, because an interface holds no cache.
		/// Code that reads MyContacts inside a loop pays that cost on every pass.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1303)]
		object MyContacts
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1303)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// This getter and the name and service strings below are read-only BSTR getters, fetched
		/// anew on each access, and return null for a null BSTR.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1304)]
		string MySigninName
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1304)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
		}

		[System.Runtime.InteropServices.DispIdAttribute(1282)]
		string MyFriendlyName
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1282)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// MyStatus declares both accessors under DispId 1305. IDispatch callers tell them apart by
		/// property-get versus property-put invocation, while vtable callers use two consecutive
		/// slots, getter first. The enum travels as its integer value.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1305)]
		[System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MISTATUS")]
		Microsoft.Office.Communicator2007API.MISTATUS MyStatus
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1305)]
			[return: System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MISTATUS")]
			get;

			// Assigning MyStatus makes a native call, so a plain assignment statement can throw
			// when the HRESULT reports failure.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1305)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MISTATUS")]
			set;
		}

		/// <summary>
		/// C# cannot declare a named parameterized property, so this COM property is the
		/// interface's indexer, and IndexerName keeps the accessor name get_UnreadEmailCount.
		/// Callers write messenger[folder] with a MUAFOLDER value and get an int. All indexers of a
		/// type share one name, and the other parameterized properties below appear as get_ and
		/// set_ methods called as ordinary methods.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerNameAttribute("UnreadEmailCount")]
		[System.Runtime.InteropServices.DispIdAttribute(1284)]
		int this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] [System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MUAFOLDER")] Microsoft.Office.Communicator2007API.MUAFOLDER mFolder]
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1284)]
			get;
		}

		/// <summary>
		/// Same read-only BSTR pattern as MySigninName, under its own DispId.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1294)]
		string MyServiceName
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1294)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// SpecialName marks this as a property accessor in metadata, but C# still sees a method,
		/// so callers write get_MyPhoneNumber(type). PhoneType is sent as a 32-bit integer, and the
		/// BSTR result becomes null if the native side returns none.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1296)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		string get_MyPhoneNumber([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] [System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MPHONE_TYPE")] Microsoft.Office.Communicator2007API.MPHONE_TYPE PhoneType);

		/// <summary>
		/// This is the getter half of the MyProperty pair under DispId 1306, and ePropType selects
		/// the value read. The result is a VARIANT, so its managed type (string, int, bool, a COM
		/// object, or null for VT_EMPTY) depends on the native side and must be checked before
		/// casting.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1306)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		object get_MyProperty([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] [System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MCONTACTPROPERTY")] Microsoft.Office.Communicator2007API.MCONTACTPROPERTY ePropType);

		/// <summary>
		/// This is the setter half, sharing DispId 1306 with get_MyProperty. pvPropVal's managed
		/// type decides the VARIANT type sent: a boxed Int32 becomes VT_I4 while a boxed long
		/// becomes VT_I8. Pass the exact type the native property expects.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1306)]
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		void set_MyProperty([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] [System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MCONTACTPROPERTY")] Microsoft.Office.Communicator2007API.MCONTACTPROPERTY ePropType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pvPropVal);

		/// <summary>
		/// Read-only BSTR getter, fetched on every access like the other identity strings.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1307)]
		string MyServiceId
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1307)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Returns an IDispatch-wrapped object, or null for a null pointer. Cast it before use.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1308)]
		object Services
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1308)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// ContactsSortOrder is readable and writable, with both accessors under DispId 1313. The
		/// MUASORT enum travels as its integer value, and an assigned value is sent unchanged even
		/// if it names no enum member.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1313)]
		[System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MUASORT")]
		Microsoft.Office.Communicator2007API.MUASORT ContactsSortOrder
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1313)]
			[return: System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MUASORT")]
			get;

			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1313)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MUASORT")]
			set;
		}

		/// <summary>
		/// Same shape as StartVoice: vContact as a VARIANT and an IDispatch-wrapped result.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1310)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object StartVideo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);

		/// <summary>
		/// Read-only, returning an IDispatch-wrapped object like MyContacts, with one native call
		/// per read.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1311)]
		object MyGroups
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1311)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// bstrName is sent as a BSTR and vService as a VARIANT, so a null vService arrives as
		/// VT_EMPTY. The new object comes back IDispatch-wrapped.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1312)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object CreateGroup([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vService);

		/// <summary>
		/// get_Property and set_Property form one parameterized property under DispId 1314, keyed
		/// by MMESSENGERPROPERTY. This pair is separate from the MCONTACTPROPERTY-keyed MyProperty
		/// pair under 1306, and passing one enum where the other is expected compiles only with an
		/// explicit cast.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1314)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		object get_Property([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] [System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MMESSENGERPROPERTY")] Microsoft.Office.Communicator2007API.MMESSENGERPROPERTY ePropType);

		/// <summary>
		/// Setter half of the 1314 pair. pvPropVal follows the same VARIANT type rules as in
		/// set_MyProperty.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1314)]
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		void set_Property([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] [System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MMESSENGERPROPERTY")] Microsoft.Office.Communicator2007API.MMESSENGERPROPERTY ePropType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pvPropVal);

		/// <summary>
		/// StartConversation and GetAuthenticationInfo use DispIds far outside the 1280–1314 block
		/// of the other members, and they must keep those exact values. Only ConversationType is
		/// required; the five optional VARIANTs follow FindContact's omission rule. The result is a
		/// VARIANT rather than an IDispatch, so it may arrive as any VARIANT type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1610940416)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
		object StartConversation([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] [System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.Communicator2007API.CONVERSATION_TYPE")] Microsoft.Office.Communicator2007API.CONVERSATION_TYPE ConversationType, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vParticipants, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContextualData, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vSubject, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vConversationIndex, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vConversationData);

		/// <summary>
		/// Takes no arguments. The returned BSTR is copied into an immutable managed string, so the
		/// value held does not change with later native state.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1610940417)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetAuthenticationInfo();
	}

	/// <summary>
	/// The second imported interface has its own GUID, no base interface and DispIds 1536–1545. The
	/// same slot rule applies: each member and accessor takes the next vtable slot after
	/// IDispatch's, in declared order.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("E7479A0F-BB19-44A5-968F-6F41D93EE0BC")]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4160)))]
	public interface IMessengerContact
	{
		/// <summary>
		/// Read-only BSTR getter: each read is a native call, and a null BSTR arrives as null.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1536)]
		string FriendlyName
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1536)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Unlike the messenger's MyStatus, Status is read-only here. Its integer result is cast to
		/// MISTATUS without any range check.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1537)]
		[System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MISTATUS")]
		Microsoft.Office.Communicator2007API.MISTATUS Status
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1537)]
			[return: System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MISTATUS")]
			get;
		}

		/// <summary>
		/// Read-only BSTR getter with the same null rule as FriendlyName.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1538)]
		string SigninName
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1538)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
		}

		[System.Runtime.InteropServices.DispIdAttribute(1539)]
		string ServiceName
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1539)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Blocked is read-write. A bool with no MarshalAs on a COM interface is marshalled as
		/// VARIANT_BOOL, so true travels as -1 and false as 0. Setting it makes a native call that
		/// can throw.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1540)]
		bool Blocked
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1540)]
			get;

			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1540)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}

		/// <summary>
		/// Read as a VARIANT_BOOL like Blocked; any nonzero native value arrives as true.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1543)]
		bool CanPage
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1543)]
			get;
		}

		/// <summary>
		/// The parameterized PhoneNumber property is this interface's indexer, so
		/// contact[phoneType] returns the BSTR for that MPHONE_TYPE value, or null. Its DispId 1544
		/// is declared before IsSelf's 1541, so here too DispId order differs from slot order.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerNameAttribute("PhoneNumber")]
		[System.Runtime.InteropServices.DispIdAttribute(1544)]
		string this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] [System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MPHONE_TYPE")] Microsoft.Office.Communicator2007API.MPHONE_TYPE PhoneType]
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1544)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
		}

		[System.Runtime.InteropServices.DispIdAttribute(1541)]
		bool IsSelf
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1541)]
			get;
		}

		/// <summary>
		/// This get_Property and set_Property pair under 1542 mirrors the messenger's MyProperty
		/// pair: the same MCONTACTPROPERTY key and VARIANT value, and the same care over the
		/// managed type of pvPropVal.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1542)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		object get_Property([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] [System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MCONTACTPROPERTY")] Microsoft.Office.Communicator2007API.MCONTACTPROPERTY ePropType);

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1542)]
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		void set_Property([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] [System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MCONTACTPROPERTY")] Microsoft.Office.Communicator2007API.MCONTACTPROPERTY ePropType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pvPropVal);

		/// <summary>
		/// ServiceId is the last declared member, so its getter holds the interface's final vtable
		/// slot. New members can be added only after it without shifting existing slots.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1545)]
		string ServiceId
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1545)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
		}
	}
}
#pragma warning restore 1591
