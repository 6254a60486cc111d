#pragma warning disable 1591

namespace Microsoft.Office.Communicator {
    
    /// <summary>
    ///The sink helper provides a typesafe implementation of all event handler interfaces. Clients can choose to be notified either by supplying delegates or by overriding methods.
    ///</summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class DMsgrObjectEvents_SinkHelper : DMsgrObjectEvents {
        
        /// <summary>
        ///The delegate for OnLogonResultEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnLogonResultEventHandler m_OnLogonResultDelegate;
        
        /// <summary>
        ///The delegate for OnLogoffEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnLogoffEventHandler m_OnLogoffDelegate;
        
        /// <summary>
        ///The delegate for OnServiceLogoffEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnServiceLogoffEventHandler m_OnServiceLogoffDelegate;
        
        /// <summary>
        ///The delegate for OnListAddResultEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnListAddResultEventHandler m_OnListAddResultDelegate;
        
        /// <summary>
        ///The delegate for OnListRemoveResultEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnListRemoveResultEventHandler m_OnListRemoveResultDelegate;
        
        /// <summary>
        ///The delegate for OnMessagePrivacyChangeResultEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnMessagePrivacyChangeResultEventHandler m_OnMessagePrivacyChangeResultDelegate;
        
        /// <summary>
        ///The delegate for OnPromptChangeResultEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnPromptChangeResultEventHandler m_OnPromptChangeResultDelegate;
        
        /// <summary>
        ///The delegate for OnUserFriendlyNameChangeResultEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnUserFriendlyNameChangeResultEventHandler m_OnUserFriendlyNameChangeResultDelegate;
        
        /// <summary>
        ///The delegate for OnUserStateChangedEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnUserStateChangedEventHandler m_OnUserStateChangedDelegate;
        
        /// <summary>
        ///The delegate for OnTextReceivedEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnTextReceivedEventHandler m_OnTextReceivedDelegate;
        
        /// <summary>
        ///The delegate for OnSPMessageReceivedEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnSPMessageReceivedEventHandler m_OnSPMessageReceivedDelegate;
        
        /// <summary>
        ///The delegate for OnLocalFriendlyNameChangeResultEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnLocalFriendlyNameChangeResultEventHandler m_OnLocalFriendlyNameChangeResultDelegate;
        
        /// <summary>
        ///The delegate for OnLocalStateChangeResultEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnLocalStateChangeResultEventHandler m_OnLocalStateChangeResultDelegate;
        
        /// <summary>
        ///The delegate for OnAppInviteReceivedEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnAppInviteReceivedEventHandler m_OnAppInviteReceivedDelegate;
        
        /// <summary>
        ///The delegate for OnAppInviteAcceptedEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnAppInviteAcceptedEventHandler m_OnAppInviteAcceptedDelegate;
        
        /// <summary>
        ///The delegate for OnAppInviteCancelledEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnAppInviteCancelledEventHandler m_OnAppInviteCancelledDelegate;
        
        /// <summary>
        ///The delegate for OnSendResultEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnSendResultEventHandler m_OnSendResultDelegate;
        
        /// <summary>
        ///The delegate for OnNewerClientAvailableEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnNewerClientAvailableEventHandler m_OnNewerClientAvailableDelegate;
        
        /// <summary>
        ///The delegate for OnFindResultEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnFindResultEventHandler m_OnFindResultDelegate;
        
        /// <summary>
        ///The delegate for OnInviteMailResultEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnInviteMailResultEventHandler m_OnInviteMailResultDelegate;
        
        /// <summary>
        ///The delegate for OnRequestURLResultEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnRequestURLResultEventHandler m_OnRequestURLResultDelegate;
        
        /// <summary>
        ///The delegate for OnSessionStateChangeEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnSessionStateChangeEventHandler m_OnSessionStateChangeDelegate;
        
