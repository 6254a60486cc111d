/*
 * Turns observable collection changes into per-key event streams, thins batches of those changes,
 * and maps employee, queue and extension states to PresenceStateModel values. CreateEventSteam
 * merges item adds, removals and child-property edits into one stream grouped by key, and each
 * group closes on its first delete. FilterChanges and FilterAcdConversations then cut redundant
 * edits and cancelled deletions from a batch. The presence mappers turn realtime enums and status
 * strings into PresenceAvailability; employee states also look up a reason through mEntityCache.
 * DisposeGroupSubscription releases the per-key subscriptions held in mGroupDisposable.
 */
using ChangeType = Ccmwa.Infrastructure.ChangeType;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.MCC.Server.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reactive.Linq;

namespace Elderix.RenvoVik.Services
{
    public partial class StatisticsService : IStatistics, IDisposable
    {
        /// <summary>
        /// Keeps every Add and Delete in input order and collapses all Edits to the single last
        /// one, appended at the end. For example, [Edit x, Delete y, Edit z] becomes [Delete y,
        /// Edit z], and [Edit x, Delete y] becomes [Delete y, Edit x]. The input is enumerated
        /// twice, and an empty input yields an empty list.
        /// </summary>
        private static IEnumerable<ItemChangedEventArgs<T>> FilterChanges<T>(IEnumerable<ItemChangedEventArgs<T>> changes)
        {
            var result = changes.Where(args => args.ChangeType != ChangeType.Edit).ToList();
            
            var lastEdit = changes.LastOrDefault(args => args.ChangeType == ChangeType.Edit);
            if (lastEdit != null)
                result.Add(lastEdit);

            return result;
        }

        /// <summary>
        /// Marks entries for removal within each group, then strips them from a copy of the batch,
        /// which keeps its original order. For example, a group [Edit, Edit, Delete, Add] loses its
        /// first Edit and its Delete, leaving [Edit, Add].
        /// </summary>
        private static IEnumerable<ItemChangedEventArgs<AcdConversation>> FilterAcdConversations(IEnumerable<ItemChangedEventArgs<AcdConversation>> changes)
        {
            var arrChanges = changes.ToList();
            var filteredItems = new List<ItemChangedEventArgs<AcdConversation>>();
            // Groups by the XOR of the conversation and agent id hashes, so the changes for one
            // conversation-agent pair land in one group.
            foreach (var agentGroup in arrChanges.GroupBy(change => change.Item.ConversationId.GetHashCode() ^ change.Item.AgentId.GetHashCode()))
            {
                var groupedChanges = agentGroup.ToList();
                // When a group has no edits, editItems.Count - 1 is -1 and Take returns nothing,
                // so no edit is marked.
                var editItems = groupedChanges.Where(i => i.ChangeType == ChangeType.Edit).ToList();
                // keep only last edited item in each sets
                filteredItems.AddRange(editItems.Take(editItems.Count - 1));

                var agentDeletions = groupedChanges.Where(i => i.ChangeType == ChangeType.Delete).ToList();
                // A group with no deletions needs no further work.
                if (agentDeletions.Count <= 0)
                    continue;
                var latestDelete = agentDeletions.Last();
                var latestAdd = groupedChanges.FindLastIndex(change => change.ChangeType == ChangeType.Add);
                if (latestAdd != -1)
                {
                    var latestDeleteIndex = groupedChanges.IndexOf(latestDelete);
                    // A delete followed later by an add is cancelled. All of the group's deletions
                    // are then dropped, not only the last one. If the last delete comes after the
                    // last add, the deletions stay.
                    if (latestAdd > latestDeleteIndex)
                    {
                        filteredItems.AddRange(agentDeletions);
                    }
                }
            }

            // Removes every entry that appears in filteredItems, using the equality of
            // ItemChangedEventArgs.
            arrChanges.RemoveWhere(filteredItems.Contains);
            return arrChanges;
        }

