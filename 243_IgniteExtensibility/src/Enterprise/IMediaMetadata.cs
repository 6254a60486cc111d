/*
 * Describes one media item, such as a conversation, for lists and views. It covers the item's type
 * and state, its queue, timings, sender and recipient, transfer count, position and priority,
 * agent, action URIs, and case and routing details. Members marked DisplayableMetadata carry a
 * hint: AnyFilter for text and type fields used in filters, Sortable for times, durations and
 * counts. Through ISupportNotifyPropertyChanged, changes can be pushed to bound views.
 */
using System;
using jaltaRen.Lookup;
using Ignite.Extensibility.UI;
using static Ignite.Extensibility.UI.UniversalResources;

namespace Ignite.Extensibility.Enterprise
{
	public interface IMediaMetadata : ISupportNotifyPropertyChanged
	{
		/// <summary>
		/// Source is exposed as a plain object.
		/// </summary>
		object Source { get; }
	
		[DisplayableMetadata(Hints = DisplayableMetadata.DisplayHints.AnyFilter)]
		SystemMediaType MediaType { get; }

		/// <summary>
		/// MediaTypeComparable is settable, while MediaType above is read-only.
		/// </summary>
		SystemMediaTypeComparable MediaTypeComparable { get; set; }
		MediaMetaState MediaState { get; set; }
		/// <summary>
		/// Two separate states, each settable: one for the media item and one for its conversation.
		/// </summary>
		MediaMetaState ConversationState { get; set; }

		[DisplayableMetadata(Hints = DisplayableMetadata.DisplayHints.AnyFilter)]
		string QueueName { get; }

		[DisplayableMetadata(Hints = DisplayableMetadata.DisplayHints.AnyFilter)]
		string QueueReporting { get; }

		/// <summary>
		/// Times are paired with durations: offered to queue, system and agent, each with how long
		/// it has lasted.
		/// </summary>
		[DisplayableMetadata(Hints = DisplayableMetadata.DisplayHints.Sortable)]
		DateTime TimeOfferedToQueue { get; }

		[DisplayableMetadata(Hints = DisplayableMetadata.DisplayHints.Sortable)]
		TimeSpan DurationInQueue { get; }

		[DisplayableMetadata(Hints = DisplayableMetadata.DisplayHints.Sortable)]
		DateTime DateCreatedUtc { get; }

		[DisplayableMetadata(Hints = DisplayableMetadata.DisplayHints.Sortable)]
		DateTime TimeOfferedToSystem { get; }

		[DisplayableMetadata(Hints = DisplayableMetadata.DisplayHints.Sortable)]
		TimeSpan DurationInSystem { get; }

		[DisplayableMetadata(Hints = DisplayableMetadata.DisplayHints.Sortable)]
		DateTime TimeOfferedToAgent { get; }

		[DisplayableMetadata(Hints = DisplayableMetadata.DisplayHints.Sortable)]
		TimeSpan DurationWithAgent { get; }

		/// <summary>
		/// Last-response times and elapsed times, one pair for the agent and one for the customer.
		/// </summary>
		[DisplayableMetadata(Hints = DisplayableMetadata.DisplayHints.Sortable)]
		DateTime TimeOfLastAgentResponse { get; }

		[DisplayableMetadata(Hints = DisplayableMetadata.DisplayHints.Sortable)]
		TimeSpan DurationSinceLastAgentResponse { get; }

		[DisplayableMetadata(Hints = DisplayableMetadata.DisplayHints.Sortable)]
		TimeSpan DurationSinceLastCustomerResponse { get; }

		[DisplayableMetadata(Hints = DisplayableMetadata.DisplayHints.Sortable)]
		DateTime TimeOfLastCustomerResponse { get; }

		/// <summary>
		/// A service-level countdown, given as a TimeSpan and marked sortable.
		/// </summary>
		[DisplayableMetadata(Hints = DisplayableMetadata.DisplayHints.Sortable)]
		TimeSpan ServiceLevelCountDown { get; }

		[DisplayableMetadata(Hints = DisplayableMetadata.DisplayHints.AnyFilter)]
		string FromName { get; }

		[DisplayableMetadata(Hints = DisplayableMetadata.DisplayHints.AnyFilter)]
		string FromAddress { get; }

		[DisplayableMetadata(Hints = DisplayableMetadata.DisplayHints.Sortable)]
		int TransferCount { get; }

		[DisplayableMetadata(Hints = DisplayableMetadata.DisplayHints.Sortable)]
		int PositionInQueue { get; }

		[DisplayableMetadata(Hints = DisplayableMetadata.DisplayHints.Sortable)]
		int Priority { get; }

		/// <summary>
		/// Members from here on have no DisplayableMetadata hint.
		/// </summary>
		bool IsInboxItem { get; }

		string AgentName { get; }

		/// <summary>
		/// Eight URIs for actions on the item, such as preview, reply, forward, drafts and retry.
		/// </summary>
		Uri PreviewURI { get; }
		Uri ReplyURI { get; }
		Uri ForwardURI { get; }
		Uri InboxDraftURI { get; }
		Uri NewDraftURI { get; }
		Uri ForwardDraftURI { get; }
		Uri WorkTimerPreviewURI { get; }
		Uri RetryURI { get; }

		string ConversationId { get; }
		string QueueDialable { get; }
		string ToName { get; }
		string ToAddress { get; }
		string Subject { get; }

		Guid AgentId { get; }

		string CaseId { get; }
		string TicketId { get; }
		string CollectedInfo { get; }
		string FailedRouteReason { get; }
		/// <summary>
		/// Category can be written, and CategoryString gives a read-only string alongside it.
		/// </summary>
		string Category { get; set; }
		string CategoryString { get; }

		string LastAgentActionType { get; }
		string AgentReportingID { get; }
		string OriginalMessageIdReplyingTo { get; }
		string OriginalMessageIdForwardingFrom { get; }
		/// <summary>
		/// MediaServerType is a NodeTypes value from the jaltaRen.Lookup namespace.
		/// </summary>
		NodeTypes MediaServerType { get; }

		bool Native { get; }
	}
}
