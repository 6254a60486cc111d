using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using log4net;
using BrariTo.Extensions;
using BrariTo.Interop;
using ReplayClasses;
using BrariTo.RAI.Properties;
using RBSI = BrariTo.RAI.RBSI;

namespace BrariTo.RAI
{
    /// <summary>
    /// Represents a socket connection to a recorder,
    /// sends messages to Recorder and processes responses and events from the Recorder
    /// </summary>
    public sealed class RaiConnection : IRaiConnection, IDisposable
    {
        private enum ConnectionState
        {
            NotConnected,   //recorder not conected
            Connected,      //recorder is connected
            LoggingIn,      //recorder is connected, login request has been sent
            Processing,     //logged in, normal mode, messages are being processed
            Disconnect,     //setting state to Diable
            Disabled,       //Conncection is disabled
        }

        /// <summary>
        /// A keep-alive is sent after one minute with no outgoing message while logged in.
        /// </summary>
        private static readonly TimeSpan KeepAliveSendTimeout = new TimeSpan(0, 1, 0);
        private static readonly TimeSpan NoWorkSleepDuration = TimeSpan.FromMilliseconds(100);
        /// <summary>
        /// Delay between reconnect attempts, and after a rejected login.
        /// </summary>
        private static readonly TimeSpan NoConnectSleepDuration = TimeSpan.FromSeconds(30);
        private static readonly TimeSpan QueueTimeoutDuration = TimeSpan.FromSeconds(5);
        /// <summary>
        /// Each search step waits this long for its reply before failing with MessageTimeout.
        /// </summary>
        private static readonly TimeSpan SearchResponseTimeout = TimeSpan.FromSeconds(30);
        private static readonly TimeSpan LoginResponseTimeout = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Pause between search status polls while the recorder is still searching.
        /// </summary>
        private static readonly TimeSpan SearchStatusQueryTime = TimeSpan.FromSeconds(1);

        private static ILog logger = LogManager.GetLogger("BrariTo.RAI");

        private RaiSocket raiSocket;                                               //provides a socket wrapper that connects to and comms with the recorder
        private Thread responseProcessingThread;                                   //the thread that takes response messages off responseQueue and executes any related events to these messages
        private Thread commsThread;                                                //the thread that send request messages waiting on requestQueue, recieves messages and places them on responseQueue
        private Thread searchThread;                                               //the thread that sends searches messages and processes the responses
        private Thread callDownloadThread;

        private BlockingCollection<RBSI.SID_MESSAGE> requestQueue;                  //holds all the request messages to be sent to recorder
        private BlockingCollection<RBSI.SID_MESSAGE> responseQueue;                 //holds all the response messages to be processed
        private BlockingCollection<RaiAbstractSearchQuery> searchQueue;             //holds all the seach messages to be processed
        private BlockingCollection<RaiCallDownloadDetails> callDownloadQueue;       //holds all the call download request messages to be processed
        private BlockingCollection<RaiCallDownloadUpdate> callDownloadUpdateQueue;  //receives call data updates

        private volatile bool running;                                              //used to signal to the connection threads if the should stop running
        private bool disposed;                                                      //used to track class disposal
        private RaiLoginType loginType;                                             //login type
        private bool silentLogin;                                                   //set to true to hide the recorder login

        private ConnectionState connectionState;        //the current state of the connection
        private RaiSubscribedEvents subscribedEvents;   //the recorder events the user has subscribed to

        //indicates that the search is finished sending requests and a response has been recevied
        private AutoResetEvent searchResponseReceivedEvent;
        private RaiAbstractSearchQuery currentSearch;       //the search currently in progress
        private RaiSearchResult currentSearchResult;        //the result of the currentSearch
        private RaiCallDownloadDetails currentCallDownload; //the call being downloaded, set to null when complete
        private bool callDownloadStarted;                   //set to true in response to the first download message to indicate that we're in download mode
        private CCallContainer callContainer;                    //A container for the calls which have been download from the recorder
        private RaiReplayURLBuilder replayURLBuilder;       //used to create secure replay URLs

        /// <value>
        /// Fires when error returned from recorder
        /// </value>
        public event EventHandler<RaiErrorEventArgs> Error;

        /// <value>
        /// Fires when Recorder Id Response returned from recorder
        /// </value>
        public event EventHandler<RaiGetRecorderIdResponseArgs> GetRecorderIdResponse;

        /// <value>
        /// Fires when SubscribeEvents Response returned from recorder
        /// </value>
        public event EventHandler<RaiSubscribeEventsResponseArgs> SubscribeEventsResponse;

        /// <value>
        /// Fires when GetRecordableItems Response returned from recorder
        /// </value>
        public event EventHandler<RaiGetRecordableItemsResponseArgs> GetRecordableItemsResponse;

        /// <value>
        /// Fires when GetGroups Response returned from recorder
        /// </value>
        public event EventHandler<RaiGetGroupsResponseArgs> GetGroupsResponse;

        /// <value>
        /// Fires when GetGroupMembers Response returned from recorder
        /// </value>
        public event EventHandler<RaiGetGroupMembersResponseArgs> GetGroupMembersResponse;

        /// <value>
        /// Fires when GetChannelNames Response returned from recorder
        /// </value>
        public event EventHandler<RaiGetChannelNamesResponseArgs> GetChannelNamesResponse;

        /// <value>
        /// Fires when GetRecorderStatus Response returned from recorder
        /// </value>
        public event EventHandler<RaiGetRecorderStatusResponseArgs> GetRecorderStatusResponse;

        /// <value>
        /// Fires when GetDatabaseDescriptor Responsereturned from recorder
        /// </value>
        public event EventHandler<RaiGetDatabaseDescriptorResponseArgs> GetDatabaseDescriptorResponse;

        /// <value>
        /// Fires when login to recorder fails
        /// </value>
        public event EventHandler<RaiLoginFailureEventArgs> LoginFailure;

        /// <value>
        /// Fires when login to recorder succeeds
        /// </value>
        public event EventHandler<RaiLoginSuccessEventArgs> LoginSuccess;

        /// <value>
        /// Fires when RaiConnection loses its connection to the recorder
        /// </value>
        public event EventHandler<RaiConnectionFailureEventArgs> ConnectionFailure;

        /// <value>
        /// Fires when AnnotateCall Responseis returned from recorder
        /// </value>
        public event EventHandler<RaiAnnotateCallResponseArgs> AnnotateCallResponse;

        /// <value>
        /// Fires when response to TagJaltaRenCall is returned from recorder
        /// </value>
        public event EventHandler<RaiAnnotateCallResponseArgs> TagJaltaRenCallResponse;

        /// <value>
        /// Fires when GetCallDetailsResponse is returned from recorder
        /// </value>
        public event EventHandler<RaiGetCallDetailsResponseArgs> GetCallDetailsResponse;

        /// <value>
        /// Fires when GetStatisticResponse is returned from recorder
        /// </value>
        public event EventHandler<RaiGetStatisticResponseArgs> GetStatisticReponse;

        /// <value>
        /// Fires when GetRecordingSnapshotResponse is recieved from recorder
        /// </value>
        public event EventHandler<RaiGetRecordingSnapshotResponseArgs> GetRecordingSnapshotResponse;

        public event EventHandler<RaiSearchStatusUpdateEventArgs> SearchStatusUpdate;

        /// <value>
        /// Fires when a search query returns results from recorder
        /// </value>
        public event EventHandler<RaiSearchResultsEventArgs> SearchResults;

        /// <value>
        /// Fires when a search query fails
        /// </value>
        public event EventHandler<RaiSearchFailedEventArgs> SearchFailed;

        /// <value>
        /// Fires when a response to SuppressionStart has been returned from recorder
        /// </value>
        public event EventHandler<RaiSuppressionResponseEventArgs> SuppressionStartResponse;

        /// <value>
        /// Fires when a response to SuppressionStop has been returned from recorder
        /// </value>
        public event EventHandler<RaiSuppressionResponseEventArgs> SuppressionStopResponse;

        /// <value>
        /// Fires when SetAlarmResponse is returned from recorder
        /// </value>
        public event EventHandler<RaiSetAlarmEventArgs> SetAlarmResponse;

        /// <value>
        /// Fires when ClearAlarmResponse is returned from recorder
        /// </value>
        public event EventHandler<RaiClearAlarmEventArgs> ClearAlarmResponse;

        /// <value>
        /// Fires when AddEventLogResponse is returned from recorder
        /// </value>
        public event EventHandler<RaiAddEventLogEventArgs> AddEventLogResponse;

        /// <value>
        /// Fires when SetChannelNamesResponse is returned from recorder
        /// </value>
        public event EventHandler<RaiSetChannelNamesResponseArgs> SetChannelNamesResponse;

        /// <value>
        /// Fires when SetRecordableItemsResponse is returned from recorder
        /// </value>
        public event EventHandler<RaiSetRecordableItemsResponseArgs> SetRecordableItemsResponse;

        /// <value>
        /// Fires when SetGroupsREsponse is returned from recorder
        /// </value>
        public event EventHandler<RaiSetGroupsResponseArgs> SetGroupsResponse;

        /// <value>
        /// Fires when SetGroupMembersResponse is returned from recorder
        /// </value>
        public event EventHandler<RaiSetGroupsResponseArgs> SetGroupMembersResponse;

        /// <value>
        /// Fires when AddGroupMembersFromChannelNamesResponse is returned from recorder
        /// </value>
        public event EventHandler<RaiSetGroupsResponseArgs> AddGroupMembersFromChannelNamesResponse;

        /// <value>
        /// Fires when GetLiveAcquireItemsResponse is returned from recorder
        /// </value>
        public event EventHandler<RaiGetLiveAcquireItemsResponseArgs> GetLiveAcquireItemsResponse;

        /// <value>
        /// Fires when GetRecordOnDemandDevices is returned from recorder
        /// </value>
        public event EventHandler<RaiGetRecordOnDemandDevicesResponseArgs> GetRecordOnDemandDevicesResponse;

        /// <value>
        /// Fires when GetRecordOnDemandState is returned from recorder
        /// </value>
        public event EventHandler<RaiGetRecordOnDemandStateResponseArgs> GetRecordOnDemandStateResponse;

        /// <value>
        /// Fires when SetRecordOnDemandState is returned from recorder
        /// </value>
        public event EventHandler<RaiSetRecordOnDemandStateResponseArgs> SetRecordOnDemandStateResponse;

        /// <value>
        /// Fires when AddCallsToCallSafe is returned from recorder
        /// </value>
        public event EventHandler<RaiCallSafeLockResponseArgs> CallSafeLockCallsResponse;

        public event EventHandler<RaiGetDatabaseDetailsResponseArgs> GetDatabaseDetailsResponse;

        public event EventHandler<RaiGetCallStatusArgs> CallDownloadStatus;

        /// <value>
        /// UserName used for login authentication on the recorder
        /// </value>
        public string UserName { get; private set; }

        /// <value>
        /// Password used for login authentication on the recorder
        /// </value>
        public string Password { get; private set; }

        /// <value>
        /// IP Address of recorder to connecto to
        /// </value>
        public IPAddress RecorderIPAddress { get; private set; }

        /// <value>
        /// The Logical RecorderID on a multichannel recorder
        /// </value>
        public int LogicalRecorderId { get; private set; }

        /// <value>
        /// Indicates if recording connection is disabled
        /// </value>
        public bool IsEnabled
        {
            get
            {
                // IsEnabled is still true while a Disconnect is pending; only the final Disabled
                // state reports false.
                return connectionState != ConnectionState.Disabled;
            }
        }

        /// <value>
        /// The events that the connection is subscribed too
        /// </value>
        public IRaiSubscribedEvents SubscribedEvents
        {
            get
            {
                return subscribedEvents;
            }
        }

        /// <value>
        /// The number of searches queued
        /// </value>
        public int QueuedSearchCount
        {
            get
            {
                // Counts only searches still waiting; the running search has already been taken
                // off the queue.
                return searchQueue.Count;
            }
        }

        /// <summary>
        /// Creates RaiConnection
        /// </summary>
        /// <param name="recorderIPAddress">IP Address of the recorder to connect too</param>
        /// <param name="userName">UserName to Authenticate login with</param>
        /// <param name="password">Password to Aunthenticate login with</param>
        /// <param name="loginType">Login type</param>
        /// <param name="silentLogin">Set to true to silently login to the recorder</param>
        public RaiConnection(string recorderIPAddress, string userName, string password, RaiLoginType loginType = RaiLoginType.Extended, bool silentLogin = false, int logicalRecorderId = 0)
        {
            if (string.IsNullOrEmpty(userName))
            {
                throw new ArgumentException("Argument is null or empty", "userName");
            }
            
            if (string.IsNullOrEmpty(password))
            {
                throw new ArgumentException("Argument is null or empty", "password");
            }

            // The native DLLs are written next to this assembly before anything else, because call
            // download loads them through CCallContainer. A missing DLL shows up later as
            // DllNotFoundException on the download thread.
            ExtractDLLs();
            raiSocket = new RaiSocket(recorderIPAddress);
            RecorderIPAddress = raiSocket.RecorderIPAddress;

            responseQueue = new BlockingCollection<RBSI.SID_MESSAGE>();
            requestQueue = new BlockingCollection<RBSI.SID_MESSAGE>();
            searchQueue = new BlockingCollection<RaiAbstractSearchQuery>();
            callDownloadQueue = new BlockingCollection<RaiCallDownloadDetails>();
            callDownloadUpdateQueue = new BlockingCollection<RaiCallDownloadUpdate>();

            responseProcessingThread = new Thread(new ThreadStart(ResponseProcessingThreadFunc));
            responseProcessingThread.Name = "RAIResponseProcessingThread";
            commsThread = new Thread(new ThreadStart(CommsThreadFunc));
            commsThread.Name = "RaiCommsThread";
            searchThread = new Thread(new ThreadStart(SearchThreadFunc));
            searchThread.Name = "RaiSearchThread";
            callDownloadThread = new Thread(new ThreadStart(CallDownloadFunc));
            callDownloadThread.Name = "RaiCallDownloadThread";
            searchResponseReceivedEvent = new AutoResetEvent(false);

            // The connection starts Disabled. The worker threads start below but stay idle until
            // EnableConnection moves the state to NotConnected.
            connectionState = ConnectionState.Disabled;

            this.LogicalRecorderId = logicalRecorderId;
            this.UserName = userName;
            this.Password = password;
            this.loginType = loginType;
            this.silentLogin = silentLogin;
            // running must be true before the threads start. Each loop checks it first and would
            // otherwise exit at once.
            this.running = true;
            this.disposed = false;
            subscribedEvents = new RaiSubscribedEvents();

            // The mask handler is attached before the threads start, so a later mask change always
            // sends a new SubscribeEvents request.
            subscribedEvents.EventMask.EventMaskChanged += OnEventMaskChanged;
            responseProcessingThread.Start();
            commsThread.Start();
            searchThread.Start();
            callDownloadThread.Start();
            callDownloadStarted = false;

            // The replay URL builder is created after the threads start, so CreateSecureReplayURL
            // must not be reached from a handler before the constructor returns.
            replayURLBuilder = new RaiReplayURLBuilder(this);
        }

        /// <summary>
        /// Enables communications with the recorder
        /// Enable to a recorder socket and attempts a login once connected
        /// The login is retried every commsFailureRetryDelay in sections if connection fails or times out
        /// </summary>
        public void EnableConnection()
        {
            if (disposed)
            {
                throw new ObjectDisposedException("RaiConnection");
            }
            // These four handlers are mandatory because the comms and response threads raise them
            // unprompted: login results, connection loss and recorder errors.
            if (Error == null || LoginSuccess == null ||
                LoginFailure == null || ConnectionFailure == null)
            {
                String errorMessage = String.Format(
                    "EnableConnection - Cannot enable connection when one of the following events is not set, Error set: {0}, LoginSuccess set: {1}, LoginFailure set: {2}, ConnectionFailure set: {3}",
                    Error != null, LoginSuccess != null, LoginFailure != null, ConnectionFailure != null);
                logger.Error(errorMessage);
                throw new InvalidOperationException(errorMessage);
            }

            // Enabling is allowed only from Disabled. While a Disconnect is still pending, this
            // throws until the comms thread has finished moving to Disabled.
            if (connectionState == ConnectionState.Disabled)
            {
                logger.InfoFormat("EnableConnection - Recorder IP Address: {0}", this.RecorderIPAddress);
                connectionState = ConnectionState.NotConnected;
            }
            else
            {
                string message = "EnableConnection - Cannot enabled connection as RaiConnection is currently enabled";
                logger.Error(message);
                throw new InvalidOperationException(message);
            }
        }

