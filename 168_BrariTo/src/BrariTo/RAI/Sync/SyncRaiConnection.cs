using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using BrariTo.RAI;
using BrariTo.RAI.Sync;
using BrariTo.RAI.Sync.Requests;
using BrariTo.RAI.Sync.Requests.Handlers;

namespace BrariTo.RAI.Sync
{
    /// <summary>
    /// A synchronized version of the RAI connection object
    /// </summary>
    public sealed class SyncRaiConnection : ISyncRaiConnection, IDisposable
    {
        /// <summary>
        /// Create a new sync rai connection
        /// </summary>
        /// <param name="recorderIPAddress">The ip address of the recorder to connect to</param>
        /// <param name="userName">The username to login with</param>
        /// <param name="password">The password to login with</param>
        /// <param name="requestTimeout">The timout after which any request should fail</param>
        /// <param name="loginType">The type of login</param>
        /// <param name="silentLogin">Whether to login silently or not</param>
        /// <param name="logicalRecorderId">The logical recorder ID to use for this connection. 0 is the default recorder</param>
        public SyncRaiConnection(
            String recorderIPAddress,
            String userName,
            String password,
            TimeSpan requestTimeout,
            RaiLoginType loginType = RaiLoginType.Extended,
            Boolean silentLogin = false,
            Int32 logicalRecorderId = 0)
        {
            // Auto-reset, so each Set releases one waiting Connect and then closes again; Connect
            // clears any stray Set from Disconnect or an error before it starts to wait.
            connectionComplete = new AutoResetEvent(false);
            requestLock = new object();
            connected = false;
            connectionFailed = false;

            // The inner connection is only built here; nothing goes out to the recorder until
            // Connect calls EnableConnection.
            raiConnection = new RaiConnection(recorderIPAddress, userName, password, loginType, silentLogin, logicalRecorderId);
            
            // subscribe to events
            raiConnection.Error += Error;
            // These handlers run on whatever thread the inner connection raises them on, not the
            // caller's, and they write the connected and connectionFailed flags without taking
            // requestLock.
            raiConnection.ConnectionFailure += ConnectionFailure;
            raiConnection.LoginFailure += LoginFailure;
            raiConnection.LoginSuccess += LoginSuccess;

            // Used both as the limit for every request the factory builds and as the limit on how
            // long Disconnect waits for the inner connection to turn off.
            this.requestTimeout = requestTimeout;
        
            // create a sync request factory
            requestFactory = new SyncRequestFactory(raiConnection, this.requestTimeout);
        }

        /// <summary>
        /// Connect to the RAI web service
        /// </summary>
        /// <returns>Returns true on success</returns>
        public Boolean Connect()
        {
            // A failed connection is never reused; once this flag is set, the caller has to build
            // a new SyncRaiConnection.
            if (connectionFailed)
                throw new InvalidOperationException("Unable to connect as connection has failed");

            if (connected)
                throw new InvalidOperationException("Unable to connect as already connected");

            Boolean r;

            // Holding requestLock while waiting means no request can run until login has either
            // succeeded or failed.
            lock (requestLock)
            {
                connectionComplete.Reset();
                raiConnection.EnableConnection();
                // Waits up to requestTimeout for LoginSuccess, LoginFailure, ConnectionFailure,
                // Error or Disconnect to set the event.
                connectionComplete.WaitOne(requestTimeout);
                // connected is read after the wait, so a false here means login failed, an error
                // came in before login finished, or no answer came within requestTimeout.
                r = connected;
            }

            return r;
        }

        /// <summary>
        /// Disconnect from the RAI web service
        /// </summary>
        public void Disconnect()
        {
            DateTime start;

            lock (requestLock)
            {
                // If Connect is still blocked, this wakes it so it returns false instead of
                // waiting forever.
                if (!connected)
                    connectionComplete.Set(); // release any threads that are blocking waiting for a connection.

                // mark us as disconnected and try to disconnect
                connected = false;
                // Turning off is asynchronous; the loop below polls IsEnabled until the inner
                // connection reports that it has stopped.
                raiConnection.DisableConnection();

                // put a timeout on this method.
                start = DateTime.UtcNow;
                while (raiConnection.IsEnabled)
                {
                    // Checked every 100 ms, so the real wait can go past requestTimeout by up to
                    // one sleep. A throw here leaves connected false even though the inner
                    // connection may still be enabled.
                    if (DateTime.UtcNow > start + requestTimeout)
                        throw new TimeoutException("Disconnect operation timeout");

                    Thread.Sleep(100);
                }
            }
        }

