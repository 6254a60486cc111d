/*
 * Lets a SignalR client that passes the hub's authorization subscribe to live queue statistics for
 * its own connection, and unsubscribe again. Each Add method registers the caller's identity and
 * connection id with the statistics service for a queue or queue group. It then pushes the current
 * data to the caller at once, so the client starts with a snapshot. Each Remove method only
 * unregisters and sends nothing. Group conversation monitoring turns each group into its member
 * queue ids through the entity cache and reuses the per-queue conversation methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Framework.Common.Collections;

namespace Elderix.RenvoVik.Hubs
{
	[Microsoft.AspNet.SignalR.Hubs.HubName("queueHub")]
	[Microsoft.AspNet.SignalR.Authorize]
	public class QueueHub : HubBase
	{
		private readonly IStatistics mStatistics;
		private readonly IObservableEntityCache mEntityCache;

		public QueueHub(IObservableEntityCache entityCache, IStatistics statistics)
		{
			this.mEntityCache = entityCache;
			this.mStatistics = statistics;
		}

		/// <summary>
		/// Answers only the caller with the server's current local time and offset.
		/// </summary>
		public void Ping()
		{
			Clients.Caller.ping(DateTimeOffset.Now);
		}
		
		public async Task AddStateMonitor(IEnumerable<Guid> queueIds)
		{
			// The connection id is read once and passed with the caller identity to each
			// registration in the loop.
			string connectionId = this.Context.ConnectionId;

			foreach (Guid queueId in queueIds)
			{
				QueueState queueState = this.mStatistics.GetQueueState(queueId);

				// A queue with no state in the statistics service is skipped. No monitor is
				// registered and nothing is sent, so an unknown id raises no error here.
				if (queueState != null)
				{
					await this.mStatistics.AddMonitor<QueueState, QueueHub>(this.CallerIdentity, connectionId, queueId);
					// Gives the caller the queue's current state straight after registration,
					// built with the entity cache.
					Clients.Caller.Invoke("queueStateChanged", queueState.ToModel(this.mEntityCache));
				}
			}
		}

		public async Task RemoveStateMonitor(IEnumerable<Guid> queueIds)
		{
			string connectionId = this.Context.ConnectionId;

			foreach (Guid queueId in queueIds)
			{
				await this.mStatistics.RemoveMonitor<QueueState, QueueHub>(this.CallerIdentity, connectionId, queueId);
			}
		}
		
		public async Task AddConversationMonitor(IEnumerable<Guid> queueIds)
		{
			string connectionId = this.Context.ConnectionId;

			foreach (Guid queueId in queueIds)
			{
				// Every id given is registered here, with no state lookup first.
				await this.mStatistics.AddMonitor<QueuedConversation, QueueHub>(this.CallerIdentity, connectionId, queueId);

				// Sends one queueConversationChanged message per conversation currently queued, so
				// an empty queue sends nothing. For example, three queued conversations give three
				// messages to the caller.
				this.mStatistics.GetQueuedConversations(queueId).Select(conversation => conversation.ToModel(false, this.mEntityCache)).ForEach((Action<ConversationModel>)delegate (ConversationModel model)
				{
					Clients.Caller.Invoke("queueConversationChanged", model);
				});
			}
		}
		
		public async Task RemoveConversationMonitor(IEnumerable<Guid> queueIds)
		{
            string connectionId = this.Context.ConnectionId;

			foreach (Guid queueId in queueIds)
			{
				await this.mStatistics.RemoveMonitor<QueuedConversation, QueueHub>(this.CallerIdentity, connectionId, queueId);
			}
		}
		
		public async Task AddGroupStateMonitor(IEnumerable<Guid> queueGroupIds)
		{
			string connectionId = this.Context.ConnectionId;

			foreach (Guid queueGroupId in queueGroupIds)
			{
				await this.mStatistics.AddMonitor<QueueGroupState, QueueHub>(this.CallerIdentity, connectionId, queueGroupId);
				// Sends the group's current state right after registration. This ToModel call
				// takes no entity cache.
				Clients.Caller.Invoke("queueGroupStateChanged", this.mStatistics.GetQueueGroupState(queueGroupId).ToModel());
			}
		}
		
		public async Task RemoveGroupStateMonitor(IEnumerable<Guid> queueGroupIds)
		{
            string connectionId = this.Context.ConnectionId;

			foreach (Guid queueGroupId in queueGroupIds)
			{
				await this.mStatistics.RemoveMonitor<QueueGroupState, QueueHub>(this.CallerIdentity, connectionId, queueGroupId);
			}
		}
		
		public async Task AddGroupConversationMonitor(IEnumerable<Guid> queueGroupIds)
		{
			// Each group id is resolved through the entity cache and flattened into its member
			// queue ids. For example, groups with members {A,B} and {B,C} give A,B,B,C, so queue B
			// is registered twice and its conversations are sent twice.
			await this.AddConversationMonitor(queueGroupIds.Select(queueGroupId => this.mEntityCache.GetDevice<QueueGroup>(queueGroupId)).SelectMany<QueueGroup, Guid>((Func<QueueGroup, IEnumerable<Guid>>)((QueueGroup queueGroup) => queueGroup.MemberIds)));
		}
		
		public async Task RemoveGroupConversationMonitor(IEnumerable<Guid> queueGroupIds)
		{
			// Membership is read from the cache again at removal time. The queues unsubscribed are
			// therefore the group's members now, not necessarily those present when monitoring was
			// added.
			await this.RemoveConversationMonitor(queueGroupIds.Select(queueGroupId => this.mEntityCache.GetDevice<QueueGroup>(queueGroupId)).SelectMany<QueueGroup, Guid>((Func<QueueGroup, IEnumerable<Guid>>)((QueueGroup queueGroup) => queueGroup.MemberIds)));
		}
	}
}
