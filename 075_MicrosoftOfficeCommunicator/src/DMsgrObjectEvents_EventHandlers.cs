namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    // The handlers of the DMsgrObjectEvents events that have no file of their own, each with the
    // parameters of its event method in DMsgrObjectEvents, for DMsgrObjectEvents_SinkHelper.

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnLogonResultEventHandler([In] int hr, [MarshalAs(UnmanagedType.Interface), In] IMsgrService pService);

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnServiceLogoffEventHandler([In] int hr, [MarshalAs(UnmanagedType.Interface), In] IMsgrService pService);

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnUserFriendlyNameChangeResultEventHandler([In] int hr, [MarshalAs(UnmanagedType.Interface), In] IMsgrUser pUser, [MarshalAs(UnmanagedType.BStr), In] string bstrPrevFriendlyName);

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnTextReceivedEventHandler([MarshalAs(UnmanagedType.Interface), In] IMsgrIMSession pIMSession, [MarshalAs(UnmanagedType.Interface), In] IMsgrUser pSourceUser, [MarshalAs(UnmanagedType.BStr), In] string bstrMsgHeader, [MarshalAs(UnmanagedType.BStr), In] string bstrMsgText, [In, Out] ref bool pfEnableDefault);

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnSPMessageReceivedEventHandler([MarshalAs(UnmanagedType.BStr), In] string bstrMsgHeader, [MarshalAs(UnmanagedType.BStr), In] string bstrMsgText, [MarshalAs(UnmanagedType.Interface), In] IMsgrService pService);

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnLocalFriendlyNameChangeResultEventHandler([In] int hr, [MarshalAs(UnmanagedType.Interface), In] IMsgrService pService, [MarshalAs(UnmanagedType.BStr), In] string bstrPrevFriendlyName);

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnAppInviteReceivedEventHandler([MarshalAs(UnmanagedType.Interface), In] IMsgrUser pUser, [In] int lCookie, [MarshalAs(UnmanagedType.BStr), In] string bstrAppGUID, [MarshalAs(UnmanagedType.BStr), In] string bstrAppName, [MarshalAs(UnmanagedType.BStr), In] string bstrAppURL, [In] int lInviteType, [In, Out] ref bool pfEnableDefault);

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnNewerClientAvailableEventHandler([MarshalAs(UnmanagedType.BStr), In] string bstrDownloadUrl, [MarshalAs(UnmanagedType.BStr), In] string bstrFallbackUrl, [In] int lUpdateFlags);

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnFindResultEventHandler([In] int hr, [In] int lCookie, [In] int lFindIndex, [In] int lTotalResults, [MarshalAs(UnmanagedType.BStr), In] string bstrEmailAddress, [MarshalAs(UnmanagedType.BStr), In] string bstrFirstName, [MarshalAs(UnmanagedType.BStr), In] string bstrLastName, [MarshalAs(UnmanagedType.BStr), In] string bstrCity, [MarshalAs(UnmanagedType.BStr), In] string bstrState, [MarshalAs(UnmanagedType.BStr), In] string bstrCountry);

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnUserJoinEventHandler([MarshalAs(UnmanagedType.Interface), In] IMsgrUser pIMsgrUser, [MarshalAs(UnmanagedType.Interface), In] IMsgrIMSession pIMSession);

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnUserLeaveEventHandler([In] int hr, [MarshalAs(UnmanagedType.Interface), In] IMsgrUser pIMsgrUser, [MarshalAs(UnmanagedType.Interface), In] IMsgrIMSession pIMSession);

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnUserDroppedEventHandler([In] int hr, [MarshalAs(UnmanagedType.Interface), In] IMsgrUser pIMsgrUser, [MarshalAs(UnmanagedType.Interface), In] IMsgrIMSession pIMSession);

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnNewSessionRequestEventHandler([MarshalAs(UnmanagedType.BStr), In] string bstrUserAgent, [In] bool fCanDelayAccept, [In] bool fInviteFromFederatedUser, [In] bool fInviteForked, [In] bool fInvitee, [MarshalAs(UnmanagedType.Interface), In] IMsgrUser pRequestUser, [MarshalAs(UnmanagedType.Interface), In] IMsgrIMSession pIMSession, [In, Out] ref bool pfEnableDefault);

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnLocalPropertyChangeResultEventHandler([In] int hr, [In, ComAliasName("Microsoft.Office.Communicator.MUSERPROPERTY")] MUSERPROPERTY ePropType, [MarshalAs(UnmanagedType.Struct), In] object vPropVal, [MarshalAs(UnmanagedType.Interface), In] IMsgrService pService);

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnBuddyPropertyChangeResultEventHandler([In] int hr, [MarshalAs(UnmanagedType.Interface), In] IMsgrUser pUser, [In, ComAliasName("Microsoft.Office.Communicator.MUSERPROPERTY")] MUSERPROPERTY ePropType, [MarshalAs(UnmanagedType.Struct), In] object vPropVal, [MarshalAs(UnmanagedType.Interface), In] IMsgrService pService);

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnNotificationReceivedEventHandler([MarshalAs(UnmanagedType.BStr), In] string bstrNotification, [MarshalAs(UnmanagedType.Interface), In] IMsgrService pService);

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnContactStoreInfoChangedEventHandler([In] int lStatusCode, [MarshalAs(UnmanagedType.Interface), In] IMsgrUser pBuddy, [In, ComAliasName("Microsoft.Office.Communicator.CONTACTTYPE")] CONTACTTYPE enPrevContactStoreType, [MarshalAs(UnmanagedType.BStr), In] string bstrPrevContactStoreId);
}
