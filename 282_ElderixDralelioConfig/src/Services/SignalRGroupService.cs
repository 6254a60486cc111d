using Microsoft.AspNet.SignalR.Hubs;
using Microsoft.AspNet.SignalR.Infrastructure;
using Elderix.DralelioConfig.Models;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;

namespace Elderix.DralelioConfig.Services
{

    /// <summary>
    /// The Signal R group service that supports adding and removing of group members
    /// and sending messages to groups
    /// </summary>
    public class SignalRGroupService : ISignalRGroupService
    {
        // SignalR connection manager
        readonly IConnectionManager mConnectionManager;

        // Mapping of types to SignalR group names
        private readonly ConcurrentDictionary<Type, string> mTypeGroupMap = new ConcurrentDictionary<Type, string>();

        // Mapping of user ids to Connection Ids.  Used to identify
        // which resources to retrieve based off of the SignalR
        // collections
        private readonly ConcurrentDictionary<string, string> mUserConnectionMap = new ConcurrentDictionary<string, string>();

        // Mapping of connection ids to group names.  Used to identify
        // which resources to retrieve based off of the SignalR
        // collections
        private readonly ConcurrentDictionary<string, ConcurrentDictionary<string, string>> mConnectionGroupMap = new ConcurrentDictionary<string, ConcurrentDictionary<string, string>>();

        // The token used for the Signal R logging
        private readonly Token mLoggingToken;

        /// <summary>
        /// Public constructor that accepts a connection manager
        /// </summary>
        /// <param name="connectionManager"></param>
        public SignalRGroupService(IConnectionManager connectionManager)
        {
            // The connection manager is kept rather than a hub context so each call can resolve
            // the context of whichever hub type it is given.
            mConnectionManager = connectionManager;
            mLoggingToken = new Token("SignalR");
        }

