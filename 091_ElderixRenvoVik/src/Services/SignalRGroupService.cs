/*
 * Keeps track of which SignalR groups each connection belongs to and sends hub messages to those
 * groups. A group name joins a stream type's name with a device id, so clients subscribe per data
 * type and per device. AddGroupMember and RemoveGroupMember change the real SignalR group through
 * the hub context and record the change in two in-memory maps. One map holds the latest connection
 * id for each user; the other holds each connection's group names with the hub type they were
 * joined under. GetGroups and GetGroupsForHub read these maps, and the send methods log and
 * swallow any exception.
 */
namespace Elderix.RenvoVik.Services
{
    using Microsoft.AspNet.SignalR;
    using Microsoft.AspNet.SignalR.Infrastructure;
    using Microsoft.AspNet.SignalR.Hubs;
    using jaltaRen.Framework.Common.Logging;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Security.Claims;
    using Models;
    using ModelExtensions = CloudLinkProxy.Models.ModelExtensions;

    public class SignalRGroupService : ISignalRGroupService
    {
        #region Private Fields

        /// <summary>
        /// Source of hub contexts; every group add, group remove and send goes through it, while
        /// the maps below only record what was asked of it.
        /// </summary>
        private readonly IConnectionManager mConnectionManager;
        /// <summary>
        /// Logging token named "SignalR", shared by all the debug and verbose entries this class
        /// writes.
        /// </summary>
        private readonly jaltaRen.Framework.Common.Logging.Token mLoggingToken;

        // need to know what types of objects are sent withthe numbers indicating what type
        // TypeName_DeviceID
        private readonly ConcurrentDictionary<Type, string> mTypeGroupMap = new ConcurrentDictionary<Type, string>();

        /// <summary>
        /// Maps a user id, taken from the claims identity, to the last connection id seen for that
        /// user, so only one connection per user is remembered.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> mUserConnectionMap = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// Maps a connection id to the group names it joined, each paired with the hub type it was
        /// added under, which GetGroupsForHub filters on.
        /// </summary>
        private readonly ConcurrentDictionary<string, ConcurrentDictionary<string, Type>> mConnectionGroupMap = new ConcurrentDictionary<string, ConcurrentDictionary<string, Type>>();

        #endregion Private Fields

        #region Public Constructors

        public SignalRGroupService(IConnectionManager connectionManager)
        {
            mConnectionManager = connectionManager;
            mLoggingToken = new jaltaRen.Framework.Common.Logging.Token("SignalR");
        }

        #endregion Public Constructors

        #region Public Methods

        #region ISignalRGroupService implementation

        /// <summary>
        /// Follows the user id to the cached connection id and then to that connection's group
        /// names; any missing link gives an empty list, never null.
        /// </summary>
        public List<string> GetGroups(string userId)
        {
            List<string> groups = new List<string>();

            if (mUserConnectionMap.ContainsKey(userId))
            {
                string userConnectionId;
                mUserConnectionMap.TryGetValue(userId, out userConnectionId);
                if (!string.IsNullOrEmpty(userConnectionId))
                {
                    if (mConnectionGroupMap.ContainsKey(userConnectionId))
                    {
                        ConcurrentDictionary<string, Type> groupsForConnection;
                        mConnectionGroupMap.TryGetValue(userConnectionId, out groupsForConnection);
                        if (groupsForConnection != null)
                        {
                            groups.AddRange(groupsForConnection.Keys);
                        }
                    }
                }
            }

            return groups;
        }

