/*
 * Declares a managed binding for a COM dual interface that represents one instant-message session.
 * Through it, .NET callers can read the session's members, state, service and invitees, and can
 * drive the session: accept, reject or leave it, invite users, send text and info, and connect or
 * disconnect it. No logic lives here. Each call passes through the runtime callable wrapper to the
 * unmanaged object, and a failing HRESULT surfaces as an exception.
 */
namespace Microsoft.Office.Communicator
{
    #region Using Directives

    using System;
    using System.Security;
    using System.Runtime.InteropServices;

    #endregion

    /// <summary>
    /// The interface is ComImport and dual, so its member order must match the COM vtable slot
    /// order. Moving or inserting a member would make early-bound calls land in the wrong slot. The
    /// DispIds serve late-bound IDispatch calls instead.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("82E11592-20F5-11D2-91AD-0000F81FEFC9")]
    public interface IMsgrIMSession    
    {
        #region Methods and Properties

        [DispId(1610743808)]
        IMsgrUsers Members { [return: MarshalAsAttribute(UnmanagedType.Interface)][DispId(1610743808)] get; }

        [DispId(1610743809)]
        [ComAliasName("Microsoft.Office.Communicator.SSTATE")]
        SSTATE State { [return: ComAliasName("Microsoft.Office.Communicator.SSTATE")][DispId(1610743809)] get; }

        [DispId(1610743810)]
        IMsgrService Service { [return: MarshalAsAttribute(UnmanagedType.Interface)][DispId(1610743810)] get; }

        [DispId(1610743811)]
        IMsgrUsers Invitees { [return: MarshalAsAttribute(UnmanagedType.Interface)][DispId(1610743811)] get; }

        /// <summary>
        /// Both hint strings come back through out BSTR parameters, so one call yields the type and
        /// the body together.
        /// </summary>
        [DispId(97)]
        void GetMessageHint([MarshalAs(UnmanagedType.BStr), Out] out string pbstrMsgHintType, [MarshalAs(UnmanagedType.BStr), Out] out string pbstrMsgHintBody);

        [DispId(98)]
        void AcceptSession(bool fKeepSession);

        [DispId(99)]
        void RejectSession(RTC_TERMINATE_REASON enReason);

        [DispId(100)]
        void LeaveSession();

        /// <summary>
        /// vUser is marshaled as a VARIANT, so it accepts any value the marshaler can convert to
        /// one. The endpoint and conversation strings go as BSTRs.
        /// </summary>
        [DispId(101)]
        void InviteUser([MarshalAsAttribute(UnmanagedType.Struct), In] object vUser, [MarshalAsAttribute(UnmanagedType.BStr), In] string bstrEPID, [MarshalAsAttribute(UnmanagedType.BStr), In] string bstrConversationInfo);

        /// <summary>
        /// The int result is the COM retval, not the HRESULT, since failures are raised as
        /// exceptions.
        /// </summary>
        [DispId(102)]
        int SendText([MarshalAsAttribute(UnmanagedType.BStr), In] string bstrMsgHeader, [MarshalAsAttribute(UnmanagedType.BStr), In] string bstrMsgText, [ComAliasName("Microsoft.Office.Communicator.MMSGTYPE"), In] MMSGTYPE mmtType);

        [DispId(103)]
        void SetConversationID([MarshalAsAttribute(UnmanagedType.BStr), In] string bstrConversatoinID);

        [DispId(104)]
        void GetConversationID([MarshalAsAttribute(UnmanagedType.BStr), Out] out string pbstrConversatoinID);

        [DispId(105)]
        void SetSessionCapabilities([In] uint ulCapabilities);

        [DispId(106)]
        void SendInfoToUser([MarshalAsAttribute(UnmanagedType.BStr), In] string bstrInfoHeader, [MarshalAsAttribute(UnmanagedType.BStr), In] string bstrInfo, [MarshalAsAttribute(UnmanagedType.Interface), In] IMsgrUser pUser);

        [DispId(107)]
        void ConnectSession();

        [DispId(108)]
        void DisconnectSession();

        /// <summary>
        /// The connection flag comes back through a ref parameter rather than a return value. The
        /// caller passes an initialized variable and reads it after the call.
        /// </summary>
        [DispId(109)]
        void IsIMSessionConnected(ref bool pfIMConnected);

        [DispId(110)]
        void SetWindowPhoneState([ComAliasName("Microsoft.Office.Communicator.PHONE_STATUS")] PHONE_STATUS Status);

        [DispId(111)]
        void SetOutgoingOnlySession();

        [DispId(112)]
        void RemoveDisconnectedUser([MarshalAsAttribute(UnmanagedType.Struct), In] object vUser);

        [DispId(113)]
        void SetWindowPSTNConfURI([MarshalAsAttribute(UnmanagedType.BStr)] string bstrConfURI);

        #endregion
    }
}