        #region Handling requests
        /// <summary>
        /// Runs one request at a time under requestLock and disposes the request handler whether it
        /// returns or throws.
        /// </summary>
        private T DoRequest<T>(BrariTo.RAI.Sync.Requests.Handlers.ISyncRequestHandler<T> request)
        {
            if (connectionFailed)
                throw new InvalidOperationException("Unable to complete request as connection has failed");

            // Both checks are made before the lock is taken, so a state change while another
            // request holds the lock is only seen by the next call.
            if (connected == false)
                throw new InvalidOperationException("Unable to complete request as not connected");

            try
            {
                lock (requestLock)
                {
                    using (request)
                        return request.Invoke();
                }
            }
            catch (TimeoutException)
            {
                // A timeout is treated as fatal: the connection is marked failed and torn down,
                // and every later call throws InvalidOperationException.
                connectionFailed = true;
                Disconnect();
                throw;
            }
        }
        #endregion

        #region Getters

        /// <summary>
        /// Get the channel name information from the recorder
        /// </summary>
        /// <returns>An IEnumerable of RaiChannelName from each device on the recorder</returns>
        public IEnumerable<RaiChannelName> GetChannelNames()
        {
            return DoRequest(requestFactory.CreateGetChannelNamesRequst());
        }

        /// <summary>
        /// Get the recordable items from the recorder
        /// </summary>
        /// <returns>An IEnumerable of RaiRecordableItem from each device on the recorder</returns>
        public IEnumerable<RaiRecordableItem> GetRecordableItems()
        {
            return DoRequest(requestFactory.CreateGetRecordableItemsRequest());
        }

        /// <summary>
        /// Get the recorder groups from the recorder
        /// </summary>
        /// <returns>An IEnumerable of RaiGroup sfrom each device on the recorder</returns>
        public IEnumerable<RaiGroup> GetGroups()
        {
            return DoRequest(requestFactory.CreateGetGroupsRequest());
        }

        /// <summary>
        /// Get the groups members of the groups
        /// </summary>
        /// <returns>An IEnumerable of RaiGroupMembers</returns>
        public IEnumerable<RaiGroupMember> GetGroupMembers()
        {
            return DoRequest(requestFactory.CreateGetGroupMembersRequest());
        }

        /// <summary>
        /// Get the record on demand devices
        /// </summary>
        /// <returns>An IEnumerable of RaiRecordOnDemandItems</returns>
        public IEnumerable<RaiRecordOnDemandItem> GetRecordOnDemandDevices()
        {
            return DoRequest(requestFactory.CreateGetRecordOnDemandDevicesRequest());
        }

        #endregion

        #region Setters

        /// <summary>
        /// Set the channel names on the recorder
        /// </summary>
        /// <param name="channelsToSet">The IEnumerable of RaiChannelName a recordable device</param>
        public RaiSetChannelNamesResult SetChannelNames(IEnumerable<RaiChannelName> channelsToSet)
        {
            return DoRequest(requestFactory.CreateSetChannelNamesRequest(channelsToSet));
        }

        /// <summary>
        /// Set the status of an alarm
        /// </summary>
        /// <param name="alarmID">The alarm ID</param>
        /// <param name="parameterID">The ID for the parameter</param>
        /// <param name="extraInfo">Extra infomation to set if required</param>
        /// <returns>Returns a positive result if the alarm was set</returns>
        public RaiSetAlarmResult SetAlarm(UInt32 alarmID, UInt32 parameterID, String[] extraInfo)
        {
            return DoRequest(requestFactory.CreateSetAlarmRequest(alarmID, parameterID, extraInfo));
        }

        /// <summary>
        /// Clear the status of an alarm
        /// </summary>
        /// <param name="alarmID">The alarm to clear</param>
        /// <param name="parameterID">The ID for the parameter cleared</param>
        /// <returns>Returns a positive result if the alarm was cleared</returns>
        public RaiClearAlarmResult ClearAlarm(UInt32 alarmID, UInt32 parameterID)
        {
            return DoRequest(requestFactory.CreateClearAlarmRequest(alarmID, parameterID));
        }

