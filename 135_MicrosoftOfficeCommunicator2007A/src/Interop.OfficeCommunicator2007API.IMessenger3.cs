/*
 * Declares a COM interop interface through which managed code drives a messenger client: signing
 * in and out, finding and adding contacts, opening instant message, voice, video, paging and
 * file-transfer sessions, and reading or writing properties. No member has a managed body, so the
 * runtime forwards each call to the underlying COM object, either through its vtable slot or
 * through IDispatch by DispId. Contacts and services travel as VARIANT-marshalled objects. Calls
 * that open a session return an IDispatch reference typed only as object, which the caller must
 * cast or use late-bound.
 */
namespace Microsoft.Office.Communicator2007API {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this GUID binds the interface to the COM IID. FDual means calls can go
    /// through the vtable, so the order in which members are declared is their slot order and must
    /// not be changed. FDispatchable also allows late-bound calls by DispId.
    /// </summary>
    [ComImport]
    [Guid("D50C3386-0F89-48F8-B204-3604629DEE10")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IMessenger3 : IMessenger2 
    {
        
        /// <summary>
        /// MarshalAs Struct sends vContact as a VARIANT, so the compiler does not check what kind
        /// of contact argument is passed.
        /// </summary>
        [DispId(1285)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ViewProfile([In] [MarshalAs(UnmanagedType.Struct)] object vContact);
        
        /// <summary>
        /// The started voice session comes back as an IDispatch pointer, surfaced here as a plain
        /// object.
        /// </summary>
        [DispId(1281)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object StartVoice([In] [MarshalAs(UnmanagedType.Struct)] object vContact);
        
        /// <summary>
        /// bstrAppID is marshalled as a BSTR, and a null string becomes a null BSTR.
        /// </summary>
        [DispId(1295)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object InviteApp([In] [MarshalAs(UnmanagedType.Struct)] object vContact, [In] [MarshalAs(UnmanagedType.BStr)] string bstrAppID);
        
        [DispId(1298)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SendMail([In] [MarshalAs(UnmanagedType.Struct)] object vContact);

        [DispId(1293)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OpenInbox();

        [DispId(1292)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object SendFile([In] [MarshalAs(UnmanagedType.Struct)] object vContact, [In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        
        [DispId(1291)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Signout();

        /// <summary>
        /// hwndParent carries a window handle as a 32-bit int. The sign-in name and the password
        /// both cross as BSTRs.
        /// </summary>
        [DispId(1297)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Signin([In] int hwndParent, [In] [MarshalAs(UnmanagedType.BStr)] string bstrSigninName, [In] [MarshalAs(UnmanagedType.BStr)] string bstrPassword);
        
        [DispId(1286)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetContact([In] [MarshalAs(UnmanagedType.BStr)] string bstrSigninName, [In] [MarshalAs(UnmanagedType.BStr)] string bstrServiceId);
        
        /// <summary>
        /// The parameter has the same name as its enum type MOPTIONPAGE. The value is passed as the
        /// enum's underlying integer.
        /// </summary>
        [DispId(1287)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OptionsPages([In] int hwndParent, [In] [ComAliasName("Microsoft.Office.Communicator2007API.MOPTIONPAGE")] MOPTIONPAGE MOPTIONPAGE);
        
        [DispId(1288)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddContact([In] int hwndParent, [In] [MarshalAs(UnmanagedType.BStr)] string bstrEMail);
        
        /// <summary>
        /// City, state and country are Optional VARIANTs, so C# callers may leave them out, and the
        /// compiler then supplies Type.Missing for each one.
        /// </summary>
        [DispId(1289)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FindContact([In] int hwndParent, [In] [MarshalAs(UnmanagedType.BStr)] string bstrFirstName, [In] [MarshalAs(UnmanagedType.BStr)] string bstrLastName, [Optional] [In] [MarshalAs(UnmanagedType.Struct)] object vbstrCity, [Optional] [In] [MarshalAs(UnmanagedType.Struct)] object vbstrState, [Optional] [In] [MarshalAs(UnmanagedType.Struct)] object vbstrCountry);
        
        [DispId(1290)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object InstantMessage([In] [MarshalAs(UnmanagedType.Struct)] object vContact);
        
        /// <summary>
        /// Takes an MPHONE_TYPE value together with a number string, alongside the contact VARIANT.
        /// </summary>
        [DispId(1300)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Phone([In] [MarshalAs(UnmanagedType.Struct)] object vContact, [In] [ComAliasName("Microsoft.Office.Communicator2007API.MPHONE_TYPE")] MPHONE_TYPE ePhoneNumber, [In] [MarshalAs(UnmanagedType.BStr)] string bstrNumber);
        
        [DispId(1301)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MediaWizard([In] int hwndParent);
        
        [DispId(1302)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Page([In] [MarshalAs(UnmanagedType.Struct)] object vContact);
        
        [DispId(1299)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AutoSignin();
        
        /// <summary>
        /// SpecialName with the get_ prefix makes this the getter of an indexed property keyed by
        /// MPHONE_TYPE. This interface declares no matching set_, so the property is read-only
        /// here.
        /// </summary>
        [DispId(1296)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_MyPhoneNumber([In] [ComAliasName("Microsoft.Office.Communicator2007API.MPHONE_TYPE")] MPHONE_TYPE PhoneType);
        
        /// <summary>
        /// get_MyProperty and set_MyProperty share DispId 1306 and together form one parameterised
        /// COM property. The getter returns the VARIANT stored under an MCONTACTPROPERTY key.
        /// </summary>
        [DispId(1306)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_MyProperty([In] [ComAliasName("Microsoft.Office.Communicator2007API.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType);
        
        /// <summary>
        /// Writes pvPropVal, sent as a VARIANT, under the same MCONTACTPROPERTY key the getter
        /// reads.
        /// </summary>
        [DispId(1306)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        void set_MyProperty([In] [ComAliasName("Microsoft.Office.Communicator2007API.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType, [In] [MarshalAs(UnmanagedType.Struct)] object pvPropVal);
        
        [DispId(1310)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object StartVideo([In] [MarshalAs(UnmanagedType.Struct)] object vContact);
        
        /// <summary>
        /// The group name crosses as a BSTR, vService as a VARIANT, and the new group returns as
        /// IDispatch.
        /// </summary>
        [DispId(1312)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateGroup([In] [MarshalAs(UnmanagedType.BStr)] string bstrName, [In] [MarshalAs(UnmanagedType.Struct)] object vService);
        
        /// <summary>
        /// Uses the same getter and setter pairing as MyProperty, here under DispId 1314 and keyed
        /// by MMESSENGERPROPERTY.
        /// </summary>
        [DispId(1314)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Property([In] [ComAliasName("Microsoft.Office.Communicator2007API.MMESSENGERPROPERTY")] MMESSENGERPROPERTY ePropType);
        
        [DispId(1314)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        void set_Property([In] [ComAliasName("Microsoft.Office.Communicator2007API.MMESSENGERPROPERTY")] MMESSENGERPROPERTY ePropType, [In] [MarshalAs(UnmanagedType.Struct)] object pvPropVal);
    }
}
