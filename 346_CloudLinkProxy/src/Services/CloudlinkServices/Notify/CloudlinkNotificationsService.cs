/*
 * Wraps a notifications client to check service health, publish messages, and create or look up
 * topic subscriptions with subject and method filters. Each Create method sends a subscription
 * request through the wrapper and, on success, records the result in the subscription service. The
 * matching Get method only reads that local record back using the same topic, filter and method
 * strings, so a Get finds something only after its Create has succeeded. Publish, create and
 * lookup failures are logged and returned as null rather than thrown. ConfigureService configures
 * the wrapper and attaches diagnostic logging to its event streams.
 */
using JalreNo;
using JalreNo.Notifications;
using JalreNo.Notifications.Generated.Model;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.Common;
using Ninject;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Linq;
using System.Net;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.CloudlinkServices.Notify
{
	public class CloudlinkNotificationsService : ICloudlinkNotificationsService
	{
		/// <summary>
		/// Carries every remote call: status, publications, subscription creation and deletion, and
		/// the publication and diagnostic streams.
		/// </summary>
		private readonly ICloudlinkNotificationsWrapper mNotificationsWrapper;
		/// <summary>
		/// Local record of created subscriptions, looked up by topic, subject filter and method
		/// filter; every Get method reads only from here.
		/// </summary>
		private readonly ISubscriptionService mSubscriptionService;

		/// <summary>
		/// Both dependencies are resolved from the kernel once, here, and held for the life of this
		/// instance.
		/// </summary>
		public CloudlinkNotificationsService(IKernel kernel)
		{
			mNotificationsWrapper = kernel.Get<ICloudlinkNotificationsWrapper>();
			mSubscriptionService = kernel.Get<ISubscriptionService>();
		}

		public bool IsConfigured()
		{
			return mNotificationsWrapper.IsConfigured();
		}

		public bool IsConnected()
		{
			return mNotificationsWrapper.IsConnected();
		}

		public bool IsConnecting()
		{
			return mNotificationsWrapper.IsConnecting();
		}

		/// <summary>
		/// Asks the service for its status and returns true only for Green. A non-OK HTTP reply
		/// leaves available false and status empty. The log level follows the status text: Green
		/// logs Info, Yellow logs Warning, and anything else logs Critical, including the empty
		/// text from a failed reply. For example, a Yellow reply returns false and logs a warning.
		/// </summary>
		public async Task<bool> IsAvailable()
		{
			bool available = false;
			string status = "";

			var statusGetResponse = await mNotificationsWrapper.GetStatus();

			if (statusGetResponse.StatusCode == HttpStatusCode.OK)
			{
				StatusGetResponse body = statusGetResponse.Body;
				// A null Status yields an empty string, which later selects the Critical log
				// level.
				status = body.Status?.ToString().Replace("Enum", "") ?? "";
				available = body.Status == StatusGetResponse.StatusEnum.Green;
			}

			Logger.Log(this, status == "Green" ? Level.Info : status == "Yellow" ? Level.Warning : Level.Critical,
				"CloudlinkNotificationService - IsAvailable: [{0}] - Status: [{1}]", available, status);

			return available;
		}

		/// <summary>
		/// Configures the wrapper before attaching the diagnostic handlers; each call attaches
		/// another set of handlers, so repeated calls repeat every diagnostic log line.
		/// </summary>
		public void ConfigureService()
		{
			mNotificationsWrapper.ConfigureNotify();
			SetupDiagnosticLogging();
		}

		/// <summary>
		/// Sends one publication and returns its response body, or null on any exception, so
		/// callers must check for null. Content is passed through unchanged, and two of the
		/// wrapper's arguments are passed as null.
		/// </summary>
		public async Task<PublicationPostResponse> Publish(string topic, string subject, string method, string content,
			string subscriptionFilter)
		{
			try
			{
				var response =
					await mNotificationsWrapper.CreatePublication(null, content, method, null, subject, subscriptionFilter, topic);
				Logger.Log(this, Level.Trace, "Published {0} - {1} - {2} : {3}", topic, subject, method, response.Body.ToString());

				return response.Body;
			}
			catch (Exception ex)
			{
				//If the exception is an API Exception, We'll log the details specifically
				if (!(ex is ApiException apiEx) || apiEx.ErrorCode != 0)
				{
					// Reached for any non-API exception, or an API exception with a nonzero error
					// code; both are logged together with the full exception.
					Logger.Log(this, Level.Critical,
						"CloudlinkNotificationService - An Error occurred creating Publication.");
					Logger.Log(this, ex);
				}
				else
				{
					// An API exception whose error code is 0 gets only this message, without the
					// exception details.
					Logger.Log(this, Level.Critical,
						"CloudlinkNotificationService - An Error occurred creating Publication. The request could not be completed.");
				}

				// Both branches swallow the error, so the null result is the caller's only sign of
				// failure.
				return null;
			}
		}

		/// <summary>
		/// Posts the content "Ping" on the ping topic with no subscription filter; returns null if
		/// the publish fails, as Publish does.
		/// </summary>
		public async Task<PublicationPostResponse> PublishDralelioPing(string skillgroupId)
		{
			var subject = $"/ping/{skillgroupId}";
			var ping = await Publish("DraleLio-ping", subject, "POST", "Ping", null);

			return ping;
		}

		public async Task<ProxySubscription> CreatePingSubscription(string skillgroupId)
		{
			// The subject must stay identical to the one in GetPingSubscription. The publish in
			// PublishDralelioPing builds the same "/ping/{id}" form so that its pings match this
			// filter.
			var subject = $"/ping/{skillgroupId}";
			var subscription = await CreateSubscription("DraleLio-ping", subject, "POST");
			return subscription;
		}

		public ProxySubscription GetPingSubscription(string skillgroupId)
		{
			var subject = $"/ping/{skillgroupId}";
			var subscription = GetSubscription("DraleLio-ping", subject, "POST");
			return subscription;
		}

		public async Task<ProxySubscription> CreateClientSubscription()
		{
			// The filter [^/]+$ accepts exactly one segment after /clients/, so /clients/7 matches
			// but /clients/7/x does not, as the new-conversation comment below explains.
			return await CreateSubscription("platform-api-admin", "/clients/[^/]+$", null);
		}

		public ProxySubscription GetClientSubscription()
		{
			return GetSubscription("platform-api-admin", "/clients/[^/]+$", null);
		}

		/// <summary>
		/// Pairs with GetClientSubscription(clientId); both must build the identical subject string
		/// for the lookup to find the stored record.
		/// </summary>
		public async Task<ProxySubscription> CreateClientSubscription(string clientId)
		{
			return await CreateSubscription("platform-api-admin", $"/clients/{clientId}", null);
		}

		public ProxySubscription GetClientSubscription(string clientId)
		{
			return GetSubscription("platform-api-admin", $"/clients/{clientId}", null);
		}

		/// <summary>
		/// The | alternation lets one subscription cover any single user path or this client's
		/// path, e.g. /users/5 or /clients/9 when clientId is 9.
		/// </summary>
		public async Task<ProxySubscription> CreateUsersAndClientSubscription(string clientId)
		{
			return await CreateSubscription("platform-api-admin", $"/users/[^/]+$|/clients/{clientId}", null);
		}

		public ProxySubscription GetUsersAndClientSubscription(string clientId)
		{
			return GetSubscription("platform-api-admin", $"/users/[^/]+$|/clients/{clientId}", null);
		}

		/// <summary>
		/// Filters POSTs to single interactions under one skill group, e.g.
		/// /skillgroups/3/interactions/88 for skill group 3.
		/// </summary>
		public async Task<ProxySubscription> CreateRouterQueuePostSubscription(string aSkillgroupId)
		{
			var subject = $"/skillgroups/{aSkillgroupId}/interactions/[^/]+$";
			var subscription = await CreateSubscription("platform-api-router", subject, "POST");
			return subscription;
		}

		public ProxySubscription GetRouterQueuePostSubscription(string aSkillgroupId)
		{
			var subject = $"/skillgroups/{aSkillgroupId}/interactions/[^/]+$";
			var subscription = GetSubscription("platform-api-router", subject, "POST");
			return subscription;
		}
		/// <summary>
		/// No method filter here: null is passed through, and the Get counterpart must also pass
		/// null to find the same record.
		/// </summary>
		public async Task<ProxySubscription> CreateConversationMessageSubscription()
		{
			return await CreateSubscription("platform-api-conversations", "/conversations/[^/]+/messages/[^/]+$", null);
		}

		public ProxySubscription GetConversationMessageSubscription()
		{
			return GetSubscription("platform-api-conversations", "/conversations/[^/]+/messages/[^/]+$", null);
		}

		/// <summary>
		/// Reuses the shared all-conversations message subscription and narrows its stream in
		/// memory to one conversation, so no per-conversation subscription is needed. Returns null
		/// when that shared subscription has not been stored, so
		/// CreateConversationMessageSubscription() must have succeeded first.
		/// </summary>
		public IObservable<Publication> GetConversationMessageObservable(Guid conversationId)
		{
			var sub = GetConversationMessageSubscription();
			if (sub != null)
			{
				var obs = NotificationsUtility.NotificationsObservable(sub);
				// Guid.ToString() gives the hyphenated lowercase form, so this matches only
				// publication subjects that use that same form.
				var observable = obs.Where(p => p.Subject.Contains($"/conversations/{conversationId.ToString()}/messages/"));
				return observable;
			}

			return null;
		}

		public async Task<ProxySubscription> CreateConversationMessageSubscription(Guid aConversationId)
		{
			// The Guid is interpolated with the same default string form, so Create and Get
			// produce identical subjects.
			var subject = $"/conversations/{aConversationId}/messages/[^/]+$";
			var subscription = await CreateSubscription("platform-api-conversations", subject, null);
			return subscription;
		}

		public ProxySubscription GetConversationMessageSubscription(Guid aConversationId)
		{
			var subject = $"/conversations/{aConversationId}/messages/[^/]+$";
			var subscription = GetSubscription("platform-api-conversations", subject, null);
			return subscription;
		}

		public async Task<ProxySubscription> CreateConversationParticipantDeletedSubscription(Guid aConversationId)
		{
			// The DELETE and PUT participant methods share this subject and differ only in the
			// method filter, so each creates and looks up its own record.
			var subject = $"/conversations/{aConversationId}/participants/[^/]+$";
			var subscription = await CreateSubscription("platform-api-conversations", subject, "DELETE");
			return subscription;
		}

		public ProxySubscription GetConversationParticipantDeletedSubscription(Guid aConversationId)
		{
			var subject = $"/conversations/{aConversationId}/participants/[^/]+$";
			var subscription = GetSubscription("platform-api-conversations", subject, "DELETE");
			return subscription;
		}

		public async Task<ProxySubscription> CreateConversationParticipantUpdatedSubscription(Guid aConversationId)
		{
			var subject = $"/conversations/{aConversationId}/participants/[^/]+$";
			var subscription = await CreateSubscription("platform-api-conversations", subject, "PUT");
			return subscription;
		}

		public ProxySubscription GetConversationParticipantUpdatedSubscription(Guid aConversationId)
		{
			var subject = $"/conversations/{aConversationId}/participants/[^/]+$";
			var subscription = GetSubscription("platform-api-conversations", subject, "PUT");
			return subscription;
		}

		public async Task<ProxySubscription> CreateConversationDeletedSubscription(Guid aConversationId)
		{ 
			// [^/]+$ here accepts one segment below the conversation id, e.g.
			// /conversations/{id}/x, not the bare conversation path.
			var subject = $"/conversations/{aConversationId}/[^/]+$";
			var subscription = await CreateSubscription("platform-api-conversations", subject, "DELETE");
			return subscription;
		}

		public ProxySubscription GetConversationDeletedSubscription(Guid aConversationId)
		{
			var subject = $"/conversations/{aConversationId}/[^/]+$";
			var subscription = GetSubscription("platform-api-conversations", subject, "DELETE");
			return subscription;
		}

		public async Task<ProxySubscription> CreateAllConversationParticipantSubscription()
		{ 
			// Covers participants of every conversation for any method. The DELETE-only variant
			// below uses the same subject but is stored separately because its method differs.
			var subscription = await CreateSubscription("platform-api-conversations", "/conversations/[^/]+/participants/[^/]+$", null);
			return subscription;
		}

		public ProxySubscription GetAllConversationParticipantSubscription()
		{
			var subscription = GetSubscription("platform-api-conversations", "/conversations/[^/]+/participants/[^/]+$", null);
			return subscription;
		}

		public async Task<ProxySubscription> CreateAllConversationParticipantDeletedSubscription()
		{
			var subscription = await CreateSubscription("platform-api-conversations", "/conversations/[^/]+/participants/[^/]+$", "DELETE" );
			return subscription;
		}

		public ProxySubscription GetAllConversationParticipantDeletedSubscription()
		{
			var subject = "/conversations/[^/]+/participants/[^/]+$";
			var subscription = GetSubscription("platform-api-conversations", subject, "DELETE");
			return subscription;
		}

		public async Task<ProxySubscription> CreateBotConversationEndedSubscription()
		{
			// Same topic and subject as the new-conversation subscription but with DELETE, so the
			// two are distinct records.
			var subscription = await CreateSubscription("CO-Conversation", "/conversations/[^/]+$", "DELETE");
			return subscription;
		}

		public ProxySubscription GetBotConversationEndedSubscription()
		{
			var subscription = GetSubscription("CO-Conversation", "/conversations/[^/]+$", "DELETE");
			return subscription;
		}

		public async Task<ProxySubscription> CreateBotConversationEndedSubscription(string skillgroupId)
		{
			// The alternation accepts either a subject ending in this skill group's id, e.g.
			// /conversations/ab/skillgroupid/12 for id 12, or a bare /conversations/{id} subject.
			var subject = $"/conversations/[^/]+/skillgroupid/{skillgroupId}$|/conversations/[^/]+$";
			var subscription = await CreateSubscription("CO-Conversation", subject, "DELETE");
			return subscription;
		}

		public ProxySubscription GetBotConversationEndedSubscription(string skillgroupId)
		{
			var subject = $"/conversations/[^/]+/skillgroupid/{skillgroupId}$|/conversations/[^/]+$";
			var subscription = GetSubscription("CO-Conversation", subject, "DELETE");
			return subscription;
		}

		public async Task<ProxySubscription> CreateChatOverlayKeepAliveSubscription()
		{
			// Filters keep-alive POSTs for any single conversation path, e.g. /conversations/77.
			var subscription = await CreateSubscription("Chat-Keep-Alive", "/conversations/[^/]+$", "POST");
			return subscription;
		}

		public ProxySubscription GetChatOverlayKeepAliveSubscription()
		{
			var subscription = GetSubscription("Chat-Keep-Alive", "/conversations/[^/]+$", "POST");
			return subscription;
		}

		public async Task<ProxySubscription> CreateChatOverlayKeepAliveSubscription(Guid conversationId)
		{
			// Accepts one segment below this conversation, e.g. /conversations/{id}/x, on the
			// keep-alive topic.
			var subject = $"/conversations/{conversationId}/[^/]+$";
			var subscription = await CreateSubscription("Chat-Keep-Alive", subject, "POST");
			return subscription;
		}

		public ProxySubscription GetChatOverlayKeepAliveSubscription(Guid conversationId)
		{
			var subject = $"/conversations/{conversationId}/[^/]+$";
			var subscription = GetSubscription("Chat-Keep-Alive", subject, "POST");
			return subscription;
		}

		public async Task<ProxySubscription> CreateChatOverlayKeepAliveSubscription(Guid conversationId, string participantId)
		{
			// Built without [^/]+ or $, so the subject is the literal path of one participant in
			// one conversation.
			var subject = $"/conversations/{conversationId}/participants/{participantId}";
			var subscription = await CreateSubscription("Chat-Keep-Alive", subject, "POST");
			return subscription;
		}

		public ProxySubscription GetChatOverlayKeepAliveSubscription(Guid conversationId, string participantId)
		{
			var subject = $"/conversations/{conversationId}/participants/{participantId}";
			var subscription = GetSubscription("Chat-Keep-Alive", subject, "POST");
			return subscription;
		}

		public async Task<ProxySubscription> CreateUserSubscription()
		{
			// Any single user path, e.g. /users/5 but not /users/5/x, with no method filter.
			return await CreateSubscription("platform-api-admin", "/users/[^/]+$", null);
		}

		public ProxySubscription GetUserSubscription()
		{
			return GetSubscription("platform-api-admin", "/users/[^/]+$", null);
		}

		public async Task<ProxySubscription> CreateUserSubscription(string userId)
		{
			return await CreateSubscription("platform-api-admin", $"/users/{userId}", null);
		}

		public ProxySubscription GetUserSubscription(string userId)
		{
			return GetSubscription("platform-api-admin", $"/users/{userId}", null);
		}

		public async Task<ProxySubscription> CreateNewConversationSubscription()
		{
			//Subject Filter Explained: - "/conversations/[^/]+$"
			//laymans terms: Any conversationId POSTed to /conversations/{conversationId} without a trailing forwardslash
			//Match: /conversations/1212 Ignore: /conversations/1212/messages
			return await CreateSubscription("CO-Conversation", "/conversations/[^/]+$", "POST");
		}

		public ProxySubscription GetNewConversationSubscription()
		{
			return GetSubscription("CO-Conversation", "/conversations/[^/]+$", "POST");
		}

		public async Task<ProxySubscription> CreateChatOverlayConversationSubscription(string skillgroupId)
		{
			// Same subject as the skill-group new-conversation filter but with no method filter,
			// so it is stored as a separate record.
			var subject = $"/conversations/[^/]+/skillgroupid/{skillgroupId}$|/conversations/[^/]+$";
			return await CreateSubscription("CO-Conversation", subject, null);
		}

		public ProxySubscription GetChatOverlayConversationSubscription(string skillgroupId)
		{
			var subject = $"/conversations/[^/]+/skillgroupid/{skillgroupId}$|/conversations/[^/]+$";
			return GetSubscription("CO-Conversation", subject, null);
		}

		public async Task<PublicationPostResponse> PublishChatOverlayPingResponse(string skillgroupId, string guestPrincipalId)
		{
			// Publishes the guest principal id itself as the content, under a subject of the form
			// /skillgroup/{skillgroupId}/principalId/{guestPrincipalId}; returns null if the
			// publish fails.
			var subject = $"/skillgroup/{skillgroupId}/principalId/{guestPrincipalId}";
			var ping = await Publish("DraleLio-Status", subject, "POST", guestPrincipalId, null);

			return ping;
		}

		public async Task<ProxySubscription> CreateChatOverlayPingSubscription(string skillgroupId)
		{
			// Filters POSTs for any single principal under one skill group, e.g.
			// /skillgroup/4/principalId/p1 for skill group 4.
			var subject = $"/skillgroup/{skillgroupId}/principalId/[^/]+$";
			var subscription = await CreateSubscription("CO-CLP-Check-Alive", subject, "POST" );
			return subscription;
		}

		public ProxySubscription GetChatOverlayPingSubscription(string skillgroupId)
		{
			var subscription = GetSubscription("CO-CLP-Check-Alive", $"/skillgroup/{skillgroupId}/principalId/[^/]+$", "POST" );
			return subscription;
		}

		public async Task<ProxySubscription> CreateAllConversationTagSubscription()
		{
			// Covers tags of every conversation for any method, one tag segment deep.
			var subscription = await CreateSubscription("platform-api-conversations", "/conversations/[^/]+/tags/[^/]+$", null);
			return subscription;
		}

		public ProxySubscription GetAllConversationTagSubscription()
		{
			var subscription = GetSubscription("platform-api-conversations", "/conversations/[^/]+/tags/[^/]+$", null);
			return subscription;
		}

		public async Task<ProxySubscription> CreateNewConversationSubscription(string skillgroupId)
		{
			var subject = $"/conversations/[^/]+/skillgroupid/{skillgroupId}$|/conversations/[^/]+$";
			var subscription = await CreateSubscription("CO-Conversation", subject, "POST");
			return subscription;
		}

		public ProxySubscription GetNewConversationSubscription(string skillgroupId)
		{
			var subject = $"/conversations/[^/]+/skillgroupid/{skillgroupId}$|/conversations/[^/]+$";
			var subscription = GetSubscription("CO-Conversation", subject, "POST");
			return subscription;
		}

		public async Task<ProxySubscription> CreateWorkflowSubscription()
		{
			// One subscription covers three activity subject patterns joined by |, with no method
			// filter.
			var subscription = await CreateSubscription("platform-api-workflow", 
				"/activities/[^/]+$|/activities+$|/activities/[^/]+/tags+$", null); return subscription;
		}

		public ProxySubscription GetWorkflowSubscription()
		{
			var subscription = GetSubscription("platform-api-workflow",
				"/activities/[^/]+$|/activities+$|/activities/[^/]+/tags+$", null); return subscription;
		}

		public async Task<System.Collections.Generic.IEnumerable<ProxySubscription>> GetCloudlinkUserSubscriptions()
		{
			// Fetches the subscriptions the service holds for this user and wraps each one with
			// RenewSubscription false. Unlike CreateSubscription, nothing is written to the local
			// store.
			var subscriptions = await mNotificationsWrapper.GetUserSubscriptions();
			return subscriptions.Select(s => new ProxySubscription() {RenewSubscription = false, Subscription = s}).ToList();
		}

		/// <summary>
		/// Removes the subscription remotely, then removes it from the local store every time,
		/// because the catch never rethrows. A remote 404 is treated as already deleted and is not
		/// logged. Any other failure is logged at Critical but still leads to the local removal.
		/// </summary>
		public async Task DeleteSubscription(string subscriptionId)
		{
			try
			{
				await mNotificationsWrapper.DeleteSubscription(subscriptionId);
			}
			catch (Exception ex)
			{
				//If the exception is an API Exception, We'll log the details specifically
				if (!(ex is ApiException apiEx))
				{
					Logger.Log(this, Level.Critical,
						"CloudlinkNotificationService - An Error occurred deleting subscription. {0}", ex.Message);
				}
				else
				{
					if (apiEx.ErrorCode != (int) HttpStatusCode.NotFound)
					{
						Logger.Log(this, Level.Critical,
							"CloudlinkNotificationService - An Error occurred deleting subscription. {0}", ex.Message);
					}
				}
			}

			mSubscriptionService.DeleteSubscription(subscriptionId);
		}

		public async Task<ProxySubscription> Resubscribe(ProxySubscription aSubscription)
		{
			// Creates a fresh subscription from the stored topic, filters and renewal flag, so the
			// flag carries over. The new record is stored through CreateSubscription, and null
			// comes back on failure.
			var returnSubscription = await CreateSubscription(aSubscription.Subscription.Topic,
				aSubscription.Subscription.SubjectFilter, aSubscription.Subscription.MethodFilter, aSubscription.RenewSubscription);
			return returnSubscription;
		}

		#region Observables

		public IObservable<Publication> NotificationsObservable()
		{
			// Raw stream of received publications from the wrapper, unfiltered.
			return mNotificationsWrapper.NotificationsObservable();
		}

		public IObservable<JalreNo.Notifications.NotificationsService.DiagnosticEvent> DiagnosticsObservable()
		{
			return mNotificationsWrapper.DiagnosticsObservable();
		}

		public IObservable<JalreNo.Notifications.NotificationsService.DiagnosticEvent> MqttSocketConnectivityObservable()
		{
			// Keeps only MQTT socket connectivity events, the same pair of conditions that
			// SetupDiagnosticLogging logs in detail.
			var obs = mNotificationsWrapper.DiagnosticsObservable();
			var observable = obs.Where(evt => evt.Category == JalreNo.Notifications.NotificationsService.DiagnosticCategory.MqttSocket && evt.Type == JalreNo.Notifications.NotificationsService.DiagnosticType.Connectivity);
			return observable;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Creates a Cloudlink Subscription for the provided topic, subject filter and method filter
		/// </summary>
		/// <param name="topic"></param>
		/// <param name="filter"></param>
		/// <param name="method"></param>
		/// <param name="renewable"></param>
		/// <returns></returns>
		private async Task<ProxySubscription> CreateSubscription(string topic, string filter, string method, bool renewable = true)
		{
			// Renewable defaults to true; only Resubscribe passes a stored value. The record is
			// stored only after the remote create succeeds and the expiry is logged. Any
			// exception, including .Value throwing on a missing ExpiryDateTime, returns null and
			// stores nothing.
			try
			{
				var subscriptionResponse = await mNotificationsWrapper.CreateSubscription(topic, filter, method);

				var proxySubscription = new ProxySubscription() {RenewSubscription = renewable, Subscription = subscriptionResponse};

				Logger.Log(this, Level.Debug, "Created Subscription {0} - Expires: {1}", subscriptionResponse.SubscriptionId,
					subscriptionResponse.ExpiryDateTime.Value.ToLocalTime());

				//Insert new Subscription
				mSubscriptionService.InsertUpdateSubscription(proxySubscription);

				return proxySubscription;
			}
			catch (Exception ex)
			{
				//If the exception is an API Exception, We'll log the details specifically
				if (!(ex is ApiException apiEx) || apiEx.ErrorCode != 0)
				{
					// Same split as in Publish: non-API or nonzero-code errors are logged with the
					// full exception, and code 0 gets the message only.
					Logger.Log(this, Level.Critical,
						"CloudlinkNotificationService - An Error occurred creating subscription.");
					Logger.Log(this, ex);
				}
				else
				{
					Logger.Log(this, Level.Critical,
						"CloudlinkNotificationService - An Error occurred creating subscription. The request could not be completed.");
				}

				return null;
			}
		}
		
		private ProxySubscription GetSubscription(string topic, string filter, string method)
		{
			try
			{
				// Local lookup only, with no remote call; topic, filter and method must equal the
				// strings used at creation. An exception is logged and returns null, the same
				// result as a subscription that was never created.
				var subscription = mSubscriptionService.GetSubscription(topic, filter, method);
				return subscription;
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Critical,
					"CloudlinkNotificationService - An Error occurred creating subscription.");
				Logger.Log(this, ex);
				return null;
			}
		}

		private void SetupDiagnosticLogging()
		{
			//Log [ConnectivityEvent] diagnostics
			mNotificationsWrapper.DiagnosticsObservable().Subscribe(message =>
			{
				try
				{
					// For MQTT socket connectivity events, Data is cast to ConnectivityEvent; a
					// failed cast throws into the catch below rather than out of the handler.
					if (message.Category == JalreNo.Notifications.NotificationsService.DiagnosticCategory.MqttSocket
					    && message.Type == JalreNo.Notifications.NotificationsService.DiagnosticType.Connectivity)
					{
						var connectivityEvent = (JalreNo.Notifications.Websocket.MqttSocket.ConnectivityEvent) message.Data;
						Logger.Log(Level.Info, LoggingTokens.Websocket,
							$"[ConnectivityEvent received]: ClientWasConnected:[{connectivityEvent.Data.ClientWasConnected}] EventStatus:[{connectivityEvent.EventStatus}] SessionPresent:[{connectivityEvent.Data.IsSessionPresent}]");
					}

					// Checked independently of the connectivity branch, so a connectivity event
					// flagged as an error produces both log lines.
					if (message.IsError)
					{
						Logger.Log(Level.Critical, LoggingTokens.Websocket,
							"Error Message: Category [{0}] - Type [{1}] - Data [{2}]", message.Category, message.Type, message.Data.ToString());
					}
				}
				catch (Exception ex)
				{
					// Swallowing here keeps one bad event from escaping the Subscribe handler.
					Logger.Log(Level.Critical, LoggingTokens.Websocket, "CloudlinkNotificationService - [Error occurred handling diagnostic event].");
					Logger.Log(LoggingTokens.Websocket, ex);
				}
			});

			//Log MqttGlobal diagnostics
			MQTTnet.Diagnostics.MqttNetGlobalLogger.LogMessagePublished += (s, e) =>
				Logger.Log(e.TraceMessage.Exception != null ? Level.Critical : Level.Trace, LoggingTokens.Websocket, "MqttGlobal: {0}", e.TraceMessage.ToString());
		}

		#endregion
	}
}
