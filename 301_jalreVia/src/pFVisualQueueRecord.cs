/*
 * Adapts one QueuedConversation to the IMediaMetadata shape used for queue display. Most members
 * read straight through to the wrapped record, convert times through the realtime server, or
 * return fixed empty, zero or minimum values. Only MediaState and ConversationState hold mutable
 * state. The service-level countdown depends on whether the record's queue, found through the
 * enterprise assistant, generates statistics during business hours only. ProfileEventArgs
 * separately reads an application settings string from a configuration profile and flags whether
 * one was found.
 */
using System;
using System.Linq;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Models;
using Ignite.Extensibility.Services;
using Ignite.Extensibility.UI;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Utilities;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Lookup;
using jaltaRen.Application.Data.RealTime.Statistics;

namespace jalreVia
{
	public class pFVisualQueueRecord : ImplNotifyPropertyChanged, IMediaMetadata, ISupportNotifyPropertyChanged
	{
		/// <summary>
		/// The wrapped record, set once by the constructor after its type has been checked, so it
		/// is never null afterwards.
		/// </summary>
		private readonly QueuedConversation mSource;
		private MediaMetaState mState;
		private MediaMetaState mConversationState;

		public Boolean IsInboxItem
		{
			get { return false; }
		}

		public IRealtimeServer RealtimeServer { get; private set; }
		
		public Object Source
		{
			get { return this.mSource; }
		}

		public IEnterpriseAssistant EnterpriseAssistant { get; private set; }

		/// <summary>
		/// Recomputed from MediaServerType on every read; ToName and Subject branch on this value.
		/// </summary>
		public SystemMediaType MediaType
		{
			get { return this.mSource.MediaServerType.ToSystemMediaType(); }
		}

		public SystemMediaTypeComparable MediaTypeComparable { get; set; }

		public MediaMetaState MediaState
		{
			get { return this.mState; }
			set
			{
				SetPropertyValue(value, ref mState, "MediaState");
			}
		}
		
		public MediaMetaState ConversationState
		{
			get { return this.mConversationState; }
			set
			{
				SetPropertyValue(value, ref mConversationState, "ConversationState");
			}
		}
		
		public String AgentName
		{
			get { return "";}
		}

		public Uri NewDraftURI
		{
			get { return null; }
		}

		public Uri InboxDraftURI
		{
			get { return null; }
		}

		public Uri ForwardDraftURI
		{
			get { return null; }
		}

		public Uri PreviewURI
		{
			// Requested from the realtime server on each read rather than stored.
			get { return this.RealtimeServer.GetPreviewUriFor(mSource); }
		}

		public Uri ReplyURI
		{
			get { return null; }
		}

		public Uri ForwardURI
		{
			get { return null; }
		}

		public Uri WorkTimerPreviewURI
		{
			get { return null; }
		}

		public Uri RetryURI
		{
			get { return null; }
		}

		public String ConversationId
		{
			get { return this.mSource.ConversationId; }
		}

		public Guid AgentId
		{
			get { return Guid.Empty; }
		}

		public String FromName
		{
			get { return this.mSource.FromName; }
		}

		public String FromAddress
		{
			get { return this.mSource.FromAddress; }
		}

		public String ToName
		{
			get 
			{
				// For voice, an empty ToName falls back to the queue name: ToName "" with
				// QueueName "Sales" gives "Sales". Other media return ToName unchanged, even when
				// it is empty.
				if (this.MediaType == SystemMediaType.Voice)
				{
					if (!String.IsNullOrEmpty(this.mSource.ToName))
					{
						return this.mSource.ToName;
					}

					return this.mSource.QueueName;
				}

				return this.mSource.ToName;
			}
		}

		public String ToAddress
		{
			get { return this.mSource.ToAddress; }
		}

		public String QueueDialable
		{
			get { return this.mSource.QueueDialable; }
		}

		public String QueueReporting
		{
			get { return this.mSource.QueueReporting; }
		}

		public String QueueName
		{
			get { return this.mSource.QueueName; }
		}

		public Int32 TransferCount
		{
			get { return this.mSource.TransferCount; }
		}

		public DateTime TimeOfferedToQueue
		{
			get { return this.RealtimeServer.ConvertToClientTime(this.mSource.TimeOfferedToQueue); }
		}

		public DateTime DateCreatedUtc
		{
			// Returns the current UTC time on every read, so two reads of the same record differ.
			get { return DateTime.UtcNow; }
		}

		public DateTime TimeOfferedToSystem
		{
			get { return this.RealtimeServer.ConvertToClientTime(this.mSource.TimeOfferedToSystem); }
		}

		public DateTime TimeOfferedToAgent
		{
			get { return DateTime.MinValue; }
		}

		public DateTime TimeOfLastAgentResponse
		{
			get { return DateTime.MinValue; }
		}

		public DateTime TimeOfLastCustomerResponse
		{
			get { return DateTime.MinValue; }
		}

		public TimeSpan DurationInQueue
		{
			get { return this.mSource.GetDurationInQueue(); }
		}

		public TimeSpan DurationInSystem
		{
			get { return this.mSource.GetDurationInSystem(); }
		}

		public TimeSpan DurationWithAgent
		{
			get { return TimeSpan.Zero; }
		}