        /// <summary>
        /// Returns only the group names recorded under exactly hubType. For example, a connection
        /// with Foo_1 on hub A and Foo_2 on hub B, asked for A, gives [Foo_1]; an empty or unknown
        /// connection id gives an empty list.
        /// </summary>
        public List<string> GetGroupsForHub(string connectionId, Type hubType)
        {
            List<string> groups = new List<string>();

            if (!string.IsNullOrEmpty(connectionId))
            {
                if (mConnectionGroupMap.ContainsKey(connectionId))
                {
                    ConcurrentDictionary<string, Type> allGroupsForConnection;
                    mConnectionGroupMap.TryGetValue(connectionId, out allGroupsForConnection);
                    if (allGroupsForConnection != null)
                    {
                        // get just the groups for the hub type
                        groups.AddRange(from gh in allGroupsForConnection where gh.Value == hubType select gh.Key);
                    }
                }
            }

            return groups;
        }

        public async Task AddGroupMember<TStreamType, THubType>(ClaimsIdentity user, string connectionId, string deviceId)
            where THubType : IHub
        {
            // The check runs before any group change, so a call with a missing argument leaves
            // both SignalR and the maps untouched.
            if (user == null || string.IsNullOrEmpty(connectionId) || string.IsNullOrEmpty(deviceId))
            {
                throw new ArgumentNullException("Input parameters are null");
            }

            // get the stream group name
            string streamGroupName = GetGroupStreamName<TStreamType>(deviceId);
            // add the connection to the group based on the hub type
            await mConnectionManager.GetHubContext<THubType>().Groups.Add(connectionId, streamGroupName);
            Logger.Log(Level.Debug, mLoggingToken, "Adding group member {0}", streamGroupName);

            // The user id keys the connection map, so the same identity arriving on a different
            // connection is treated as a reconnection.
            string userId = ModelExtensions.ToUserViewModel(user).Id;
            // GetOrAdd stores connectionId for a first-seen user and otherwise returns the stored
            // one; stored "c1" with incoming "c2" takes the branch below.
            string cachedConnectionId = mUserConnectionMap.GetOrAdd(userId, connectionId);

            // if the cached connection id doesnt match the connection id a reconnection has occured so keep the connection up to date
            string removedUserId = string.Empty;
            // TryUpdate swaps only while the stored value still equals the cached one, so if
            // another call has already changed it, nothing is replaced and no old groups are
            // dropped.
            if (cachedConnectionId != connectionId)
            {
                // removedUserId receives the previous connection id here; it stays empty when no
                // reconnection was seen, and the check below relies on that.
                // update the usermap for the new connection
                if (mUserConnectionMap.TryUpdate(userId, connectionId, cachedConnectionId))
                {
                    removedUserId = cachedConnectionId;
                }
            }

            // Drops only the in-memory group record of the old connection; its SignalR group
            // membership is not touched here.
            if (!string.IsNullOrEmpty(removedUserId) && mConnectionGroupMap.ContainsKey(removedUserId))
            {
                Logger.Log(Level.Debug, mLoggingToken, "Client connectionId has changed - removing groups for old connection {0}", removedUserId);
                ConcurrentDictionary<string, Type> connectionOutList;
                mConnectionGroupMap.TryRemove(removedUserId, out connectionOutList);
            }

            // Creates the group set for a connection seen for the first time; the hub type stored
            // with the group is what GetGroupsForHub matches later.
            var connectionGroups = mConnectionGroupMap.GetOrAdd(connectionId, new ConcurrentDictionary<string, Type>());
            if (connectionGroups.ContainsKey(streamGroupName) == false)
            {
                // add the group for the connection
                connectionGroups.TryAdd(streamGroupName, typeof(THubType));
            }
        }