        /// <summary>
        /// Set EventLog to RAI service.
        /// </summary>
        /// <param name="account">Account name of current user.</param>
        /// <param name="logType">The type of log.</param>
        /// <param name="eventID">An event ID to filter.</param>
        /// <param name="parameterID">An event or log sub ID.</param>
        /// <param name="extraInfo">An array of extra infomation.</param>        
        /// <returns>Returns a positive result if the log was added.</returns>
        public RaiAddEventLogResult AddEventLog(String account, RBSI.SIE_LOG_TYPE logType, UInt32 eventID, UInt32 parameterID, String[] extraInfo)
        {
            return DoRequest(requestFactory.CreateAddEventLogRequest(account, logType, eventID, parameterID, extraInfo));
        }

        /// <summary>
        /// Set the status of a single channel name
        /// </summary>
        /// <param name="deviceID">The ID of the recorder to change</param>
        /// <param name="channelName">The new channel name</param>
        public RaiSetChannelNamesResult SetChannelName(UInt32 deviceID, String channelName)
        {
            var channel = new RaiChannelName(deviceID, channelName);
            // Sends a one-item list through the batch call, so it follows the same request path
            // and locking.
            return this.SetChannelNames(Enumerable.Repeat(channel,1));
        }

        /// <summary>
        /// Set status of recordable items
        /// </summary>
        /// <param name="itemsToUpdate">The items to update</param>
        /// <returns>Returns the RaiRecordableItemStatus off all devices</returns>
        public RaiRecordableItemStatus SetRecordableItems(IEnumerable<RaiUpdatedRecordableItem> itemsToUpdate)
        {
            return DoRequest(requestFactory.CreateSetRecordableItemsRequest(itemsToUpdate));
        }

        public RaiRecordableItemStatus SetRecordableItem(UInt32 deviceID, RecordableItemState newState)
        {
            var item = new RaiUpdatedRecordableItem(deviceID, newState);
            return SetRecordableItems(Enumerable.Repeat(item, 1));
        }

        /// <summary>
        /// Search the recorder
        /// </summary>
        /// <param name="query">The query to search with</param>
        /// <returns>Returns the search results</returns>
        public RaiSearchResult ExecuteSearch(RaiAbstractSearchQuery query)
        {
            return DoRequest(requestFactory.CreateSearch(query));
        }


        /// <summary>
        /// Gets the descriptor fields for the recorder
        /// </summary>
        /// <param name="databaseToSearch">The database descriptions to get</param>
        /// <returns>An IEnumerable of the RaiDatabaseDescriptor fields</returns>
        public IEnumerable<RaiDatabaseDescriptorField> GetDatabaseDescriptor(RaiDatabaseToSearch databaseToSearch = RaiDatabaseToSearch.MainDatabase)
        {
            return DoRequest(requestFactory.CreateGetDatabaseDescriptorRequest(databaseToSearch));
        }


        /// <summary>
        /// Add a group to the recorder
        /// </summary>
        /// <param name="groupName">The name fo the new group</param>
        /// <returns>The result of the set request</returns>
        public RaiSetGroupsResult AddGroup(String groupName)
        {
            // Id 0 in the group record is what asks the recorder to add the group rather than
            // change an existing one, which sets it apart from ModifyGroup.
            RaiGroup group = new RaiGroup(0, groupName, 0);
            return this.SetGroups(Enumerable.Repeat(group, 1));
        }

        /// <summary>
        /// Modify a group on the recorder
        /// </summary>
        /// <param name="groupId">The id of the group to modify</param>
        /// <param name="groupName">The new group name of the group</param>
        /// <returns>The result of the set request</returns>
        public RaiSetGroupsResult ModifyGroup(UInt32 groupId, String groupName)
        {
            RaiGroup group = new RaiGroup(groupId, groupName, 0);
            return this.SetGroups(Enumerable.Repeat(group, 1));
        }

