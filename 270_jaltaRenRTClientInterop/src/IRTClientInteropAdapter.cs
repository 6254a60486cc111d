using System;
using System.Runtime.InteropServices;

namespace jaltaRen.RTClient.Interop
{
    /// <summary>
    /// Raised with an integer status code and free-text detail whenever the link to the server
    /// changes state.
    /// </summary>
    public delegate void LinkStatusHandler(int status, string statusInfo);
    public delegate void LoginStatusHandler(int returnCode);
    /// <summary>
    /// Acknowledges an Mcc action; nodeID and reporting identify the contact, and messageID ties
    /// the reply back to the request it answers.
    /// </summary>
    public delegate void MccActionAckHandler(Int32 nodeID, String reporting, Int32 messageID, Int32 returnCode);
    /// <summary>
    /// Like the plain action acknowledgement, but also returns the transfer destination so a caller
    /// can tell apart several transfers in flight.
    /// </summary>
    public delegate void MccTransferActionAckHandler(Int32 nodeID, String reporting, String destination, Int32 messageID, Int32 returnCode);
    public delegate void MccMessageStatusHandler(Int32 nodeID, String reporting, Int32 messageID);
    public delegate void PingExchangeHandler(int returnCode);
    /// <summary>
    /// Agent counts arrive as Int16, while LW is Int32, so long wait values can go past the 16-bit
    /// range that the counts are held to.
    /// </summary>
    public delegate void QueueNowDataHandler(Int32 nodeID, string reporting, Int16 AvailableAgents, Int16 ACD, Int16 CW, Int16 Idle, Int32 LW, Int16 NonACD, Int16 Out, Int16 State, Int16 Unavailable);

    public delegate void MccChatMessageReceivedHandler(Int32 nodeID, String reporting, Int32 messageID, String text );
    public delegate void MccChatCoBrowseByCustomerHandler(Int32 nodeID, String reporting, Int32 messageID, Int32 code );
    public delegate void MccChatCoBrowseNewPageByCustomerHandler(Int32 nodeID, String reporting, Int32 messageID, String URL, String target);

    /// <summary>
    /// These numeric values cross the COM boundary, so existing members must keep their numbers;
    /// add new media types at the end.
    /// </summary>
    public enum InterfaceMediaType
    {
        Unknown = 0,
        Voice = 1,
        Email = 2,
        Fax = 3,
        Chat = 4
    }

    /// <summary>
    /// COM-visible interface for the RTClient adapter that's used to allow
    /// unmanaged COM-based applications to communicate with the managed librarary.
    /// </summary>
    [
        // Since this interface definition is officially defined external to this
        // assembly, we want to assign a specific GUID that advertises its identity
        // and purpose to the outside world.  Note that if you use an existing
        // interface definition then you should find out what GUID they've used
        // (if any) and adhere to their convention rather than using this attribute.
        Guid("7168d571-8d62-45a4-be34-f5900399b724"),


        // Set the interface type to IDispatch-derived, so that COM components
        // can use it as a client to our interface (if necessary).  
        //
        // %PORT%  THIS MUST BE SET TO THE SAME VALUE (ALONG WITH THE GUID ITSELF)
        //         IN THE ASSEMBLYINFO.<LANG> FILE, LOCATED UNDER THE PROPERTIES FOLDER.
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
    ]
    public interface IRTClientInteropAdapter
    {
        #region Properties
        /// <summary>
        /// Read-only for COM callers; it changes only through Connect and Disconnect.
        /// </summary>
        bool IsConnected { get; }
        #endregion

        /// <summary>
        /// The OnConnect event reports the outcome, so callers should wait for it rather than
        /// assume the link is up when this returns.
        /// </summary>
        void Connect(String host, Int32 port);
        void Disconnect();
        /// <summary>
        /// The result arrives later through OnLoginStatus as a return code, not as a return value
        /// of this method.
        /// </summary>
        void Login(String username, String password);

        void InitializeLogging(String path, Int32 loggingLevel);

        /// <summary>
        /// IDBConfig is not defined in this group of interfaces; its members are whatever that type
        /// declares.
        /// </summary>
        IDBConfig GetDBConfigInterface();

        /// <summary>
        /// Retrieve the device control parent interface for interacting with various device controls
        /// </summary>
        IDeviceControl GetDeviceControlInterface(InterfaceMediaType mediaType);

        /// <summary>
        /// Retrieve the Mcc (Multi Channel Client) Actions interface for running commands like
        /// Initiate/Terminate
        /// </summary>
        IMccActions GetMccActionsInterface(InterfaceMediaType mediaType);

        /// <summary>
        /// Unlike the voice and email actions, chat takes no media type, since it has its own
        /// interface and its own event interface.
        /// </summary>
        IMccChatActions GetMccChatActionsInterface();


        /// <summary>
        /// Has no parameters and returns nothing; the PingExchangeHandler delegate carries a return
        /// code for the exchange.
        /// </summary>
        void PingWrapper();
    }


    /// <summary>
    /// COM-visible Events-specific interface for clients of the RTClient interop
    /// adapter that can be used to receive callbacks when certain events occur.
    /// </summary>
    [
        // Since this interface definition is officially defined external to this
        // assembly, we want to assign a specific GUID that advertises its identity
        // and purpose to the outside world.  Note that if you use an existing
        // interface definition then you should find out what GUID they've used
        // (if any) and adhere to their convention rather than using this attribute.
        Guid("778d201f-0ddd-4b4a-9ed4-94f49c8c408c"),


        // Set the interface type to IDispatch-only, so that COM components
        // can use it as a client to our interface only.
        //
        // %PORT%  THIS MUST BE SET TO THE SAME VALUE (ALONG WITH THE GUID ITSELF)
        //         IN THE ASSEMBLYINFO.<LANG> FILE, LOCATED UNDER THE PROPERTIES FOLDER.
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
    ]
    public interface IRTClientInteropAdapterEvents
    {
        /// <summary>
        /// DispIds are left to the runtime here, so reordering these members can change the
        /// dispatch ids that script callers bind to.
        /// </summary>
        void OnConnect();
        void OnDisconnect();
        void OnLoginStatus(int returnCode);
    }

    /// <summary>
    /// This event interface shares the same rule: the GUID and member order are part of the COM
    /// contract and must stay fixed once published.
    /// </summary>
    [
        Guid("74b93fb7-579b-4721-bbc6-d4b4ecf26f0c"),
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
    ]
    public interface IMccChatActionEvents
    {
        void OnMessageReceived(Int32 node, String reporting, Int32 messageID, String text );
        void OnSessionClosed(Int32 node, String reporting, Int32 messageID );
        /// <summary>
        /// coBrowseCode is passed through as an Int32, while the request methods send a code as a
        /// String.
        /// </summary>
        void OnCoBrowseBeginByCustomer(Int32 node, String reporting, Int32 messageID, Int32 coBrowseCode );
        void OnCoBrowseEndByCustomer(Int32 node, String reporting, Int32 messageID, Int32 coBrowseCode );
        void OnCoBrowseNewPageByCustomer(Int32 node, String reporting, Int32 messageID, String URL, String target );
        /// <summary>
        /// Reports the return code for an earlier SendMsg or SendMsgByPkey call, matched by
        /// messageID.
        /// </summary>
        void OnSendMsgRC(Int32 node, String reporting, Int32 messageID, Int32 returnCode);
    }
}