        /// <summary>
        /// Works like AddGroupMember: leaves the SignalR group, applies the same reconnection
        /// handling, then forgets the group for this connection.
        /// </summary>
        public async Task RemoveGroupMember<TStreamType, THubType>(ClaimsIdentity user, string connectionId, string deviceId)
            where THubType : IHub
        {
            if (user == null || string.IsNullOrEmpty(connectionId) || string.IsNullOrEmpty(deviceId))
            {
                throw new ArgumentNullException("Input parameters are null");
            }

            // get the stream group name
            string streamGroupName = GetGroupStreamName<TStreamType>(deviceId);
            // remove the connection based on the client type
            await mConnectionManager.GetHubContext<THubType>().Groups.Remove(connectionId, streamGroupName);
            Logger.Log(Level.Debug, mLoggingToken, "Removing group member {0}", streamGroupName);


            string userId = ModelExtensions.ToUserViewModel(user).Id;
            string cachedConnectionId = mUserConnectionMap.GetOrAdd(userId, connectionId);

            // if the cached connection id doesnt match the connection id a reconnection has occured 
            string removedUserId = string.Empty;
            if (cachedConnectionId != connectionId)
            {
                // update the usermap for the new connection
                if (mUserConnectionMap.TryUpdate(userId, connectionId, cachedConnectionId))
                {
                    removedUserId = cachedConnectionId;
                }
            }

            if (!string.IsNullOrEmpty(removedUserId) && mConnectionGroupMap.ContainsKey(removedUserId))
            {
                Logger.Log(Level.Debug, mLoggingToken, "Client connectionId has changed - removing groups for old connection {0}", removedUserId);
                ConcurrentDictionary<string, Type> connectionOutList;
                mConnectionGroupMap.TryRemove(removedUserId, out connectionOutList);
            }

            // GetOrAdd leaves an empty group set behind for a connection that had none, so
            // GetGroups then returns an empty list for it.
            var connectionGroups = mConnectionGroupMap.GetOrAdd(connectionId, new ConcurrentDictionary<string, Type>());
            // if group is present then remove
            if (connectionGroups.ContainsKey(streamGroupName))
            {
                Type reminAsValue;
                // remove the group for the connection
                connectionGroups.TryRemove(streamGroupName, out reminAsValue);

            }
        }
        /// <summary>
        /// The action receives the dynamic client proxy for the group named "TypeName_deviceId" on
        /// THubType and calls client methods on it. Exceptions, including ones thrown inside the
        /// action, are logged and not rethrown.
        /// </summary>
        public void SendToClients<TStreamType, THubType>(Action<dynamic> sendToClientAction, string deviceId)
            where THubType : IHub
        {
            try
            {
                // get the connection to send
                string streamGroupName = GetGroupStreamName<TStreamType>(deviceId);
                Logger.Log(Level.Verbose, mLoggingToken, "Sending message to group [{0}] with stream [{1}] for hub [{2}] for device [{3}]",
                                streamGroupName, typeof(TStreamType).Name, typeof(THubType).Name, deviceId);

                // send to all in the group
                var hubContext = mConnectionManager.GetHubContext<THubType>();
                sendToClientAction(hubContext.Clients.Group(streamGroupName));
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }

        /// <summary>
        /// Like SendToClients, but targets every client connected to THubType, whatever groups they
        /// belong to.
        /// </summary>
        public void SendToAllClients<THubType>(Action<dynamic> sendToClientAction)
            where THubType : IHub
        {
            try
            {
                Logger.Log(Level.Verbose, mLoggingToken, "Sending message to all for hub [{0}]",
                                typeof(THubType).Name);

                // send to all in the group
                var hubContext = mConnectionManager.GetHubContext<THubType>();
                sendToClientAction(hubContext.Clients.All);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }
        #endregion

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Builds "TypeName_deviceId" from T's short Name and caches that name for each type; a
        /// stream type named Reading with device "7" gives "Reading_7". Types with the same short
        /// Name in different namespaces therefore share group names.
        /// </summary>
        private string GetGroupStreamName<T>(string deviceId)
        {
            string streamName = "";
            if (!mTypeGroupMap.TryGetValue(typeof(T), out streamName))
            {
                string name = typeof(T).Name;
                // If another thread added the type first, the update lambda writes the same Name
                // again, so the cached value stays the same.
                mTypeGroupMap.AddOrUpdate(typeof(T), name, (a, b) => a.Name);
                streamName = name;
            }
            return string.Format("{0}_{1}", streamName, deviceId);
        }
        #endregion Private Methods
    }
}