        /// <summary>
        /// Delete a group on the recorder
        /// </summary>
        /// <param name="groupId">The ID of the group to delete</param>
        /// <returns>The result of the set requst</returns>
        public RaiSetGroupsResult DeleteGroup(UInt32 groupId)
        {
            // An empty name with an existing id is the form this method sends to delete the group.
            RaiGroup group = new RaiGroup(groupId, String.Empty, 0);
            return this.SetGroups(Enumerable.Repeat(group, 1));
        }

        /// <summary>
        /// Set the recorder groups
        /// </summary>
        /// <param name="groupsToSet">An IEnumerable of the groups to set</param>
        /// <returns>A result of the set request</returns>
        public RaiSetGroupsResult SetGroups(IEnumerable<RaiGroup> groupsToSet)
        {
            return DoRequest(requestFactory.CreateSetGroupsRequest(groupsToSet));
        }

        /// <summary>
        /// Set the groups members
        /// </summary>
        /// <param name="groupMembersToSet">An IEnumerable of the updated group members</param>
        /// <returns>A result of the set group members request</returns>
        public RaiSetGroupsResult SetGroupMembers(IEnumerable<RaiUpdatedGroupMember> groupMembersToSet)
        {
            return DoRequest(requestFactory.CreateSetGroupMembersRequest(groupMembersToSet));
        }

        /// <summary>
        /// Add a group member which is not connected to a device
        /// </summary>
        /// <param name="name">The group member name (usually a staff name)</param>
        /// <returns>The group set request result</returns>
        public RaiSetGroupsResult AddGroupMember(String name)
        {
            // Member id 0 with the Add action and group 0 creates a member that is tied to no
            // device and no group.
            RaiUpdatedGroupMember member = new RaiUpdatedGroupMember(0, name, RaiGroupMemberAction.Add, 0);
            return this.SetGroupMembers(Enumerable.Repeat(member, 1));
        }

        /// <summary>
        /// Delete a group member which is not connected to a device
        /// </summary>
        /// <param name="memberID">The id of the member ID to delete</param>
        /// <returns>The group set request result</returns>
        public RaiSetGroupsResult DeleteGroupMember(UInt32 memberID)
        {
            RaiUpdatedGroupMember member = new RaiUpdatedGroupMember(memberID, String.Empty, RaiGroupMemberAction.Delete, 0);
            return this.SetGroupMembers(Enumerable.Repeat(member, 1));
        }

        /// <summary>
        /// Assign a group member to a group
        /// </summary>
        /// <param name="memberID">The member to assign</param>
        /// <param name="groupID">The group to assign to</param>
        /// <returns>The group set request result</returns>
        public RaiSetGroupsResult AssignGroupMemberToGroup(UInt32 memberID, UInt32 groupID)
        {
            RaiUpdatedGroupMember member = new RaiUpdatedGroupMember(memberID, String.Empty, RaiGroupMemberAction.AddToGroup, groupID);
            return this.SetGroupMembers(Enumerable.Repeat(member, 1));
        }

        /// <summary>
        /// Remove a group member from a group
        /// </summary>
        /// <param name="memberID">The member to remove</param>
        /// <param name="groupID">The group to remove from</param>
        /// <returns>The group set request result</returns>
        public RaiSetGroupsResult RemoveGroupmemberFromGroup(UInt32 memberID, UInt32 groupID)
        {
            RaiUpdatedGroupMember member = new RaiUpdatedGroupMember(memberID, String.Empty, RaiGroupMemberAction.RemoveFromGroup, groupID);
            return this.SetGroupMembers(Enumerable.Repeat(member, 1));
        }

        /// <summary>
        /// Add group members for each channel in the recorder
        /// </summary>
        /// <returns>The group set request result</returns>
        public RaiSetGroupsResult AddGroupMembersFromChannelNames()
        {
            return DoRequest(requestFactory.CreateAddGroupMembersFromChannelNamesRequest());
        }


        /// <summary>
        /// Return a collection of put on hold calls
        /// </summary>
        /// <returns>Returns a collection of put on hold calls</returns>
        public IEnumerable<RaiItemText> GetLiveAcquireItems()
        {
            return DoRequest(requestFactory.CreateGetLiveAcquireItems());
        }

        /// <summary>
        /// Return the information regarding a specific Record on demand item
        /// </summary>
        /// <param name="deviceID">The ID of the device to get information for</param>
        /// <returns>Returns a RaiRecordOnDemandItem which contains the device infomation</returns>
        public RaiRecordOnDemandItem GetRecordOnDemandState(UInt32 deviceID)
        {
            return DoRequest(requestFactory.CreateGetRecordOnDemandStateRequest(deviceID));
        }