        /// <summary>
        ///The delegate for OnUserJoinEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnUserJoinEventHandler m_OnUserJoinDelegate;
        
        /// <summary>
        ///The delegate for OnUserLeaveEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnUserLeaveEventHandler m_OnUserLeaveDelegate;
        
        /// <summary>
        ///The delegate for OnUserDroppedEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnUserDroppedEventHandler m_OnUserDroppedDelegate;
        
        /// <summary>
        ///The delegate for OnNewSessionRequestEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnNewSessionRequestEventHandler m_OnNewSessionRequestDelegate;
        
        /// <summary>
        ///The delegate for OnInviteUserEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnInviteUserEventHandler m_OnInviteUserDelegate;
        
        /// <summary>
        ///The delegate for OnPrimaryServiceChangedEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnPrimaryServiceChangedEventHandler m_OnPrimaryServiceChangedDelegate;
        
        /// <summary>
        ///The delegate for OnAppShutdownEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnAppShutdownEventHandler m_OnAppShutdownDelegate;
        
        /// <summary>
        ///The delegate for OnUnreadEmailChangedEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnUnreadEmailChangedEventHandler m_OnUnreadEmailChangedDelegate;
        
        /// <summary>
        ///The delegate for OnRequestURLPostResultEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnRequestURLPostResultEventHandler m_OnRequestURLPostResultDelegate;
        
        /// <summary>
        ///The delegate for OnTrustChangedEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnTrustChangedEventHandler m_OnTrustChangedDelegate;
        
        /// <summary>
        ///The delegate for OnFileTransferInviteReceivedEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnFileTransferInviteReceivedEventHandler m_OnFileTransferInviteReceivedDelegate;
        
        /// <summary>
        ///The delegate for OnFileTransferInviteAcceptedEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnFileTransferInviteAcceptedEventHandler m_OnFileTransferInviteAcceptedDelegate;
        
        /// <summary>
        ///The delegate for OnFileTransferInviteCancelledEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnFileTransferInviteCancelledEventHandler m_OnFileTransferInviteCancelledDelegate;
        
        /// <summary>
        ///The delegate for OnFileTransferCancelledEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnFileTransferCancelledEventHandler m_OnFileTransferCancelledDelegate;
        
        /// <summary>
        ///The delegate for OnFileTransferStatusChangeEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnFileTransferStatusChangeEventHandler m_OnFileTransferStatusChangeDelegate;
        
        /// <summary>
        ///The delegate for OnLocalPropertyChangeResultEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnLocalPropertyChangeResultEventHandler m_OnLocalPropertyChangeResultDelegate;
        
        /// <summary>
        ///The delegate for OnBuddyPropertyChangeResultEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnBuddyPropertyChangeResultEventHandler m_OnBuddyPropertyChangeResultDelegate;
        
        /// <summary>
        ///The delegate for OnNotificationReceivedEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnNotificationReceivedEventHandler m_OnNotificationReceivedDelegate;
        
        /// <summary>
        ///The delegate for OnUserPresenceDBInfoChangeEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnUserPresenceDBInfoChangeEventHandler m_OnUserPresenceDBInfoChangeDelegate;
        
        /// <summary>
        ///The delegate for OnContactsAndGroupsLoadCompletedEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnContactsAndGroupsLoadCompletedEventHandler m_OnContactsAndGroupsLoadCompletedDelegate;
        
        /// <summary>
        ///The delegate for OnContactStoreInfoChangedEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnContactStoreInfoChangedEventHandler m_OnContactStoreInfoChangedDelegate;
        
        /// <summary>
        ///The delegate for OnUserPresenceNoteChangeEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnUserPresenceNoteChangeEventHandler m_OnUserPresenceNoteChangeDelegate;
        
        /// <summary>
        ///The delegate for OnUserCalendarDataChangeEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnUserCalendarDataChangeEventHandler m_OnUserCalendarDataChangeDelegate;
        