        /// <summary>
        /// Disables communications with the recorder, informs connection to stop recording with recorder
        /// </summary>
        public void DisableConnection()
        {
            if (disposed)
            {
                throw new ObjectDisposedException("RaiConnection");
            }

            // Disconnect counts as already disabled, so two calls in a row cannot both go through.
            if (connectionState == ConnectionState.Disabled || connectionState == ConnectionState.Disconnect)
            {
                string message = "DisableConnection - Cannot disable connection as RaiConnection is currently disabled";
                logger.Error(message);
                throw new InvalidOperationException(message);
            }
            else if(connectionState == ConnectionState.NotConnected)
            {
                logger.Info("DisableConnection - Setting connectionState to disabled");
                connectionState = ConnectionState.Disabled;
            }
            else
            {
                logger.Info("DisableConnection - Setting connectionState to disconnect");
                // Any connected state goes through Disconnect so the comms thread, which owns the
                // socket, can reset it and discard queued requests.
                connectionState = ConnectionState.Disconnect;
            }

        }

        /// <summary>
        /// Check connection status is enabled and not disposed
        /// </summary>
        private void CheckConnectionStatus()
        {
            if (disposed)
            {
                logger.Error("RaiConnection is disposed");
                throw new ObjectDisposedException("RaiConnection");
            }

            // Requests are still accepted while NotConnected, Connected or LoggingIn. They wait in
            // requestQueue until login reaches Processing, unless a ConnectionFailure handler asks
            // for the queue to be cleared.
            if (connectionState == ConnectionState.Disabled || connectionState == ConnectionState.Disconnect)
            {
                string message = "Cannot perform request when connection is not enabled";
                logger.Error(message);
                throw new InvalidOperationException(message);
            }
        }

        /// <summary>
        /// Check is event handler has a subscriber
        /// </summary>
        /// <typeparam name="T">RaiEventArgs type</typeparam>
        /// <param name="handler">Recorder event handler</param>
        private void CheckEventHandler<T>(EventHandler<T> handler) where T : RaiEventArgs
        {
            // Requiring a subscriber up front means a response can never arrive with nobody
            // listening; the request is refused before it is queued.
            if (handler == null)
            {
                string message = string.Format("Cannot perform request when corresponding response event handler is not attached to, Handler Type : {0}", typeof(T).Name);
                logger.Error(message);
                throw new InvalidOperationException(message);
            }
        }

        /// <summary>
        /// Executes a search on the recorder
        /// </summary>
        /// <param name="query">The query object, must have been created by a call to RaiConnection.CreateSearchQuery<T>()</param>
        public void ExecuteSearch(RaiAbstractSearchQuery query)
        {
            CheckConnectionStatus();

            // check that the error events subscriber is set
            CheckEventHandler(SearchFailed);
            // check that the results events subscriber is set
            CheckEventHandler(SearchResults);

            query.ValidateSearch();

            // Only a fresh query can be queued. A failed or completed query has to be Reset back
            // to Initialisation first, as the retry path in OnSearchFailed does.
            if(query.Status != RaiSearchQueryStatus.Initialization)
            {
                string message = string.Format("Cannot start search execution when Status is not Initialization, Current Status: {0}", query.Status);
                logger.ErrorFormat("ExecuteSearch -" + message);
                throw new InvalidOperationException(message);
            }
            query.Status = RaiSearchQueryStatus.Queued;

            // call search update now with 0 duration to give clients a chance to cancel before actually getting of queue
            RaiSearchStatusUpdateEventArgs args = new RaiSearchStatusUpdateEventArgs(LogicalRecorderId, query, TimeSpan.FromMilliseconds(0));

            // This update is raised on the caller's thread, synchronously. A cancel here means the
            // query never reaches searchQueue.
            SearchStatusUpdate.SafeInvoke(this, args);
            if (args.CancelSearch)
            {
                query.Status = RaiSearchQueryStatus.Cancelled;
            }
            else
            {
                // Searches run one at a time in queue order on the search thread.
                // QueuedSearchCount does not include the search in progress.
                searchQueue.Add(query);
            }
        }

