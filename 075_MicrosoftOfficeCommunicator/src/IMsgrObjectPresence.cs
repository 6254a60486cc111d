using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Microsoft.Office.Communicator
{
    // Summary:
    //     Remote agents specify a remote state by setting presence activities using
    //     the SignIn InstantMessenger object's IRTCPresence::SetPresenceActivities
    //     method. If no presence activities are explicitly set for a contact, remote
    //     agents cannot affect the user's presence state.
    [ComImport]
    [Guid("A23631B3-BD30-45DC-BC4A-A272E8BF89DB")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
    public interface IMsgrObjectPresence : IMsgrObject2
    {
        // Summary:
        //     Called by a client agent to create a new MessengerUser object. The agent
        //     can invoke this method to get a chat partner from the service hosting the
        //     chat session.
        //
        // Parameters:
        //   bstrLogonName:
        //     Address of the client the agent wants to chat with.
        //
        //   pService:
        //     A handle to the MessengerService object on the contact list where the contact
        //     name resides.
        //
        // Returns:
        //     Returns the newly created new MessengerUser object.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMsgrUser CreateUser([In, MarshalAs(UnmanagedType.BStr)] string bstrLogonName, [In, MarshalAs(UnmanagedType.Interface)] IMsgrService pService);
        //
        // Summary:
        //     Called to log the user on to .NET Messenger Service.
        //
        // Parameters:
        //   bstrUser:
        //     Email address to log on with.
        //
        //   bstrPassword:
        //     Password to use to log on.
        //
        //   pService:
        //     A handle to the MessengerService object on the contact list where the user
        //     wants to log on.
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        void Logon([In, MarshalAs(UnmanagedType.BStr)] string bstrUser, [In, MarshalAs(UnmanagedType.BStr)] string bstrPassword, [In, MarshalAs(UnmanagedType.Interface)] IMsgrService pService);
        //
        // Summary:
        //     Called to log the user off .NET Messenger Service.
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        void Logoff();

        //
        // Summary:
        //     The List property returns the current logon user's contact list.
        //
        // Parameters:
        //   MLIST:
        //     Specifies the contact list to return.
        //
        // Returns:
        //     Returns the specified contact list of the logon user.
        [IndexerName("List")]
        [DispId(0x60020003)]
        IMsgrUsers this[[In] [ComAliasName("Microsoft.Office.Communicator.MLIST")] MLIST MLIST] { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020003)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        //
        // Summary:
        //     The LocalLogonName property saves the logon email address.
        //
        // Returns:
        //     Returns the current logon user.
        [DispId(0x60020004)]
        string LocalLogonName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020004)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        //
        // Summary:
        //     The LocalFriendlyName property saves the logon user's nickname.
        //
        // Returns:
        //     Returns the current logon friendly name.
        [DispId(0x60020005)]
        string LocalFriendlyName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020005)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        //
        // Summary:
        //     The LocalState property saves the local user state.
        //
        // Returns:
        //     Returns the current local user state.
        [DispId(0x60020006)]
        [ComAliasName("Microsoft.Office.Communicator.MSTATE")]
        MSTATE LocalState { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020006)] [return: ComAliasName("Microsoft.Office.Communicator.MSTATE")] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020006)] [param: In] [param: ComAliasName("Microsoft.Office.Communicator.MSTATE")] set; }

        //
        // Summary:
        //     The MessagePrivacy property saves the current msg privacy setting.
        //
        // Returns:
        //     Returns the current msg privacy setting.
        [ComAliasName("Microsoft.Office.Communicator.MMSGPRIVACY")]
        [DispId(0x60020008)]
        MMSGPRIVACY MessagePrivacy { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020008)] [return: ComAliasName("Microsoft.Office.Communicator.MMSGPRIVACY")] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020008)] [param: In] [param: ComAliasName("Microsoft.Office.Communicator.MMSGPRIVACY")] set; }

        //
        // Summary:
        //     The Prompt property set the flag to indicate if any user interface prompt,
        //     such as password retrieval, should be displayed if any is required to sign-in.
        //
        // Returns:
        //     Returns the specified prompt flags.
        [DispId(0x6002000A)]
        [ComAliasName("Microsoft.Office.Communicator.MPROMPT")]
        MPROMPT Prompt { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x6002000A)] [return: ComAliasName("Microsoft.Office.Communicator.MPROMPT")] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x6002000A)] [param: In] [param: ComAliasName("Microsoft.Office.Communicator.MPROMPT")] set; }

        //
        // Summary:
        //     The SendAppInvite method sends an application invitation to the specified
        //     user.
        //
        // Parameters:
        //   pUser:
        //     Fully qualified email address of the person receiving the invitation.
        //
        //   lCookie:
        //     A unique ID generated by you to identify the invitation.
        //
        //   bstrAppGUID:
        //     A string representation of the globally unique ID (GUID) of the application
        //     sending the invitation.
        //
        //   bstrAppName:
        //     The friendly name of the application sending the invitation.
        //
        //   bstrAppURL:
        //     The uniform resource locator (URL) for the application.
        //
        //   lInviteType:
        //     A numeric value that can be used to distinguish different types of registered
        //     applications.
        //
        //   mmtType:
        //     Indicates who the invitation is going to
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        int SendAppInvite([In] [MarshalAs(UnmanagedType.Interface)] IMsgrUser pUser, [In] int lCookie, [In, MarshalAs(UnmanagedType.BStr)] string bstrAppGUID, [In, MarshalAs(UnmanagedType.BStr)] string bstrAppName, [In, MarshalAs(UnmanagedType.BStr)] string bstrAppURL, [In] int lInviteType, [In, ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);

        //
        // Summary:
        //     Sends an acceptance of an application invitation to the specified user.
        //
        // Parameters:
        //   pUser:
        //     The user accepting the invitation.
        //
        //   lCookie:
        //     The cookie attached to the invitation.
        //
        //   lInviteType:
        //     A numeric value that can be used to distinguish different types of registered
        //     applications.
        //
        //   mmtType:
        //     Indicates who the invitation is going to
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        int SendAppInviteAccept([In] [MarshalAs(UnmanagedType.Interface)] IMsgrUser pUser, [In] int lCookie, [In] int lInviteType, [In, ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);

        //
        // Summary:
        //     Sends a cancellation of an application invitation to the specified user.
        //
        // Parameters:
        //   pUser:
        //     The user receiving the invitation.
        //
        //   lCookie:
        //     The cookie attached to the invitation.
        //
        //   hrReason:
        //     The reason for the cancellation.
        //
        //   mmtType:
        //     Indicates who the invitation is going to
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        int SendAppInviteCancel([In] [MarshalAs(UnmanagedType.Interface)] IMsgrUser pUser, [In] int lCookie, [In] int hrReason, [In, ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);

        //
        // Summary:
        //     Sets the specified local user option.
        //
        // Parameters:
        //   option:
        //     The local option to set.
        //
        //   pvSetting:
        //     The new value of the option.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6002000F)]
        void set_LocalOption([In, ComAliasName("Microsoft.Office.Communicator.MLOCALOPTION")] MLOCALOPTION option, [In, MarshalAs(UnmanagedType.Struct)] object pvSetting);

        //
        // Summary:
        //     Gets the specified local user option.
        //
        // Parameters:
        //   option:
        //     The local option to read.
        //
        // Returns:
        //     Returns the current value of the option.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6002000F)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_LocalOption([In, ComAliasName("Microsoft.Office.Communicator.MLOCALOPTION")] MLOCALOPTION option);

        //
        // Summary:
        //     The FindUser method starts the global user directory search.
        //
        // Parameters:
        //   bstrFirstName:
        //     String representing first name to search.
        //
        //   bstrLastName:
        //     String representing last name to search.
        //
        //   bstrCity:
        //     String representing city to search.
        //
        //   bstrState:
        //     String representing state to search.
        //
        //   bstrCountry:
        //     String representing country to search.
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int FindUser([In, MarshalAs(UnmanagedType.BStr)] string bstrFirstName, [In, MarshalAs(UnmanagedType.BStr)] string bstrLastName, [In, MarshalAs(UnmanagedType.BStr)] string bstrCity, [In, MarshalAs(UnmanagedType.BStr)] string bstrState, [In, MarshalAs(UnmanagedType.BStr)] string bstrCountry);

        //
        // Summary:
        //     The SendInviteMail method sends an invite email to find a user.
        //
        // Parameters:
        //   bstrEmailAddress:
        //     String representing the email address to send the invite email.
        //
        //   lFindCookie:
        //     Unique identifier returned from the FindUser method.
        //
        //   lFindIndex:
        //     Index of the user in the person object.
        //
        //   lLCID:
        //     The language code returned from the FindUser method.
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x70)]
        int SendInviteMail([In, MarshalAs(UnmanagedType.BStr)] string bstrEmailAddress, [In] int lFindCookie, [In] int lFindIndex, [In] int lLCID);

        //
        // Summary:
        //     Requests to do Microsoft Passport authentication and .NET Messenger Service
        //     domain authentication.
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x71)]
        int RequestURLPost([In] [ComAliasName("Microsoft.Office.Communicator.MURLTYPE")] MURLTYPE muType, [MarshalAs(UnmanagedType.BStr), In] string bstrAdditionalInfo);

        //
        // Summary:
        //     The IMSessions property returns the collection of conversation objects
        //     that are currently connected.
        //
        // Returns:
        //     Returns current IM sessions.
        [DispId(0x60020014)]
        IMsgrIMSessions IMSessions { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x60020014)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        //
        // Summary:
        //     Creates an instant messaging conversation session.
        //
        // Parameters:
        //   vUser:
        //     Either a user object or the session ID.
        //
        // Returns:
        //     Returns the IMsgrIMSession.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x72)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMsgrIMSession CreateIMSession([In, MarshalAs(UnmanagedType.Struct)] object vUser);

        //
        // Summary:
        //     Sends an acceptance of an invitation to the other client in the conversation
        //     session. The specified session is added to the IMsgrIMSessions collection.
        //
        // Parameters:
        //   pIMsgrIMSession:
        //     Object that delivers the message. This object can be obtained when attempting
        //     to join or handling an inbound invitation.
        //
        //   hrReason:
        //     Reason for sending an invitation reply is sent by the IM control to the
        //     SignIn InstantMessenger object.
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x73)]
        void SessionRequestAccept([In][MarshalAs(UnmanagedType.Interface)]IMsgrIMSession pIMsgrIMSession, [In]int hrReason);

        //
        // Summary:
        //     Sends a cancellation of an invitation to the other client in the conversation
        //     session. The specified session is added to the IMsgrIMSessions collection.
        //
        // Parameters:
        //   pIMsgrIMSession:
        //     Object that delivers the message. This object can be obtained when attempting
        //     to join or handling an inbound invitation.
        //
        //   hrReason:
        //     HRESULT value that indicates why the invitation is being canceled.
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [DispId(0x74)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SessionRequestCancel([In, MarshalAs(UnmanagedType.Interface)] IMsgrIMSession pIMsgrIMSession, [In] int hrReason);

        //
        // Summary:
        //     The Services property returns the collection of MessengerServices objects
        //     that are configured locally.
        //
        // Returns:
        //     Returns the collection of MessengerServices objects.
        [DispId(0x60020018)]
        IMsgrServices Services { [DispId(0x60020018)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        //
        // Summary:
        //     The UnreadEmail method returns the unread Hotmail email count for the
        //     specified folder.
        //
        // Parameters:
        //   MFOLDER:
        //     Indicates the email folder for which to return the unread email information.
        //     Valid MFOLDER_ROOT folder is indicated with a value of MFOLDER.
        //
        // Returns:
        //     Returns the unread Hotmail email count for the specified folder.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020019)]
        int get_UnreadEmail([In] [ComAliasName("Microsoft.Office.Communicator.MFOLDER")] MFOLDER MFOLDER);

        //
        // Summary:
        //     The SendFileTransferInvite method sends a file transfer invitation to the
        //     specified user.
        //
        // Parameters:
        //   pUser:
        //     Fully qualified email address of the person receiving the invitation.
        //
        //   lCookie:
        //     A unique ID generated by you to identify the invitation.
        //
        //   bstrFilePath:
        //     The path to the file to be transferred.
        //
        //   mmtType:
        //     Indicate who the invitation is going to.
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [DispId(0x75)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int SendFileTransferInvite([In] [MarshalAs(UnmanagedType.Interface)] IMsgrUser pUser, [In] int lCookie, [In, MarshalAs(UnmanagedType.BStr)] string bstrFilePath, [In, ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);

        //
        // Summary:
        //     The SendFileTransferInviteAccept method sends an acceptance of a file transfer
        //     invitation to the specified user.
        //
        // Parameters:
        //   pUser:
        //     IMsgrUser object representing the person accepting the invite.
        //
        //   lCookie:
        //     A unique ID generated by you to identify the invitation.
        //
        //   bstrFilePath:
        //     The path of the local file (including the filename) to receive the file
        //     being sent by the other person.
        //
        //   mmtType:
        //     Indicate who the invitation is going to.
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x76)]
        int SendFileTransferInviteAccept([In][MarshalAs(UnmanagedType.Interface)] IMsgrUser pUser, [In] int lCookie, [In, MarshalAs(UnmanagedType.BStr)] string bstrFilePath, [In, ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);

        //
        // Summary:
        //     The SendFileTransferInviteCancel method sends a cancellation of a file transfer
        //     invitation to the specified user.
        //
        // Parameters:
        //   pUser:
        //     Fully qualified email address of the person receiving the invitation.
        //
        //   lCookie:
        //     The cookie attached to the invitation.
        //
        //   hrReason:
        //     The reason for the cancellation.
        //
        //   mmtType:
        //     Indicate who the invitation is going to.
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x77)]
        int SendFileTransferInviteCancel([In][MarshalAs(UnmanagedType.Interface)] IMsgrUser pUser, [In] int lCookie, [In] int hrReason, [In, ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);

        //
        // Summary:
        //     The CancelFileTransfer method cancels the transfer of a file during active
        //     file transfer.
        //
        // Parameters:
        //   pUser:
        //     The user.
        //
        //   lCookie:
        //     The cookie attached to the invitation.
        //
        //   hrReason:
        //     The reason for the cancellation.
        //
        //   mmtType:
        //     Indicate who the invitation is going to.
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [DispId(120)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int CancelFileTransfer([In] [MarshalAs(UnmanagedType.Interface)] IMsgrUser pUser, [In] int lCookie, [In] int hrReason, [In] [ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);

        //
        // Summary:
        //     The FileTransferStatus method returns the state, file path, and temporary
        //     file path of the active file transfer specified by the cookie received from
        //     the FileTransferProgress event.
        //
        // Parameters:
        //   lCookie:
        //     Unique cookie associated with the file transfer.
        //
        //   pUser:
        //     User involved with the file transfer.
        //
        //   plStatus:
        //     Variable that receives the FX_STATUSTYPE_ENUM value.
        //
        //   pbstrFilePath:
        //     Variable that receives the path of the file being transferred.
        //
        //   plTotalBytes:
        //     Variable that receives the size of the file being transferred in bytes.
        //
        //   plBytesTransferred:
        //     Variable that receives the number of bytes being transferred.
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x79)]
        void FileTransferStatus([In] int lCookie, [In][MarshalAs(UnmanagedType.Interface)] IMsgrUser pUser, out int plStatus, [MarshalAs(UnmanagedType.BStr)] out string pbstrFilePath, out int plTotalBytes, out int plBytesTransferred);

        //
        // Summary:
        //     Sets the specified property of the local user.
        //
        // Parameters:
        //   ePropType:
        //     The user property to set.
        //
        //   pvPropVal:
        //     The new value of the property.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030005)]
        void set_LocalProperty([In, ComAliasName("Microsoft.Office.Communicator.MUSERPROPERTY")] MUSERPROPERTY ePropType, [In, MarshalAs(UnmanagedType.Struct)] object pvPropVal);

        //
        // Summary:
        //     Gets the specified property of the local user.
        //
        // Parameters:
        //   ePropType:
        //     The user property to read.
        //
        // Returns:
        //     Returns the current value of the property.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030005)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_LocalProperty([In, ComAliasName("Microsoft.Office.Communicator.MUSERPROPERTY")] MUSERPROPERTY ePropType);

        //
        // Summary:
        //     The SendPage method sends a page to the specified mobile phone.
        //
        // Parameters:
        //   pUser:
        //     Fully qualified email address of the person receiving the invitation.
        //
        //   bstrMessage:
        //     Message to be sent.
        //
        //   ePhoneType:
        //     The phone on the contact list to use as the destination of the page.
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x7d)]
        int SendPage([In] [MarshalAs(UnmanagedType.Interface)] IMsgrUser pUser, [In] [MarshalAs(UnmanagedType.BStr)] string bstrMessage, [In, ComAliasName("Microsoft.Office.Communicator.MUSERPROPERTY")] MUSERPROPERTY ePhoneType);

        //
        // Summary:
        //     The SendCustomInviteMail method sends an invitation email to a prospective
        //     . NET Messenger Service contact that contains RTF text in the body of the
        //     invitation email.
        //
        // Parameters:
        //   bstrEmailAddress:
        //     Email address of the prospective contact.
        //
        //   lFindCookie:
        //     Cookie received in the onInviteMail event.
        //
        //   lFindIndex:
        //     Index received in the onInviteMail event.
        //
        //   lLCID:
        //     Locale ID of the prospective contact received in the onInviteMail event.
        //
        //   bstrCustomText:
        //     RTF text to include in the body of the invitation email.
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [DispId(0x7e)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int SendCustomInviteMail([In] [MarshalAs(UnmanagedType.BStr)] string bstrEmailAddress, [In] int lFindCookie, [In] int lFindIndex, [In] int lLCID, [MarshalAs(UnmanagedType.BStr), In] string bstrCustomText);

        // Summary:
        //     The SetPresenceActivity method sets activity data on client user's presence.
        //
        // Parameters:
        //   bstrType:
        //     Type of presence activity being set.
        //
        //   bstrId:
        //     ID of presence activity being set in context of the presence type.
        //
        //   lAvailability:
        //     Availability to report with the presence activity being set.
        //
        //   lStatus:
        //     Status to report with the presence activity being set.
        //
        //   pdtValidTill:
        //     Local time the presence activity being set is valid till.
        //
        //   bNil:
        //     Whether the presence activity being set is a nil (or "null") presence activity
        //     or not.
        //
        //   enSetType:
        //     Whether the presence activity being set substitutes the current set or
        //     is appended to the current set.
        //
        //   enValidWith:
        //     Whether the presence activity being set is valid with the session (same
        //     conversation), ticks to sign-out, or state.
        //
        //   bForce:
        //     If set will dampen the local vs remote override checks.
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [DispId(5000)]
        [TypeLibFunc(64)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPresenceActivity([In] [MarshalAs(UnmanagedType.BStr)] string bstrType, [In] [MarshalAs(UnmanagedType.BStr)] string bstrId, [In] int lAvailability, [In] int lStatus, [In] [MarshalAs(UnmanagedType.VariantBool)] bool bNil, [In] RTC_PRESENCE_SET_TYPE enSetType, [In] RTC_PRESENCE_VALID_WITH enValidWith, [In][DateTimeConstant(599264352000000000L)][Optional]
        ref DateTime pdtValidTill, [In] [MarshalAs(UnmanagedType.VariantBool)][Optional][DefaultParameterValue(false)] bool bPublish, [In] [MarshalAs(UnmanagedType.VariantBool)][Optional][DefaultParameterValue(false)] bool bForce);
        //
        // Summary:
        //     The NilPresenceActivities method allows you to nil presence activities by
        //     type and/or ID.
        //
        // Parameters:
        //   bstrType:
        //     Type of presence activity being Nil.
        //
        //   bstrId:
        //     ID of presence activity within a presence type being nil.
        //
        //   bAllTypes:
        //     Whether all presence activities will be Nil. If set (VARIANT_TRUE), will
        //     take precedence over given type.
        //
        //   bAllIds:
        //     Whether presence activity of given type will be nil (if set). If set (VARIANT_TRUE),
        //     will take precedence over given Id.
        //
        //   bPublish:
        //     Whether to tell the server to nil the presence activities or not.
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [DispId(5001)]
        [TypeLibFunc(64)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void NilPresenceActivities([In] [Optional] [DefaultParameterValue("0")] [MarshalAs(UnmanagedType.BStr)] string bstrType, [In] [Optional] [MarshalAs(UnmanagedType.VariantBool)][DefaultParameterValue(false)] bool bAllTypes, [In] [Optional] [MarshalAs(UnmanagedType.BStr)][DefaultParameterValue("0")] string bstrId, [In] [Optional] [MarshalAs(UnmanagedType.VariantBool)][DefaultParameterValue(false)] bool bAllIds, [In] [Optional] [MarshalAs(UnmanagedType.VariantBool)][DefaultParameterValue(false)] bool bPublish);

        //
        // Summary:
        //     The ClearPresenceActivities method allows you to clear presence activities
        //     by type and/or ID.
        //
        // Parameters:
        //   bstrType:
        //     Type of presence activity being cleared.
        //
        //   bstrId:
        //     ID of presence activity within a presence type being cleared.
        //
        //   bAllTypes:
        //     Whether all presence activities will be cleared. If set (VARIANT_TRUE),
        //     will take precedence over given type.
        //
        //   bAllIds:
        //     Whether presence activity of given type will be cleared (if set). If set
        //     (VARIANT_TRUE), will take precedence over given Id.
        //
        //   bPublish:
        //     Whether to tell the server to clear the presence activities or not.
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x138A)]
        [TypeLibFunc(64)]
        void ClearPresenceActivities([Optional, In, DefaultParameterValue("0"), MarshalAs(UnmanagedType.BStr)] string bstrType, [Optional, MarshalAs(UnmanagedType.VariantBool), DefaultParameterValue(false), In] bool bAllTypes, [MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue("0"), In] string bstrId, [In, Optional, MarshalAs(UnmanagedType.VariantBool), DefaultParameterValue(false)] bool bAllIds, [Optional, MarshalAs(UnmanagedType.VariantBool), DefaultParameterValue(false), In] bool bPublish);

        //
        // Summary:
        //     The SetPresenceDeviceStatus method allows you to report that an external
        //     state (ex. in a conference or out of office) has been detected by a device
        //     aggregated in the communicator UC endpoint.
        //
        // Parameters:
        //   enStatus:
        //     Status to set for any external device states.
        //
        //   bPublish:
        //     Begin publishing device presence to the network.
        //
        //   bForce:
        //     If set will dampen the local vs remote override checks.
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [DispId(5003)]
        [TypeLibFunc(64)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPresenceDeviceStatus([In][MarshalAs(UnmanagedType.I4)]RTC_PRESENCE_DEVICE_STATUS enStatus, [In, MarshalAs(UnmanagedType.VariantBool), Optional, DefaultParameterValue(false)] bool bPublish, [Optional, DefaultParameterValue(false), In, MarshalAs(UnmanagedType.VariantBool)] bool bForce);

        //
        // Summary:
        //     The SetPresenceCalendarData method allows you to publish calendar free/busy
        //     data on the signed in users presence so that one has the ability to, with
        //     Presence with Calendar Free Busy Data allows time sensitivity information
        //     to be known about the agent.
        //
        // Parameters:
        //   bstrId:
        //     Agent who participated in collaboration.
        //
        //   bstrFreeBusyData:
        //     Blob of data that will reflect the freebusy status based on individual
        //     slot granularity.
        //
        //   pdtFreeBusyStartTime:
        //     Presence Start time in GMT.
        //
        //   lFreeBusyGranularityMins:
        //     Each slot's granularity in minutes.
        //
        //   bPublish:
        //     Whether to tell the server to publish the calendar data or not.
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [DispId(5004)]
        [TypeLibFunc(64)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPresenceCalendarData([In] [MarshalAs(UnmanagedType.BStr)] string bstrId, [In] [MarshalAs(UnmanagedType.BStr)] string bstrFreeBusyData, [In] ref DateTime pdtFreeBusyStartTime, [In] int lFreeBusyGranularityMins, [In] [Optional][MarshalAs(UnmanagedType.VariantBool)][DefaultParameterValue(false)] bool bPublish);

        //
        // Summary:
        //     A method to be called to mark user as Out of Office ("OOF").
        //
        // Parameters:
        //   bstrNote:
        //     Text to be added to the user's presence.
        //
        //   bOOFMsg:
        //     True if this external activity.
        //
        //   bPublish:
        //     If true push notifications to user's buddies.
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [DispId(5005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(64)]
        void SetPresenceNote([In, MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue("0")] string bstrNote, [Optional, MarshalAs(UnmanagedType.VariantBool), DefaultParameterValue(false), In] bool bOOFMsg, [In, Optional, MarshalAs(UnmanagedType.VariantBool), DefaultParameterValue(false)] bool bPublish);

        //
        // Summary:
        //     The SetPresencePhoneNumber method allows you to set a phone number in the
        //     Presence Object.
        //
        // Parameters:
        //   bstrLabel:
        //     The label is a human readable label shown to either the client user or a
        //     contact viewing this client user's presence.
        //
        //   bstrPhoneNumber:
        //     The phone number to be added
        //
        //   bPublish:
        //     If true push notifications to signed in user's buddies.
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(64)]
        [DispId(0x138E)]
        void SetPresencePhoneNumber([In, MarshalAs(UnmanagedType.BStr)] string bstrLabel, [In, MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue("0")] string bstrPhoneNumber, [In, MarshalAs(UnmanagedType.VariantBool), Optional, DefaultParameterValue(false)] bool bPublish);

        //
        // Summary:
        //     The ClearPresencePhoneNumbers method allows you to clear all phone numbers
        //     from the Presence Object.
        //
        // Parameters:
        //   bPublish:
        //     If true push notifications to signed in user's buddies.
        //
        // Returns:
        //     Returns S_OK on success; otherwise, an error code.
        [TypeLibFunc(64)]
        [DispId(0x138F)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearPresencePhoneNumbers([In, MarshalAs(UnmanagedType.VariantBool), Optional, DefaultParameterValue(false)] bool bPublish);


    }
}
