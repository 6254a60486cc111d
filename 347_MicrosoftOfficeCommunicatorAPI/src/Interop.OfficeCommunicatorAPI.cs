/*
 * Declares managed views of two COM interfaces so .NET code can drive a messaging client through
 * COM interop. IMessenger covers contact actions (voice, instant message, file, mail, phone,
 * page), sign-in and sign-out, dialogs and the user's own properties. IMessenger2 repeats all of
 * that in the same order and then adds video and group creation. No method has a managed body: the
 * runtime forwards each call to the COM object behind the interface, turning strings into BSTRs,
 * object arguments into VARIANTs and returned objects into IDispatch wrappers.
 */
namespace Microsoft.Office.CommunicatorAPI
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	/// <summary>
	/// The Guid is the interface ID the runtime asks the COM object for when a reference is cast to
	/// this type, so it must match the native interface exactly. The dual and dispatchable flags
	/// let calls go either through the vtable or through IDispatch using the DispId values below.
	/// For vtable calls the runtime assigns slots by declaration order, so reordering, inserting or
	/// removing a member shifts every later slot and sends calls to a different native method.
	/// </summary>
	[ComImport, Guid("D50C3186-0F89-48F8-B204-3604629DEE10"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IMessenger
	{
		/// <summary>
		/// InternalCall with the Runtime code type means there is no IL body; the interop layer
		/// builds the call. DispIds do not follow declaration order (0x505 comes before 0x501),
		/// because IDispatch finds a member by its DispId alone while vtable binding goes by
		/// position.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x505)]
		void ViewProfile([In, MarshalAs(UnmanagedType.Struct)] object vContact);
		/// <summary>
		/// The result is marshaled from an IDispatch pointer, so callers get a late-bound COM
		/// object whose members are not typed here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x501)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object StartVoice([In, MarshalAs(UnmanagedType.Struct)] object vContact);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x50f)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object InviteApp([In, MarshalAs(UnmanagedType.Struct)] object vContact, [In, MarshalAs(UnmanagedType.BStr)] string bstrAppID);
		[DispId(0x512), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SendMail([In, MarshalAs(UnmanagedType.Struct)] object vContact);
		[DispId(0x50d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void OpenInbox();
		/// <summary>
		/// The managed file name is copied into a BSTR for the duration of the call, and the
		/// contact travels as a VARIANT like every other vContact argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x50c)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object SendFile([In, MarshalAs(UnmanagedType.Struct)] object vContact, [In, MarshalAs(UnmanagedType.BStr)] string bstrFileName);
		[DispId(0x50b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Signout();
		[DispId(0x511), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Signin([In] int hwndParent, [In, MarshalAs(UnmanagedType.BStr)] string bstrSigninName, [In, MarshalAs(UnmanagedType.BStr)] string bstrPassword);
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x506)]
		object GetContact([In, MarshalAs(UnmanagedType.BStr)] string bstrSigninName, [In, MarshalAs(UnmanagedType.BStr)] string bstrServiceId);
		[DispId(0x507), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void OptionsPages([In] int hwndParent, [ComAliasName("Microsoft.Office.CommunicatorAPI.MOPTIONPAGE"), In] MOPTIONPAGE MOPTIONPAGE);
		[DispId(0x508), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void AddContact([In] int hwndParent, [In, MarshalAs(UnmanagedType.BStr)] string bstrEMail);
		/// <summary>
		/// The three trailing VARIANT parameters are marked Optional, so C# callers may leave them
		/// out and the compiler passes Type.Missing in their place.
		/// </summary>
		[DispId(0x509), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void FindContact([In] int hwndParent, [In, MarshalAs(UnmanagedType.BStr)] string bstrFirstName, [In, MarshalAs(UnmanagedType.BStr)] string bstrLastName, [Optional, In, MarshalAs(UnmanagedType.Struct)] object vbstrCity, [Optional, In, MarshalAs(UnmanagedType.Struct)] object vbstrState, [Optional, In, MarshalAs(UnmanagedType.Struct)] object vbstrCountry);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x50a)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object InstantMessage([In, MarshalAs(UnmanagedType.Struct)] object vContact);
		/// <summary>
		/// The phone type enumeration is passed as its integer value. ComAliasName only records the
		/// type-library alias for the parameter and does not change how it is marshaled.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x514)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Phone([In, MarshalAs(UnmanagedType.Struct)] object vContact, [ComAliasName("Microsoft.Office.CommunicatorAPI.MPHONE_TYPE"), In] MPHONE_TYPE ePhoneNumber, [In, MarshalAs(UnmanagedType.BStr)] string bstrNumber);
		[DispId(0x515), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void MediaWizard([In] int hwndParent);
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(0x516), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		object Page([In, MarshalAs(UnmanagedType.Struct)] object vContact);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x513)]
		void AutoSignin();
		/// <summary>
		/// SpecialName with get_ and set_ prefixes declares property accessors as plain methods.
		/// MyPhoneNumber and MyProperty each take an enumeration argument, which a C# property
		/// cannot express, so callers call these accessors directly.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[SpecialName, DispId(0x510), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		string get_MyPhoneNumber([ComAliasName("Microsoft.Office.CommunicatorAPI.MPHONE_TYPE"), In] MPHONE_TYPE PhoneType);
		/// <summary>
		/// The value comes back as a VARIANT converted to object, so its runtime type depends on
		/// which property kind is requested.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Struct)]
		[SpecialName, DispId(0x51a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		object get_MyProperty([ComAliasName("Microsoft.Office.CommunicatorAPI.MCONTACTPROPERTY"), In] MCONTACTPROPERTY ePropType);
		/// <summary>
		/// The setter shares DispId 0x51a with the getter. Under IDispatch the pair is one
		/// property, told apart by the get or put invoke flag, while the vtable gives each accessor
		/// its own slot in this order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x51a)]
		void set_MyProperty([ComAliasName("Microsoft.Office.CommunicatorAPI.MCONTACTPROPERTY"), In] MCONTACTPROPERTY ePropType, [In, MarshalAs(UnmanagedType.Struct)] object pvPropVal);
	}
	/// <summary>
	/// The runtime does not build a ComImport interface's vtable by merging in its base interface.
	/// Every IMessenger member is therefore declared again first, in the same order and with the
	/// same DispIds, and the new members follow. These redeclarations hide the base ones, so calls
	/// made through an IMessenger2 reference bind to them.
	/// </summary>
	[ComImport, Guid("D50C3286-0F89-48F8-B204-3604629DEE10"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IMessenger2 : IMessenger
	{
		/// <summary>
		/// Keep this block identical to IMessenger in order and signatures. Any difference would
		/// move the slots of StartVideo and CreateGroup, which sit after the twenty members
		/// repeated here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x505)]
		void ViewProfile([In, MarshalAs(UnmanagedType.Struct)] object vContact);
		[DispId(0x501), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object StartVoice([In, MarshalAs(UnmanagedType.Struct)] object vContact);
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x50f)]
		object InviteApp([In, MarshalAs(UnmanagedType.Struct)] object vContact, [MarshalAs(UnmanagedType.BStr), In] string bstrAppID);
		[DispId(0x512), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SendMail([In, MarshalAs(UnmanagedType.Struct)] object vContact);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x50d)]
		void OpenInbox();
		[DispId(0x50c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object SendFile([In, MarshalAs(UnmanagedType.Struct)] object vContact, [MarshalAs(UnmanagedType.BStr), In] string bstrFileName);
		[DispId(0x50b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Signout();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x511)]
		void Signin([In] int hwndParent, [In, MarshalAs(UnmanagedType.BStr)] string bstrSigninName, [In, MarshalAs(UnmanagedType.BStr)] string bstrPassword);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x506)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetContact([In, MarshalAs(UnmanagedType.BStr)] string bstrSigninName, [In, MarshalAs(UnmanagedType.BStr)] string bstrServiceId);
		[DispId(0x507), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void OptionsPages([In] int hwndParent, [ComAliasName("Microsoft.Office.CommunicatorAPI.MOPTIONPAGE"), In] MOPTIONPAGE MOPTIONPAGE);
		[DispId(0x508), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void AddContact([In] int hwndParent, [In, MarshalAs(UnmanagedType.BStr)] string bstrEMail);
		[DispId(0x509), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void FindContact([In] int hwndParent, [In, MarshalAs(UnmanagedType.BStr)] string bstrFirstName, [In, MarshalAs(UnmanagedType.BStr)] string bstrLastName, [Optional, In, MarshalAs(UnmanagedType.Struct)] object vbstrCity, [Optional, In, MarshalAs(UnmanagedType.Struct)] object vbstrState, [Optional, In, MarshalAs(UnmanagedType.Struct)] object vbstrCountry);
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(0x50a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		object InstantMessage([In, MarshalAs(UnmanagedType.Struct)] object vContact);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x514)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Phone([In, MarshalAs(UnmanagedType.Struct)] object vContact, [ComAliasName("Microsoft.Office.CommunicatorAPI.MPHONE_TYPE"), In] MPHONE_TYPE ePhoneNumber, [In, MarshalAs(UnmanagedType.BStr)] string bstrNumber);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x515)]
		void MediaWizard([In] int hwndParent);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x516)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Page([In, MarshalAs(UnmanagedType.Struct)] object vContact);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x513)]
		void AutoSignin();
		[DispId(0x510), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_MyPhoneNumber([In, ComAliasName("Microsoft.Office.CommunicatorAPI.MPHONE_TYPE")] MPHONE_TYPE PhoneType);
		[SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x51a)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_MyProperty([ComAliasName("Microsoft.Office.CommunicatorAPI.MCONTACTPROPERTY"), In] MCONTACTPROPERTY ePropType);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x51a), SpecialName]
		void set_MyProperty([ComAliasName("Microsoft.Office.CommunicatorAPI.MCONTACTPROPERTY"), In] MCONTACTPROPERTY ePropType, [In, MarshalAs(UnmanagedType.Struct)] object pvPropVal);
		/// <summary>
		/// This is the first member found only on IMessenger2; its slot comes after the twenty
		/// repeated ones. A COM object that does not implement this interface ID cannot be cast to
		/// IMessenger2, and the cast throws InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x51e)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object StartVideo([In, MarshalAs(UnmanagedType.Struct)] object vContact);
		/// <summary>
		/// The service is passed as a VARIANT, so any value that marshals to one is accepted; the
		/// COM object alone decides how to read it. The created group comes back as an IDispatch
		/// object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(0x520), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		object CreateGroup([In, MarshalAs(UnmanagedType.BStr)] string bstrName, [MarshalAs(UnmanagedType.Struct), In] object vService);
	}
}