        /// <summary>
        /// Does nothing when no subscription is stored under the key. Otherwise it disposes the
        /// subscription and removes the entry, so a later call with the same key will not dispose
        /// it again.
        /// </summary>
        private void DisposeGroupSubscription(object key)
        {
            IDisposable disposable;
            if (!mGroupDisposable.TryGetValue(key, out disposable))
                return;

            disposable.Dispose();
            mGroupDisposable.Remove(key);
        }

        private static IObservable<IGroupedObservable<K, ItemChangedEventArgs<T>>> CreateEventSteam<T, K>(IObservableCollection<T> observable, Func<ItemChangedEventArgs<T>, K> groupKeySelector) where T : INotifyPropertyChanged
        {
            // Two sources feed the stream: collection-level add and remove notifications, and
            // property changes raised by the items already in the collection.
            var collChanges = observable.AsCollectionObservable();
            var collPropChanges = observable.AsChildPropertyObservable();

            // One collection notification can carry several items, so SelectMany emits one Add per
            // new item; removals below work the same way for the old items.
            IObservable<ItemChangedEventArgs<T>> add = collChanges.Where(args => args.Action == NotifyCollectionChangedAction.Add)
                .SelectMany(args => args.NewItems)
                .Select(item => new ItemChangedEventArgs<T> { ChangeType = ChangeType.Add, Item = item });

            IObservable<ItemChangedEventArgs<T>> remove = collChanges.Where(args => args.Action == NotifyCollectionChangedAction.Remove)
                .SelectMany(args => args.OldItems)
                .Select(item => new ItemChangedEventArgs<T> { ChangeType = ChangeType.Delete, Item = item });

            IObservable<ItemChangedEventArgs<T>> edit = collPropChanges.Select(e => new ItemChangedEventArgs<T>
            {
                ChangeType = ChangeType.Edit,
                Item = e.ChildElement
            });

            // Each key's group ends at its first Delete, with that Delete still delivered in the
            // group. A later Add with the same key opens a new group.
            return add.Merge(edit).Merge(remove).GroupByUntil(groupKeySelector, group => group.Where(args => args.ChangeType == ChangeType.Delete).Take(1));
        }

        /// <summary>
        /// Reason uses the make-busy or do-not-disturb reason name when one is found. Otherwise it
        /// falls back to the resource name of the current state. IsMakeBusyReason is true only when
        /// the resolved reason is a MakeBusyReason.
        /// </summary>
        private PresenceStateModel GetPresenceStateFromEmployeeState(EmployeeState state)
        {
            var enteredDT = state.EnteredStateOn;
            var reason = GetReasonForEmployeeState(state);
            return new PresenceStateModel
            {
                State = GetPresenceAvailabilityFromCurrentState(state.CurrentState),
                DeviceId = state.EmployeeId.ToString(),
                Reporting = state.EmployeeReporting,
                EnteredStateOn = ToDateTimeOffset(enteredDT),
                Reason = reason?.Name ?? GetReasonForState(state.CurrentState),
                ReasonReporting = reason?.Reporting,
                AcdState = state.CurrentState,
                IsMakeBusyReason = reason is jaltaRen.Configuration.BusinessObjects.MakeBusyReason
            };
        }
        /// <summary>
        /// Only the year is compared, so any DateTime in the first or last representable year maps
        /// to the matching DateTimeOffset bound. Converting such values directly can apply an
        /// offset that leaves the allowed range and throws.
        /// </summary>
        private static DateTimeOffset ToDateTimeOffset(DateTime dateTime) {
            if (dateTime.Year == DateTime.MinValue.Year) {
                return DateTimeOffset.MinValue;
            }
            if (dateTime.Year == DateTime.MaxValue.Year) {
                return DateTimeOffset.MaxValue;
            }
            return new DateTimeOffset(dateTime);
        }

        /// <summary>
        /// The default is Available, and only the two status strings change it. EnteredStateOn is
        /// the time of the call rather than a value from the queue state, and Reason is always the
        /// Available resource text.
        /// </summary>
        private static PresenceStateModel GetPresenceStateFromQueueState(QueueState state)
        {
            var availability = PresenceAvailability.Available;
            if (state.QueueStatus == Strings.DoNotDisturbShort)
                availability = PresenceAvailability.DoNotDisturb;
            if (state.QueueStatus == Strings.Closed)
                availability = PresenceAvailability.Offline;

            return new PresenceStateModel
            {
                State = availability,
                DeviceId = state.QueueId.ToString(),
                EnteredStateOn = DateTimeOffset.Now,
                Reason = Properties.Resources.Available,
                Reporting = state.QueueReporting
            };
        }

