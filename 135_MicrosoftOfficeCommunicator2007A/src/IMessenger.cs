/*
 * Declares a COM interface that the runtime imports rather than implements, so calls on an object
 * cast to it are forwarded to the unmanaged component, early-bound through its vtable or
 * late-bound through IDispatch by the DispIds. Each member states its marshalling explicitly.
 * Contact arguments and property values travel as VARIANTs, names and text as BSTRs, and several
 * calls return a bare IDispatch object. Nothing here holds state; the interface is only a calling
 * contract that must match the component's own type library.
 */
namespace Microsoft.Office.Communicator2007API {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport together with the Guid is what lets a cast of the COM object to this type succeed:
    /// the runtime queries the object for this interface identifier, so the Guid must stay exactly
    /// as the component publishes it.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("D50C3186-0F89-48F8-B204-3604629DEE10")]
    [TypeLibTypeAttribute(((short)(4160)))]
    public interface IMessenger {
        
        /// <summary>
        /// Declaration order, not the DispId numbers, fixes each method's vtable slot, so members
        /// must not be reordered, inserted or removed even though the DispIds run out of sequence.
        /// </summary>
        [DispIdAttribute(1285)]
        void ViewProfile([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vContact);
        
        /// <summary>
        /// The IDispatch result is typed only as object, so callers must cast it to a known
        /// interface or call it late-bound.
        /// </summary>
        [DispIdAttribute(1281)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        object StartVoice([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vContact);
        
        [DispIdAttribute(1295)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        object InviteApp([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vContact, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrAppID);
        
        [DispIdAttribute(1298)]
        void SendMail([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vContact);
        
        [DispIdAttribute(1293)]
        void OpenInbox();
        
        [DispIdAttribute(1292)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        object SendFile([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vContact, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrFileName);
        
        [DispIdAttribute(1291)]
        void Signout();
        
        /// <summary>
        /// The sign-in name and password are marshalled as BSTRs, which the interop layer allocates
        /// for the call and frees afterwards.
        /// </summary>
        [DispIdAttribute(1297)]
        void Signin([InAttribute()] int hwndParent, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrSigninName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrPassword);
        
        [DispIdAttribute(1286)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        object GetContact([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrSigninName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrServiceId);
        
        [DispIdAttribute(1287)]
        void OptionsPages([InAttribute()] int hwndParent, [InAttribute()] [ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MOPTIONPAGE")] MOPTIONPAGE MOPTIONPAGE);
        
        [DispIdAttribute(1288)]
        void AddContact([InAttribute()] int hwndParent, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrEMail);
        
        /// <summary>
        /// The three location arguments are optional VARIANTs that the type library allows to be
        /// omitted, whereas first and last name are required BSTRs.
        /// </summary>
        [DispIdAttribute(1289)]
        void FindContact([InAttribute()] int hwndParent, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrFirstName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrLastName, [InAttribute()] [OptionalAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vbstrCity, [InAttribute()] [OptionalAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vbstrState, [InAttribute()] [OptionalAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vbstrCountry);
        
        [DispIdAttribute(1290)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        object InstantMessage([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vContact);
        
        [DispIdAttribute(1300)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        object Phone([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vContact, [InAttribute()] [ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MPHONE_TYPE")] MPHONE_TYPE ePhoneNumber, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrNumber);
        
        [DispIdAttribute(1301)]
        void MediaWizard([InAttribute()] int hwndParent);
        
        [DispIdAttribute(1302)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        object Page([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vContact);
        
        [DispIdAttribute(1299)]
        void AutoSignin();
        
        [DispIdAttribute(1296)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string get_MyPhoneNumber([InAttribute()] [ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MPHONE_TYPE")] MPHONE_TYPE PhoneType);
        
        /// <summary>
        /// MyProperty is exposed as two plain methods sharing DispId 1306, as a property get/put
        /// pair does, so callers invoke get_MyProperty and set_MyProperty directly.
        /// </summary>
        [DispIdAttribute(1306)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        object get_MyProperty([InAttribute()] [ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType);
        
        [DispIdAttribute(1306)]
        void set_MyProperty([InAttribute()] [ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object pvPropVal);
    }
}
