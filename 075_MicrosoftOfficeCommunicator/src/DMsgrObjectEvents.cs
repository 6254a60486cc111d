/*
 * Declares the COM event interface whose callbacks the communicator object raises: logon and
 * logoff, contact-list changes, presence and property updates, instant-message sessions,
 * application and file-transfer invitations, and search and URL requests. It is a dispatch-only
 * interface. The COM source delivers each event through IDispatch::Invoke using the DispId on the
 * method, so a managed sink that implements it is matched by that number and not by position.
 * Result callbacks carry an HRESULT in hr. Several events also carry a ref bool pfEnableDefault,
 * which the handler can change and which is marshaled back to the source before the call returns.
 */
namespace Microsoft.Office.Communicator
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid binds the declaration to an existing COM type, and the Guid is the
    /// interface identity requested when a sink is advised, so it must stay as it is. InterfaceType
    /// 2 is ComInterfaceType.InterfaceIsIDispatch, so no vtable layout is assumed: member order
    /// here does not matter, but each DispId does.
    /// </summary>
    [ComImport, TypeLibType((short) 0x1010), InterfaceType((short) 2), Guid("218CB452-20B6-11D2-8E17-0000F803A446")]
    public interface DMsgrObjectEvents
    {
        /// <summary>
        /// hr follows the HRESULT convention: 0 is S_OK and any negative value is a failure, so a
        /// test such as hr &lt; 0 separates errors from success codes.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(100)]
        void OnLogonResult([In] int hr, [MarshalAs(UnmanagedType.Interface), In] IMsgrService pService);
        /// <summary>
        /// Takes no arguments, so the call alone does not say which service ended; OnServiceLogoff,
        /// DispId 0x7c, carries both an hr and the IMsgrService.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x65)]
        void OnLogoff();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x7c)]
        void OnServiceLogoff([In] int hr, [MarshalAs(UnmanagedType.Interface), In] IMsgrService pService);
        /// <summary>
        /// The parameter has the same name as its enum type MLIST; C# allows this, and MLIST.Member
        /// inside a handler still resolves to the enum's members.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x66)]
        void OnListAddResult([In] int hr, [In, ComAliasName("Microsoft.Office.Communicator.MLIST")] MLIST MLIST, [MarshalAs(UnmanagedType.Interface), In] IMsgrUser pUser);
        /// <summary>
        /// Same shape as OnListAddResult, so a handler can share one path for both and branch on
        /// which event fired.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x67)]
        void OnListRemoveResult([In] int hr, [In, ComAliasName("Microsoft.Office.Communicator.MLIST")] MLIST MLIST, [MarshalAs(UnmanagedType.Interface), In] IMsgrUser pUser);
        /// <summary>
        /// The requested MMSGPRIVACY value comes back with hr, so a failed change can be reported
        /// against the exact setting that was attempted.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x68)]
        void OnMessagePrivacyChangeResult([In] int hr, [In, ComAliasName("Microsoft.Office.Communicator.MMSGPRIVACY")] MMSGPRIVACY mmpSetting, [MarshalAs(UnmanagedType.Interface), In] IMsgrService pService);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x69)]
        void OnPromptChangeResult([In] int hr, [In, ComAliasName("Microsoft.Office.Communicator.MPROMPT")] MPROMPT mpSetting, [MarshalAs(UnmanagedType.Interface), In] IMsgrService pService);
        /// <summary>
        /// BStr marshaling turns bstrPrevFriendlyName into a managed string, and a null BSTR
        /// arrives as null, so handlers should allow for that.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x6a)]
        void OnUserFriendlyNameChangeResult([In] int hr, [MarshalAs(UnmanagedType.Interface), In] IMsgrUser pUser, [MarshalAs(UnmanagedType.BStr), In] string bstrPrevFriendlyName);
        /// <summary>
        /// [In, Out] ref makes pfEnableDefault a by-reference argument: the handler sees the value
        /// the source passed, and whatever it assigns is copied back when the call returns. Only
        /// the previous MSTATE is passed, so any current value has to be read from pUser.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x6b)]
        void OnUserStateChanged([MarshalAs(UnmanagedType.Interface), In] IMsgrUser pUser, [In, ComAliasName("Microsoft.Office.Communicator.MSTATE")] MSTATE mPrevState, [In, Out] ref bool pfEnableDefault);
        /// <summary>
        /// Header and body arrive as two separate BSTRs, together with the session and the sending
        /// user; pfEnableDefault is written back as in OnUserStateChanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x6c)]
        void OnTextReceived([MarshalAs(UnmanagedType.Interface), In] IMsgrIMSession pIMSession, [MarshalAs(UnmanagedType.Interface), In] IMsgrUser pSourceUser, [MarshalAs(UnmanagedType.BStr), In] string bstrMsgHeader, [MarshalAs(UnmanagedType.BStr), In] string bstrMsgText, [In, Out] ref bool pfEnableDefault);
        /// <summary>
        /// Carries no session or user, only header, text and service, so it cannot be matched to an
        /// IMsgrIMSession.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x89)]
        void OnSPMessageReceived([MarshalAs(UnmanagedType.BStr), In] string bstrMsgHeader, [MarshalAs(UnmanagedType.BStr), In] string bstrMsgText, [MarshalAs(UnmanagedType.Interface), In] IMsgrService pService);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x6d)]
        void OnLocalFriendlyNameChangeResult([In] int hr, [MarshalAs(UnmanagedType.Interface), In] IMsgrService pService, [MarshalAs(UnmanagedType.BStr), In] string bstrPrevFriendlyName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(110)]
        void OnLocalStateChangeResult([In] int hr, [In, ComAliasName("Microsoft.Office.Communicator.MSTATE")] MSTATE mLocalState, [MarshalAs(UnmanagedType.Interface), In] IMsgrService pService);
        /// <summary>
        /// lCookie is also passed to OnAppInviteAccepted and OnAppInviteCancelled, so a handler
        /// keeping per-invite state can key it on that value; lInviteType is a plain int with no
        /// enum type here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x6f)]
        void OnAppInviteReceived([MarshalAs(UnmanagedType.Interface), In] IMsgrUser pUser, [In] int lCookie, [MarshalAs(UnmanagedType.BStr), In] string bstrAppGUID, [MarshalAs(UnmanagedType.BStr), In] string bstrAppName, [MarshalAs(UnmanagedType.BStr), In] string bstrAppURL, [In] int lInviteType, [In, Out] ref bool pfEnableDefault);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x70)]
        void OnAppInviteAccepted([MarshalAs(UnmanagedType.Interface), In] IMsgrUser pUser, [In] int lCookie, [MarshalAs(UnmanagedType.BStr), In] string bstrIPAddress, [In] int lInviteType, [In, Out] ref bool pfEnableDefault);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x71)]
        void OnAppInviteCancelled([MarshalAs(UnmanagedType.Interface), In] IMsgrUser pUser, [In] int lCookie, [In] int hrReason, [In, Out] ref bool pfEnableDefault);
        /// <summary>
        /// Gives only hr and lCookie, so the cookie is the handler's only link back to what was
        /// sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x72)]
        void OnSendResult([In] int hr, [In] int lCookie);
        /// <summary>
        /// lUpdateFlags is a plain int, so any flag bits must be tested with bitwise operations.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x73)]
        void OnNewerClientAvailable([MarshalAs(UnmanagedType.BStr), In] string bstrDownloadUrl, [MarshalAs(UnmanagedType.BStr), In] string bstrFallbackUrl, [In] int lUpdateFlags);
        /// <summary>
        /// Each result field arrives as its own BSTR rather than as a user object; lFindIndex and
        /// lTotalResults are passed with every call alongside lCookie.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x74)]
        void OnFindResult([In] int hr, [In] int lCookie, [In] int lFindIndex, [In] int lTotalResults, [MarshalAs(UnmanagedType.BStr), In] string bstrEmailAddress, [MarshalAs(UnmanagedType.BStr), In] string bstrFirstName, [MarshalAs(UnmanagedType.BStr), In] string bstrLastName, [MarshalAs(UnmanagedType.BStr), In] string bstrCity, [MarshalAs(UnmanagedType.BStr), In] string bstrState, [MarshalAs(UnmanagedType.BStr), In] string bstrCountry);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x75)]
        void OnInviteMailResult([In] int hr, [In] int lCookie);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x76)]
        void OnRequestURLResult([In] int hr, [In] int lCookie, [In, ComAliasName("Microsoft.Office.Communicator.MURLTYPE")] MURLTYPE muType, [MarshalAs(UnmanagedType.BStr), In] string bstrURL);
        /// <summary>
        /// Only the previous SSTATE is passed; the current state has to be read from pIMSession.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x77)]
        void OnSessionStateChange([MarshalAs(UnmanagedType.Interface), In] IMsgrIMSession pIMSession, [In, ComAliasName("Microsoft.Office.Communicator.SSTATE")] SSTATE sPrevState);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(120)]
        void OnUserJoin([MarshalAs(UnmanagedType.Interface), In] IMsgrUser pIMsgrUser, [MarshalAs(UnmanagedType.Interface), In] IMsgrIMSession pIMSession);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x79)]
        void OnUserLeave([In] int hr, [MarshalAs(UnmanagedType.Interface), In] IMsgrUser pIMsgrUser, [MarshalAs(UnmanagedType.Interface), In] IMsgrIMSession pIMSession);
        /// <summary>
        /// DispId 0x80 sits here between 0x79 and 0x7a; because dispatch goes by DispId, this
        /// position has no effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x80)]
        void OnUserDropped([In] int hr, [MarshalAs(UnmanagedType.Interface), In] IMsgrUser pIMsgrUser, [MarshalAs(UnmanagedType.Interface), In] IMsgrIMSession pIMSession);
        /// <summary>
        /// The four bool inputs and ref pfEnableDefault are dispatch arguments; a handler's
        /// assignment to pfEnableDefault is the only value this event returns to the source.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x7a)]
        void OnNewSessionRequest([MarshalAs(UnmanagedType.BStr), In] string bstrUserAgent, [In] bool fCanDelayAccept, [In] bool fInviteFromFederatedUser, [In] bool fInviteForked, [In] bool fInvitee, [MarshalAs(UnmanagedType.Interface), In] IMsgrUser pRequestUser, [MarshalAs(UnmanagedType.Interface), In] IMsgrIMSession pIMSession, [In, Out] ref bool pfEnableDefault);
        /// <summary>
        /// Unlike the other result events, hr comes last; arguments are bound by position within
        /// the call, so this order must be kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x7b)]
        void OnInviteUser([MarshalAs(UnmanagedType.Interface), In] IMsgrUser pIMsgrUser, [MarshalAs(UnmanagedType.Interface), In] IMsgrIMSession pIMSession, [In] int hr);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x7d)]
        void OnPrimaryServiceChanged([MarshalAs(UnmanagedType.Interface), In] IMsgrService pService);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x7e)]
        void OnAppShutdown();
        /// <summary>
        /// cUnreadEmail is a count per MFOLDER value; like the earlier parameter named MLIST,
        /// MFOLDER shares its type's name.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x7f)]
        void OnUnreadEmailChanged([In, ComAliasName("Microsoft.Office.Communicator.MFOLDER")] MFOLDER MFOLDER, [In] int cUnreadEmail, [In, Out] ref bool pfEnableDefault);
        /// <summary>
        /// Mirrors OnRequestURLResult, DispId 0x76, with bstrURLPost in place of bstrURL.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x81)]
        void OnRequestURLPostResult([In] int hr, [In] int lCookie, [In, ComAliasName("Microsoft.Office.Communicator.MURLTYPE")] MURLTYPE muType, [MarshalAs(UnmanagedType.BStr), In] string bstrURLPost);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x83)]
        void OnTrustChanged();
        /// <summary>
        /// lFileSize is a 32-bit int, so it cannot express sizes above int.MaxValue, 2,147,483,647.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x84)]
        void OnFileTransferInviteReceived([MarshalAs(UnmanagedType.Interface), In] IMsgrUser pUser, [In] int lCookie, [MarshalAs(UnmanagedType.BStr), In] string bstrFileName, [In] int lFileSize, [In, Out] ref bool pfEnableDefault);
        /// <summary>
        /// Carries no file name or size, so a handler that needs them must keep what it saw in
        /// OnFileTransferInviteReceived under the same lCookie.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x85)]
        void OnFileTransferInviteAccepted([MarshalAs(UnmanagedType.Interface), In] IMsgrUser pUser, [In] int lCookie, [In, Out] ref bool pfEnableDefault);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x86)]
        void OnFileTransferInviteCancelled([MarshalAs(UnmanagedType.Interface), In] IMsgrUser pUser, [In] int lCookie, [In] int hrReason, [In, Out] ref bool pfEnableDefault);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x87)]
        void OnFileTransferCancelled([MarshalAs(UnmanagedType.Interface), In] IMsgrUser pUser, [In] int lCookie, [In] int hrReason, [In, Out] ref bool pfEnableDefault);
        /// <summary>
        /// lStatus and hr arrive together; hr is tested with the HRESULT sign rule, and lStatus is
        /// a plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x88)]
        void OnFileTransferStatusChange([MarshalAs(UnmanagedType.Interface), In] IMsgrUser pUser, [In] int lCookie, [In] int lStatus, [In] int hr, [In, Out] ref bool pfEnableDefault);
        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals a VARIANT, so vPropVal's runtime
        /// type follows the VARIANT type: for example, VT_BSTR arrives as string and VT_I4 as int.
        /// Cast it according to ePropType.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x8d)]
        void OnLocalPropertyChangeResult([In] int hr, [In, ComAliasName("Microsoft.Office.Communicator.MUSERPROPERTY")] MUSERPROPERTY ePropType, [MarshalAs(UnmanagedType.Struct), In] object vPropVal, [MarshalAs(UnmanagedType.Interface), In] IMsgrService pService);
        /// <summary>
        /// Same VARIANT marshaling as OnLocalPropertyChangeResult, with pUser naming whose property
        /// changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x8e)]
        void OnBuddyPropertyChangeResult([In] int hr, [MarshalAs(UnmanagedType.Interface), In] IMsgrUser pUser, [In, ComAliasName("Microsoft.Office.Communicator.MUSERPROPERTY")] MUSERPROPERTY ePropType, [MarshalAs(UnmanagedType.Struct), In] object vPropVal, [MarshalAs(UnmanagedType.Interface), In] IMsgrService pService);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x8f)]
        void OnNotificationReceived([MarshalAs(UnmanagedType.BStr), In] string bstrNotification, [MarshalAs(UnmanagedType.Interface), In] IMsgrService pService);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xa4)]
        void OnUserPresenceDBInfoChange([MarshalAs(UnmanagedType.Interface), In] IMsgrUser pUser);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xa5)]
        void OnContactsAndGroupsLoadCompleted();
        /// <summary>
        /// The previous CONTACTTYPE and store id are passed as inputs; the current ones have to be
        /// read from pBuddy.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xa6)]
        void OnContactStoreInfoChanged([In] int lStatusCode, [MarshalAs(UnmanagedType.Interface), In] IMsgrUser pBuddy, [In, ComAliasName("Microsoft.Office.Communicator.CONTACTTYPE")] CONTACTTYPE enPrevContactStoreType, [MarshalAs(UnmanagedType.BStr), In] string bstrPrevContactStoreId);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xa7)]
        void OnUserPresenceNoteChange([MarshalAs(UnmanagedType.Interface), In] IMsgrUser pUser);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xa8)]
        void OnUserCalendarDataChange([MarshalAs(UnmanagedType.Interface), In] IMsgrUser pUser);
        /// <summary>
        /// enPrevStatus has no ComAliasName and is passed as the RTC_PRESENCE_DEVICE_STATUS enum;
        /// only the previous status is given.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xa9)]
        void OnUserRealDeviceStatusChange([MarshalAs(UnmanagedType.Interface), In] IMsgrUser pUser, [In] RTC_PRESENCE_DEVICE_STATUS enPrevStatus);
    }
}