        /// <summary>
        /// Any event state not tested here leaves the extension Busy. EnteredStateOn and Reason are
        /// left unset on the result.
        /// </summary>
        private static PresenceStateModel GetPresenceStateFromExtensionState(ExtensionState state)
        {
            var availability = PresenceAvailability.Busy;
            if (state.EventState == jaltaRen.Realtime.eAGENT_STATES.eAGENT_STATE_EXT_LOGGED_OUT)
                availability = PresenceAvailability.Unknown;
            else if (state.EventState == jaltaRen.Realtime.eAGENT_STATES.AGENT_LOGGED_ON)
                availability = PresenceAvailability.Available;
            else if (state.EventState == jaltaRen.Realtime.eAGENT_STATES.AGENT_LOGIN_FAILED)
                availability = PresenceAvailability.Offline;
            else if (state.EventState == jaltaRen.Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_IDLE)
                availability = PresenceAvailability.DoNotDisturb;

            return new PresenceStateModel
            {
                State = availability,
                DeviceId = state.ExtensionId.ToString(),
                Reporting = state.Reporting
            };
        }

        /// <summary>
        /// The make-busy reason takes priority. The do-not-disturb reason is consulted only when
        /// the make-busy id is empty or the cache lookup finds nothing. Returns null when neither
        /// lookup succeeds.
        /// </summary>
        private IReportingEntity GetReasonForEmployeeState(EmployeeState state)
        {
            if (state.MakeBusyId != Guid.Empty)
            {
                var reason = mEntityCache.GetDevice<MakeBusyReason>(x => x.ID == state.MakeBusyId);
                if (reason != null)
                    return reason;
            }
            
            if (state.DoNotDisturbId != Guid.Empty)
            {
                var reason = mEntityCache.GetDevice<DNDReasonCode>(x => x.ID == state.DoNotDisturbId);
                if (reason != null)
                    return reason;
            }

            return null;
        }

        private static PresenceAvailability GetPresenceAvailabilityFromCurrentState(CurrentState data)
        {
            var presenceAvailability = PresenceAvailability.Unknown;
            // States without a case, if any, stay Unknown. ACW maps to Away, NotReady to Offline,
            // and NotSupported to DoNotDisturb.
            switch (data)
            {
                case CurrentState.ACW:
                    presenceAvailability = PresenceAvailability.Away;
                    break;
                case CurrentState.NotReady:
                    presenceAvailability = PresenceAvailability.Offline;
                    break;
                case CurrentState.Ready:
                    presenceAvailability = PresenceAvailability.Available;
                    break;
                case CurrentState.Alerting:
                case CurrentState.ProgressianlType2:
                case CurrentState.Ringing:
                case CurrentState.NotSet:
                case CurrentState.Active:
                case CurrentState.ForwardIndication:
                case CurrentState.Dialing:
                case CurrentState.Reserved:
                case CurrentState.PassiveMedia:
                case CurrentState.WaitingForGrant:
                case CurrentState.Holding:
                case CurrentState.Queued:
                case CurrentState.PendingDial:
                    presenceAvailability = PresenceAvailability.Busy;
                    break;
                case CurrentState.NotSupported:
                    presenceAvailability = PresenceAvailability.DoNotDisturb;
                    break;
            }

            return presenceAvailability;
        }

        private static string GetReasonForState(CurrentState data)
        {
            return data.ToResourceName();
        }

        /// <summary>
        /// The result is a deferred projection, so each enumeration runs Select again over the
        /// agents the cache returned.
        /// </summary>
        private IEnumerable<Guid> GetAgentIds(Guid employeeId)
        {
            var agents = mEntityCache.GetAgentsByEmployeeId(employeeId);
            return agents.Select(a => a.ID);
        }
    }
}