		public TimeSpan DurationSinceLastCustomerResponse
		{
			get { return TimeSpan.Zero; }
		}

		public TimeSpan DurationSinceLastAgentResponse
		{
			get { return TimeSpan.Zero; }
		}

		public TimeSpan ServiceLevelCountDown
		{
			get { return this.GetServiceLevelCountDown(); }
		}

        public String CollectedInfo
		{
            get { return mSource.CollectedInfo; }
		}

		public String FailedRouteReason
		{
			get { return "0";}
		}

		public String Subject
		{
			get 
			{
				var subject = mSource.Subject;

				// Voice records without a subject fall back to CollectedInfo.
				if (this.MediaType == SystemMediaType.Voice && string.IsNullOrEmpty(subject))
				{
					subject = mSource.CollectedInfo;
				}

				// Only \r\n pairs are stripped before trimming, so "Hi\r\nthere " becomes
				// "Hithere" while a lone \n stays. A null or empty value yields "".
				return string.IsNullOrEmpty(subject) ? "" : subject.Replace("\r\n", "").Trim();
			}
		}

		public Int32 PositionInQueue
		{
			get { return mSource.PositionInQueue; }
		}

		public int Priority
		{
			get { return mSource.Priority; }
		}

		public String CaseId
		{
			get { return ""; }
		}

		public String TicketId
		{
			get { return ""; }
		}

		public String Category
		{
			get { return ""; }
			set { ; }
		}

		public String CategoryString
		{
			get { return ""; }
		}

		public String LastAgentActionType
		{
			get { return "";}
		}

		public String AgentReportingID
		{
			get { return ""; }
		}

		public String OriginalMessageIdReplyingTo
		{
			get { return ""; }
		}

		public String OriginalMessageIdForwardingFrom
		{
			get { return ""; }
		}

		public NodeTypes MediaServerType
		{
			get { return mSource.MediaServerType; }
		}

		public Boolean Native
		{
			get { return false; }
		}

		private TimeSpan GetServiceLevelCountDown()
		{
			// Finds the record's queue by QueueId among the enterprise assistant's queues;
			// FirstOrDefault gives null when there is no match.
			QueueBase queue = EnterpriseAssistant.Queues.Query(items => items.FirstOrDefault(q => q.ID == mSource.QueueId));

			// With no matching queue, or one not limited to business hours, the plain countdown
			// applies. Otherwise the countdown is measured against the queue's business schedule.
			if (queue == null || !queue.GenerateStatsDuringBusinessHoursOnly)
			{
				return mSource.GetServiceLevelCountDown(true);
			}

			return mSource.GetServiceLevelCountDownInBusinessHours(EnterpriseAssistant.GetBusinessScheduleForQueue(queue), true);
		}

		/// <summary>
		/// Runs the single-argument constructor first, which already sets default services, and
		/// then overwrites them. A null argument is replaced by the same default source that
		/// constructor uses.
		/// </summary>
		internal pFVisualQueueRecord(Object serverData, IRealtimeServer realtimeServer, IEnterpriseAssistant enterpriseAssistant)
			: this(serverData)
		{
            if (realtimeServer == null)
            {
                realtimeServer = pFServerGenerator.Instance.Encapsulate<IRealtimeServer>(null);
            }
			this.RealtimeServer = realtimeServer;
		    if (enterpriseAssistant == null)
		    {
                enterpriseAssistant = alroLix.Instance.Encapsulate<IEnterpriseAssistant>(null);
		    }
		    this.EnterpriseAssistant = enterpriseAssistant;
		}

		internal pFVisualQueueRecord(Object serverData)
		{
			this.SupressInvalidPropertyExceptions = true;

			if (serverData == null)
			{
				throw new ArgumentNullException("serverData");
			}

			// Non-null data of any type other than QueuedConversation is rejected with
			// InvalidServerDataException.
			if (serverData as QueuedConversation == null)
			{
                throw new InvalidServerDataException(serverData);
			}

			this.RealtimeServer = pFServerGenerator.Instance.Encapsulate<IRealtimeServer>(null);
			this.EnterpriseAssistant = alroLix.Instance.Encapsulate<IEnterpriseAssistant>(null);
			this.mSource = serverData as QueuedConversation;
			// The states start as None and Entering. They are assigned through the property
			// setters, so SetPropertyValue receives their property names.
			this.MediaState = MediaMetaState.None;
			this.ConversationState = MediaMetaState.Entering;
			// Fixed at construction from the media type, while MediaType itself is read live from
			// the source.
			this.MediaTypeComparable = new SystemMediaTypeComparable(this.MediaType);
		}
	}

	public class ProfileEventArgs : IProfileEventArgs
	{
		public Boolean IsValid{ get; private set; }
		public String ApplicationProfileString{ get; private set; }

		public ProfileEventArgs(jaltaRen.Configuration.EnterpriseServices.Configuration.Profile profile)
		{
			if (profile != null)
			{
				// Reads the value stored under "igniteappsettings"; a null profile gives an empty
				// string instead.
				ApplicationProfileString = profile.GetValue("igniteappsettings");
			}
			else
			{
				ApplicationProfileString = "";
			}
			
			// Valid only when a non-empty settings string was found, so a null result from
			// GetValue also counts as invalid.
			IsValid = !string.IsNullOrEmpty(ApplicationProfileString);
		}
	}
}