        /// <summary>
        ///The delegate for OnUserRealDeviceStatusChangeEventHandler.
        ///</summary>
        public DMsgrObjectEvents_OnUserRealDeviceStatusChangeEventHandler m_OnUserRealDeviceStatusChangeDelegate;
        
        /// <summary>
        ///The cookie that associates this object with a connection point.
        ///</summary>
        public int m_dwCookie;
        
        /// <summary>
        ///Implementation of OnLogonResult for interface DMsgrObjectEvents.
        ///</summary>
        public void OnLogonResult(int ResultCode, IMsgrService Service) {
            // This pattern is repeated in every event method below: the event is forwarded only
            // when a delegate has been assigned, and otherwise it is dropped with no error. An
            // exception thrown by the handler propagates back to the caller of this method.
            if ((this.m_OnLogonResultDelegate != null)) {
                this.m_OnLogonResultDelegate(ResultCode, Service);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnLogoff for interface DMsgrObjectEvents.
        ///</summary>
        public void OnLogoff() {
            // Events without arguments forward nothing. With no handler registered, the event is
            // silently ignored.
            if ((this.m_OnLogoffDelegate != null)) {
                this.m_OnLogoffDelegate();
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnServiceLogoff for interface DMsgrObjectEvents.
        ///</summary>
        public void OnServiceLogoff(int ReasonCode, IMsgrService Service) {
            // ReasonCode and Service are passed through unchanged. The handler receives the same
            // COM object reference the caller supplied.
            if ((this.m_OnServiceLogoffDelegate != null)) {
                this.m_OnServiceLogoffDelegate(ReasonCode, Service);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnListAddResult for interface DMsgrObjectEvents.
        ///</summary>
        public void OnListAddResult(int Result, MLIST List, IMsgrUser User) {
            // Result, List and User are forwarded without interpretation. The same rule holds for
            // OnListRemoveResult.
            if ((this.m_OnListAddResultDelegate != null)) {
                this.m_OnListAddResultDelegate(Result, List, User);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnListRemoveResult for interface DMsgrObjectEvents.
        ///</summary>
        public void OnListRemoveResult(int Result, MLIST List, IMsgrUser User) {
            if ((this.m_OnListRemoveResultDelegate != null)) {
                this.m_OnListRemoveResultDelegate(Result, List, User);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnMessagePrivacyChangeResult for interface DMsgrObjectEvents.
        ///</summary>
        public void OnMessagePrivacyChangeResult(int Result, MMSGPRIVACY Privacy, IMsgrService Service) {
            if ((this.m_OnMessagePrivacyChangeResultDelegate != null)) {
                this.m_OnMessagePrivacyChangeResultDelegate(Result, Privacy, Service);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnPromptChangeResult for interface DMsgrObjectEvents.
        ///</summary>
        public void OnPromptChangeResult(int Result, MPROMPT Prompt, IMsgrService Service) {
            if ((this.m_OnPromptChangeResultDelegate != null)) {
                this.m_OnPromptChangeResultDelegate(Result, Prompt, Service);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnUserFriendlyNameChangeResult for interface DMsgrObjectEvents.
        ///</summary>
        public void OnUserFriendlyNameChangeResult(int Result, IMsgrUser User, string Name) {
            if ((this.m_OnUserFriendlyNameChangeResultDelegate != null)) {
                this.m_OnUserFriendlyNameChangeResultDelegate(Result, User, Name);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnUserStateChanged for interface DMsgrObjectEvents.
        ///</summary>
        public void OnUserStateChanged(IMsgrUser User, MSTATE State, ref bool CancelOperation) {
            // The handler can set CancelOperation to ask the caller to cancel. With no handler
            // registered, the flag goes back to the caller unchanged. If several handlers are
            // combined in this delegate, they run in order and the value left by the last one is
            // what returns.
            if ((this.m_OnUserStateChangedDelegate != null)) {
                this.m_OnUserStateChangedDelegate(User, State, ref CancelOperation);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnTextReceived for interface DMsgrObjectEvents.
        ///</summary>
        public void OnTextReceived(IMsgrIMSession Session, IMsgrUser User, string DisplayName, string MsgText, ref bool CancelOperation) {
            // CancelOperation is passed by reference through to the handler. With no handler
            // registered, the caller gets back exactly the value it sent in.
            if ((this.m_OnTextReceivedDelegate != null)) {
                this.m_OnTextReceivedDelegate(Session, User, DisplayName, MsgText, ref CancelOperation);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnSPMessageReceived for interface DMsgrObjectEvents.
        ///</summary>
        public void OnSPMessageReceived(string MsgHeaders, string MsgBody, IMsgrService Service) {
            // Headers and body are passed as separate strings, exactly as delivered. Nothing here
            // parses or validates them.
            if ((this.m_OnSPMessageReceivedDelegate != null)) {
                this.m_OnSPMessageReceivedDelegate(MsgHeaders, MsgBody, Service);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnLocalFriendlyNameChangeResult for interface DMsgrObjectEvents.
        ///</summary>
        public void OnLocalFriendlyNameChangeResult(int Result, IMsgrService Service, string Name) {
            if ((this.m_OnLocalFriendlyNameChangeResultDelegate != null)) {
                this.m_OnLocalFriendlyNameChangeResultDelegate(Result, Service, Name);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnLocalStateChangeResult for interface DMsgrObjectEvents.
        ///</summary>
        public void OnLocalStateChangeResult(int Result, MSTATE State, IMsgrService Service) {
            if ((this.m_OnLocalStateChangeResultDelegate != null)) {
                this.m_OnLocalStateChangeResultDelegate(Result, State, Service);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnAppInviteReceived for interface DMsgrObjectEvents.
        ///</summary>
        public void OnAppInviteReceived(IMsgrUser User, int AppId, string AppContext, string Inviter, string InvtationCookie, int Flags, ref bool CancelInvitation) {
            // CancelInvitation is the only result of this event. Without a handler the caller's
            // own value stands, so whether the invitation goes ahead is left to the caller's
            // default.
            if ((this.m_OnAppInviteReceivedDelegate != null)) {
                this.m_OnAppInviteReceivedDelegate(User, AppId, AppContext, Inviter, InvtationCookie, Flags, ref CancelInvitation);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnAppInviteAccepted for interface DMsgrObjectEvents.
        ///</summary>
        public void OnAppInviteAccepted(IMsgrUser User, int AppId, string AppContext, int Flags, ref bool CancelInvitation) {
            // The handler can refuse an accepted invitation by setting CancelInvitation. Without a
            // handler the flag is left untouched.
            if ((this.m_OnAppInviteAcceptedDelegate != null)) {
                this.m_OnAppInviteAcceptedDelegate(User, AppId, AppContext, Flags, ref CancelInvitation);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnAppInviteCancelled for interface DMsgrObjectEvents.
        ///</summary>
        public void OnAppInviteCancelled(IMsgrUser User, int AppId, int Flags, ref bool CancelInvitation) {
            // CancelInvitation is passed by reference even for an invitation that is already
            // cancelled. Without a handler its value returns unchanged.
            if ((this.m_OnAppInviteCancelledDelegate != null)) {
                this.m_OnAppInviteCancelledDelegate(User, AppId, Flags, ref CancelInvitation);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnSendResult for interface DMsgrObjectEvents.
        ///</summary>
        public void OnSendResult(int hrResult, int SeqId) {
            // SeqId is forwarded so the handler can match this result to the send request that
            // produced it.
            if ((this.m_OnSendResultDelegate != null)) {
                this.m_OnSendResultDelegate(hrResult, SeqId);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnNewerClientAvailable for interface DMsgrObjectEvents.
        ///</summary>
        public void OnNewerClientAvailable(string Version, string URL, int SecsDelayBeforeAlert) {
            if ((this.m_OnNewerClientAvailableDelegate != null)) {
                this.m_OnNewerClientAvailableDelegate(Version, URL, SecsDelayBeforeAlert);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnFindResult for interface DMsgrObjectEvents.
        ///</summary>
        public void OnFindResult(int hrResult, int lcid, int cMatches, int cPageSize, string Date, string URL, string Version, string ErrURL, string HelpURL, string AlertMessage) {
            // All ten arguments are forwarded in the order the event declares them. Reordering
            // either signature would mismatch the delegate.
            if ((this.m_OnFindResultDelegate != null)) {
                this.m_OnFindResultDelegate(hrResult, lcid, cMatches, cPageSize, Date, URL, Version, ErrURL, HelpURL, AlertMessage);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnInviteMailResult for interface DMsgrObjectEvents.
        ///</summary>
        public void OnInviteMailResult(int Result, int SeqId) {
            // SeqId lets the handler match this result to its originating request.
            if ((this.m_OnInviteMailResultDelegate != null)) {
                this.m_OnInviteMailResultDelegate(Result, SeqId);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnRequestURLResult for interface DMsgrObjectEvents.
        ///</summary>
        public void OnRequestURLResult(int Result, int SeqId, MURLTYPE URLType, string URL) {
            // URLType tells the handler which kind of URL was requested. URL may be whatever the
            // caller supplies.
            if ((this.m_OnRequestURLResultDelegate != null)) {
                this.m_OnRequestURLResultDelegate(Result, SeqId, URLType, URL);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnSessionStateChange for interface DMsgrObjectEvents.
        ///</summary>
        public void OnSessionStateChange(IMsgrIMSession Session, SSTATE SessionState) {
            if ((this.m_OnSessionStateChangeDelegate != null)) {
                this.m_OnSessionStateChangeDelegate(Session, SessionState);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnUserJoin for interface DMsgrObjectEvents.
        ///</summary>
        public void OnUserJoin(IMsgrUser User, IMsgrIMSession Session) {
            if ((this.m_OnUserJoinDelegate != null)) {
                this.m_OnUserJoinDelegate(User, Session);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnUserLeave for interface DMsgrObjectEvents.
        ///</summary>
        public void OnUserLeave(int ReasonCode, IMsgrUser User, IMsgrIMSession Session) {
            if ((this.m_OnUserLeaveDelegate != null)) {
                this.m_OnUserLeaveDelegate(ReasonCode, User, Session);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnUserDropped for interface DMsgrObjectEvents.
        ///</summary>
        public void OnUserDropped(int ReasonCode, IMsgrUser User, IMsgrIMSession Session) {
            if ((this.m_OnUserDroppedDelegate != null)) {
                this.m_OnUserDroppedDelegate(ReasonCode, User, Session);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnNewSessionRequest for interface DMsgrObjectEvents.
        ///</summary>
        public void OnNewSessionRequest(string DisplayName, bool IsIM, bool IsChat, bool IsAudio, bool IsVideo, IMsgrUser Initiator, IMsgrIMSession Session, ref bool CancelInvitation) {
            // The handler decides whether the new session is refused by setting CancelInvitation.
            // The IsIM, IsChat, IsAudio and IsVideo flags are forwarded exactly as received.
            if ((this.m_OnNewSessionRequestDelegate != null)) {
                this.m_OnNewSessionRequestDelegate(DisplayName, IsIM, IsChat, IsAudio, IsVideo, Initiator, Session, ref CancelInvitation);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnInviteUser for interface DMsgrObjectEvents.
        ///</summary>
        public void OnInviteUser(IMsgrUser User, IMsgrIMSession Session, int hrInviteStatus) {
            if ((this.m_OnInviteUserDelegate != null)) {
                this.m_OnInviteUserDelegate(User, Session, hrInviteStatus);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnPrimaryServiceChanged for interface DMsgrObjectEvents.
        ///</summary>
        public void OnPrimaryServiceChanged(IMsgrService Service) {
            if ((this.m_OnPrimaryServiceChangedDelegate != null)) {
                this.m_OnPrimaryServiceChangedDelegate(Service);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnAppShutdown for interface DMsgrObjectEvents.
        ///</summary>
        public void OnAppShutdown() {
            if ((this.m_OnAppShutdownDelegate != null)) {
                this.m_OnAppShutdownDelegate();
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnUnreadEmailChanged for interface DMsgrObjectEvents.
        ///</summary>
        public void OnUnreadEmailChanged(MFOLDER Folder, int UnreadEmail, ref bool EnableDefault) {
            // EnableDefault is passed by reference. Without a handler the caller's value is kept,
            // so the caller's default handling is neither turned on nor off here.
            if ((this.m_OnUnreadEmailChangedDelegate != null)) {
                this.m_OnUnreadEmailChangedDelegate(Folder, UnreadEmail, ref EnableDefault);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnRequestURLPostResult for interface DMsgrObjectEvents.
        ///</summary>
        public void OnRequestURLPostResult(int hrResult, int SeqId, MURLTYPE URLType, string URL) {
            // Same shape as OnRequestURLResult. The two are kept as separate events with separate
            // handlers.
            if ((this.m_OnRequestURLPostResultDelegate != null)) {
                this.m_OnRequestURLPostResultDelegate(hrResult, SeqId, URLType, URL);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnTrustChanged for interface DMsgrObjectEvents.
        ///</summary>
        public void OnTrustChanged() {
            if ((this.m_OnTrustChangedDelegate != null)) {
                this.m_OnTrustChangedDelegate();
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnFileTransferInviteReceived for interface DMsgrObjectEvents.
        ///</summary>
        public void OnFileTransferInviteReceived(IMsgrUser User, int Flags, string FileName, int FileSize, ref bool CancelInvite) {
            // FileSize is an int, so this signature cannot carry a size above int.MaxValue
            // (2,147,483,647). Without a handler, CancelInvite returns unchanged.
            if ((this.m_OnFileTransferInviteReceivedDelegate != null)) {
                this.m_OnFileTransferInviteReceivedDelegate(User, Flags, FileName, FileSize, ref CancelInvite);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnFileTransferInviteAccepted for interface DMsgrObjectEvents.
        ///</summary>
        public void OnFileTransferInviteAccepted(IMsgrUser User, int Flags, ref bool CancelInvite) {
            // Without a handler, CancelInvite returns with the value the caller passed in.
            if ((this.m_OnFileTransferInviteAcceptedDelegate != null)) {
                this.m_OnFileTransferInviteAcceptedDelegate(User, Flags, ref CancelInvite);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnFileTransferInviteCancelled for interface DMsgrObjectEvents.
        ///</summary>
        public void OnFileTransferInviteCancelled(IMsgrUser User, int Flags, int hrReason, ref bool CancelInvite) {
            // hrReason is forwarded unchanged. CancelInvite returns the caller's value if no
            // handler is set.
            if ((this.m_OnFileTransferInviteCancelledDelegate != null)) {
                this.m_OnFileTransferInviteCancelledDelegate(User, Flags, hrReason, ref CancelInvite);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnFileTransferCancelled for interface DMsgrObjectEvents.
        ///</summary>
        public void OnFileTransferCancelled(IMsgrUser User, int Flags, int hrReason, ref bool CancelInvite) {
            // Same contract as OnFileTransferInviteCancelled: the reason is forwarded as is, and
            // the flag is untouched without a handler.
            if ((this.m_OnFileTransferCancelledDelegate != null)) {
                this.m_OnFileTransferCancelledDelegate(User, Flags, hrReason, ref CancelInvite);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnFileTransferStatusChange for interface DMsgrObjectEvents.
        ///</summary>
        public void OnFileTransferStatusChange(IMsgrUser User, int Flags, int NewState, int PercentComplete, ref bool CancelTransfer) {
            // PercentComplete and NewState are forwarded as received, with no range check. A
            // handler must cope with any int value. CancelTransfer returns unchanged when no
            // handler is set.
            if ((this.m_OnFileTransferStatusChangeDelegate != null)) {
                this.m_OnFileTransferStatusChangeDelegate(User, Flags, NewState, PercentComplete, ref CancelTransfer);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnLocalPropertyChangeResult for interface DMsgrObjectEvents.
        ///</summary>
        public void OnLocalPropertyChangeResult(int Result, MUSERPROPERTY Property, object Value, IMsgrService Service) {
            // Value arrives as object because its type depends on Property. The handler must cast
            // it according to the property it receives.
            if ((this.m_OnLocalPropertyChangeResultDelegate != null)) {
                this.m_OnLocalPropertyChangeResultDelegate(Result, Property, Value, Service);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnBuddyPropertyChangeResult for interface DMsgrObjectEvents.
        ///</summary>
        public void OnBuddyPropertyChangeResult(int Result, IMsgrUser User, MUSERPROPERTY Property, object Value, IMsgrService Service) {
            // As with the local change result, Value is an object whose type depends on Property.
            if ((this.m_OnBuddyPropertyChangeResultDelegate != null)) {
                this.m_OnBuddyPropertyChangeResultDelegate(Result, User, Property, Value, Service);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnNotificationReceived for interface DMsgrObjectEvents.
        ///</summary>
        public void OnNotificationReceived(string MsgHeaders, IMsgrService Service) {
            if ((this.m_OnNotificationReceivedDelegate != null)) {
                this.m_OnNotificationReceivedDelegate(MsgHeaders, Service);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnUserPresenceDBInfoChange for interface DMsgrObjectEvents.
        ///</summary>
        public void OnUserPresenceDBInfoChange(IMsgrUser user) {
            if ((this.m_OnUserPresenceDBInfoChangeDelegate != null)) {
                this.m_OnUserPresenceDBInfoChangeDelegate(user);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnContactsAndGroupsLoadCompleted for interface DMsgrObjectEvents.
        ///</summary>
        public void OnContactsAndGroupsLoadCompleted() {
            if ((this.m_OnContactsAndGroupsLoadCompletedDelegate != null)) {
                this.m_OnContactsAndGroupsLoadCompletedDelegate();
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnContactStoreInfoChanged for interface DMsgrObjectEvents.
        ///</summary>
        public void OnContactStoreInfoChanged(int lResult, IMsgrUser ContactPrimaryOrGroup, CONTACTTYPE ChangedInfoType, string strValue) {
            // ContactPrimaryOrGroup may refer to either a contact or a group. ChangedInfoType
            // indicates which piece of information strValue carries.
            if ((this.m_OnContactStoreInfoChangedDelegate != null)) {
                this.m_OnContactStoreInfoChangedDelegate(lResult, ContactPrimaryOrGroup, ChangedInfoType, strValue);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnUserPresenceNoteChange for interface DMsgrObjectEvents.
        ///</summary>
        public void OnUserPresenceNoteChange(IMsgrUser user) {
            if ((this.m_OnUserPresenceNoteChangeDelegate != null)) {
                this.m_OnUserPresenceNoteChangeDelegate(user);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnUserCalendarDataChange for interface DMsgrObjectEvents.
        ///</summary>
        public void OnUserCalendarDataChange(IMsgrUser User) {
            if ((this.m_OnUserCalendarDataChangeDelegate != null)) {
                this.m_OnUserCalendarDataChangeDelegate(User);
                return;
            }
        }
        
        /// <summary>
        ///Implementation of OnUserRealDeviceStatusChange for interface DMsgrObjectEvents.
        ///</summary>
        public void OnUserRealDeviceStatusChange(IMsgrUser User, RTC_PRESENCE_DEVICE_STATUS NewDeviceStatus) {
            // NewDeviceStatus is forwarded as received.
            if ((this.m_OnUserRealDeviceStatusChangeDelegate != null)) {
                this.m_OnUserRealDeviceStatusChangeDelegate(User, NewDeviceStatus);
                return;
            }
        }
        
        /// <summary>
        ///Initializes a new instance of the DMsgrObjectEvents_SinkHelper class.
        ///</summary>
        internal DMsgrObjectEvents_SinkHelper() {
            // The cookie starts at 0. It is expected to be replaced by the value returned when
            // this sink is connected to a connection point, and that value is needed to disconnect
            // it later.
            this.m_dwCookie = 0;
            // Every handler starts out null, so until host code assigns a delegate, each event is
            // accepted and ignored. Assigning a field replaces any handler already there. Combine
            // delegates to keep more than one.
            this.m_OnLogonResultDelegate = null;
            this.m_OnLogoffDelegate = null;
            this.m_OnServiceLogoffDelegate = null;
            this.m_OnListAddResultDelegate = null;
            this.m_OnListRemoveResultDelegate = null;
            this.m_OnMessagePrivacyChangeResultDelegate = null;
            this.m_OnPromptChangeResultDelegate = null;
            this.m_OnUserFriendlyNameChangeResultDelegate = null;
            this.m_OnUserStateChangedDelegate = null;
            this.m_OnTextReceivedDelegate = null;
            this.m_OnSPMessageReceivedDelegate = null;
            this.m_OnLocalFriendlyNameChangeResultDelegate = null;
            this.m_OnLocalStateChangeResultDelegate = null;
            this.m_OnAppInviteReceivedDelegate = null;
            this.m_OnAppInviteAcceptedDelegate = null;
            this.m_OnAppInviteCancelledDelegate = null;
            this.m_OnSendResultDelegate = null;
            this.m_OnNewerClientAvailableDelegate = null;
            this.m_OnFindResultDelegate = null;
            this.m_OnInviteMailResultDelegate = null;
            this.m_OnRequestURLResultDelegate = null;
            this.m_OnSessionStateChangeDelegate = null;
            this.m_OnUserJoinDelegate = null;
            this.m_OnUserLeaveDelegate = null;
            this.m_OnUserDroppedDelegate = null;
            this.m_OnNewSessionRequestDelegate = null;
            this.m_OnInviteUserDelegate = null;
            this.m_OnPrimaryServiceChangedDelegate = null;
            this.m_OnAppShutdownDelegate = null;
            this.m_OnUnreadEmailChangedDelegate = null;
            this.m_OnRequestURLPostResultDelegate = null;
            this.m_OnTrustChangedDelegate = null;
            this.m_OnFileTransferInviteReceivedDelegate = null;
            this.m_OnFileTransferInviteAcceptedDelegate = null;
            this.m_OnFileTransferInviteCancelledDelegate = null;
            this.m_OnFileTransferCancelledDelegate = null;
            this.m_OnFileTransferStatusChangeDelegate = null;
            this.m_OnLocalPropertyChangeResultDelegate = null;
            this.m_OnBuddyPropertyChangeResultDelegate = null;
            this.m_OnNotificationReceivedDelegate = null;
            this.m_OnUserPresenceDBInfoChangeDelegate = null;
            this.m_OnContactsAndGroupsLoadCompletedDelegate = null;
            this.m_OnContactStoreInfoChangedDelegate = null;
            this.m_OnUserPresenceNoteChangeDelegate = null;
            this.m_OnUserCalendarDataChangeDelegate = null;
            this.m_OnUserRealDeviceStatusChangeDelegate = null;
        }
    }
}
#pragma warning restore 1591
