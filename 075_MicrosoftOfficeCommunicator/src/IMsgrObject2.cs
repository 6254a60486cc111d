/*
 * Declares a managed view of a COM messenger object so .NET code can call into it through
 * runtime-generated wrappers. It extends IMsgrObject with calls for users, logon, invitations, IM
 * sessions, file transfers and local options and properties. Strings cross as BSTRs, object
 * parameters as VARIANTs and interface parameters as COM interface pointers, all converted by the
 * interop marshaler. Members are plain methods, so a caller invokes get_ and set_ pairs directly
 * rather than through C# property syntax.
 */
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Communicator 
{
    /// <summary>
    /// ComImport with this Guid makes a cast of a COM object to this interface query for that exact
    /// IID, so changing the Guid makes such casts fail. In a ComImport interface, member order
    /// fixes the vtable slots, so reordering or inserting members misroutes calls.
    /// </summary>
    [ComImport, Guid("218CB455-20B6-11D2-8E17-0000F803A446"), TypeLibType((short)4160)]
    public interface IMsgrObject2 : IMsgrObject
    {
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper typed as
        /// IMsgrUser.
        /// </summary>
        [return : MarshalAs((UnmanagedType.Interface))]
        [DispId(100)]
        IMsgrUser CreateUser([MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][In()] string bstrLogonName, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][In()] IMsgrService pService);

        /// <summary>
        /// The user, password and service are passed in only, as two BSTRs and an interface
        /// pointer.
        /// </summary>
        [DispId(104)]
        void Logon([MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][In()] string bstrUser, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][In()] string bstrPassword, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][In()] IMsgrService pService);

        [DispId(105)]
        void Logoff();

        /// <summary>
        /// PreserveSig is not set, so a failing HRESULT surfaces as a thrown COMException and the
        /// int here is the call's retval.
        /// </summary>
        [DispId(108)]
        int SendAppInvite([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][In()] IMsgrUser pUser, [In()] int lCookie, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][In()] string bstrAppGUID, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][In()] string bstrAppName, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][In()] string bstrAppURL, [In()] int lInviteType, [ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")][In()] MMSGTYPE mmtType);

        /// <summary>
        /// Accept and cancel take the same user, int cookie and MMSGTYPE arguments as
        /// SendAppInvite; cancel also passes an int reason.
        /// </summary>
        [DispId(109)]
        int SendAppInviteAccept([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][In()] IMsgrUser pUser, [In()] int lCookie, [In()] int lInviteType, [ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")][In()] MMSGTYPE mmtType);

        [DispId(110)]
        int SendAppInviteCancel([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][In()] IMsgrUser pUser, [In()] int lCookie, [In()] int hrReason, [ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")][In()] MMSGTYPE mmtType);

        /// <summary>
        /// This setter and the getter below share one DispId, so late-bound callers see them as one
        /// indexed property keyed by MLOCALOPTION.
        /// </summary>
        [DispId(1610743823)]
        void set_LocalOption([ComAliasName("Microsoft.Office.Communicator.MLOCALOPTION")][In()] MLOCALOPTION option, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)][In()] object pvSetting);

        /// <summary>
        /// UnmanagedType.Struct on an object marshals it as a VARIANT, so the returned value's
        /// runtime type depends on the option asked for.
        /// </summary>
        [return : MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [DispId(1610743823)]
        object get_LocalOption([ComAliasName("Microsoft.Office.Communicator.MLOCALOPTION")][In()] MLOCALOPTION option);

        [DispId(111)]
        int FindUser([MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][In()] string bstrFirstName, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][In()] string bstrLastName, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][In()] string bstrCity, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][In()] string bstrState, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][In()] string bstrCountry);

        /// <summary>
        /// SendCustomInviteMail takes the same first four arguments and adds one trailing BSTR of
        /// custom text.
        /// </summary>
        [DispId(112)]
        int SendInviteMail([MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][In()] string bstrEmailAddress, [In()] int lFindCookie, [In()] int lFindIndex, [In()] int lLCID);

        [DispId(113)]
        int RequestURLPost([ComAliasName("Microsoft.Office.Communicator.MURLTYPE")][In()] MURLTYPE muType, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][In()] string bstrAdditionalInfo);

        /// <summary>
        /// vUser crosses as a VARIANT, so any VARIANT-convertible value can be passed.
        /// </summary>
        [return : MarshalAs((UnmanagedType.Interface))]
        [DispId(114)]
        IMsgrIMSession CreateIMSession([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)][In()] object vUser);

        /// <summary>
        /// Accept and cancel differ only in DispId; both take the session pointer and an int
        /// reason.
        /// </summary>
        [DispId(115)]
        void SessionRequestAccept([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][In()] IMsgrIMSession pIMsgrIMSession, [In()] int hrReason);

        [DispId(116)]
        void SessionRequestCancel([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][In()] IMsgrIMSession pIMsgrIMSession, [In()] int hrReason);

        /// <summary>
        /// Although named get_, this is a plain method with its own DispId and no paired setter.
        /// </summary>
        [DispId(1610743833)]
        int get_UnreadEmail([ComAliasName("Microsoft.Office.Communicator.MFOLDER")][In()] MFOLDER MFOLDER);

        /// <summary>
        /// The file transfer calls in this group each take a user pointer, an int cookie and an
        /// MMSGTYPE, mirroring the app invite calls above.
        /// </summary>
        [DispId(117)]
        int SendFileTransferInvite([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][In()] IMsgrUser pUser, [In()] int lCookie, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][In()] string bstrFilePath, [ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")][In()] MMSGTYPE mmtType);

        [DispId(118)]
        int SendFileTransferInviteAccept([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][In()] IMsgrUser pUser, [In()] int lCookie, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][In()] string bstrFilePath, [ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")][In()] MMSGTYPE mmtType);

        [DispId(119)]
        int SendFileTransferInviteCancel([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][In()] IMsgrUser pUser, [In()] int lCookie, [In()] int hrReason, [ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")][In()] MMSGTYPE mmtType);

        [DispId(120)]
        int CancelFileTransfer([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][In()] IMsgrUser pUser, [In()] int lCookie, [In()] int hrReason, [ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")][In()] MMSGTYPE mmtType);

        /// <summary>
        /// All four outputs are written by the callee; the BSTR path is converted to a managed
        /// string, and the marshaler frees the native copy.
        /// </summary>
        [DispId(121)]
        void FileTransferStatus([In()] int lCookie, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][In()] IMsgrUser pUser, [Out()] out int plStatus, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][Out()] out string pbstrFilePath, [Out()] out int plTotalBytes, [Out()] out int plBytesTransferred);

        /// <summary>
        /// A second get and set pair sharing one DispId, keyed by MUSERPROPERTY and carrying its
        /// value as a VARIANT.
        /// </summary>
        [DispId(1610809349)]
        void set_LocalProperty([ComAliasName("Microsoft.Office.Communicator.MUSERPROPERTY")][In()] MUSERPROPERTY ePropType, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)][In()] object pvPropVal);

        [return : MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [DispId(1610809349)]
        object get_LocalProperty([ComAliasName("Microsoft.Office.Communicator.MUSERPROPERTY")][In()] MUSERPROPERTY ePropType);

        /// <summary>
        /// The phone type is given as an MUSERPROPERTY value, the same enum used by the local
        /// property pair above.
        /// </summary>
        [DispId(125)]
        int SendPage([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][In()] IMsgrUser pUser, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][In()] string bstrMessage, [ComAliasName("Microsoft.Office.Communicator.MUSERPROPERTY")][In()] MUSERPROPERTY ePhoneType);

        [DispId(126)]
        int SendCustomInviteMail([MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][In()] string bstrEmailAddress, [In()] int lFindCookie, [In()] int lFindIndex, [In()] int lLCID, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][In()] string bstrCustomText);
    }
}
