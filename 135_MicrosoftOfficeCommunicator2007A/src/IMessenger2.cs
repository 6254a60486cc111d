/*
 * Extends the base messenger COM interface with two members, StartVideo and CreateGroup. COM
 * interop does not place an inherited interface's methods in the derived interface's vtable, so
 * every IMessenger member is declared again with new. Each one keeps the same order, DispIds and
 * marshalling and comes ahead of the added members. A caller holding the object as IMessenger2 can
 * then reach both the inherited and the added calls through one reference.
 */
namespace Microsoft.Office.Communicator2007API {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The Guid differs from the base interface's, so a cast to this type triggers its own
    /// QueryInterface, and an object that offers only the base interface fails that cast.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("D50C3286-0F89-48F8-B204-3604629DEE10")]
    [TypeLibTypeAttribute(((short)(4160)))]
    public interface IMessenger2 : IMessenger {
        
        /// <summary>
        /// These redeclarations must mirror IMessenger one for one: dropping or reordering any of
        /// them shifts StartVideo and CreateGroup into other vtable slots, so calls would reach
        /// different methods of the component.
        /// </summary>
        [DispIdAttribute(1285)]
        new void ViewProfile([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vContact);
        
        [DispIdAttribute(1281)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        new object StartVoice([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vContact);
        
        [DispIdAttribute(1295)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        new object InviteApp([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vContact, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrAppID);
        
        [DispIdAttribute(1298)]
        new void SendMail([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vContact);
        
        [DispIdAttribute(1293)]
        new void OpenInbox();
        
        [DispIdAttribute(1292)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        new object SendFile([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vContact, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrFileName);
        
        [DispIdAttribute(1291)]
        new void Signout();
        
        [DispIdAttribute(1297)]
        new void Signin([InAttribute()] int hwndParent, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrSigninName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrPassword);
        
        [DispIdAttribute(1286)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        new object GetContact([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrSigninName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrServiceId);
        
        [DispIdAttribute(1287)]
        new void OptionsPages([InAttribute()] int hwndParent, [InAttribute()] [ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MOPTIONPAGE")] MOPTIONPAGE MOPTIONPAGE);
        
        [DispIdAttribute(1288)]
        new void AddContact([InAttribute()] int hwndParent, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrEMail);
        
        /// <summary>
        /// OptionalAttribute is repeated on the city, state and country arguments because the
        /// redeclaration does not inherit the base member's attributes.
        /// </summary>
        [DispIdAttribute(1289)]
        new void FindContact([InAttribute()] int hwndParent, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrFirstName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrLastName, [InAttribute()] [OptionalAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vbstrCity, [InAttribute()] [OptionalAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vbstrState, [InAttribute()] [OptionalAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vbstrCountry);
        
        [DispIdAttribute(1290)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        new object InstantMessage([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vContact);
        
        [DispIdAttribute(1300)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        new object Phone([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vContact, [InAttribute()] [ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MPHONE_TYPE")] MPHONE_TYPE ePhoneNumber, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrNumber);
        
        [DispIdAttribute(1301)]
        new void MediaWizard([InAttribute()] int hwndParent);
        
        [DispIdAttribute(1302)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        new object Page([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vContact);
        
        [DispIdAttribute(1299)]
        new void AutoSignin();
        
        [DispIdAttribute(1296)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        new string get_MyPhoneNumber([InAttribute()] [ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MPHONE_TYPE")] MPHONE_TYPE PhoneType);
        
        /// <summary>
        /// The get and set halves of MyProperty stay adjacent and keep the shared DispId 1306,
        /// matching the pair in the base interface.
        /// </summary>
        [DispIdAttribute(1306)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        new object get_MyProperty([InAttribute()] [ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType);
        
        [DispIdAttribute(1306)]
        new void set_MyProperty([InAttribute()] [ComAliasNameAttribute("Microsoft.Office.Communicator2007API.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object pvPropVal);
        
        /// <summary>
        /// The added members begin only after the last inherited slot, and any further additions
        /// must likewise go at the end.
        /// </summary>
        [DispIdAttribute(1310)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        object StartVideo([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vContact);
        
        /// <summary>
        /// The group name is a BSTR while the service is passed as a VARIANT, so any COM-compatible
        /// value can be supplied for it; the result comes back as an untyped IDispatch object.
        /// </summary>
        [DispIdAttribute(1312)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        object CreateGroup([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bstrName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vService);
    }
}