        /// <summary>
        /// Modify the current state of a Record on demand item
        /// </summary>
        /// <param name="updatedRecordOnDemandItem">contains the device information to change</param>
        /// <returns>Returns the status of teh Record on demand request</returns>
        public RaiRecordOnDemandResult SetRecordOnDemandState(RaiUpdatedRecordOnDemandItem updatedRecordOnDemandItem)
        {
            return DoRequest(requestFactory.CreateSetRecordOnDemandState(updatedRecordOnDemandItem));
        }



        /// <summary>
        /// The annotations are passed on as the params array, so calling with no fields sends an
        /// empty array, not null.
        /// </summary>
        public RaiAnnotationResult AnnotateCall(UInt32 callId, params IRaiDatabaseField[] annotations)
        {
            return this.DoRequest(requestFactory.CreateAnnotateCallRequest(callId, annotations));
        }

        public RaiAnnotationResult TagJaltaRenCall(UInt32 callID, String jaltaRenID, String jaltaRenSegmentID)
        {
            return this.DoRequest(requestFactory.CreateJaltaRenTagCallRequest(callID, jaltaRenID, jaltaRenSegmentID));
        }
        #endregion

        /// <summary>
        /// Clean up
        /// </summary>
        public void Dispose()
        {
            // Disconnect is skipped when not connected, so a Connect still blocked in WaitOne is
            // not released by Dispose.
            if (connected)
                Disconnect();
            
            raiConnection.Dispose();
        }

        #region Private members

        /// <summary>
        /// The internal RAI connection
        /// </summary>
        private readonly RaiConnection raiConnection;

        /// <summary>
        /// Used to signal the completion of the connection to
        /// the remote recorder
        /// </summary>
        private readonly AutoResetEvent connectionComplete;

        /// <summary>
        /// Used to control access to the service
        /// </summary>
        private readonly Object requestLock;

        /// <summary>
        /// Whether or not the connection is connected
        /// to the RAI service or not.
        /// </summary>
        private Boolean connected;

        /// <summary>
        /// Whether the connection has failed or not
        /// </summary>
        private Boolean connectionFailed;

        /// <summary>
        /// The factory instance that produces sync requests
        /// </summary>
        private readonly SyncRequestFactory requestFactory;

        /// <summary>
        /// The time after which any request should fail with a timeout
        /// </summary>
        private readonly TimeSpan requestTimeout;
        #endregion

        #region RAI Event Handlers

        /// <summary>
        /// Handles the login success event from the inetrnal RAI connection
        /// </summary>
        private void LoginSuccess(object sender, RaiLoginSuccessEventArgs e)
        {
            // Set connected before signalling, so the Connect thread reads true once WaitOne
            // returns.
            connected = true;
            connectionComplete.Set();
        }

        /// <summary>
        /// Handles the login failure event from the internal RAI connection
        /// </summary>
        private void LoginFailure(object sender, RaiLoginFailureEventArgs e)
        {
            // Disconnect takes requestLock, which Connect is holding during its wait; the event
            // has to be set first so Connect can return and let go of the lock.
            connected = false;

            // signal to the waiting thread
            connectionComplete.Set();

            // start the disable/dispose process
            Disconnect();
        }

        /// <summary>
        /// Handles the connection failure event from the internal RAI connection
        /// </summary>
        private void ConnectionFailure(object sender, RaiConnectionFailureEventArgs e)
        {
            // The event is set first so a waiting Connect returns and lets go of requestLock,
            // which the Disconnect call below needs.
            connectionFailed = true;

            // signal to the waiting thread
            connectionComplete.Set();

            // start the disable/dispose process
            Disconnect();
        }

        /// <summary>
        /// Handles the general error event from the internal RAI connection
        /// </summary>
        private void Error(object sender, RaiErrorEventArgs e)
        {
            // Errors that arrive after login has succeeded are ignored here; only an error during
            // connection marks the connection as failed and wakes Connect.
            if (!connected)
            {
                connectionFailed = true;
                connectionComplete.Set();
            }
        }
        #endregion
    }


}