        /// <summary>
        /// Sends GetRecorderId message to Recorder
        /// </summary>
        public void GetRecorderId()
        {
            CheckConnectionStatus();

            // check that the response event handler subscriber is set
            CheckEventHandler(GetRecorderIdResponse);
            // check that the response event handler subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateGetRecorderIdMessage();
           
            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Sends GetRecorderStatus message to recorder
        /// </summary>
        public void GetRecorderStatus()
        {
            CheckConnectionStatus();

            // check that the response event handler subscriber is set
            CheckEventHandler(GetRecorderStatusResponse);
            // check that the response event handler subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateGetRecorderStatusMessage();
            
            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Sends GetRecordableItems message to the recorder
        /// </summary>
        public void GetRecordableItems()
        {
            CheckConnectionStatus();

            // check that the the response event handler subscriber is set
            CheckEventHandler(GetRecordableItemsResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);
            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateGetRecordableItemsMessage();

            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Sets a list of RecordableItems on the recorder
        /// </summary>
        /// <param name="itemsToSet">Enumerable of RecordableItems</param>
        public void SetRecordableItems(IEnumerable<RaiUpdatedRecordableItem> itemsToSet)
        {
            CheckConnectionStatus();

            // check that the the response event handler subscriber is set
            CheckEventHandler(SetRecordableItemsResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateSetRecordableItemsMessage(itemsToSet);

            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Sets RecordableItem state on the recorder
        /// </summary>
        /// <param name="deviceID">DeviceID of the RecordableItem</param>
        /// <param name="newState">The new state to set the RecordableItem to</param>
        public void SetRecordableItem(uint deviceID, RecordableItemState newState)
        {
            List<RaiUpdatedRecordableItem> itemToSet = new List<RaiUpdatedRecordableItem>();
            itemToSet.Add(new RaiUpdatedRecordableItem(deviceID , newState));
            
            SetRecordableItems(itemToSet);
        }

        /// <summary>
        /// Sets GetRecordingSnapshot messsage to the recorder
        /// </summary>
        public void GetRecordingSnapshot()
        {
            CheckConnectionStatus();

            // check that the the response event handler subscriber is set
            CheckEventHandler(GetRecordingSnapshotResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);
            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateGetRecordingSnapshotMessage();

            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Sends GetDatabaseDescriptor message to the recorder
        /// </summary>
        /// <param name="database">The database to get database desctiotor on</param>
        public void GetDatabaseDescriptor(RaiDatabaseToSearch database = RaiDatabaseToSearch.MainDatabase)
        {
            CheckConnectionStatus();

            // check that the the response event handler subscriber is set
            CheckEventHandler(GetDatabaseDescriptorResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);
            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateGetDatabaseDescriptorMessage(database);

            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Sends GetCallDetails Message to recorder
        /// </summary>
        /// <param name="callId">The CallId of the records to get</param>
        /// <param name="database">The database to query</param>
        public void GetCallDetails(uint callId, RaiDatabaseToSearch database = RaiDatabaseToSearch.MainDatabase)
        {
            CheckConnectionStatus();

            // check that the the response event handler subscriber is set
            CheckEventHandler(GetCallDetailsResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);
            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateGetCallDetailsMessage(callId, database);
            
            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Sends GetStatistic Message to recorder
        /// </summary>
        /// <param name="type">Type of statistic to get</param>
        /// <param name="unit">Unit of statistic</param>
        /// <param name="extent">Extent of statistic</param>
        public void GetStatistic(RaiStatisticType type, RaiStatisticUnit unit, uint extent)
        {
            CheckConnectionStatus();

            // check that the the response event handler subscriber is set
            CheckEventHandler(GetStatisticReponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);
            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateGetStatisticMessage(type, unit, extent);

            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Sends GetGroups message to the recorder
        /// </summary>
        public void GetGroups()
        {
            CheckConnectionStatus();

            // check that the the response event handler subscriber is set
            CheckEventHandler(GetGroupsResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);
            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateGetGroupsMessage();
           
            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Sends GetGroupMembers message to the recorder
        /// </summary>
        public void GetGroupMembers()
        {
            CheckConnectionStatus();

            // check that the the response event handler subscriber is set
            CheckEventHandler(GetGroupMembersResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);
            
            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateGetGroupMembersMessage();
            
            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Sends a message to SetGroupMembers on the recorder
        /// </summary>
        /// <param name="groupMembersToSet">An IEnumerable of group members to set or null to get the existing names</param>
        public void SetGroupMembers(IEnumerable<RaiUpdatedGroupMember> groupMembersToSet)
        {
            CheckConnectionStatus();

            // check that the the response event handler subscriber is set
            CheckEventHandler(SetGroupMembersResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateSetGroupMembersMessage(groupMembersToSet);
            
            SendMessage(messageWrapper); 
        }

        public void AddGroupMember(string name)
        {
            // An ID of zero with the Add action creates a member; the name is the only data
            // supplied.
            RaiUpdatedGroupMember raiGroupMember = new RaiUpdatedGroupMember(0,name,RaiGroupMemberAction.Add,0);
            SetGroupMembers(new List<RaiUpdatedGroupMember> { raiGroupMember });
        }

        public void DeleteGroupMember(uint memberID)
        {
            RaiUpdatedGroupMember raiGroupMember = new RaiUpdatedGroupMember(memberID, string.Empty, RaiGroupMemberAction.Delete, 0);
            SetGroupMembers(new List<RaiUpdatedGroupMember> { raiGroupMember });
        }

        public void AssignGroupMemberToGroup(uint memberID, uint groupID)
        {
            RaiUpdatedGroupMember raiGroupMember = new RaiUpdatedGroupMember(memberID, string.Empty, RaiGroupMemberAction.AddToGroup, groupID);
            SetGroupMembers(new List<RaiUpdatedGroupMember> { raiGroupMember });
        }

        public void RemoveGroupmemberFromGroup(uint memberID, uint groupID)
        {
            RaiUpdatedGroupMember raiGroupMember = new RaiUpdatedGroupMember(memberID, string.Empty, RaiGroupMemberAction.RemoveFromGroup, groupID);
            SetGroupMembers(new List<RaiUpdatedGroupMember> { raiGroupMember });
        }

        /// <summary>
        /// Sends a message to SetGroups on the recorder
        /// </summary>
        /// <param name="groupToSet">An IEnumerable of groups to set, or null to get existing groups</param>
        public void SetGroups(IEnumerable<RaiGroup> groupsToSet)
        {
            CheckConnectionStatus();

            // check that the the response event handler subscriber is set
            CheckEventHandler(SetGroupsResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateSetGroupsMessage(groupsToSet);

            SendMessage(messageWrapper);             
        }

        public void AddGroup(string groupName)
        {
            // An ID of zero asks for a new group. ModifyGroup passes a real ID, and DeleteGroup
            // differs from it only by the empty name.
            RaiGroup raiGroup = new RaiGroup(0, groupName, 0);
            SetGroups(new List<RaiGroup> { raiGroup });
        }

        public void ModifyGroup(uint groupId, string groupName)
        {
            RaiGroup raiGroup = new RaiGroup(groupId, groupName, 0);
            SetGroups(new List<RaiGroup> { raiGroup });
        }

        public void DeleteGroup(uint groupId)
        {
            RaiGroup raiGroup = new RaiGroup(groupId, string.Empty, 0);
            SetGroups(new List<RaiGroup> { raiGroup });
        }

        public void AddGroupMembersFromChannelNames()
        {
             CheckConnectionStatus();

            // check that the the response event handler subscriber is set
            CheckEventHandler(AddGroupMembersFromChannelNamesResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateAddGroupMembersFromChannelNamesMessage();

            SendMessage(messageWrapper);    
        }

        /// <summary>
        /// Sends GetChannelNames message to the recorder
        /// </summary>
        public void GetChannelNames()
        {
            CheckConnectionStatus();

            // check that the the response event handler subscriber is set
            CheckEventHandler(GetChannelNamesResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);
            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateGetChannelNamesMessage();

            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Sends SetChannelNames message to the recorder
        /// </summary>
        /// <param name="channelNames">list of names to set</param>
        public void SetChannelNames(IEnumerable<RaiChannelName> channelNames)
        {
            CheckConnectionStatus();

            // check that the subscriber is set
            CheckEventHandler(SetChannelNamesResponse);
            // check that the subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateSetChannelNamesMessage(channelNames);

            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Sends SetChannelName Message to recorder
        /// </summary>
        /// <param name="name">Name to set on recorder</param>
        public void SetChannelName(uint deviceID , string channelName)
        {
            List<RaiChannelName> channelNames = new List<RaiChannelName>();
            channelNames.Add(new RaiChannelName(deviceID,channelName));

            SetChannelNames(channelNames);
        }

        /// <summary>
        /// Sends AnnotateCall message to the recorder
        /// </summary>
        /// <param name="callId">The CallId of the calls to set the database field on</param>
        /// <param name="annotations">The list of database fields with updated data</param>
        public void AnnotateCall(uint callId, params IRaiDatabaseField[] annotations)
        {
            CheckConnectionStatus();

            // check that the subscriber is set
            CheckEventHandler(AnnotateCallResponse);
            // check that the subscriber is set
            CheckEventHandler(Error);
            
            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateAnnotateCallMessage(callId, annotations);
            
            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Sends JaltaRenCallTagged message to the recorder
        /// </summary>
        /// <param name="callID">The CallID of the calls to tag</param>
        /// <param name="jaltaRenID">The unique ID for this call in JaltaRen</param>
        /// <param name="jaltaRenSegmentID">The unique ID for the segment within the JaltaRen system</param>
        public void TagJaltaRenCall(uint callID, string jaltaRenID, string jaltaRenSegmentID)
        {
            CheckConnectionStatus();

            // check that the subscriber is set
            CheckEventHandler(TagJaltaRenCallResponse);
            // check that the subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateJaltaRenTagCallMessage(callID, jaltaRenID, jaltaRenSegmentID);

            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Suppress a call from recording
        /// </summary>
        /// <param name="callId">The CallId of the call to suppress</param>
        public void SuppressCallStart(uint callId , bool deleteAudio)
        {
            CheckConnectionStatus();

            // check that the error event handler subscriber is set
            CheckEventHandler(SuppressionStartResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateSuppressCallStartMessage(callId , deleteAudio);

            SendMessage(messageWrapper);
        }

         /// <summary>
        /// Stop suppressing a device
        /// </summary>
        /// <param name="callId">The CallId of the call to suppress</param>
        public void SuppressCallStop(uint callId)
        {
            CheckConnectionStatus();

            // check that the error event handler subscriber is set
            CheckEventHandler(SuppressionStopResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateSuppressCallStopMessage(callId);

            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Suppress a device from recording
        /// </summary>
        /// <param name="deviceId">The DeviceID of the device to suppress</param>
        public void SuppressDeviceStart(uint deviceId , bool deleteAudio)
        {
            CheckConnectionStatus();

            // check that the error event handler subscriber is set
            CheckEventHandler(SuppressionStartResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateSuppressDeviceStartMessage(deviceId , deleteAudio);

            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Stop suppressing a device
        /// </summary>
        /// <param name="deviceId">The DeviceID of the device to suppress</param>
        public void SuppressDeviceStop(uint deviceId)
        {
            CheckConnectionStatus();

            // check that the error event handler subscriber is set
            CheckEventHandler(SuppressionStopResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateSuppressDeviceStopMessage(deviceId);

            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Suppress a Channel from recording
        /// </summary>
        /// <param name="channel">The Channel to suppress</param>
        public void SuppressChannelStart(string channel , bool deleteAudio)
        {
            CheckConnectionStatus();

            // check that the error event handler subscriber is set
            CheckEventHandler(SuppressionStartResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateSuppressChannelStartMessage(channel  , deleteAudio);

            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Stop suppressing a Channel
        /// </summary>
        /// <param name="device">The Channel to suppress</param>
        public void SuppressChannelStop(string channel)
        {
            CheckConnectionStatus();

            // check that the error event handler subscriber is set
            CheckEventHandler(SuppressionStopResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateSuppressChannelStopMessage(channel);

            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Suppress an Extension from recording
        /// </summary>
        /// <param name="extension">The Extension to suppress</param>
        public void SuppressExtensionStart(string extension , bool deleteAudio)
        {
            CheckConnectionStatus();

            // check that the error event handler subscriber is set
            CheckEventHandler(SuppressionStartResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateSuppressExtensionStartMessage(extension , deleteAudio);

            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Stop suppressing an Extension
        /// </summary>
        /// <param name="device">The Extension to suppress</param>
        public void SuppressExtensionStop(string extension)
        {
            CheckConnectionStatus();

            // check that the error event handler subscriber is set
            CheckEventHandler(SuppressionStopResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateSuppressionExtensionStopMessage(extension);

            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Set an alarm on the recorder
        /// </summary>
        /// <param name="alarmID">Alarm ID</param>
        /// <param name="param">Alarm Param</param>
        /// <param name="extraInfo">A list of up to 2 strings which provides extra info for the alarm</param>
        public void SetAlarm(uint alarmID, uint param, params string[] extraInfo)
        {
            CheckConnectionStatus();

            // check that the the response event handler subscriber is set
            CheckEventHandler(SetAlarmResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateSetAlarmMessage(alarmID, param, extraInfo);
            
            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Clear an alarm on the recorder
        /// </summary>
        /// <param name="alarmID">Alarm ID</param>
        /// <param name="param">Alarm Param</param>
        public void ClearAlarm(uint alarmID, uint param)
        {
            CheckConnectionStatus();

            // check that the the response event handler subscriber is set
            CheckEventHandler(ClearAlarmResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateClearAlarmMessage(alarmID, param);

            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Set an event log on the recorder
        /// </summary>
        /// <param name="account">The account to be logged against, this is limited to 50 characters</param>
        /// <param name="type">The event log type</param>
        /// <param name="eventID">The event log ID</param>
        /// <param name="param">The event log param</param>
        /// <param name="extraInfo">Up to 4 strings each of these a limited to 200 characters</param>
        public void AddEventLog(string account, uint type, uint eventID, uint param, params string[] extraInfo)
        {
            CheckConnectionStatus();

            // check that the the response event handler subscriber is set
            CheckEventHandler(AddEventLogResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateAddEventLogMessage(account, type, eventID, param, extraInfo);

            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Sends a message to GetLiveAcquireItems on the recorder
        /// </summary>
        public void GetLiveAcquireItems()
        {
            CheckConnectionStatus();

            // check that the the response event handler subscriber is set
            CheckEventHandler(GetLiveAcquireItemsResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateGetLiveAcquireItemsMessage();

            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Sends a message to GetRecordOnDemandDevices on the recorder
        /// </summary>
        public void GetRecordOnDemandDevices()
        {
            CheckConnectionStatus();

            // check that the the response event handler subscriber is set
            CheckEventHandler(GetRecordOnDemandDevicesResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateGetRecordOnDemandDevicesMessage();

            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Sends a message to GetRecordOnDemandState on the recorder
        /// </summary>
        /// <param name="deviceID">Devce ID to get state for</param>
        public void GetRecordOnDemandState(uint deviceID)
        {
            CheckConnectionStatus();

            // check that the the response event handler subscriber is set
            CheckEventHandler(GetRecordOnDemandStateResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateGetRecordOnDemandStateMessage(deviceID);

            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Sends a message to SetRecordOnDemandState on the recorder
        /// </summary>
        /// <param name="recordOnDemanditem">The record on demand item containing auth and state info</param>
        public void SetRecordOnDemandState(RaiUpdatedRecordOnDemandItem recordOnDemanditem)
        {
            CheckConnectionStatus();

            // check that the the response event handler subscriber is set
            CheckEventHandler(SetRecordOnDemandStateResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateSetRecordOnDemandStateMessage(recordOnDemanditem);

            SendMessage(messageWrapper); 
        }

        /// <summary>
        /// Sends a message to SetCallSafeLockCalls on the recorder
        /// </summary>
        /// <param name="callSafeTag">The description assigned to the locked calls (< 100 Chars)</param>
        /// <param name="callIDs">The list of CallIDs to lock</param>
        public void LockCallsWithCallSafe(string callSafeTag, IEnumerable<uint> callIDs)
        {
            CheckConnectionStatus();

            // check that the the response event handler subscriber is set
            CheckEventHandler(CallSafeLockCallsResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);

            // The lock request carries this connection's login UserName alongside the tag and call
            // IDs.
            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateCallSafeLockMessage(UserName , callSafeTag, callIDs);

            SendMessage(messageWrapper);
        }

        public void GetDatabaseDetails()
        {
            CheckConnectionStatus();

            // check that the the response event handler subscriber is set
            CheckEventHandler(GetDatabaseDetailsResponse);
            // check that the error event handler subscriber is set
            CheckEventHandler(Error);

            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateGetDatabaseDetailsMessage();

            SendMessage(messageWrapper);
        }

        /// <summary>
        /// Request to download a call from recorder as a WAV file
        /// </summary>
        /// <param name="downloadDetails">The call download details</param>
        public void GetCall(RaiCallDownloadDetails downloadDetails)
        {
            CheckConnectionStatus();

            // check that the the response event handler subscriber is set
            CheckEventHandler(CallDownloadStatus);

            // Downloads are queued to the download thread and run one at a time. Only
            // CallDownloadStatus is required; download failures are reported through it, not
            // through Error.
            callDownloadQueue.Add(downloadDetails);
        }

        /// <summary>
        /// Create a URL to support secure replay of calls.
        /// </summary>
        /// <param name="callID"></param>
        public string CreateSecureReplayURL(uint callID)
        {
            return replayURLBuilder.CreateSecureReplayURL(callID);
        }

        /// <summary>
        /// Used to log out and cease communication with the recorder
        /// </summary>
        public void Dispose()
        {
            if (disposed)
            {
                throw new ObjectDisposedException("RaiConnection");
            }

            // Dispose joins the response and comms threads; joining the thread you are running on
            // would never return.
            Thread currentThread = Thread.CurrentThread;

            //RaiConnection event handlers are called from response processing thread, 
            //if the user calls dispose from within one of these events it will cause a deadlock condition as the thread is not returning to join on itself
            //so we throw an exception instead
            if (currentThread == responseProcessingThread)
            {
                throw new InvalidOperationException("Dispose Can't be call by an RaiConnection response handler thread!");
            }

            //the comms thread would also be left joining on itself, so throw here as well
            else if (currentThread == commsThread)
            {
                throw new InvalidOperationException("Dispose Can't be call by an RaiConnection comms handler thread!");
            }

            // Logout is only queued here. It reaches the recorder only if the comms thread is in
            // Processing and takes it off requestQueue before it sees running go false.
            Logout();
            // Clearing running stops all four worker loops. Only the response and comms threads
            // are joined, so the search and download threads may still be finishing their current
            // pass when Dispose returns.
            running = false;
            responseProcessingThread.Join();
            commsThread.Join();

            // The socket is closed only after the comms thread has exited, so no thread is still
            // reading or writing it.
            if (raiSocket.Connected)
            {
                raiSocket.Close();
            }

            // disposed is set last. A Dispose that throws part-way can be attempted again, and a
            // second completed Dispose throws ObjectDisposedException.
            disposed = true;
        }

        /// <summary>
        /// Sends a login message to recorder
        /// </summary>
        private bool Login()
        {
            RBSI.SID_MESSAGE loginMessage = RaiHelper.CreateLoginMessage(UserName, Password, loginType , silentLogin);
            return raiSocket.WriteMessage(loginMessage);
        }

        /// <summary>
        /// Sends a logout message to recorder
        /// </summary>
        private void Logout()
        {
            RBSI.SID_MESSAGE logoutMessage = RaiHelper.CreateLogoutMessage();

            SendMessage(logoutMessage);
        }


        /// <summary>
        /// Sends a SubscribeEvents message to the recorder
        /// </summary>
        private void SubscribeEvents()
        {
            // Only the specific-event mask is sent; it is rebuilt from the current subscriptions
            // on every call.
            uint specificEvents = subscribedEvents.EventMask.GetSpcificEventMask();
            RBSI.SID_MESSAGE messageWrapper = RaiHelper.CreateSubscribeEventsMessage(specificEvents);

            SendMessage(messageWrapper);
        }

        private bool Open()
        {
            bool result = false;
            raiSocket.Reset();
            result = raiSocket.Open();                                 
            return result;
        }

        /// <summary>
        /// Places a mesage on the queue to be sent to the recorder
        /// </summary>
        /// <param name="message">The command message to send to the recorder</param>
        internal void SendMessage(RBSI.SID_MESSAGE message)
        {
            // Only messages with the Request type bit can be queued. This catches a response or
            // event ID passed in by mistake before it reaches the socket.
            if ((message.MessageID & (uint)RaiMessageType.Request) == (uint)RaiMessageType.Request)
            {
                requestQueue.Add(message);
            }
            else
            {
                string error = string.Format("SendMessage - Attempting to send a message that is not a command, ID: {0}, Length: {1}", message.MessageID, message.Length);
                logger.ErrorFormat(error);
                throw new ArgumentException(error, "message");
            }
        }

        /// <summary>
        /// The handler for LoginResponse
        /// </summary>
        /// <param name="loginResponseMessage">The response to a login</param>
        private void OnLoginResponse(RBSI.SID_MESSAGE loginResponseMessage)
        {

            int response = BitConverter.ToInt32(loginResponseMessage.Data, 0);
            // The recorder's login result is read as a 32-bit integer from the start of the
            // payload. This code treats zero as a failed login and any other value as a
            // success.
            bool loginSuccess = response != 0;       //record indicates a logged in attenpt by returning a value of 0 on failure
                                                           //and masked result on success

            logger.InfoFormat("OnLoginResponse - Logged In: {0}", loginSuccess);

            if (loginSuccess)
            {
                // The state must become Processing before SubscribeEvents queues its request. The
                // comms thread only drains requestQueue while in Processing, so the subscription
                // goes out first on the new session.
                connectionState = ConnectionState.Processing;
                
                // lets check to see if we still need to Subscribe to Events
                SubscribeEvents();

                // Need to subscribe to events before firing LoginSuccess Up The chain                
                RaiLoginSuccessEventArgs eventArgs = new RaiLoginSuccessEventArgs(LogicalRecorderId, UserName);
                // LoginSuccess fires only after the subscribe request is queued. A handler that
                // queues requests of its own will see them sent after the subscription.
                LoginSuccess.SafeInvoke(this, eventArgs);
            }
            else
            {
                // Going back to Connected marks the login as failed. The LoggingIn branch of the
                // comms thread checks for any state other than Processing, waits
                // NoConnectSleepDuration, resets the socket and starts again from NotConnected.
                connectionState = ConnectionState.Connected;
                RaiLoginFailureEventArgs eventArgs = new RaiLoginFailureEventArgs(LogicalRecorderId, UserName, Password);
                LoginFailure.SafeInvoke(this, eventArgs);
            }
        }

        /// <summary>
        /// The handler to recorder connection failures
        /// </summary>
        private void OnConnectionFailure(bool previouslyConnected)
        {
            logger.InfoFormat("OnConnectionFailure - Previously Connected: {0}", previouslyConnected);

            // The state is set before ConnectionFailure fires, so a handler that checks IsEnabled
            // or queues requests sees a connection that is enabled but not connected.
            connectionState = ConnectionState.NotConnected;
            RaiConnectionFailureEventArgs eventArgs= new RaiConnectionFailureEventArgs(LogicalRecorderId, RecorderIPAddress, previouslyConnected);
            ConnectionFailure.SafeInvoke(this, eventArgs);

            if (eventArgs.ClearRequestQueue)
            {
                logger.Warn("OnConnectionFailure - Clearing Request Queue");
                // Clearing is opt-in through the event args. A fresh collection replaces the old
                // one, so requests queued while the link was down are dropped instead of being
                // sent after reconnecting.
                requestQueue = new BlockingCollection<RBSI.SID_MESSAGE>();
            }
        }

        /// <summary>
        /// Called on receipt of a Logout Response from the recorder to set the connection to a logged out state
        /// </summary>
        /// <param name="raiResponse">Logout Response Message</param>
        private void OnLogoutResponse(RBSI.SID_MESSAGE raiResponse)
        {
            logger.Info("OnLogoutResponse");
            // A logout reply returns the state to Connected, which makes the comms thread send a
            // new login on its next pass.
            connectionState = ConnectionState.Connected;
        }

        /// <summary>
        /// Called on receipt of a GetRecordableItems Response from the recorder
        /// </summary>
        /// <param name="responseSIDMessage">GetRecordableItems Response Message</param>
        private void OnGetRecordableItemsResponse(RBSI.SID_MESSAGE raiResponse)
        {
            logger.Info("OnGetRecordableItemsResponse");
            // The handler is checked directly here instead of through SafeInvoke; with no
            // subscriber nothing is parsed at all.
            if(GetRecordableItemsResponse != null)
            {
                // Total and this-message counts are both 32-bit. Only itemsInMessage structures
                // are parsed from this message.
                uint totalItems = BitConverter.ToUInt32(raiResponse.Data, 0);
                uint itemsInMessage = BitConverter.ToUInt32(raiResponse.Data, 4);
                IEnumerable<RBSI.SID_RECORDABLEITEM2> recordableItems = RaiHelper.ProcessResponseList<RBSI.SID_RECORDABLEITEM2>(raiResponse.Data, itemsInMessage);
                // Select is deferred: the conversion runs when the handler enumerates, and again
                // on every enumeration.
                IEnumerable<RaiRecordableItem> convertedItems = recordableItems.Select(recordableItem => new RaiRecordableItem((uint)recordableItem.DeviceID,
                                                                                                                               (RecordableItemState)recordableItem.ItemState,
                                                                                                                               recordableItem.ItemText,
                                                                                                                               recordableItem.CanBeConfigured,
                                                                                                                               (ProtocolProcessorID)recordableItem.PPID,
                                                                                                                               LogicalRecorderId));
                RaiGetRecordableItemsResponseArgs eventArgs = new RaiGetRecordableItemsResponseArgs(LogicalRecorderId, (int)totalItems, (int)itemsInMessage, convertedItems);
                GetRecordableItemsResponse(this, eventArgs);
            }
        }

        /// <summary>
        /// Called on receipt of a GetGroups Response from the recorder
        /// </summary>
        /// <param name="responseSIDMessage">GetGroups Response Message</param>
        private void OnGetGroupsResponse(RBSI.SID_MESSAGE raiResponse)
        {
            logger.Info("OnGetGroupsResponse");
            if (GetGroupsResponse != null)
            {
                uint totalItems = BitConverter.ToUInt32(raiResponse.Data, 0);
                uint itemsInMessage = BitConverter.ToUInt32(raiResponse.Data, 4);                
                IEnumerable<RBSI.SID_GROUP> Groups = RaiHelper.ProcessResponseList<RBSI.SID_GROUP>(raiResponse.Data, itemsInMessage);

                IEnumerable<RaiGroup> convertedItems = Groups.Select(group => new RaiGroup(group.GroupId,group.GroupName,group.TotalGroupMemebers));
                                                                            
                RaiGetGroupsResponseArgs eventArgs = new RaiGetGroupsResponseArgs(LogicalRecorderId, (int)totalItems, (int)itemsInMessage, convertedItems);
                GetGroupsResponse(this, eventArgs);
            }
        }

        /// <summary>
        /// Called on receipt of a GetGroupMembers Response from the recorder
        /// </summary>
        /// <param name="responseSIDMessage">GetGroupMembers Response Message</param>
        private void OnGetGroupMembersResponse(RBSI.SID_MESSAGE raiResponse)
        {
            logger.Info("OnGetGroupMembersResponse");
            if (GetGroupMembersResponse != null)
            {
                uint totalItems = BitConverter.ToUInt32(raiResponse.Data, 0);
                uint itemsInMessage = BitConverter.ToUInt32(raiResponse.Data, 4);                
                IEnumerable<RBSI.SID_GROUP_MEMBER> groupMembers = RaiHelper.ProcessResponseList<RBSI.SID_GROUP_MEMBER>(raiResponse.Data, itemsInMessage);

                IEnumerable<RaiGroupMember> convertedItems = groupMembers.Select(groupMember => new RaiGroupMember(groupMember.MemberID, groupMember.MemberName, groupMember.GroupID));

                RaiGetGroupMembersResponseArgs eventArgs = new RaiGetGroupMembersResponseArgs(LogicalRecorderId, (int)totalItems, (int)itemsInMessage, convertedItems);
                GetGroupMembersResponse(this, eventArgs);
            }
        }

        /// <summary>
        /// Called on receipt of a GetChannelNamesResponse from recorder
        /// </summary>
        /// <param name="raiResponse"></param>
        private void OnGetChannelNamesResponse(RBSI.SID_MESSAGE raiResponse)
        {
            logger.Info("OnGetChannelNamesResponse");
            uint totalItems = BitConverter.ToUInt32(raiResponse.Data, 0);
            uint itemsInMessage = BitConverter.ToUInt32(raiResponse.Data, 4);
            IEnumerable<RBSI.SID_CHANNELNAME> names = RaiHelper.ProcessResponseList<RBSI.SID_CHANNELNAME>(raiResponse.Data, itemsInMessage);
            IEnumerable<RaiChannelName> convertedItems = names.Select(channelName => new RaiChannelName(channelName.DeviceID,channelName.ChannelName));

            RaiGetChannelNamesResponseArgs eventArgs = new RaiGetChannelNamesResponseArgs(LogicalRecorderId, (int)totalItems, (int)itemsInMessage, convertedItems);
            GetChannelNamesResponse.SafeInvoke(this, eventArgs);
        }

        /// <summary>
        /// Called on receipt of a GetRecorderStatus response from the recorder
        /// </summary>
        /// <param name="raiResponse">GetRecorderStatus Response message</param>
        private void OnGetRecorderStatusResponse(RBSI.SID_MESSAGE raiResponse)
        {
            logger.Info("OnGetRecorderStatusResponse");
            RBSI.SID_RECORDERSTATUS recorderStatus = raiResponse.Data.ByteArrayToStruct<RBSI.SID_RECORDERSTATUS>();
            RaiGetRecorderStatusResponseArgs eventArgs = new RaiGetRecorderStatusResponseArgs(LogicalRecorderId, (RaiRecorderStatus)recorderStatus.State, recorderStatus.CallsRecording, recorderStatus.ActiveAlarms, recorderStatus.PercentageFull, (RaiDalsalorStatus)recorderStatus.DALSALORStatus);
            GetRecorderStatusResponse.SafeInvoke(this, eventArgs);
        }

        /// <summary>
        /// Called on receipt of a GetDatabaseDescriptor response from the recorder
        /// </summary>
        /// <param name="raiResponse"></param>
        private void OnGetDatabaseDescriptorResponse(RBSI.SID_MESSAGE raiResponse)
        {
            logger.Info("OnGetDatabaseDescriptorResponse");
            // This response uses two 16-bit counts, total then this message, so the descriptor
            // list starts at byte offset 4.
            uint totalItems =  BitConverter.ToUInt16(raiResponse.Data, 0);
            uint itemsInMessage = BitConverter.ToUInt16(raiResponse.Data, 2);
            IEnumerable<RBSI.SID_DBDESCFIELD> databaseDescriptors = RaiHelper.ProcessResponseList<RBSI.SID_DBDESCFIELD>(raiResponse.Data, itemsInMessage, 4);
            IEnumerable<RaiDatabaseDescriptorField> descriptors = databaseDescriptors.Select(descriptorField => new RaiDatabaseDescriptorField((RaiDatabaseField)descriptorField.RecEnum, (RaiFieldType)descriptorField.RecType, descriptorField.Length, descriptorField.Invisible, descriptorField.Indexed, descriptorField.LongName));

            RaiGetDatabaseDescriptorResponseArgs eventArgs = new RaiGetDatabaseDescriptorResponseArgs(LogicalRecorderId, (int)totalItems, (int)itemsInMessage, descriptors);
            GetDatabaseDescriptorResponse.SafeInvoke(this, eventArgs);
        }

        /// <summary>
        /// Called on receipt of a AnnotateCallResponse from the recorder
        /// </summary>
        /// <param name="responseSIDMessage">Response message</param>
        private void OnAnnotateCallResponse(RBSI.SID_MESSAGE raiResponse)
        {
            logger.Info("OnAnnotateCallResponse");
            uint resultCode = BitConverter.ToUInt32(raiResponse.Data, 0);

            RaiAnnotateCallResponseArgs eventArgs = new RaiAnnotateCallResponseArgs(LogicalRecorderId, (RaiAnnotationResult)resultCode);

            AnnotateCallResponse.SafeInvoke(this, eventArgs);
        }

        /// <summary>
        /// Called on receipt of a JaltaRenCallTagged from the recorder
        /// </summary>
        /// <param name="responseSIDMessage">Response message</param>
        private void OnJaltaRenCallTaggedResponse(RBSI.SID_MESSAGE raiResponse)
        {
            logger.Info("OnJaltaRenCallTaggedResponse");
            uint resultCode = BitConverter.ToUInt32(raiResponse.Data, 0);

            RaiAnnotateCallResponseArgs eventArgs = new RaiAnnotateCallResponseArgs(LogicalRecorderId, (RaiAnnotationResult)resultCode);

            TagJaltaRenCallResponse.SafeInvoke(this, eventArgs);
        }

        /// <summary>
        /// Called on receipt of a GetCallDetailsResponse response from the recorder
        /// </summary>
        /// <param name="raiResponse"></param>
        private void OnGetCallDetailsResponse(RBSI.SID_MESSAGE raiResponse)
        {
            logger.Info("OnGetCallDetails9Response");
            RBSI.SID_CALLDETAILS callDetails = raiResponse.Data.ByteArrayToStruct<RBSI.SID_CALLDETAILS>();
            IEnumerable<RaiRawDatabaseField> resultFields = RaiHelper.ProcessResultFieldList(raiResponse.Data, callDetails.FieldsThisMessage, RecorderInteropHelper.SizeOf<RBSI.SID_CALLDETAILS>());
            RaiGetCallDetailsResponseArgs eventArgs = new RaiGetCallDetailsResponseArgs(LogicalRecorderId, (int)callDetails.TotalFields, (int)callDetails.FieldsThisMessage, resultFields, callDetails.CallID, (RaiDatabaseToSearch)callDetails.DatabaseID);
            GetCallDetailsResponse.SafeInvoke(this, eventArgs);
        }

        /// <summary>
        /// Called on receipt of a GetStatisticResponse response from the recorder
        /// </summary>
        /// <param name="raiResponse"></param>
        private void OnGetStatisticResponse(RBSI.SID_MESSAGE raiResponse)
        {
            logger.Info("OnGetStatisticResponse");
            RBSI.SID_STATISTICDETAILS statistcDetails = raiResponse.Data.ByteArrayToStruct<RBSI.SID_STATISTICDETAILS>();
            IEnumerable<RaiStatisticData> statisticData = RaiHelper.ProcessResponseList<RBSI.SID_STATISTICDATA>(raiResponse.Data, statistcDetails.ThisMessage, RecorderInteropHelper.SizeOf<RBSI.SID_STATISTICDETAILS>()).Select(statisticData1 => new RaiStatisticData(statisticData1.DateAndTime.ExtDandTToDateTime(), statisticData1.Value));
            RaiGetStatisticResponseArgs eventArgs = new RaiGetStatisticResponseArgs(LogicalRecorderId, (int)statistcDetails.Total, (int)statistcDetails.ThisMessage, statisticData, (RaiStatisticType)statistcDetails.Type);

            GetStatisticReponse.SafeInvoke(this, eventArgs);
        }

        /// <summary>
        /// Called on receipt of a GetRecordingSnapshotResponse response from the recorder
        /// </summary>
        /// <param name="raiResponse"></param>
        private void OnGetRecordingSnapshotResponse(RBSI.SID_MESSAGE raiResponse)
        {
            logger.InfoFormat("OnGetRecordingSnapshotResponse");
            uint numberInResponse = BitConverter.ToUInt32(raiResponse.Data, 0);
            IEnumerable<RaiSnapshotItem> snapshotItems = RaiHelper.ProcessResponseList<RBSI.SID_SNAPSHOTITEM>(raiResponse.Data, numberInResponse, 4).Select(snapshotItem => new RaiSnapshotItem(snapshotItem.CallId, snapshotItem.DeviceId));

            // A snapshot reply has a single count, so it is passed as both the total and the count
            // in this message.
            RaiGetRecordingSnapshotResponseArgs eventArgs = new RaiGetRecordingSnapshotResponseArgs(LogicalRecorderId, (int)numberInResponse, (int)numberInResponse, snapshotItems);

            GetRecordingSnapshotResponse.SafeInvoke(this, eventArgs);
        }

        #region RaiSearch Responses

        /// <summary>
        /// Called on response to an SID_Search request
        /// </summary>
        private void OnSearchResponse(RBSI.SID_MESSAGE raiResponse)
        {
            logger.InfoFormat("SearchResponse");

            if (currentSearch != null)
            {
                // Search-step replies carry nothing the search thread needs; they only release its
                // wait on the AutoResetEvent.
                searchResponseReceivedEvent.Set();
            }
            else
            {
                logger.WarnFormat("OnSearchResponse - Received response to Search when no current search set");
            }
        }

        /// <summary>
        /// Called on response to an SID_StopSearch request
        /// </summary>
        private void OnStopSearchResponse(RBSI.SID_MESSAGE raiResponse)
        {
            logger.InfoFormat("OnStopSearchResponse");

            if (currentSearch != null)
            {
                searchResponseReceivedEvent.Set();
            }
            else
            {
                logger.WarnFormat("OnStopSearchResponse - Received response to Stop Search when no current search set");
            }
        }

        /// <summary>
        /// Called on response to an SID_ContinueSearch request
        /// </summary>
        private void OnContinueSearchResponse(RBSI.SID_MESSAGE raiResponse)
        {
            logger.InfoFormat("OnContinueSearchResponse");

            if (currentSearch != null)
            {
                searchResponseReceivedEvent.Set();
            }
            else
            {
                logger.WarnFormat("OnContinueSearchResponse - Received response to Continue Search when no current search set");
            }
        }

        /// <summary>
        /// Called on response to an SID_SearchCriteria request
        /// </summary>
        private void OnSearchCriteriaResponse(RBSI.SID_MESSAGE raiResponse)
        {
            logger.InfoFormat("OnSearchCriteriaResponse");

            if (currentSearch != null)
            {
                searchResponseReceivedEvent.Set();
            }
            else
            {
                logger.WarnFormat("OnSearchCriteriaResponse - Received response to Search Criteria when no current search set");
            }
        }

        /// <summary>
        /// Called on response to an SID_SearchResultsDefinition request
        /// </summary>
        private void OnSearchResultsDefinitionResponse(RBSI.SID_MESSAGE raiResponse)
        {
            logger.InfoFormat("OnSearchResultsDefinitionResponse");

            if (currentSearch != null)
            {
                searchResponseReceivedEvent.Set();
            }
            else
            {
                logger.WarnFormat("OnSearchResultsDefinitionResponse - Received response to Search Response Definition when no current search set");

            }
        }

        /// <summary>
        /// Called on response to an SID_GetSearchStatus request
        /// </summary>
        private void OnGetSearchStatusResponse(RBSI.SID_MESSAGE raiResponse)
        {
            logger.InfoFormat("OnGetSearchStatusResponse");

            if (currentSearch != null)
            {
                // The status payload is parsed into the query before the event is set, so the
                // search thread sees the new counts when it wakes.
                currentSearch.OnGetSearchStatusResponse(raiResponse);
                searchResponseReceivedEvent.Set();
            }
            else
            {
                logger.WarnFormat("OnGetSearchStatusResponse - Received response to Search Response Definition when no current search set");
            }
        }

        /// <summary>
        /// Called on response to an SID_SIE_GetSearchResults request
        /// </summary>
        private void OnGetSearchResultsResponse(RBSI.SID_MESSAGE raiResponse)
        {
            logger.InfoFormat("OnGetSearchResultsResponse");

            if (currentSearch != null)
            {
                RBSI.SID_SEARCHRESULTS searchResults = raiResponse.Data.ByteArrayToStruct<RBSI.SID_SEARCHRESULTS>();
                // The number of fields is records times fields per record. For example, 10 records
                // with 5 result fields each gives 50 raw fields, read after the SID_SEARCHRESULTS
                // header.
                IEnumerable<RaiRawDatabaseField> resultFields = RaiHelper.ProcessResultFieldList(raiResponse.Data, searchResults.NumResults * searchResults.NumFields, RecorderInteropHelper.SizeOf<RBSI.SID_SEARCHRESULTS>());
                logger.InfoFormat("OnGetSearchResultsResponse - Records this event: {0}", searchResults.NumResults);
                // The field count per record is passed along so the flat list can be split back
                // into records.
                currentSearchResult.AddDatabaseFields(resultFields, (int)searchResults.NumFields);

                if (currentSearchResult.ReceivedAllResults)
                {
                    logger.InfoFormat("OnGetSearchResultsResponse - Received all Records");
                    // Complete is set on the response thread before the search thread wakes, so
                    // its Complete branch runs straight after GetSearchResults returns.
                    currentSearch.Status = RaiSearchQueryStatus.Complete;
                    searchResponseReceivedEvent.Set();
                }
                else
                {
                    // Partial batches do not set the event, so the search thread keeps waiting.
                    // SearchResponseTimeout, 30 seconds, applies to the whole run of batches.
                    logger.InfoFormat("OnGetSearchResultsResponse - Waiting for more responses, result records received: {0}", currentSearchResult.RecordCount);
                }
            }
            else
            {
                logger.WarnFormat("OnGetSearchResultsResponse - Received response to Search Response Definition when no current search set");

            }
        }

        #endregion

        /// <summary>
        /// Called on receive of an error message from recorder
        /// </summary>
        /// <param name="errorResponse">The error message</param>
        /// <param name="errorCode">The recorder error code</param>
        private void OnError(RBSI.SID_MESSAGE errorResponse, RaiErrorCode errorCode)
        {
            // Byte 0 of an error payload holds the ID of the request that failed. It is converted
            // back to a command so errors can be routed by the operation that caused them.
            RaiCommand command = RaiHelper.ConvertMessageIdToCommand(BitConverter.ToUInt32(errorResponse.Data, 0));
            logger.InfoFormat("OnError - Message: {0}, Error Code: {1}", command, errorCode);
            // A not-logged-in error is mapped to LoginExpired in VerifyResponse. Dropping back to
            // Connected makes the comms thread send a fresh login on its next pass, so an expired
            // session recovers without the caller.
            if (errorCode == RaiErrorCode.LoginExpired)
            {
                connectionState = ConnectionState.Connected;
            }
            //pass the session errors to the search thread
            switch (command)
            {
                // Errors for any search command are routed to the search failure path, not to the
                // general Error event. Only one search is in progress at a time, so the error is
                // attributed to currentSearch.
                case RaiCommand.Search:
                case RaiCommand.SearchCriteria:
                case RaiCommand.SearchResultsDefinition:
                case RaiCommand.GetSearchStatus:
                case RaiCommand.GetSearchResults:
                case RaiCommand.StopSearch:
                case RaiCommand.ContinueSearch:
                    if (currentSearch != null)
                    {
                        string message = string.Format("The response to the {0} request resulted in an Error: {1}", command, errorCode);
                        logger.Error("OnError - " + message);
                        // OnSearchFailed runs here on the response thread, while the search thread
                        // may still be blocked waiting on searchResponseReceivedEvent for the same
                        // request.
                        OnSearchFailed(RaiSearchErrorReason.MessageError, message);
                    }
                    else
                    {
                        // A search error with no current search is only logged. It is not raised
                        // through Error either.
                        logger.WarnFormat("OnError - Received {0} response when there is no current search", command);
                    }
                    break;

                default:
                    // Every non-search error, including LoginExpired, also reaches the Error
                    // handler. EnableConnection and every request method insist that this handler
                    // is attached.
                    RaiErrorEventArgs eventArgs = new RaiErrorEventArgs(LogicalRecorderId, errorCode, command);
                    Error.SafeInvoke(this, eventArgs);
                    break;
            }
        }

        /// <summary>
        /// Used to call the SearchFailed event when a search fails
        /// </summary>
        /// <param name="error">The reason the search failed</param>
        /// <param name="errorMessage">A message giving further info about the error</param>
        private void OnSearchFailed(RaiSearchErrorReason error, string errorMessage)
        {
            // currentSearch is used without a null check. Every caller reaches this only while a
            // search is in progress.
            currentSearch.Status = RaiSearchQueryStatus.Failed;
            // this will fire the SearchFailed event
            RaiSearchFailedEventArgs args = new RaiSearchFailedEventArgs(LogicalRecorderId, currentSearch, error, errorMessage);
            SearchFailed.SafeInvoke(this, args);

            // if the user wants to retry the search, set the search query to initialization state and start search again
            if (args.RetrySearch)
            {
                logger.Warn("OnSearchFailed - Retrying Search");
                // Reset is needed because ExecuteSearch rejects any query not in Initialisation.
                // ExecuteSearch also re-checks the connection and handlers and may throw from
                // here.
                currentSearch.Reset();
                //add the query to the queue to retry from the start
                ExecuteSearch(currentSearch);
            }
        }

        /// <summary>
        /// Called on receipt of EventSuppressionStart event from recorder
        /// </summary>
        /// <param name="raiResponse">Suppress Start error message</param>
        private void OnSuppressionStartResponse(RBSI.SID_MESSAGE raiResponse)
        {
            uint data = BitConverter.ToUInt32(raiResponse.Data, 0);

            RaiSuppressionResult result;
            // Suppression start replies carry 0 for failed, 1 for started and 2 for the maximum
            // reached; anything else is reported as Unknown.
            switch (data)
            {
                case 0:
                    result = RaiSuppressionResult.Failed;
                    break;

                case 1:
                    result = RaiSuppressionResult.Started;
                    break;

                case 2:
                    result = RaiSuppressionResult.MaxSuppressionCountReached;
                    break;

                default:
                    result = RaiSuppressionResult.Unknown;
                    break;
            }

            RaiSuppressionResponseEventArgs error = new RaiSuppressionResponseEventArgs(LogicalRecorderId, result);
            SuppressionStartResponse.SafeInvoke(this, error);
        }

        /// <summary>
        /// Called on receipt of EventSuppressionStop event from recorder
        /// </summary>
        /// <param name="raiResponse">Suppress Stop response</param>
        private void OnSuppressionStopResponse(RBSI.SID_MESSAGE raiResponse)
        {
            uint data = BitConverter.ToUInt32(raiResponse.Data, 0);
            RaiSuppressionResult result;
            // Suppression stop replies carry 0 for failed and 1 for stopped; anything else is
            // reported as Unknown.
            switch (data)
            {
                case 0:
                    result = RaiSuppressionResult.Failed;
                    break;

                case 1:
                    result = RaiSuppressionResult.Stopped;
                    break;

                default:
                    result = RaiSuppressionResult.Unknown;
                    break;
            }

            RaiSuppressionResponseEventArgs response = new RaiSuppressionResponseEventArgs(LogicalRecorderId, result);
            SuppressionStopResponse.SafeInvoke(this, response);
        }

        /// <summary>
        /// Called on receipt of EventSetAlarm event from recorder
        /// </summary>
        /// <param name="raiResponse">Set Alarm response</param>
        private void OnSetAlarmResponse(RBSI.SID_MESSAGE raiResponse )
        {
            RaiSetAlarmEventArgs response = new RaiSetAlarmEventArgs(LogicalRecorderId);
            SetAlarmResponse.SafeInvoke(this, response);
        }

        /// <summary>
        /// Called on receipt of EventAddEventLog event from recorder
        /// </summary>
        /// <param name="raiResponse">AddEventLog response</param>
        private void OnAddEventLogResponse(RBSI.SID_MESSAGE raiResponse)
        {
            RaiAddEventLogEventArgs response = new RaiAddEventLogEventArgs(LogicalRecorderId);
            AddEventLogResponse.SafeInvoke(this, response);
        }

        /// <summary>
        /// Called on receipt of EventSeearAlarm event from recorder
        /// </summary>
        /// <param name="raiResponse">ClearAlarm response</param>
        private void OnClearAlarmResponse(RBSI.SID_MESSAGE raiResponse)
        {
            RaiClearAlarmEventArgs response = new RaiClearAlarmEventArgs(LogicalRecorderId);
            ClearAlarmResponse.SafeInvoke(this, response);
        }

        /// <summary>
        /// Called on receipt of EventSetChannelNames event from recorder
        /// </summary>
        /// <param name="raiResponse">SetChannelNames response</param>
        private void OnSetChannelNamesResponse(RBSI.SID_MESSAGE raiResponse)
        {
            RBSI.SIE_SET_CHANNEL_NAME_RESULT result = (RBSI.SIE_SET_CHANNEL_NAME_RESULT)BitConverter.ToUInt32(raiResponse.Data, 0);
            RaiSetChannelNamesResult processedResult;
            switch (result)
            {
                case RBSI.SIE_SET_CHANNEL_NAME_RESULT.RB_CNR_OK:
                    processedResult = RaiSetChannelNamesResult.NoError;
                    break;
                case RBSI.SIE_SET_CHANNEL_NAME_RESULT.RB_CNR_NO_PERMISSION:
                    processedResult = RaiSetChannelNamesResult.NoPermission;
                    break;
                case RBSI.SIE_SET_CHANNEL_NAME_RESULT.RB_CNR_INVALID_DEVICE_ID:
                    processedResult = RaiSetChannelNamesResult.InvalidDeviceID;
                    break;
                case RBSI.SIE_SET_CHANNEL_NAME_RESULT.RB_CNR_GROUP_LINK_BROKEN:
                    processedResult = RaiSetChannelNamesResult.ChannelLinkBroken;
                    break;
                default:
                    processedResult = RaiSetChannelNamesResult.Error;
                    break;
            }
            
            RaiSetChannelNamesResponseArgs response = new RaiSetChannelNamesResponseArgs(LogicalRecorderId, processedResult);
            SetChannelNamesResponse.SafeInvoke(this, response);
            
        }

        /// <summary>
        /// Called on receipt of EventSetRecordableItems event from recorder
        /// </summary>
        /// <param name="raiResponse">SetRecordableItems response</param>
        private void OnSetRecordableItemsResponse(RBSI.SID_MESSAGE raiResponse)
        {
            RaiRecordableItemStatus result = (RaiRecordableItemStatus)BitConverter.ToUInt32(raiResponse.Data, 0);
            // The ID of the failed device follows the 4-byte status word at offset 4.
            uint failedDevice = BitConverter.ToUInt32(raiResponse.Data, RecorderInteropHelper.SizeOf<uint>());
            RaiSetRecordableItemsResponseArgs args = new RaiSetRecordableItemsResponseArgs(LogicalRecorderId, result, failedDevice);
            SetRecordableItemsResponse.SafeInvoke(this, args);
        }

        /// <summary>
        /// Called on receipt of an EventSetGroups event from recorder
        /// </summary>
        /// <param name="raiResponse">SetGroups response</param>
        private void OnSetGroupsResponse(RBSI.SID_MESSAGE raiResponse)
        {
            RaiSetGroupsResult result = (RaiSetGroupsResult)BitConverter.ToUInt32(raiResponse.Data, 0);
            RaiSetGroupsResponseArgs args = new RaiSetGroupsResponseArgs(LogicalRecorderId, result);
            SetGroupsResponse.SafeInvoke(this, args);
        }

        /// <summary>
        /// Called on receipt of EventSetGroupMembers event from recorder
        /// </summary>
        /// <param name="raiResponse">SetGroupMembers response</param>
        private void OnSetGroupMembersResponse(RBSI.SID_MESSAGE raiResponse)
        {
            RaiSetGroupsResult result = (RaiSetGroupsResult)BitConverter.ToUInt32(raiResponse.Data, 0);
            RaiSetGroupsResponseArgs args = new RaiSetGroupsResponseArgs(LogicalRecorderId, result);
            SetGroupMembersResponse.SafeInvoke(this, args);
        }

        /// <summary>
        /// Called on receipt of EventAddGroupMembersFromChannelNames event from recorder
        /// </summary>
        /// <param name="raiResponse">AddGroupMembersFromChannelNames response</param>
        private void OnAddGroupMembersFromChannelNamesResponse(RBSI.SID_MESSAGE raiResponse)
        {
            RaiSetGroupsResult result = (RaiSetGroupsResult)BitConverter.ToUInt32(raiResponse.Data, 0);
            RaiSetGroupsResponseArgs args = new RaiSetGroupsResponseArgs(LogicalRecorderId, result);
            // Invoked directly, not through SafeInvoke. The request method requires a subscriber,
            // so one is expected to be attached when the reply arrives.
            AddGroupMembersFromChannelNamesResponse(this, args);
        }

        /// <summary>
        /// Called on receipt of EventGetLiveAcquireItems event from recorder
        /// </summary>
        /// <param name="raiResponse">GetLiveAcquireItems response</param>
        private void OnGetLiveAcquireItemsResponse(RBSI.SID_MESSAGE raiResponse)
        {
            //GetLiveAcquireItems response contains SID_ITEM_TEXT structures
            uint numberOfStructuresInMessage = BitConverter.ToUInt32(raiResponse.Data, 0);
            // The first word is the count in this message and the second the total, but the list
            // is parsed using the total.
            uint totalStructures = BitConverter.ToUInt32(raiResponse.Data, 4);
            IEnumerable<RBSI.SID_ITEMTEXT> inputStructures = RaiHelper.ProcessResponseList<RBSI.SID_ITEMTEXT>(raiResponse.Data, totalStructures);
            IEnumerable<RaiItemText> outputStructures = inputStructures.Select(itemText => new RaiItemText(itemText.DeviceID, itemText.ItemText));
            //create and populate the Event args, then pass them to teh event handler
            RaiGetLiveAcquireItemsResponseArgs args = new RaiGetLiveAcquireItemsResponseArgs(LogicalRecorderId, (int)numberOfStructuresInMessage, (int)totalStructures, outputStructures);
            GetLiveAcquireItemsResponse.SafeInvoke(this, args);
        }

        /// <summary>
        /// Called on receipt of EventGetRecordOnDemandDevices event from recorder
        /// </summary>
        /// <param name="raiResponse">GetRecordOnDemandDevices response</param>
        private void OnGetRecordOnDemandDevicesResponse(RBSI.SID_MESSAGE raiResponse)
        {
            //GetRecordOnDemandDevices response contains SID_RECORD_ON_DEMAND_ITEM structures
            uint numberOfStructuresInMessage = BitConverter.ToUInt32(raiResponse.Data, 0);
            uint totalStructures = BitConverter.ToUInt32(raiResponse.Data, 4);
            IEnumerable<RBSI.SID_RECORD_ON_DEMAND_ITEM> inputStructures = RaiHelper.ProcessResponseList<RBSI.SID_RECORD_ON_DEMAND_ITEM>(raiResponse.Data, totalStructures);
            // ProtocolProcessorID is fixed to Unknown because these structures carry no
            // protocol processor ID.
            IEnumerable<RaiRecordOnDemandItem> outputStructures = inputStructures.Select(item => new RaiRecordOnDemandItem(new RaiRecordableItem((uint)item.RecItem.DeviceID, (RecordableItemState)item.RecItem.ItemState, item.RecItem.ItemText, item.RecItem.CanBeConfigured, ProtocolProcessorID.Unknown, LogicalRecorderId), (RaiRecordOnDemandState)item.RoDState, (RaiRecordOnDemandState)item.RoDCurrentState, item.ChannelName));
            //create and populate the Event args, then pass them to teh event handler
            RaiGetRecordOnDemandDevicesResponseArgs args = new RaiGetRecordOnDemandDevicesResponseArgs(LogicalRecorderId, (int)numberOfStructuresInMessage, (int)totalStructures, outputStructures);
            GetRecordOnDemandDevicesResponse.SafeInvoke(this, args);
        }

        /// <summary>
        /// Called on receipt of EventGetRecordOnDemandState event from recorder
        /// </summary>
        /// <param name="raiResponse">GetRecordOnDemandState response</param>
        private void OnGetRecordOnDemandStateResponse(RBSI.SID_MESSAGE raiResponse)
        {
            uint resultCode = BitConverter.ToUInt32(raiResponse.Data, 0);
            // The item structure follows the 4-byte result code.
            RBSI.SID_RECORD_ON_DEMAND_ITEM inputStructure = raiResponse.Data.ByteArrayToStruct<RBSI.SID_RECORD_ON_DEMAND_ITEM>(4);
            RaiRecordOnDemandItem outputStructure = new RaiRecordOnDemandItem(new RaiRecordableItem((uint)inputStructure.RecItem.DeviceID, (RecordableItemState)inputStructure.RecItem.ItemState, inputStructure.RecItem.ItemText, inputStructure.RecItem.CanBeConfigured, ProtocolProcessorID.Unknown, LogicalRecorderId), (RaiRecordOnDemandState)inputStructure.RoDState, (RaiRecordOnDemandState)inputStructure.RoDCurrentState, inputStructure.ChannelName);
            RaiGetRecordOnDemandStateResponseArgs args = new RaiGetRecordOnDemandStateResponseArgs(LogicalRecorderId, (RaiRecordOnDemandResult)resultCode, outputStructure);
            GetRecordOnDemandStateResponse.SafeInvoke(this, args);
        }

        /// <summary>
        /// Called on receipt of EventSetRecordOnDemandState event from recorder
        /// </summary>
        /// <param name="raiResponse">SetRecordOnDemandState response</param>
        private void OnSetRecordOnDemandStateResponse(RBSI.SID_MESSAGE raiResponse)
        {
            uint resultCode = BitConverter.ToUInt32(raiResponse.Data, 0);
            RaiSetRecordOnDemandStateResponseArgs args = new RaiSetRecordOnDemandStateResponseArgs(LogicalRecorderId, (RaiRecordOnDemandResult)resultCode);
            SetRecordOnDemandStateResponse.SafeInvoke(this, args);
        }

        /// <summary>
        /// Called on receipt of EventSetCallSafeLockCalls event from recorder
        /// </summary>
        /// <param name="raiResponse">LockCallsWithCallsafe response</param>
        private void OnCallSafeLockCallsResponse(RBSI.SID_MESSAGE raiResponse)
        {
            uint resultCode = BitConverter.ToUInt32(raiResponse.Data, 0);
            RaiCallSafeLockResponseArgs args = new RaiCallSafeLockResponseArgs(LogicalRecorderId, (RaiNASConfigResult)resultCode);
            CallSafeLockCallsResponse.SafeInvoke(this, args);
        }

        private void OnGetDatabaseDetailsResponse(RBSI.SID_MESSAGE raiResponse)
        {
            RBSI.SID_DATABASE_DETAILS dbDetails = raiResponse.Data.ByteArrayToStruct<RBSI.SID_DATABASE_DETAILS>();
            RaiGetDatabaseDetailsResponseArgs args = new RaiGetDatabaseDetailsResponseArgs(this.LogicalRecorderId, dbDetails.DBVersion, dbDetails.DBSize, dbDetails.DBNoOfRecords);
            GetDatabaseDetailsResponse.SafeInvoke(this, args);
        }

        /// <summary>
        /// Handles EventReplayCallData2 events
        /// </summary>
        /// <param name="raiResponse"></param>
        private void OnGetCallResponse(RBSI.SID_MESSAGE raiResponse)
        {
            //we extract the first part of teh message as a SID_REPLAYCALLDATA2 structure 
            //and create a RaiCallDownloadUpdate object using this structure and the rest of the message as raw data
            RBSI.SID_REPLAYCALLDATA2 callDataHeader = raiResponse.Data.ByteArrayToStruct<RBSI.SID_REPLAYCALLDATA2>();
            // The payload is split into the SID_REPLAYCALLDATA2 header and the audio that follows
            // it. The audio is taken from the byte offset equal to the header size.
            RaiCallDownloadUpdate callDataUpdate = new RaiCallDownloadUpdate(callDataHeader, raiResponse.Data, RecorderInteropHelper.SizeOf<RBSI.SID_REPLAYCALLDATA2>());
            // Call data is queued rather than handled here, so WAV export work never blocks the
            // response thread.
            callDownloadUpdateQueue.Add(callDataUpdate);
        }

        /// <summary>
        /// Called on receipt of a KeepAlive response from the recorder
        /// </summary>
        /// <param name="response">KeepAlive response message</param>
        private void OnKeepAlive(RBSI.SID_MESSAGE response)
        {
            logger.Info("OnKeepAlive");
        }

        /// <summary>
        /// Handles the EventLoggedOut event
        /// </summary>
        /// <param name="response">The EventLoggedOut message from recorder</param>
        private void OnLoggedOut(RBSI.SID_MESSAGE loggedOutEvent)
        {
            logger.Info("OnLoggedOut");
            // A recorder-initiated logout is handled the same way: the state returns to Connected
            // and the comms thread logs in again.
            connectionState = ConnectionState.Connected;
        }


        /// <summary>
        /// Called on receipt of EventSuppressionStopped event from recorder
        /// </summary>
        /// <param name="raiResponse">Suppress stopped error message</param>
        private void OnCallSuppressionStop(RBSI.SID_MESSAGE raiEvent)
        {
            RBSI.SID_CALLEVENT2 callEvent = raiEvent.Data.ByteArrayToStruct<RBSI.SID_CALLEVENT2>();

            RaiCallSuppressionEventArgs eventArgs = new RaiCallSuppressionEventArgs(LogicalRecorderId, callEvent.DeviceID, callEvent.CallID , callEvent.ItemText);
            // Recorder events go to the handlers held by subscribedEvents, not to events declared
            // on this class.
            subscribedEvents.callSuppressionStopped.SafeInvoke(this, eventArgs);
        }

        /// <summary>
        /// Called on receipt of EventSuppressionStarted event from recorder
        /// </summary>
        /// <param name="raiResponse">Suppress started error message</param>
        private void OnCallSuppressionStart(RBSI.SID_MESSAGE raiEvent)
        {
            RBSI.SID_CALLEVENT2 callEvent = raiEvent.Data.ByteArrayToStruct<RBSI.SID_CALLEVENT2>();

            RaiCallSuppressionEventArgs eventArgs = new RaiCallSuppressionEventArgs(LogicalRecorderId, callEvent.DeviceID, callEvent.CallID , callEvent.ItemText);
            subscribedEvents.callSuppressionStarted.SafeInvoke(this, eventArgs);
        }

        /// <summary>
        /// Called on receipt of EventCallStopRecording event from recorder
        /// </summary>
        /// <param name="callStartRecordingInfo">EventCallStopRecording message</param>
        private void OnCallStopRecording(RBSI.SID_MESSAGE callStopRecordingEvent)
        {
            RBSI.SID_CALLEVENT2 callEvent = callStopRecordingEvent.Data.ByteArrayToStruct<RBSI.SID_CALLEVENT2>();
            RaiCallStopRecordingEventArgs eventArgs = new RaiCallStopRecordingEventArgs(LogicalRecorderId, callEvent.StartTime.ExtDandTToDateTime(), callEvent.Time.ExtDandTToDateTime(), 
                                                                                        callEvent.CallID, callEvent.DeviceID , callEvent.ItemText);
            
            subscribedEvents.callStopRecording.SafeInvoke(this, eventArgs);
        }

        /// <summary>
        /// Called on receipt of EventCallStartRecording event from recorder
        /// </summary>
        /// <param name="callStartRecordingInfo">EventCallStartRecording message</param>
        private void OnCallStartRecording(RBSI.SID_MESSAGE callStartRecordingEvent)
        {
            RBSI.SID_CALLEVENT2 callEvent = callStartRecordingEvent.Data.ByteArrayToStruct<RBSI.SID_CALLEVENT2>();
            
            RaiCallStartRecordingEventArgs eventArgs = new RaiCallStartRecordingEventArgs(LogicalRecorderId, callEvent.Time.ExtDandTToDateTime(), callEvent.CallID, callEvent.DeviceID, callEvent.ItemText);
            subscribedEvents.callStartRecording.SafeInvoke(this, eventArgs);
        }

        /// <summary>
        /// Called on receipt of EventChannelName event from recorder
        /// </summary>
        /// <param name="callStartRecordingInfo">EventChannelName message</param>
        private void OnChannelName(RBSI.SID_MESSAGE channelNameEvent)
        {
            RBSI.SID_CHANNELNAME channelName = channelNameEvent.Data.ByteArrayToStruct<RBSI.SID_CHANNELNAME>();
            RaiChannelNameChangeEventArgs eventArgs = new RaiChannelNameChangeEventArgs(LogicalRecorderId, channelName.DeviceID, channelName.ChannelName);

            subscribedEvents.channelNameChange.SafeInvoke(this, eventArgs);
        }

        /// <summary>
        /// Called on receipt of GetRecorderId response from recorder
        /// </summary>
        /// <param name="recorderIdResponse">The Response to a recorder Id request</param>
        private void OnGetRecorderIdResponse(RBSI.SID_MESSAGE recorderIdResponse)
        {
            int recorderId = BitConverter.ToInt32(recorderIdResponse.Data, 0);
            RaiGetRecorderIdResponseArgs eventArgs = new RaiGetRecorderIdResponseArgs(LogicalRecorderId, recorderId);

            GetRecorderIdResponse.SafeInvoke(this, eventArgs);
        }

        /// <summary>
        /// Called on receipt of an SubscribeEvens response from the recorder
        /// </summary>
        /// <param name="raiResponse">SubscribeEvents response message</param>
        private void OnSubscribeEventsResponse(RBSI.SID_MESSAGE raiResponse)
        {
            RBSI.SID_SUBSCRIBE_EVENTS eventMsg = raiResponse.Data.ByteArrayToStruct<RBSI.SID_SUBSCRIBE_EVENTS>();
            RaiEventMask mask = RaiEventMask.Create(eventMsg.SpecificEventMask1);

            RaiSubscribeEventsResponseArgs eventArgs = new RaiSubscribeEventsResponseArgs(LogicalRecorderId, mask);
            SubscribeEventsResponse.SafeInvoke(this, eventArgs);
        }

        /// <summary>
        /// Called when the subscribed events mask changes, resubscribes with the recorder
        /// </summary>
        /// <param name="sender">The event mask that changed</param>
        /// <param name="e">Empty event arguments</param>
        private void OnEventMaskChanged(object sender, EventArgs e)
        {
            // Any change to the event mask sends a new subscription at once. If not logged in, it
            // waits in requestQueue.
            SubscribeEvents();                
        }

        /// <summary>
        /// Continously checks for messages on responseQueue and executes a seperate handler for each message
        /// </summary>
        private void ResponseProcessingThreadFunc()
        {
            while (running)
            {
                RBSI.SID_MESSAGE raiMessage;
                // TryTake does not block. With the 100 ms sleep below, the running flag is checked
                // at least that often, which lets Dispose's Join finish.
                if (responseQueue.TryTake(out raiMessage))
                {
                    try
                    {
                        // The Response bit is tested before the Event bit, so a message carrying
                        // both goes to ProcessResponse. A message with neither bit set is dropped
                        // without logging.
                        if ((raiMessage.MessageID & (uint)RaiMessageType.Response) == (uint)RaiMessageType.Response)
                        {
                            ProcessResponse(raiMessage);
                        }
                        else if ((raiMessage.MessageID & (uint)RaiMessageType.Event) == (uint)RaiMessageType.Event)
                        {
                            ProcessEvent(raiMessage);
                        }

                    }
                    catch (Exception e)
                    {
                        // A handler exception is caught here so one bad message or a throwing
                        // subscriber cannot stop processing of the messages behind it.
                        logger.Error("Exception while processing a message :", e);
                    }
                }
                else
                {
                    // Nothing to process, so the thread sleeps 100 ms before checking the queue
                    // and running flag again.
                    Thread.Sleep(RaiConnection.NoWorkSleepDuration);
                }
            }
        }

        /// <summary>
        /// Indicates if search should be cancelled
        /// </summary>
        /// <returns>True if the search has been set to cancel</returns>
        private bool OnRaiSearchUpdateEvent()
        {
            // call search update event - searches can cancel via this call
            RaiSearchStatusUpdateEventArgs args = new RaiSearchStatusUpdateEventArgs(LogicalRecorderId, currentSearch, DateTime.Now - currentSearch.SearchStartTime);

            SearchStatusUpdate.SafeInvoke(this, args);
            return args.CancelSearch;
        }

        /// <summary>
        /// Sends search messages out to recorder and processes responses on seperate thread
        /// </summary>
        private void SearchThreadFunc()
        {
            while (running)
            {
                try
                {
                    if (connectionState == ConnectionState.Processing)
                    {
                        if (currentSearch == null)
                        {
                            // TryTake writes straight into currentSearch. When the queue is empty
                            // it leaves the field null, so the block below is skipped.
                            if (searchQueue.TryTake(out currentSearch))
                            {
                                logger.Info("Search taken off queue, setting up");
                                currentSearch.Status = RaiSearchQueryStatus.SettingUp;

                                // set the search start time here so the total time in the queue plus search time is accounted for
                                currentSearch.SearchStartTime = DateTime.Now;
                                // Cancelling at this point sends nothing to the recorder. The
                                // exception routes through OnSearchFailed, so SearchFailed reports
                                // the cancellation with reason SearchCancelled.
                                if (OnRaiSearchUpdateEvent())
                                {
                                    currentSearch.Status = RaiSearchQueryStatus.Cancelled;
                                    throw new RaiSearchException(RaiSearchErrorReason.SearchCancelled, "Search was cancelled by user application");
                                }
                            }
                            else
                            {
                                Thread.Sleep(RaiConnection.NoWorkSleepDuration);
                            }
                        }

                        if (currentSearch != null)
                        {
                            // A new search must send Search, then one SearchCriteria per
                            // criterion, then SearchResultsDefinition. Each step waits for its
                            // reply before the next is sent.
                            if (currentSearch.Status == RaiSearchQueryStatus.SettingUp)
                            {
                                //first message any search must send to recorder is the SID_SIE_Search request
                                Search();
                                //then send and SID_SIE_SearchCriteria request for each RaiSearchCriteria 
                                SearchCritera();
                                //finally send a SID_SIE_SearchResultsDefinition request
                                SearchResultsDefintion();
                            }
                            else if (currentSearch.Status == RaiSearchQueryStatus.Continuing)
                            {
                                //first message any search must send to recorder is the SID_SIE_ContinueSearch request
                                ContinueSearch();
                            }
                            else
                            {
                                throw new RaiSearchException(RaiSearchErrorReason.InternalError, string.Format("Search initial status was not setting up or continuing, state: {0}", currentSearch.Status));
                            }
                            // Executing is what keeps the polling loop below running.
                            // CheckSearchStatus is expected to move it to ReadingResults or throw.
                            currentSearch.Status = RaiSearchQueryStatus.Executing;

                            // give the client a chance to cancel before polling the recorder for the search status
                            if (OnRaiSearchUpdateEvent())
                            {
                                //attempt to stop the search with the recorder
                                StopSearch();
                                currentSearch.Status = RaiSearchQueryStatus.Cancelled;
                                throw new RaiSearchException(RaiSearchErrorReason.SearchCancelled, "Search was cancelled by user application");
                            }

                            //then we send a SID_GET_SEARCH_STATUS request to poll the recorder to find the search condition it is currently in
                            while (currentSearch.Status == RaiSearchQueryStatus.Executing && running)
                            {

                                //send SID_GET_SEARCH_STATUS request and examine the response to query status of Search execution on recorder
                                GetSearchStatus();


                                //the response contains an event ID which tells use what the recorder is doing, or any condition such as Error of EndOfResults
                                //We also calculated number of completed seaches, skipped serches, and matches found, using this we know when search is complete and neede to move
                                //to reading results
                                //this method can throw RaiSearchException, if it does we exit before setting Status to ReadingResults
                                currentSearch.CheckSearchStatus();


                                // call search update event again just to check for cancellation now the status has updated (return false to continue search) 
                                if (OnRaiSearchUpdateEvent())
                                {
                                    //attempt to stop the search with the recorder
                                    StopSearch();
                                    // Setting Cancelled ends the polling loop. Here, unlike the
                                    // earlier cancel points, no exception is thrown, so the final
                                    // status step below still runs.
                                    currentSearch.Status = RaiSearchQueryStatus.Cancelled;
                                }

                                if (currentSearch.Status != RaiSearchQueryStatus.ReadingResults)
                                {
                                    // Polling is paced at one status request per second until
                                    // results are ready.
                                    Thread.Sleep(SearchStatusQueryTime);
                                }
                            }

                            // After a cancel, one more status query is made so the client's last
                            // two updates show the recorder's final counts.
                            if (currentSearch.Status == RaiSearchQueryStatus.Cancelled && running)
                            {
                                OnRaiSearchUpdateEvent();
                                GetSearchStatus();
                                currentSearch.CheckSearchStatus();
                                OnRaiSearchUpdateEvent();
                            }

                            //One or more matches have been found await now we call GetSearchResults up to 100 times until we have obtained all matching records
                            if (currentSearch.Status == RaiSearchQueryStatus.ReadingResults && running)
                            {
                                //This class wraps a dataset, stores ResultFields Enum in teh corect order gleened from our requests to recorder
                                //so can correctly interpret results after we have stopped using the RaiSearchQuery object passed to us to store results
                                currentSearchResult = new RaiSearchResult(currentSearch.MatchesFound);
                                // Only one GetSearchResults request is sent. The recorder replies
                                // with several result messages, and each is appended by
                                // OnGetSearchResultsResponse until all have arrived.
                                GetSearchResults();
                            }

                            //Search is complete, we need to delay releaseing the Search object back to the client incase the client wants to rerun the same search
                            //and no amountr of resetting can fix the prerequisite sequence for re-searching data
                            if (currentSearch.Status == RaiSearchQueryStatus.Complete)
                            {
                                logger.Info("Search Complete");
                                // The event args hold the current query and result objects, not
                                // copies, for the client to keep.
                                RaiSearchResultsEventArgs eventArgs = new RaiSearchResultsEventArgs(LogicalRecorderId, currentSearch, currentSearchResult);

                                //The eventArgs this object shot back to us from SearchResults Event is going to contain the RaiSearchResult object
                                //As we are clear, we can relase it back to teh client
                                SearchResults.SafeInvoke(this, eventArgs);
                                // If the client does not continue, a last status update is raised
                                // before currentSearch is cleared, so the next queued search can
                                // start on the next pass.
                                if (eventArgs.ContinueSearch == false)
                                {
                                    OnRaiSearchUpdateEvent();
                                    currentSearch = null;
                                }
                                else
                                {
                                    logger.Info("Search continuing");
                                    // search is to continue
                                    currentSearch.Status = RaiSearchQueryStatus.Continuing;
                                    if (OnRaiSearchUpdateEvent())
                                    {
                                        currentSearch.Status = RaiSearchQueryStatus.Cancelled;
                                        throw new RaiSearchException(RaiSearchErrorReason.SearchCancelled, "Search was cancelled by user application");
                                    }
                                }

                                // The result holder is dropped on both paths. A continued search
                                // gets a new one when it next reaches ReadingResults.
                                currentSearchResult = null;                               
                            }
                        }
                    }
                    else
                    {
                        Thread.Sleep(RaiConnection.NoWorkSleepDuration);
                    }
                }
                catch (RaiSearchException e)
                {
                    logger.ErrorFormat("RaiSearchException - Reason: {0}, Message: {1}", e.Reason, e.Message);
                    // OnSearchFailed may put the same query back on searchQueue if the client asks
                    // for a retry. currentSearch is cleared after that, so the retry starts again
                    // from the queue.
                    OnSearchFailed(e.Reason, e.Message);
                    currentSearch = null;
                    currentSearchResult = null;
                }
                catch (Exception e)
                {
                    // Unexpected exceptions drop the current search without raising SearchFailed.
                    logger.Error("Unexpected exception on RaiSearchThread", e);
                    currentSearch = null;
                    currentSearchResult = null;
                }
            }
        }

        private void CallDownloadFunc()
        {
            while (running)
            {
                try
                {
                    // Downloads only advance while logged in. In-flight download state is kept
                    // across a reconnect.
                    if (connectionState == ConnectionState.Processing)
                    {
                        //if no call come being downloaded, we want to send the next request
                        if (currentCallDownload == null)
                        {
                            SendNextCallDownloadRequest();
                        }
                        
                        //if a call is being downloaded we want to monitor the response queue
                        else if(currentCallDownload != null)
                        {
                            ProcessCallDownloadResponse();
                        }
                    }
                    else
                    {
                        //thread is no processing commands sleep between signals
                        Thread.Sleep(NoWorkSleepDuration);
                    }
                }
                catch (Exception e)
                {
                    // Any exception abandons the current download and reports it as an error with
                    // call ID 0, because the failing call is not tracked here.
                    currentCallDownload = null;
                    callDownloadStarted = false;
                    // An exact type check: only DllNotFoundException itself gets the hint about
                    // the extracted native DLLs.
                    if (e.GetType() == typeof(System.DllNotFoundException))
                    {
                        logger.Error("DLLNotFoundException on RaiCallDownload thread, ensure you have supplied AudioConverter.dll and PitchDLL.dll");
                    }
                    else
                    {
                        logger.Error("Exception on RaiCallDownloadThread", e);
                    }
                    RaiGetCallStatusArgs args = new RaiGetCallStatusArgs(LogicalRecorderId, 0, RBSI.SIE_REPLAY_STATUS.SIE_REPLAY_STATUS_ERROR);
                    args.Status = RBSI.SIE_REPLAY_STATUS.SIE_REPLAY_STATUS_ERROR;
                    CallDownloadStatus.SafeInvoke(this, args);
                }
            }
        }

        private void ProcessCallDownloadResponse()
        {
            RaiCallDownloadUpdate raiCallData = null;
            // Updates come from OnGetCallResponse on the response thread. They are taken here one
            // per pass, with a 100 ms sleep when none are waiting.
            if (callDownloadUpdateQueue.TryTake(out raiCallData))
            {
                logger.Info("Call data for download taken off queue");
                RBSI.SIE_REPLAY_STATUS downloadStatus = (RBSI.SIE_REPLAY_STATUS)raiCallData.CallDataHeader.status;
                RaiGetCallStatusArgs args = new RaiGetCallStatusArgs(LogicalRecorderId, raiCallData.CallDataHeader.callID, downloadStatus);
                
                // The container is set up before data is added, so the first IN_PROGRESS update
                // both creates it and supplies its own audio.
                SetupCallContainer(raiCallData.CallDataHeader, downloadStatus);
                ProcessCallData(raiCallData, downloadStatus, args);
                // The status event fires for every update, including intermediate ones, with
                // args.Status possibly changed to ERROR by the steps above.
                CallDownloadStatus.SafeInvoke(this, args);
            }
            else
            {
                Thread.Sleep(RaiConnection.NoWorkSleepDuration);
            }
       }

        private void ProcessCallData(RaiCallDownloadUpdate callData, RBSI.SIE_REPLAY_STATUS downloadStatus, RaiGetCallStatusArgs args)
        {
            if (callDownloadStarted)
            {
                //add data to call container
                int containerResult = callContainer.AddData(callData.CallData);
                // Zero from AddData is treated as success; any other value abandons the download.
                if (containerResult == 0)
                {
                    //if the danload status indicates that the downlad is in progress or the preivous part of the call has been downaloaded
                    //the monitor the call download queue for further responses
                    if (downloadStatus == RBSI.SIE_REPLAY_STATUS.RB_RS_IN_PROGRESS || downloadStatus == RBSI.SIE_REPLAY_STATUS.SIE_REPLAY_STATUS_PREVIOUS)
                    {
                    }
                    else
                    {
                        //otherwise the download has ended, export the call and check status
                        ExportCall(callData.CallDataHeader, downloadStatus, args);
                        currentCallDownload = null;
                        callDownloadStarted = false;
                    }
                }
                else
                {
                    //if adding the data to the container failed, end the call
                    logger.ErrorFormat("Download for CallID: {0} failed", callData.CallDataHeader.callID);
                    currentCallDownload = null;
                    callDownloadStarted = false;
                    // The status reported for this update is overridden to ERROR so the client
                    // sees the failure even though the recorder's status differed.
                    args.Status = RBSI.SIE_REPLAY_STATUS.SIE_REPLAY_STATUS_ERROR;
                }
            }
        }

        private void ExportCall(RBSI.SID_REPLAYCALLDATA2 callDataHeader, RBSI.SIE_REPLAY_STATUS downloadStatus, RaiGetCallStatusArgs args)
        {

            //if the export status is ok, request the callContainer exports the file
            if (downloadStatus == RBSI.SIE_REPLAY_STATUS.RB_RS_REPLAY_COMPLETE)
            {
                logger.Info("Call download completed, requesting export of call");
                // An empty metadata array is passed, so no call details are written with the
                // export.
                CCallContainer.sCallDetails[] metaData = new CCallContainer.sCallDetails[0];
                callContainer.StartExport(currentCallDownload.WAVFileName, false, currentCallDownload.HighQuality, ref metaData);

                //monitor export to WAV file until it completes
                uint exporStatus = CCallContainer.EXPORT_IN_PROGRESS;
                // The export is polled every 100 ms until it leaves EXPORTING, or until shutdown.
                // Shutdown stops the wait but leaves the outcome unreported.
                while (exporStatus == CCallContainer.EXPORT_IN_PROGRESS && running)
                {
                    Thread.Sleep(100);
                    exporStatus = callContainer.GetExportStatus();
                }

                //if export errors indicate that the file download couldn't be completed and we need to report the failure
                if (exporStatus == CCallContainer.EXPORT_ERROR)
                {
                    logger.ErrorFormat("Failed to download CallID: {0}, saving to WAV file failed", callDataHeader.callID);
                    // An export failure changes the status reported for this update, even though
                    // the recorder's own status was OK.
                    args.Status = RBSI.SIE_REPLAY_STATUS.SIE_REPLAY_STATUS_ERROR;
                }
                else if (exporStatus == CCallContainer.EXPORT_COMPLETE)
                {
                    logger.InfoFormat("Call download complete - CallID: {0}", callDataHeader.callID);
                }
            }
            else
            {
                // A non-OK final status is only logged here. The client sees the recorder's status
                // in the event args unchanged.
                logger.ErrorFormat("Call download failed - status: {0}, CallID: {1}", downloadStatus, callDataHeader.callID);
            }
        }

        private void SetupCallContainer(RBSI.SID_REPLAYCALLDATA2 callDataHeader, RBSI.SIE_REPLAY_STATUS downloadStatus)
        {
            if (!callDownloadStarted)
            {
                // A download must open with IN_PROGRESS. Any other first status abandons the
                // request without creating a container, and that update's data is ignored.
                if (downloadStatus == RBSI.SIE_REPLAY_STATUS.RB_RS_IN_PROGRESS)
                {
                    // The container is tied to this call's ID and stream version from the first
                    // header, and to this recorder's address.
                    callContainer = new CCallContainer(callDataHeader.dataStreamVersion,
                                                                    false,
                                                                    false,
                                                                    false,
                                                                    false,
                                                                    1.0,
                                                                    1.0,
                                                                    true,
                                                                    false,
                                                                    false,
                                                                    3600,
                                                                    100,
                                                                    1.0,
                                                                    false,
                                                                    false,
                                                                    false,
                                                                    null,
                                                                    0,
                                                                    "WAV",
                                                                    RecorderIPAddress.ToString(),
                                                                    callDataHeader.callID,
                                                                    System.Globalization.CultureInfo.GetCultureInfo("en-GB"),
                                                                    new ResourceManager("BrariTo.RAI.Resources.strings", Assembly.GetExecutingAssembly()));
                    callDownloadStarted = true;
                }
                else
                {
                    logger.ErrorFormat("Failed to start call download - status: {0}, CallID: {1}", downloadStatus, callDataHeader.callID);
                    currentCallDownload = null;
                }
            }
        }

        private void SendNextCallDownloadRequest()
        {
            if (callDownloadQueue.TryTake(out currentCallDownload))
            {
                logger.Info("Call download request taken off queue, starting...");
                // The request is built by the download details object and goes through the normal
                // request queue, so it waits behind requests already queued.
                RBSI.SID_MESSAGE msgToSend = currentCallDownload.CreateCallDataMessage();
                SendMessage(msgToSend);
            }
            else
            {
                //no call download requests. sleep
                Thread.Sleep(NoWorkSleepDuration);
            }
        }

        /// <summary>
        /// Sends SID_Search request to the recorder
        /// </summary>
        private void Search()
        {
            logger.Info("Search");
            RBSI.SID_MESSAGE searchRequest = currentSearch.CreateSearchMessage();

            // The state is checked per step, so a search started in Processing fails with
            // ConnectionDown if the link drops part-way.
            if (connectionState == ConnectionState.Processing)
            {
                SendMessage(searchRequest);
            }
            else
            {
                throw new RaiSearchException(RaiSearchErrorReason.ConnectionDown, "Unable to send Search request");
            }

            // All search steps share one AutoResetEvent. A reply arriving after the timeout leaves
            // it set and would release the next wait early.
            if (!searchResponseReceivedEvent.WaitOne(SearchResponseTimeout))
            {
                throw new RaiSearchException(RaiSearchErrorReason.MessageTimeout, "Did not receive response to a Search request within timeout period");
            }
        }

        /// <summary>
        /// Sends SID_StopSearch request to the recorder
        /// </summary>
        private void StopSearch()
        {
            logger.Info("Search");
            RBSI.SID_MESSAGE searchRequest = RaiHelper.CreateStopSearchMessage();

            if (connectionState == ConnectionState.Processing)
            {
                SendMessage(searchRequest);
            }
            else
            {
                throw new RaiSearchException(RaiSearchErrorReason.ConnectionDown, "Unable to send Stop Search request");
            }

            if (!searchResponseReceivedEvent.WaitOne(SearchResponseTimeout))
            {
                throw new RaiSearchException(RaiSearchErrorReason.MessageTimeout, "Did not receive response to a Stop Search request within timeout period");
            }
        }

        /// <summary>
        /// Sends SID_ContinueSearch request to the recorder
        /// </summary>
        private void ContinueSearch()
        {
            logger.Info("ContinueSearch");
            // The continue request resumes after all records already passed over. For example, 20
            // skipped plus 100 matches found resumes from offset 120, asking for at most
            // MaxResults more.
            RBSI.SID_MESSAGE continueSearchRequest = RaiHelper.CreateContinueSearchMessage((uint)currentSearch.MaxResults, currentSearch.Skipped + currentSearch.MatchesFound);

            if (connectionState == ConnectionState.Processing)
            {
                SendMessage(continueSearchRequest);
            }
            else
            {
                throw new RaiSearchException(RaiSearchErrorReason.ConnectionDown, "Unable to send Continue Search request");
            }

            if (!searchResponseReceivedEvent.WaitOne(SearchResponseTimeout))
            {
                throw new RaiSearchException(RaiSearchErrorReason.MessageTimeout, "Did not receive response to a Continue Search request within timeout period");
            }
        }

        /// <summary>
        /// Sends SID_SearchCriteria request(s) to the recorder for the current seach
        /// </summary>
        private void SearchCritera()
        {
            logger.Info("SearchCriteria");
            //loop through the search cretiria starting to tell the recorder the criteria to search for

            foreach (IRaiSearchCriteria search in currentSearch.Criteria)
            {
                //create a SID_SIE_SearchCriteria request to send to the recorder
                RBSI.SID_MESSAGE searchCriteriaRequest = RaiHelper.CreateSearchCriteriaMessage(search);

                if (connectionState == ConnectionState.Processing)
                {
                    SendMessage(searchCriteriaRequest);
                }
                else
                {
                    throw new RaiSearchException(RaiSearchErrorReason.ConnectionDown, "Unable to send Search Criteria request");
                }

                if (!searchResponseReceivedEvent.WaitOne(SearchResponseTimeout))
                {
                    throw new RaiSearchException(RaiSearchErrorReason.MessageTimeout, "Did not receive response to a Search Criteria request within timeout period");
                }
            }
        }

        /// <summary>
        /// Sends SID_SearchResultsDefinition request to the recorder for the current search
        /// </summary>
        private void SearchResultsDefintion()
        {
            logger.Info("SearchResultsDefintion");
            //create a SID_SIE_SearchResultsDefinition request to send to the recorder
            RBSI.SID_MESSAGE searchDefinitionRequest = RaiHelper.CreateSearchResultsDefinitionMessage(currentSearch.ResultFields);

            if (connectionState == ConnectionState.Processing)
            {
                SendMessage(searchDefinitionRequest);
            }
            else
            {
                throw new RaiSearchException(RaiSearchErrorReason.ConnectionDown, "Unable to send Search Results Definition request");
            }

            if (!searchResponseReceivedEvent.WaitOne(SearchResponseTimeout))
            {
                throw new RaiSearchException(RaiSearchErrorReason.MessageTimeout, "Did not receive response to a Search Results Definition request within timeout period");
            }
        }

        /// <summary>
        /// Sends a SID_GetSearchStatus request to the recorder for the current search 
        /// </summary>
        private void GetSearchStatus()
        {
            logger.Info("GetSearchStatus");
            //create a SID_SIE_GetSearchStatus request to send to the recorder
            RBSI.SID_MESSAGE getSearchStatus = currentSearch.CreateGetSearchStatusMessage();

            if (connectionState == ConnectionState.Processing)
            {
                SendMessage(getSearchStatus);
            }
            else
            {
                throw new RaiSearchException(RaiSearchErrorReason.ConnectionDown, "Unable to send Search Status request");
            }

            if (!searchResponseReceivedEvent.WaitOne(SearchResponseTimeout))
            {
                throw new RaiSearchException(RaiSearchErrorReason.MessageTimeout, "Did not receive response to a Search Status request within timeout period");
            }
        }

        /// <summary>
        /// Sends a SID_GetSearchResults request to the recorder for the current search 
        /// </summary>
        private void GetSearchResults()
        {
            logger.Info("GetSearchResults");
            // create a SID_SIE_GetSearchResults request to send to the recorder
            RBSI.SID_MESSAGE getSearchResults = RaiHelper.CreateGetSearchResultsMessage();

            if (connectionState == ConnectionState.Processing)
            {
                SendMessage(getSearchResults);
            }
            else
            {
                throw new RaiSearchException(RaiSearchErrorReason.ConnectionDown, "Unable to send Get Search Results request");
            }

            if (!searchResponseReceivedEvent.WaitOne(SearchResponseTimeout))
            {
                throw new RaiSearchException(RaiSearchErrorReason.MessageTimeout, "Did not receive response to aGet Search Results request within timeout period");
            }
        }

        /// <summary>
        /// A function wrapped by the comms thread
        /// Responsible for communication with the recorder
        /// Sends message placed on the requestQueue and receives messages placing them on the responseQueue
        /// Uses KeepAlive and Login Request to maintain connection
        /// </summary>
        private void CommsThreadFunc()
        {
            DateTime lastKeepAliveSend = DateTime.Now;
            DateTime loginRequestTime = DateTime.Now;
            while (running)
            {
                try
                {
                    switch (connectionState)
                    {

                        /*************************************************************************************************
                         * Connection State: NotConnected
                         * No Connection to the recorder
                         * The CommsThread attempts to Open a connections
                         ************************************************************************************************/

                        case ConnectionState.NotConnected:
                            // Open() always resets the socket before connecting, so a half-open
                            // socket from a previous session is never reused.
                            if (Open())
                            {
                                connectionState = ConnectionState.Connected;
                            }
                            else
                            {
                                logger.WarnFormat("Could not connect to recorder, Address: {0}", RecorderIPAddress);
                                // ConnectionFailure is raised with previouslyConnected false on
                                // every failed connect. With the 30 second wait below, a recorder
                                // that stays unreachable raises it about twice a minute.
                                OnConnectionFailure(false);
                                // WaitBeforeRetrying checks the running flag once per second, so
                                // Dispose does not have to wait the whole 30 seconds for this
                                // thread to notice shutdown.
                                WaitBeforeRetrying(NoConnectSleepDuration);
                            }
                            break;

                        /*************************************************************************************************
                         * Connection State: Connected
                         * The connection has been established
                         * The CommsThread sends a Login Request
                         ************************************************************************************************/

                        case ConnectionState.Connected:
                            // If the login write fails, the state stays Connected and the next
                            // loop pass tries again straight away.
                            if (Login())
                            {     
                                // The timestamp is taken after the write, so the 30 second login
                                // timeout counts from when the request actually left.
                                loginRequestTime = DateTime.Now;
                                connectionState = ConnectionState.LoggingIn;
                            }
                            break;

                        /*************************************************************************************************
                         * Connection State: LoggingIn
                         * The connection has been establish and a login request sent
                         * The CommsThread expects a login response
                         ************************************************************************************************/

                        case ConnectionState.LoggingIn:
                            RBSI.SID_MESSAGE loginResponse;
                            if (raiSocket.ReadMessage(out loginResponse))
                            {
                                // The login response is handled here on the comms thread, not
                                // queued for the response thread. LoginSuccess and LoginFailure
                                // handlers therefore run on the comms thread, which is why Dispose
                                // refuses to be called from that thread.
                                ProcessResponse(loginResponse);

                                // Any login outcome other than success, including a response that
                                // was really an error, ends up here. The thread waits the full
                                // retry delay before reconnecting, so a rejected login is retried
                                // at most about every 30 seconds.
                                if (connectionState != ConnectionState.Processing)
                                {
                                	logger.Warn("Failed to login.");
                                    //If recorder has rejected login keep trying with delay between attempts device
                                    WaitBeforeRetrying(RaiConnection.NoConnectSleepDuration);
                                    // The socket is reset before NotConnected so the next Open
                                    // starts from a fresh connection, not the rejected session.
                                    raiSocket.Reset();
                                    connectionState = ConnectionState.NotConnected;
                                }
                            }
                            else
                            {
                                //if we time out waiting for a login response, but no socket exception is thrown something is wrong so restart and try again
                                if (DateTime.Now - loginRequestTime > LoginResponseTimeout)
                                {
                                	logger.Warn("Timed out waiting for login response, resetting connection and trying again.");
                                    connectionState = ConnectionState.NotConnected;                                    
                                }
                                else
                                {
                                    // Short sleep between socket reads while waiting for the login
                                    // response, so this loop does not spin.
                                    Thread.Sleep(NoWorkSleepDuration);
                                }
                            }

                            break;

                        /*************************************************************************************************
                         * Connection State: Processing
                         * The connection has been established and the recorder has been logged into
                         * The CommsThread checks for outgoing commands to be sent to the Recorder and sends them
                         * The CommsThread monitors the socket for incomming messages and forwards any messages it finds onto, the ResponseProcessingThread
                         * The CommsThread also sends KeepAlives to the Recorder 
                         ************************************************************************************************/

                        case ConnectionState.Processing:
                            // True here means nothing was sent or received on
                            // this pass. It is cleared whenever a message moves, so the thread
                            // only sleeps when idle and keeps draining while traffic is flowing.
                            bool isIdle = true;

                            RBSI.SID_MESSAGE request;
                            //check the command queue for commands to send
                            if (requestQueue.TryTake(out request))
                            {
                                //if a message is taken off requestQueue skip immediate call to thread sleep as more messages may be waiting to be sent
                                isIdle = false;

                                //send the message from requestQueue to the recorder
                                if (!raiSocket.WriteMessage(request))
                                {
                                    // A failed write only switches the state to NotConnected. The
                                    // rest of this pass, the read and the keep-alive, still runs
                                    // against the failed socket, and the next pass reconnects.
                                    OnConnectionFailure(true);
                                }
                                // Any outgoing request counts as activity. A keep-alive is sent
                                // only after KeepAliveSendTimeout, one minute, passes with no
                                // write at all.
                                lastKeepAliveSend = DateTime.Now;
                            }

                            RBSI.SID_MESSAGE response;
                            if (raiSocket.ReadMessage(out response))
                            {
                                //If a message is taken off the socket skip immediate call to thread sleep as more messages may be waiting to be sent
                                isIdle = false;
                                //place received onto responseQueue to be processed
                                responseQueue.Add(response);
                            }

                            //keep alive should be sent every KeepAliveSendTimout when no request has been sent
                            if (DateTime.Now - lastKeepAliveSend > KeepAliveSendTimeout)
                            {
                                RBSI.SID_MESSAGE keepAliveMessage = RaiHelper.CreateKeepAliveMessage();
                                if (!raiSocket.WriteMessage(keepAliveMessage))
                                {
                                    // Same handling as a failed request write: fall back to
                                    // NotConnected and let the state machine reconnect and log in
                                    // again.
                                    OnConnectionFailure(true);
                                }
                                lastKeepAliveSend = DateTime.Now;
                            }


                            //If no work has been done, there is no need to grab the thread straight back
                            //So Sleep the thread until the next loop to make sure it does not hog CPU cycles when there is nothing to do
                            if (isIdle)
                            {
                                Thread.Sleep(NoWorkSleepDuration);
                            }

                            break;

                        case ConnectionState.Disconnect:
                            // Disconnect is a one-pass state. It drops the socket, discards every
                            // queued request and parks the thread in Disabled until
                            // EnableConnection is called again.
                            raiSocket.Reset();
                            connectionState = ConnectionState.Disabled;
                            // A new collection is assigned rather than the old one drained, so
                            // requests queued before the disable are never sent after a later
                            // re-enable.
                            requestQueue = new BlockingCollection<RBSI.SID_MESSAGE>();

                            break;
                        case ConnectionState.Disabled:
                            //connection is disabled, just sleep untili connection is enabled
                            Thread.Sleep(NoWorkSleepDuration);
                            break;
                    }
                }
                catch (Exception e)
                {
                    // Any exception leaves connectionState as it was and the loop carries on, so a
                    // failing step in one state is simply retried on the next pass.
                    logger.Error("Unexpected exception in CommsThread", e);
                }
            }
        }

        /// <summary>
        /// Called to verify that the response message is valid
        /// </summary>
        /// <param name="response">the response message</param>
        private RaiErrorCode VerifyResponse(RBSI.SID_MESSAGE response)
        {
            RaiErrorCode result = RaiErrorCode.NoError;
            // Only the message-type bits decide whether this is an error. Any other type is
            // returned as NoError and dispatched by its full ID.
            uint messageType = response.MessageID & (uint)RaiBitMasks.MESSAGE_TYPE;

            if (messageType == (uint)RaiMessageType.Error)
            {
                // For error messages the ID bits carry the error kind, not the original command.
                uint processedMessageId = response.MessageID & (uint)RaiBitMasks.MESSAGE_ID;
                RBSI.SIE_ERROR_CODE error;
                switch (processedMessageId)
                {
                    case (uint)RaiMessageIdError.BADDATA_ERROR:
                        result = RaiErrorCode.BadData;
                        break;

                    case (uint)RaiMessageIdError.UNKNOWN_COMMAND_ERROR:
                        result = RaiErrorCode.UnknownCommand;
                        break;

                    case (uint)RaiMessageIdError.COMMAND_UNAVAILABLE_ERROR:
                        result = RaiErrorCode.CommandUnavailable;
                        break;

                    case (uint)RaiMessageIdError.NO_PERMISSION_ERROR:
                        result = RaiErrorCode.NoPermission;
                        break;

                    //this occurs when login required but not requested
                    case (uint)RaiMessageIdError.NOT_LOGGEDIN_ERROR:
                        result = RaiErrorCode.LoginExpired;
                        break;

                    case (uint)RaiMessageIdError.INVALID_COMMAND_ERROR:

                        //Get the full error data to interpret the underlying error codes
                        error = (RBSI.SIE_ERROR_CODE)BitConverter.ToInt32(response.Data, 4);

                        //the error data from byte 4 contains the underlying program code which generated the error
                        //known error codes are mapped, otherwise we just pass on the indeterminate error
                        switch (error)
                        {
                            case RBSI.SIE_ERROR_CODE.RB_EC_UNKNOWN_ERROR:
                                result = RaiErrorCode.UnknownError;
                                break;

                            case RBSI.SIE_ERROR_CODE.RB_EC_INTERNAL_COMMUNICATIONS_ERROR:
                                result = RaiErrorCode.InternalCommunicationsError;
                                break;

                            case RBSI.SIE_ERROR_CODE.RB_EC_NO_SEARCH_DEFINED:
                                result = RaiErrorCode.NoSearchDefined;
                                break;

                            case RBSI.SIE_ERROR_CODE.RB_EC_SEARCH_STILL_RUNNING:
                                result = RaiErrorCode.SearchStillRunning;
                                break;

                            case RBSI.SIE_ERROR_CODE.RB_EC_UNEXPECTED_CRITERIA:
                                result = RaiErrorCode.UnexpectedCriteria;
                                break;

                            case RBSI.SIE_ERROR_CODE.RB_EC_UNEXPECTED_RESULTS_DEFINITION:
                                result = RaiErrorCode.UnexpectedResultsDefinition;
                                break;

                            case RBSI.SIE_ERROR_CODE.RB_EC_RECORDER_SHUTTING_DOWN:
                                result = RaiErrorCode.RecorderShuttingDown;
                                break;

                            case RBSI.SIE_ERROR_CODE.RB_EC_NOT_LOGI_RECORDER:
                                result = RaiErrorCode.NotLOGIRecorder;
                                break;

                            case RBSI.SIE_ERROR_CODE.RB_EC_NOT_LOGI_MASTER_RECORDER:
                                result = RaiErrorCode.NotLOGIMasterRecorder;
                                break;

                            // Any cause not listed is reported as UnableToCompleteOperation, so
                            // new recorder error codes still surface as a failure.
                            default:
                                result = RaiErrorCode.UnableToCompleteOperation;
                                break;
                        }
                        // An error kind not matched above leaves result as NoError. Such a message
                        // is then dispatched by ID as if it were an ordinary response.
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Processes response messages for sent commands
        /// </summary>
        /// <param name="response"></param>
        private void ProcessResponse(RBSI.SID_MESSAGE raiResponse)
        {
            RaiErrorCode errorCode = VerifyResponse(raiResponse);
            if (errorCode == RaiErrorCode.NoError)
            {
                // Dispatch compares the complete MessageID, type bits included, against the
                // response constants.
                switch (raiResponse.MessageID)
                {
                    // All four login variants share one handler because the response layout is the
                    // same. Which variant is sent depends on loginType and silentLogin.
                    case RaiResponseEvents.Login:
                    case RaiResponseEvents.LoginEx:
                    case RaiResponseEvents.LoginExtended:
                    case RaiResponseEvents.LoginExtendedSilent:
                        OnLoginResponse(raiResponse);
                        break;

                    case RaiResponseEvents.Logout:
                        OnLogoutResponse(raiResponse);
                        break;

                    case RaiResponseEvents.RecorderId:
                        OnGetRecorderIdResponse(raiResponse);
                        break;

                    case RaiResponseEvents.RecordableItems:
                        OnGetRecordableItemsResponse(raiResponse);
                        break;

                    case RaiResponseEvents.Groups:
                        OnGetGroupsResponse(raiResponse);
                        break;

                    case RaiResponseEvents.GroupMembers:
                        OnGetGroupMembersResponse(raiResponse);
                        break;

                    case RaiResponseEvents.ChannelNames:
                        OnGetChannelNamesResponse(raiResponse);
                        break;

                    case RaiResponseEvents.RecorderStatus:
                        OnGetRecorderStatusResponse(raiResponse);
                        break;

                    case RaiResponseEvents.DatabaseDescriptor:
                        OnGetDatabaseDescriptorResponse(raiResponse);
                        break;

                    case RaiResponseEvents.Annotate:
                        OnAnnotateCallResponse(raiResponse);
                        break;

                    case RaiResponseEvents.CallDetails:
                        OnGetCallDetailsResponse(raiResponse);
                        break;

                    case RaiResponseEvents.JaltaRenTagCall:
                        OnJaltaRenCallTaggedResponse(raiResponse);
                        break;

                    case RaiResponseEvents.Statistic:
                        OnGetStatisticResponse(raiResponse);
                        break;

                    case RaiResponseEvents.Recording:
                        OnGetRecordingSnapshotResponse(raiResponse);
                        break;

                    case RaiResponseEvents.SubscribeEvents:
                        OnSubscribeEventsResponse(raiResponse);
                        break;

                    case RaiResponseEvents.Keepalive:
                        OnKeepAlive(raiResponse);
                        break;

                    #region RaiSearch messages

                    case RaiResponseEvents.Search:
                        OnSearchResponse(raiResponse);
                        break;

                    case RaiResponseEvents.SearchCriteria:
                        OnSearchCriteriaResponse(raiResponse);
                        break;

                    case RaiResponseEvents.SearchResultsDefinition:
                        OnSearchResultsDefinitionResponse(raiResponse);
                        break;

                    case RaiResponseEvents.GetSearchStatus:
                        OnGetSearchStatusResponse(raiResponse);
                        break;

                    case RaiResponseEvents.GetSearchResults:
                        OnGetSearchResultsResponse(raiResponse);
                        break;

                    case RaiResponseEvents.StopSearch:
                        OnStopSearchResponse(raiResponse);
                        break;
                    
                    case RaiResponseEvents.ContinueSearch:
                        OnContinueSearchResponse(raiResponse);
                        break;
                        
                    #endregion

                    case RaiResponseEvents.SuppressionStart:
                    case RaiResponseEvents.SuppressDeviceStart:
                    case RaiResponseEvents.SuppressChannelStart:
                    case RaiResponseEvents.SuppressExtensionStart:
                        OnSuppressionStartResponse(raiResponse);
                        break;

                    case RaiResponseEvents.SuppressionStop:
                    case RaiResponseEvents.SuppressDeviceStop:
                    case RaiResponseEvents.SuppressChannelStop:
                    case RaiResponseEvents.SuppressExtensionStop:
                        OnSuppressionStopResponse(raiResponse);
                        break;

                    case RaiResponseEvents.SetAlarm:
                        OnSetAlarmResponse(raiResponse);
                        break;

                    case RaiResponseEvents.ClearAlarm:
                        OnClearAlarmResponse(raiResponse);
                        break;

                    case RaiResponseEvents.AddEventLog:
                        OnAddEventLogResponse(raiResponse);
                        break;

                    case RaiResponseEvents.SetChannelNames:
                        OnSetChannelNamesResponse(raiResponse);
                        break;

                    case RaiResponseEvents.SetRecordableItems:
                        OnSetRecordableItemsResponse(raiResponse);
                        break;

                    case RaiResponseEvents.SetGroups:
                        OnSetGroupsResponse(raiResponse);
                        break;

                    case RaiResponseEvents.SetGroupMembers:
                        OnSetGroupMembersResponse(raiResponse);
                        break;

                    case RaiResponseEvents.AddGroupMembersFromChannelNames:
                        OnAddGroupMembersFromChannelNamesResponse(raiResponse);
                        break;

                    case RaiResponseEvents.GetLiveAcquireItems:
                        OnGetLiveAcquireItemsResponse(raiResponse);
                        break;

                    case RaiResponseEvents.GetRecordOnDemandDevices:
                        OnGetRecordOnDemandDevicesResponse(raiResponse);
                        break;

                    case RaiResponseEvents.GetRecordOnDemandState:
                        OnGetRecordOnDemandStateResponse(raiResponse);
                        break;

                    case RaiResponseEvents.SetRecordOnDemandState:
                        OnSetRecordOnDemandStateResponse(raiResponse);
                        break;

                    case RaiResponseEvents.CallSafeLockCalls:
                        OnCallSafeLockCallsResponse(raiResponse);
                        break;

                    case RaiResponseEvents.GetDatabaseDetails:
                        OnGetDatabaseDetailsResponse(raiResponse);
                        break;

                    case RaiResponseEvents.GetCall:
                        OnGetCallResponse(raiResponse);
                        break;

                    // Unrecognised responses are logged and dropped; no event fires for them.
                    default:
                        logger.InfoFormat("Processing unsupported response, Message ID: {0}, Length: {1}", raiResponse.MessageID, raiResponse.Length);
                        break;

                }
            }
            else
            {                
                // all messages except alarms occur in response to requests so if it gets here its an error                
                OnError(raiResponse, errorCode);
            }    
        }

        /// <summary>
        /// Processes event messages from recorder
        /// </summary>
        /// <param name="response">The event message</param>
        private void ProcessEvent(RBSI.SID_MESSAGE raiEvent)
        {
            switch (raiEvent.MessageID)
            {
                    case RaiResponseEvents.LoggedOut:
                        OnLoggedOut(raiEvent);
                        break;

                    case RaiResponseEvents.CallSuppressionStart:
                        OnCallSuppressionStart(raiEvent);
                        break;

                    case RaiResponseEvents.CallSuppressionStop:
                        OnCallSuppressionStop(raiEvent);
                        break;

                    case RaiResponseEvents.ChannelName:
                        OnChannelName(raiEvent);
                        break;

                    case RaiResponseEvents.CallStartRecording:
                        OnCallStartRecording(raiEvent);
                        break;

                    case RaiResponseEvents.CallStopRecording:
                        OnCallStopRecording(raiEvent);
                        break;

                    // These events are recognised but not surfaced. They are logged as unsupported
                    // so they can be told apart from unknown IDs.
                    case RaiResponseEvents.Alarm:
                    case RaiResponseEvents.ExternalRecordingSource:
                    case RaiResponseEvents.LiveAcquireItemStateChange:
                    case RaiResponseEvents.PAI:
                    case RaiResponseEvents.PAIGroup:
                    case RaiResponseEvents.RecorderShutDown:
                    case RaiResponseEvents.RecordOnDemandItemTimeRemaining:
                    case RaiResponseEvents.RecordOnDemandOwnershipChange:
                        logger.WarnFormat("Unsupported Event received, Message ID: {0}, Length: {1}", raiEvent.MessageID, raiEvent.Length);
                        break;

                    default:
                        logger.WarnFormat("Unknown Event Received, Message ID: {0}, Length: {1}", raiEvent.MessageID, raiEvent.Length);
                        break;
            }
        }

        /// <summary>
        /// Used to wait for a period of time whilst checking for exit signals
        /// </summary>
        /// <param name="duration">The time to wait</param>
        private void WaitBeforeRetrying(TimeSpan duration)
        {
            // The wait is split into 1 second sleeps so shutdown is noticed within about a second.
            // A 30 second wait is at most 30 sleeps.
            DateTime end_time = DateTime.Now + duration;
            while (running && DateTime.Now < end_time)
            {
                Thread.Sleep(1000);
            }
        }

         //Method to extract dlls supplied as components to this SDK
        private void ExtractDLLs()
        {
            //first lets get the current runtime location
            String LocalRuntimeCurrentStripped = GetDeployedLocation();

            //now lets write the bytes to a known location
            //We will write once only and for now not over write..
            
            WriteDLL(LocalRuntimeCurrentStripped + "\\PitchDLL.dll", Properties.Resources.PitchDLL);

            WriteDLL(LocalRuntimeCurrentStripped + "\\AudioConverter.dll", Properties.Resources.AudioConverter);
        }

        // Get extraction name and location of deployed RAI and CallExtractor directory
        private string GetDeployedLocation()
        {
            string strPathAndAssembly;
            string strPath;

            //Stick the current Assembly into a string.
            strPathAndAssembly = Assembly.GetExecutingAssembly().Location;

            //Then extract the path information from that assembly..
            System.IO.FileInfo FileInfoAssembly = new System.IO.FileInfo(strPathAndAssembly);

            //And put that back into the string
            strPath = FileInfoAssembly.DirectoryName;

            return strPath;
        }

        //The Method to perform each DLL write
        private void WriteDLL(String strFilename, byte[] data)
        {
            // Each DLL is written only if absent, so an existing file is never overwritten, even
            // if it differs from the embedded copy.
            if (!System.IO.File.Exists(strFilename))
            {
                //File not present, write it
                try
                {
                    System.IO.FileInfo fileToCheck = new System.IO.FileInfo(strFilename);
                    // CreateNew fails if another process created the file since the Exists check.
                    // That failure, like any other write failure, is ignored.
                    using (System.IO.FileStream thisFile = fileToCheck.Open(System.IO.FileMode.CreateNew, System.IO.FileAccess.Write))
                    {
                        thisFile.Write(data, 0, data.Length);
                        thisFile.Close();
                    }
                }
                catch
                {
                    //ignore failures, several app instances may be
                    //loading the connection at the same time
                }
            }
        }
    }
}