        /// <summary>
        /// Function to get the list of group names mapped to a user id
        /// </summary>
        /// <param name="userId">The user id to search for groups</param>
        /// <returns>List of group names</returns>
        public List<string> GetGroups(string userId)
        {
            // Returns an empty list, never null, when the user has no recorded connection or that
            // connection has no groups.
            var result = new List<string>();

            // Only the latest connection per user is tracked, so groups joined from an earlier
            // connection are not reported.
            if (mUserConnectionMap.ContainsKey(userId))
            {
                string connectionId;
                mUserConnectionMap.TryGetValue(userId, out connectionId);

                if (!string.IsNullOrEmpty(connectionId) && mConnectionGroupMap.ContainsKey(connectionId))
                {
                    ConcurrentDictionary<string, string> groupNames;
                    mConnectionGroupMap.TryGetValue(connectionId, out groupNames);

                    if (groupNames != null)
                    {
                        result.AddRange(groupNames.Values);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Adds a user and his connection id to a group
        /// </summary>
        /// <typeparam name="TStreamType">The type of streaming request group name</typeparam>
        /// <typeparam name="THubType">The Hub name to which to add members</typeparam>
        /// <param name="user">The user being added to the group</param>
        /// <param name="connectionId">The SignalR connection id</param>
        /// <param name="deviceId">The unique id of the device for this group</param>
        public async Task AddGroupMember<TStreamType, THubType>(
            ClaimsIdentity user, string connectionId, string deviceId)
            where THubType : IHub
        {
            // while technically we could add users who are not logged in, it is not the intent
            // of this function
            if (user == null || string.IsNullOrEmpty(connectionId) || string.IsNullOrEmpty(deviceId))
            {
                // Any one of the three inputs being null or empty is enough to reject the call,
                // because the group name and both maps need all of them.
                throw new ArgumentNullException("Input parameters are null");
            }

            // The group name is the stream type name joined to the device id, for example a stream
            // type named AgentStream and device 42 give "AgentStream_42".
            string groupName = GetGroupStreamName<TStreamType>(deviceId);

            // SignalR membership is changed first; if this await throws, the local maps are left
            // untouched.
            await mConnectionManager.GetHubContext<THubType>().Groups.Add(connectionId, groupName);

            Logger.Log(Level.Fine, mLoggingToken, "Adding group member {0}", groupName);

            // update the user-connection map
            string userId = user.ToUserViewModel().Id;
            // GetOrAdd returns the stored connection when the user already has one, so a differing
            // value means the user has reconnected under a new id.
            string httpUserConnectionMapValue = mUserConnectionMap.GetOrAdd(userId, connectionId);

            string oldConnectionId = string.Empty;
            if (httpUserConnectionMapValue != connectionId)
            {
                // The entry is replaced only while it still holds the id read above, so of two
                // concurrent callers for the same user only one drops the old connection's groups.
                if (mUserConnectionMap.TryUpdate(userId, connectionId, httpUserConnectionMapValue))
                {
                    oldConnectionId = httpUserConnectionMapValue;
                }
            }

            // update the connection-group map
            if (!string.IsNullOrEmpty(oldConnectionId) && mConnectionGroupMap.ContainsKey(oldConnectionId))
            {
                ConcurrentDictionary<string, string> oldGroupValues;
                mConnectionGroupMap.TryRemove(oldConnectionId, out oldGroupValues);
            }

            // A new inner dictionary is built on every call even when one already exists; GetOrAdd
            // discards it in that case.
            ConcurrentDictionary<string, string> groupValues = mConnectionGroupMap.GetOrAdd(connectionId, new ConcurrentDictionary<string, string>());

            if (!groupValues.ContainsKey(groupName))
            {
                // Group names are stored as both key and value so duplicates collapse and
                // GetGroups can read the values directly.
                groupValues.TryAdd(groupName, groupName);
            }
        }

        /// <summary>
        /// Removes a user and his connection id from a group
        /// </summary>
        /// <typeparam name="TStreamType">The type of streaming request group name</typeparam>
        /// <typeparam name="THubType">The Hub name to which to remove members</typeparam>
        /// <param name="user">The user being removed from the group</param>
        /// <param name="connectionId">The SignalR connection id</param>
        /// <param name="deviceId">The unique id of the device for this group</param>
        public async Task RemoveGroupMember<TStreamType, THubType>(
            ClaimsIdentity user, string connectionId, string deviceId)
            where THubType : IHub
        {
            // while technically we could add users who are not logged in, it is not the intent
            // of this function
            if (user == null || string.IsNullOrEmpty(connectionId) || string.IsNullOrEmpty(deviceId))
            {
                throw new ArgumentNullException("Input parameters are null");
            }

            string groupName = GetGroupStreamName<TStreamType>(deviceId);

            // Removal also goes through the user and connection bookkeeping below, so a remove
            // from a new connection still replaces the user's stored connection.
            await mConnectionManager.GetHubContext<THubType>().Groups.Remove(connectionId, groupName);

            Logger.Log(Level.Fine, mLoggingToken, "Removing group member {0}", groupName);

            // update the user-connection map
            string userId = user.ToUserViewModel().Id;
            string httpUserConnectionMapValue = mUserConnectionMap.GetOrAdd(userId, connectionId);

            string oldConnectionId = string.Empty;
            if (httpUserConnectionMapValue != connectionId)
            {
                if (mUserConnectionMap.TryUpdate(userId, connectionId, httpUserConnectionMapValue))
                {
                    oldConnectionId = httpUserConnectionMapValue;
                }
            }

            // update the connection-group map
            if (!string.IsNullOrEmpty(oldConnectionId) && mConnectionGroupMap.ContainsKey(oldConnectionId))
            {
                ConcurrentDictionary<string, string> oldGroupValues;
                mConnectionGroupMap.TryRemove(oldConnectionId, out oldGroupValues);
            }

            // If the connection had no recorded groups, an empty entry is created just to be
            // checked, and it stays in the map.
            ConcurrentDictionary<string, string> groupValues = mConnectionGroupMap.GetOrAdd(connectionId, new ConcurrentDictionary<string, string>());

            if (groupValues.ContainsKey(groupName))
            {
                string val;
                groupValues.TryRemove(groupName, out val);
            }
        }

        /// <summary>
        /// Sends information to each client in a group based off of a type and unique deviceId
        /// </summary>
        /// <typeparam name="TStreamType">The type of streaming request, this is used to construct the name of the group</typeparam>
        /// <typeparam name="THubType">The type of the hub to which the group belongs</typeparam>
        /// <param name="sendToClientAction">An action to take once the connection has bene established</param>
        /// <param name="deviceId">The unique id of the device for this group</param>
        public void SendToClients<TStreamType, THubType>(Action<dynamic> sendToClientAction, string deviceId)
            where THubType : IHub
        {
            // Failures are logged and swallowed so a broken send never reaches the caller that
            // pushes the update.
            try
            {
                string groupName = GetGroupStreamName<TStreamType>(deviceId);

                Logger.Log(Level.Debug, mLoggingToken, "Sending message to group [{0}] with stream [{1}] for hub [{2}] for device [{3}]",
                    groupName, typeof(TStreamType).Name, typeof(THubType).Name, deviceId);

                // The action receives the dynamic client proxy for the group, so any client method
                // name it calls compiles without checks.
                sendToClientAction(mConnectionManager.GetHubContext<THubType>().Clients.Group(groupName));
            }
            catch(Exception e)
            {
                Logger.Log(this, e);
            }
        }

        /// <summary>
        /// Sends information to each client of a specific hub
        /// </summary>
        /// <typeparam name="THubType">The type of the hub to which the group belongs</typeparam>
        /// <param name="sendToClientAction">An action to take once the connection has bene established</param>
        public void SendToAllClients<THubType>(Action<dynamic> sendToClientAction)
            where THubType : IHub
        {
            try
            {
                Logger.Log(Level.Debug, mLoggingToken, "Sending message to all for hub [{0}]", typeof(THubType).Name);

                // Broadcasts to every connection on the hub regardless of device or stream groups.
                sendToClientAction(mConnectionManager.GetHubContext<THubType>().Clients.All);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }

        #region privates

        /// <summary>
        /// Function to get the stream name from a type
        /// </summary>
        /// <typeparam name="T">The type of request stream</typeparam>
        /// <returns>The name of the stream combined with the unique id of the device</returns>
        private string GetGroupStreamName<T>(string deviceId)
        {
            string groupTypeName = "";
            // The type name is cached per type; a race only writes the same name twice, so either
            // writer's result is correct.
            if (!mTypeGroupMap.TryGetValue(typeof(T), out groupTypeName))
            {
                Type type = typeof(T);
                mTypeGroupMap.AddOrUpdate(type,
                    type.Name,
                    (key, existingVal) =>
                    {
                        return key.Name;
                    });
                groupTypeName = type.Name;
            }

            // Two stream types with the same short name but different namespaces map to the same
            // group.
            return $"{groupTypeName}_{deviceId}";
        }

        #endregion
    }
}
