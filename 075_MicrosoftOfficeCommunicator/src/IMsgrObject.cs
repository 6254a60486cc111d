/*
 * Declares the top-level COM object of the messaging API in managed form. It creates users and IM
 * sessions, logs on and off against a service, and exposes the local user's name, state and
 * options along with contact lists, sessions and services. It also sends application invitations,
 * user searches and invite mail. Several results are other interfaces from this namespace, such as
 * the IMsgrIMSession returned by CreateIMSession and the IMsgrIMSessions collection from
 * IMSessions, so callers reach sessions by starting from this object. As with the other bindings,
 * member order follows the COM vtable and must not change.
 */
namespace Microsoft.Office.Communicator
{
    #region Using Directives

    using System;
    using System.Security;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #endregion

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("218CB451-20B6-11D2-8E17-0000F803A446")]
    public interface IMsgrObject    
    {
        #region Methods and Properties

        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [DispId(100)]
        IMsgrUser CreateUser([In, MarshalAs(UnmanagedType.BStr)]string bstrLogonName, [In, MarshalAs(UnmanagedType.Interface)]IMsgrService pService);

        /// <summary>
        /// The user name, password and target service are passed in one call. pService is marshaled
        /// as a COM interface pointer.
        /// </summary>
        [DispId(104)]
        void Logon([MarshalAsAttribute(UnmanagedType.BStr), In] string bstrUser, [MarshalAsAttribute(UnmanagedType.BStr), In] string bstrPassword, [MarshalAsAttribute(UnmanagedType.Interface), In] IMsgrService pService);

        [DispId(105)]
        void Logoff();

        /// <summary>
        /// IndexerName makes the C# indexer compile to a property named List, matching the COM
        /// parameterized property, so callers write obj[listKind] to get the users of one list.
        /// </summary>
        [IndexerName("List")]
        [DispId(1610743811)]
        IMsgrUsers this[[ComAliasName("Microsoft.Office.Communicator.MLIST"), In]MLIST MLIST] { [return: MarshalAsAttribute(UnmanagedType.Interface)][DispId(1610743811)]get; }

        [DispId(1610743812)]
        string LocalLogonName { [return: MarshalAsAttribute(UnmanagedType.BStr)][DispId(1610743812)]get; }

        [DispId(1610743813)]
        string LocalFriendlyName { [return: MarshalAsAttribute(UnmanagedType.BStr)][DispId(1610743813)]get; }

        /// <summary>
        /// The getter and setter share one DispId, as a COM propget and propput pair do.
        /// MessagePrivacy and Prompt follow the same pattern.
        /// </summary>
        [DispId(1610743814)]
        [ComAliasName("Microsoft.Office.Communicator.MSTATE")]
        MSTATE LocalState { [return: ComAliasName("Microsoft.Office.Communicator.MSTATE")][DispId(1610743814)]get; [param: ComAliasName("Microsoft.Office.Communicator.MSTATE")][DispId(1610743814)]set; }

        [DispId(1610743816)]
        [ComAliasName("Microsoft.Office.Communicator.MMSGPRIVACY")]
        MMSGPRIVACY MessagePrivacy { [return: ComAliasName("Microsoft.Office.Communicator.MMSGPRIVACY")][DispId(1610743816)]get; [param: ComAliasName("Microsoft.Office.Communicator.MMSGPRIVACY")][DispId(1610743816)]set; }

        [DispId(1610743818)]
        [ComAliasName("Microsoft.Office.Communicator.MPROMPT")]
        MPROMPT Prompt { [return: ComAliasName("Microsoft.Office.Communicator.MPROMPT")][DispId(1610743818)]get; [param: ComAliasName("Microsoft.Office.Communicator.MPROMPT")][DispId(1610743818)]set; }

        /// <summary>
        /// The int return is the method's retval, not the HRESULT, because failures raise a
        /// COMException instead. The same applies to the other int-returning methods in this
        /// interface.
        /// </summary>
        [DispId(108)]
        int SendAppInvite([MarshalAsAttribute(UnmanagedType.Interface), In] IMsgrUser pUser, [In] int lCookie, [MarshalAsAttribute(UnmanagedType.BStr), In] string bstrAppGUID, [MarshalAsAttribute(UnmanagedType.BStr), In] string bstrAppName, [MarshalAsAttribute(UnmanagedType.BStr), In] string bstrAppURL, [In] int lInviteType, [ComAliasName("Microsoft.Office.Communicator.MMSGTYPE"), In] MMSGTYPE mmtType);

        [DispId(109)]
        int SendAppInviteAccept([MarshalAsAttribute(UnmanagedType.Interface), In] IMsgrUser pUser, [In] int lCookie, [In] int lInviteType, [ComAliasName("Microsoft.Office.Communicator.MMSGTYPE"), In] MMSGTYPE mmtType);

        [DispId(110)]
        int SendAppInviteCancel([MarshalAsAttribute(UnmanagedType.Interface), In] IMsgrUser pUser, [In] int lCookie, [In] int hrReason, [ComAliasName("Microsoft.Office.Communicator.MMSGTYPE"), In] MMSGTYPE mmtType);

        /// <summary>
        /// LocalOption is a COM property that takes a parameter, which this declaration exposes as
        /// separate put and get methods sharing DispId 1610743823. pvSetting is marshaled as a
        /// VARIANT, so it can carry a setting of any type.
        /// </summary>
        [DispId(1610743823)]
        void set_LocalOption([ComAliasName("Microsoft.Office.Communicator.MLOCALOPTION"), In] MLOCALOPTION option, [MarshalAsAttribute(UnmanagedType.Struct), In] object pvSetting);

        [DispId(1610743823)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        object get_LocalOption([ComAliasName("Microsoft.Office.Communicator.MLOCALOPTION"), In] MLOCALOPTION option);

        [DispId(111)]
        int FindUser([MarshalAsAttribute(UnmanagedType.BStr), In] string bstrFirstName, [MarshalAsAttribute(UnmanagedType.BStr), In] string bstrLastName, [MarshalAsAttribute(UnmanagedType.BStr), In] string bstrCity, [MarshalAsAttribute(UnmanagedType.BStr), In] string bstrState, [MarshalAsAttribute(UnmanagedType.BStr), In] string bstrCountry);

        [DispId(112)]
        int SendInviteMail([MarshalAsAttribute(UnmanagedType.BStr), In] string bstrEmailAddress, [In] int lFindCookie, [In] int lFindIndex, [In] int lLCID);

        [DispId(113)]
        int RequestURLPost([ComAliasName("Microsoft.Office.Communicator.MURLTYPE"), In] MURLTYPE muType, [MarshalAsAttribute(UnmanagedType.BStr), In] string bstrAdditionalInfo);

        [DispId(1610743828)]
        IMsgrIMSessions IMSessions { [return: MarshalAsAttribute(UnmanagedType.Interface)][DispId(1610743828)]get; }

        /// <summary>
        /// vUser is passed as a VARIANT, and the new session comes back as the IMsgrIMSession
        /// interface.
        /// </summary>
        [DispId(114)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        IMsgrIMSession CreateIMSession([MarshalAsAttribute(UnmanagedType.Struct), In] object vUser);

        /// <summary>
        /// Both calls take the session object and an int reason code, which is passed to COM
        /// unchanged.
        /// </summary>
        [DispId(115)]
        void SessionRequestAccept([MarshalAsAttribute(UnmanagedType.Interface), In] IMsgrIMSession pIMsgrIMSession, [In] int hrReason);

        [DispId(116)]
        void SessionRequestCancel([MarshalAsAttribute(UnmanagedType.Interface), In] IMsgrIMSession pIMsgrIMSession, [In] int hrReason);

        [DispId(1610743832)]
        IMsgrServices Services { [return: MarshalAsAttribute(UnmanagedType.Interface)][DispId(1610743832)]get; }

        /// <summary>
        /// UnreadEmail is likewise a parameterized COM property, exposed here as a get_ method that
        /// takes the folder kind.
        /// </summary>
        [DispId(1610743833)]
        int get_UnreadEmail([ComAliasName("Microsoft.Office.Communicator.MFOLDER"), In] MFOLDER MFOLDER);

        #endregion
    }
}
