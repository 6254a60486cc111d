/*
 * Holds helper types for the statistics service: a debug logger for ACD conversation updates, an
 * outbound-call data holder, a generic change event argument and a pooled key-to-list map. The
 * map, PooledListMap, creates an empty list for any key the first time it is looked up, so every
 * accessor except Keys, ContainsKey, Clear and Dispose can add a key as a side effect. Once
 * created, a key stays in Keys, even with an empty list, until Clear is called.
 */
using LightDirectoryEntryModel = Elderix.Routing.Common.Elasticsearch.LightDirectoryEntryModel;
using ChangeType = Ccmwa.Infrastructure.ChangeType;
using Collections.Pooled;
using FastMember;
using MassTransit;
using Microsoft.AspNet.SignalR;
using Microsoft.SqlServer.Server;
using Elderix.RenvoVik.Models;
using Nest;
using Newtonsoft.Json;
using NSwag.Annotations;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Monitoring.Client;
using Rebex.Mail;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Web.Configuration;
using System.Web.Http.Results;

#pragma warning disable 1591

namespace Elderix.RenvoVik.Services
{
    public partial class StatisticsService : IStatistics, IDisposable
    {
        private sealed partial class AcdConversationGroupContext
        {
            internal void LogConversationUpdate(AcdConversation conversation)
            {
                var details = conversation.SupplementalDetails;
                // Each transfer field is logged as the Second part of its supplemental detail
                // entry, or as an empty string when the details are null, empty or lack that key.
                Logger.Log(Level.Debug,
                    "Acd Conversation Id {0} updated (AgentId: {1}, State: {2}) , TransferringState: {3}, TransferInitiator:{4}(StatisticsService::OnAcdConversationChanged)",
                    conversation.ConversationId,
                    grouping.Key,
                    conversation.ConversationState,
                    details != null && details.Any() && details.ContainsKey("TransferringState") ? details["TransferringState"].Second : string.Empty,
                    details != null && details.Any() && details.ContainsKey("TransferInitiators") ? details["TransferInitiators"].Second : string.Empty);
            }
        }
    }

    /// <summary>
    /// OpenApiIgnore keeps this type out of the generated OpenAPI description.
    /// </summary>
    [OpenApiIgnore()]
    public class OutboundCallInfo
    {
        public string To { get; set; }
        public string ConversationId { get; set; }
        public string CaseId { get; set; }
        public Employee Employee { get; set; }
        public Agent Agent { get; set; }
        public List<LightDirectoryEntryModel> Contacts { get; set; }

    }

    /// <summary>
    /// Pairs the affected item with the ChangeType describing what happened to it.
    /// </summary>
    public class ItemChangedEventArgs<T> : EventArgs
    {
        public ChangeType ChangeType { get; set; }
        public T Item { get; set; }
    }

    public class PooledListMap<T1, T2> : IDisposable
    {
        readonly PooledDictionary<T1, List<T2>> mMap;

        /// <summary>
        /// Initializes a new instance of the PooledListMap class.
        /// </summary>
        public PooledListMap() : this(ClearMode.Auto)
        {
        }

        public PooledListMap(ClearMode clearMode)
        {
            // The dictionary starts with room for 10000 keys, and its storage comes from a shared
            // array pool, so Dispose should be called to return it.
            mMap = new PooledDictionary<T1, List<T2>>(10000, clearMode);
        }

        /// <summary>
        /// Reading an absent key adds it with a new empty list and returns that list, so callers
        /// can add to the result directly.
        /// </summary>
        public List<T2> this[T1 aKey]
        {
            get
            {
                return GetListFor(aKey);
            }
        }

        public ICollection<T1> Keys
        {
            get
            {
                return mMap.Keys;
            }
        }

        public bool ContainsKey(T1 key)
        {
            return mMap.ContainsKey(key);
        }

        #region Add

        public void Add(T1 aKey, T2 aValue)
        {
            GetListFor(aKey).Add(aValue);
        }

        public void AddRange(T1 aKey, IEnumerable<T2> aValue)
        {
            GetListFor(aKey).AddRange(aValue);
        }

        #endregion

        #region Remove

        /// <summary>
        /// List.Remove drops only the first equal element, so for [a, b, a], Remove(key, a) leaves
        /// [b, a].
        /// </summary>
        public void Remove(T1 aKey, T2 aItem)
        {
            GetListFor(aKey).Remove(aItem);
        }

        /// <summary>
        /// Drops every element equal to any of aItems, so for [a, b, a], RemoveRange(key, [a])
        /// leaves [b].
        /// </summary>
        public void RemoveRange(T1 aKey, IEnumerable<T2> aItems)
        {
            GetListFor(aKey).RemoveAll(aItem => aItems.Any(aContainedItem => aContainedItem.Equals(aItem)));
        }

        /// <summary>
        /// Empties the key's list but keeps the key, so ContainsKey still returns true afterwards.
        /// </summary>
        public void RemoveAll(T1 aKey)
        {
            GetListFor(aKey).Clear();
        }

        #endregion

        /// <summary>
        /// Sums the list sizes over existing keys, so no key is created, and empty lists add
        /// nothing.
        /// </summary>
        public int TotalItems()
        {
            return Keys.Aggregate(0, (aCount, aKey) => aCount += GetListFor(aKey).Count);
        }

        public void Clear()
        {
            mMap.Clear();
        }

        public void Dispose()
        {
            mMap.Dispose();
        }

        /// <summary>
        /// This lookup-or-insert is what makes keys appear on reads.
        /// </summary>
        List<T2> GetListFor(T1 aKey)
        {
            List<T2> list;
            if (!mMap.TryGetValue(aKey, out list))
            {
                list = new List<T2>();
                mMap.Add(aKey, list);
            }
            return list;
        }

    }
}
