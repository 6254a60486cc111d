/*
 * Receives routing requests for multimedia interactions (email, chat, SMS, open media) over HTTP
 * and drives each one through the search index, workflow selection and the service bus. POST
 * stores a staging record, then in task continuations picks a workflow handler, media server and
 * workflow, gathers contact values, assigns a case id, upserts again and starts the workflow. PUT
 * applies agent replies, new customer lines or final transcripts to a stored chat; DELETE records
 * how a chat ended and publishes WorkItemCompleted. The private helpers share the request held in
 * mRingingRequest and the contact fields, so their call order matters: SetMediaServer must run
 * before any workflow lookup. Dependencies come from the global Ninject kernel when the instance
 * is built.
 */
using System;
using System.Activities;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reactive.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Web.Http;
using MassTransit;
using Ninject;
using Elderix.Routing.Common.Ccmwa;
using Elderix.Routing;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Elasticsearch;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.OmniChannel;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.Routing;
using Elderix.Routing.Common.Sms;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Multimedia.Chat;
using Elderix.Routing.Multimedia.MediaProviders;
using Elderix.Routing.Multimedia.Properties;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;

using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;
using IConfigProvider = Elderix.Routing.Common.Configuration.IConfigProvider;

namespace jaltaRen.Routing.Multimedia.MediaProviders.Controllers
{
	/// <summary>
	/// Class RoutingController.
	/// Implements the <see cref="ApiController" />
	/// Implements the <see cref="IRoutingController" />
	/// </summary>
	/// <seealso cref="ApiController" />
	/// <seealso cref="IRoutingController" />
	[RoutePrefix("api/v1/routing")]
	public class RoutingController : ApiController, IRoutingController
	{
		#region Fields

		/// <summary>
		/// Collects the non-empty email, phone and mobile values found by
		/// SetOmniChannelContactVariables. SetCaseId later uses them as case-lookup channels for
		/// open media. The list is only added to, so repeated calls on one instance keep the
		/// earlier entries.
		/// </summary>
		private readonly List<string> mOmniChannelContactVariables = new List<string>();

		private readonly IConfigProvider mConfigProvider;

		private readonly IWorkflowProvider mWorkflowProvider;

		private readonly IMessageIndexController mMessageIndexController;

		private readonly IServiceBus mServiceBus;

		private readonly IMediaRecordConstructorFactory mMediaRecordConstructorFactory;

		private readonly IAcdRouterExtensionFactory mAcdRouterExtensionFactory;

		private readonly ICcmwaConnector mCcmwaConnector;

		private readonly IRenvoVikDiagnostics mRenvoVikDiagnostics;

		private readonly ISearchIndexWrapper mSearchIndexWrapper;

		private readonly ICloudlinkProxyAlarmMonitor mCloudlinkProxyAlarmMonitor;

		private readonly IConversationMgr mConversationMgr;

		/// <summary>
		/// Set per media type by SetWorkflowHandler on POST, or to IInteractiveActions by PutRoute.
		/// It is passed to the workflow provider when a workflow runs.
		/// </summary>
		private IRoutingActions mWorkflowHandler;

		/// <summary>
		/// Assigned at the start of PostRoute and read or mutated by almost every private helper,
		/// including the continuations that finish after the HTTP response has been sent.
		/// </summary>
		private RingingRequestModel mRingingRequest;

		/// <summary>
		/// The email, phone, mobile and name fields use string.Empty to mean "not found".
		/// UpdateOmniChannelVariables compares against string.Empty, so these must never be set to
		/// null.
		/// </summary>
		private string mEmail = string.Empty;

		private string mPhone = string.Empty;

		private string mMobilePhone = string.Empty;

		private string mName = string.Empty;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="RoutingController" /> class.
		/// </summary>
		public RoutingController()
		{
			// Each dependency is resolved from the global kernel instead of being injected, so the
			// kernel bindings decide the implementation and lifetime of every collaborator.
			this.mConfigProvider = GlobalKernelAccess.Kernel.Get<IConfigProvider>();
			this.mWorkflowProvider = GlobalKernelAccess.Kernel.Get<IWorkflowProvider>();
			this.mMessageIndexController = GlobalKernelAccess.Kernel.Get<IMessageIndexController>();
			this.mServiceBus = GlobalKernelAccess.Kernel.Get<IServiceBus>();
			this.mMediaRecordConstructorFactory = GlobalKernelAccess.Kernel.Get<IMediaRecordConstructorFactory>();
			this.mAcdRouterExtensionFactory = GlobalKernelAccess.Kernel.Get<IAcdRouterExtensionFactory>();
			this.mCcmwaConnector = GlobalKernelAccess.Kernel.Get<ICcmwaConnector>();
			this.mSearchIndexWrapper = GlobalKernelAccess.Kernel.Get<ISearchIndexWrapper>();
			this.mRenvoVikDiagnostics = GlobalKernelAccess.Kernel.Get<IRenvoVikDiagnostics>();
			this.mCloudlinkProxyAlarmMonitor = GlobalKernelAccess.Kernel.Get<ICloudlinkProxyAlarmMonitor>();
			this.mConversationMgr = GlobalKernelAccess.Kernel.Get<IConversationMgr>();
		}

		#endregion

		#region Methods

		/// <summary>
		/// This action allows the service to respond to an HTTP POST request containing a media event ringing request
		/// </summary>
		/// <param name="ringingRequest">the object constructed from the media event request sent from the plugin.</param>
		/// <returns>a response containing the status of processing the request.</returns>
		[Route("", Name = "PostRoute")]
		public IHttpActionResult PostRoute([FromBody]RingingRequestModel ringingRequest)
		{
			// Stored before the null check because every helper reads the field rather than a
			// parameter.
			this.mRingingRequest = ringingRequest;

			if (this.mRingingRequest == null
				|| string.IsNullOrEmpty(this.mRingingRequest.ConversationId))
			{
				// Returned before the try block because the catch below dereferences
				// mRingingRequest.ConversationId and would itself fail on a null request.
				return BadRequest("RingingRequest object is null or the conversationId is null.");
			}

			try
			{
				// An empty or unsupported media type throws ValidationException. The catch below
				// turns it into a 400 and runs room cleanup, which skips a null media type.
				this.ValidateMediaType();

				this.ConversationLog(Level.Info, this.mRingingRequest.ConversationId, "Ringing request received");

			
				// The caller's CreationDate is used unless it is DateTime.MinValue, the default of
				// an unset DateTime. Otherwise the current UTC time is used, and this date is
				// passed to both upserts.
				DateTime creationDate = System.DateTime.UtcNow;
				if (this.mRingingRequest.CreationDate != DateTime.MinValue)
				{
					creationDate = this.mRingingRequest.CreationDate;
				}

				// Two duplicate checks. With PeekFirst the search index is asked whether the
				// conversation is already indexed. Otherwise the in-memory conversation manager is
				// asked. A hit returns 200 without routing, so a resent ringing does not start a
				// second workflow.
				if (this.mRingingRequest.PeekFirst.HasValue && this.mRingingRequest.PeekFirst.Value)
				{
					if (this.mMessageIndexController.Peek(this.mRingingRequest.ConversationId, creationDate, true))
					{
						this.ConversationLog(Level.Info, this.mRingingRequest.ConversationId, "Interaction was already indexed and won't be routed again.");
						return Ok();
					}
				}
				else if (this.mConversationMgr.DoesExist(this.mRingingRequest.ConversationId))
				{
					// Check if the conversation already exists, could happen if ringings are resent after a quick migration or a router restart
					this.ConversationLog(Level.Info, this.mRingingRequest.ConversationId, "Interaction was already routed and still exists in the router and won't be routed again.");
					return Ok();
				}

				// Runs before the first upsert so that a chat record is stored with the queue name
				// in To and with the filled-in variables.
				this.UpdateChatRingingRequest();

				// The first upsert passes a null media record, which writes the full staging
				// record in folder InQueue. Everything after it runs in a continuation that is not
				// awaited, so this method returns 200 before routing is done and later failures
				// are only logged.
				this.UpsertToStore(null, creationDate).ContinueWith(
				upsertTask =>
				{
					try
					{
						// A faulted upsert publishes WorkflowFailedToExecute. The throw then jumps
						// to the catch below, which skips routing and runs room cleanup.
						if (upsertTask.IsFaulted)
						{
							this.HandleOnRingingException(upsertTask.Exception);
							throw new Exception("HandleOnRingingException");
						}

						// The order is required. SetMediaServer fills MediaServer, which
						// GetInboundWorkflowToRun reads by id, and ForQueueRoute selects the
						// inqueue or inbound lookup.
						this.SetWorkflowHandler();
						this.SetMediaServer();
						this.mRingingRequest.WorkflowToRun = this.mRingingRequest.ForQueueRoute
																 ? this.GetInqueueWorkflowToRun()
																 : this.GetInboundWorkflowToRun();

						// Must run before UpdateOmniChannelVariables, which reads the contact
						// fields this step fills.
						this.SetOmniChannelContactVariables();
						var mediaRecord = this.mMediaRecordConstructorFactory.CreateMediaRecordConstructor()
											  .CreateMediaRecord(this.mRingingRequest);
						// The result is null when no contact value was found or when the lookup
						// failed. SetCaseId accepts null.
						var elasticsearchContact = this.UpdateOmniChannelVariables(mediaRecord);
						
						// A case id supplied by the caller is kept. Only a missing one is looked
						// up or generated.
						if (string.IsNullOrEmpty(this.mRingingRequest.CaseId))
						{
							this.SetCaseId(elasticsearchContact, mediaRecord);
						}

						// Logs every public property of the request as "Name:value;" at debug
						// level. A null value appends nothing after the colon.
						StringBuilder sb = new StringBuilder();
						foreach (PropertyInfo property in this.mRingingRequest.GetType().GetProperties())
						{
							sb.Append(property.Name + ":" + property.GetValue(this.mRingingRequest)?.ToString() + ";");
						}
						Logger.Log(this, Level.Debug, "RingingRequest Properties and values [{0}]", sb);

						
						// The second upsert passes the media record, so only FromName, SiteKey and
						// Case are written to the existing document.
						this.UpsertToStore(mediaRecord, creationDate).ContinueWith(
							t =>
							{
								try
								{
									if (t.IsFaulted)
									{
										this.HandleOnRingingException(t.Exception);
										throw new Exception("HandleOnRingingException");
									}

									// Only multimedia workflow types may run. Any other type
									// throws InvalidOperationException, which the catch maps to a
									// WorkflowException room deletion.
									if (WorkflowTypeHelper.IsMultimediaType(this.mRingingRequest.WorkflowToRun.Type))
									{
										// A null IndexOnly counts as false. When it is true the
										// interaction stays indexed but no workflow is started.
										if ((!this.mRingingRequest.IndexOnly.HasValue) ||
											(!this.mRingingRequest.IndexOnly.Value))
										{
											this.RunWorkflow(mediaRecord);
										}
									}
									else
									{
										throw new InvalidOperationException(
											$"The workflow type we tried to run was not an MCC type. Type [{this.mRingingRequest.WorkflowToRun.Type.ToString()}] Id [{this.mRingingRequest.WorkflowToRun.ID}]");
									}
								}
								catch (Exception ex)
								{
									// Exceptions inside this continuation cannot reach the HTTP
									// caller, so they are logged against the conversation and the
									// chat or SMS room is removed if applicable.
									this.ConversationLog(Level.Error, this.mRingingRequest.ConversationId, ex.Message);
									Logger.Log(this, ex);

									this.DeleteCcmwaRoomIfApplicable(ex);
								}
							});
					}
					catch (Exception ex)
					{
						// Catches failures in handler, media server or workflow selection and in
						// the deliberate rethrow after a faulted first upsert.
						this.ConversationLog(Level.Error, this.mRingingRequest.ConversationId, ex.Message);
						Logger.Log(this, ex);

						this.DeleteCcmwaRoomIfApplicable(ex);
					}
				});
			}
			catch (Exception ex)
			{
				// Synchronous failures, such as validation, the duplicate lookups or chat
				// enrichment, are reported to the caller as 400 with the exception message.
				this.ConversationLog(Level.Error, this.mRingingRequest.ConversationId, ex.Message);
				Logger.Log(this, ex);

				this.DeleteCcmwaRoomIfApplicable(ex);

				return BadRequest(ex.Message);
			}

			// 200 here means the request was accepted and routing continues in the background, not
			// that a workflow has started.
			return Ok();
		}

		/// <summary>
		/// This action allows the service to respond to an HTTP PUT request containing a media event update request.
		/// NOTE: If the 'response' variable of the PlatformMessage is set, then:
		///       (i) The message is coming from the Agent and is a reply to the customer;
		///       (ii) ChatSmsWorkflowHandler will be used as the WorkflowHandler, and SetResponse will be called.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <param name="updateRequest">The update request.</param>
		/// <returns>a response containing the status of processing the request.</returns>
		[Route("{id}", Name = "PutRoute")]
		public IHttpActionResult PutRoute(string id, [FromBody]UpdateRequestModel updateRequest)
		{
			// The id is the conversation id used as the document key in the search index.
			if (string.IsNullOrEmpty(id))
			{
				return this.BadRequest("id is null.");
			}

			try
			{
				this.ConversationLog(Level.Info, id, "Update request received");

				// Rebuilds the media record from storage. If the interaction is unknown, the
				// request fails with 400 (DELETE answers 404 instead).
				var mediaRecord = this.mMediaRecordConstructorFactory.CreateMediaRecordConstructor().CreateMediaRecordFromStorage(id);

				if (mediaRecord == null)
				{
					return BadRequest(string.Format("Interaction id {0} not found in Elasticsearch", id));
				}
				// get record properties from the message index controller
				var propertyValues = this.mMessageIndexController.Read(
					id,
					new List<PropertyName>(
						 new PropertyName[] {
							PropertyName.Media,
							PropertyName.Folder,
							PropertyName.DateReceived,
							PropertyName.From,
							PropertyName.FailedRouteReason,
							PropertyName.LastAgentId,
							PropertyName.CustomerText
						}));

				
				// Only chat interactions may be updated. Any other or missing Media value throws
				// ValidationException, which becomes a 400.
				var interactionType = propertyValues[PropertyName.Media];

				// Is it a chat message, i.e. coming from the mobile app or MCC?
				if (string.IsNullOrEmpty(interactionType)
					|| !interactionType.Equals(MediaType.Chat.ToString(), StringComparison.InvariantCultureIgnoreCase))
					throw new ValidationException("Mediatype must be Chat");

				// The handler is resolved directly from the kernel, independent of any choice made
				// when the interaction was routed.
				this.mWorkflowHandler = GlobalKernelAccess.Kernel.Get<IInteractiveActions>();

				// Three mutually exclusive updates, checked in this order: agent response, new
				// customer message, then transcripts. A request with none of them changes nothing
				// and still returns 200.
				if (!string.IsNullOrEmpty(updateRequest.Response))
				{
					// Guards the cast below. If the binding yields a different type, the caller
					// gets a 400 instead of an InvalidCastException.
					if (!(this.mWorkflowHandler is ChatSmsWorkflowHandler))
					{
						return this.BadRequest((string.Format("The workflow handler for Interaction id {0} is not a ChatSmsWorkflowHandler, something's wrong...", id)));
					}
				   
					((ChatSmsWorkflowHandler)this.mWorkflowHandler).SetResponse(id, updateRequest.Response);
				}
				else if (!string.IsNullOrWhiteSpace(updateRequest.NewCustomerMessage))
				{
					// Check if the received text is the previous one, or it was not modified...
					bool sameAsPrevious = false;

					// CustomerText holds earlier customer messages joined with "\n", as written by
					// UpsertToStore and by the update below.
					string customerText = propertyValues[PropertyName.CustomerText];
					if (!string.IsNullOrWhiteSpace(customerText))
					{
						// If DateReceived is missing or does not parse with the invariant culture,
						// dateModified stays null and the duplicate test below cannot match.
						DateTime? dateModified = null;
						if (!string.IsNullOrEmpty(propertyValues[PropertyName.DateReceived]))
						{
							DateTime date;
							if (DateTime.TryParse(propertyValues[PropertyName.DateReceived], System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date))
							{
								dateModified = date;
							}
						}
						// The last line is the most recent stored message.
						var customerTexts = customerText.Split('\n');
						// A message is a duplicate only if it equals the last stored line and
						// DateReceived is under 2 seconds before now. Example: last line "hi"
						// received 1.4 s ago is skipped; the same "hi" 2.5 s later is appended
						// again.
						if (((customerTexts[customerTexts.Length - 1] == updateRequest.NewCustomerMessage)) &&
							(dateModified.HasValue))
						{
							if ((DateTime.Now.Subtract(dateModified.Value).TotalSeconds < 2.0))
							{
								Logger.Log(this, Level.Debug, "text was already found ({0}) and date modified was recent ({1}) so it's considered a dupe message", updateRequest.NewCustomerMessage, dateModified.Value.ToString());
								sameAsPrevious = true;
							}
						}

						// These branches only log why the text will be appended; the decision was
						// already made by sameAsPrevious.
						if (!sameAsPrevious)
						{
							if (customerTexts[customerTexts.Length - 1] == updateRequest.NewCustomerMessage)
							{
								Logger.Log(this, Level.Debug, "text was already found ({0}) but date modified was too old ({1}) so it's not considered a dupe message", updateRequest.NewCustomerMessage, dateModified.Value.ToString());
							}
							else
							{
								Logger.Log(this, Level.Debug, "The incoming customer text ({0}) will be added to the interaction because the previous recorded text was different ({1})", updateRequest.NewCustomerMessage, customerTexts[customerTexts.Length - 1]);
							}
						}
					}
					else
					{
						Logger.Log(this, Level.Debug, "The incoming customer text ({0}) will be added to the interaction because no previous text was detected", updateRequest.NewCustomerMessage);
					}

					if (!sameAsPrevious)
					{
						// The first message is stored alone; later ones are appended after "\n" so
						// the split above keeps working.
						var messageRecord = new MsgRecord(id)
						{
							CustomerText = string.IsNullOrEmpty(customerText) ? updateRequest.NewCustomerMessage : (propertyValues[PropertyName.CustomerText] + "\n" + updateRequest.NewCustomerMessage)
						};
						// Synchronous update of only the CustomerText field.
						this.mMessageIndexController.Update(messageRecord);
					}
				}
				else if (!string.IsNullOrEmpty(updateRequest.HtmlTranscript) || !string.IsNullOrEmpty(updateRequest.TextTranscript))
				{
					// The transcript record carries the HTML and plain-text bodies; the folder and
					// reason are added below.
					var messageRecord = new MsgRecord(id)
					{
						Body = updateRequest.HtmlTranscript,
						BodyText = updateRequest.TextTranscript
					};

					var folder = propertyValues[PropertyName.Folder];
					var failedRouteReason = propertyValues[PropertyName.FailedRouteReason];
					// A Reason that parses (case-insensitively) as FailedRouteReason moves the
					// record to FailedRoute with that reason. An unparsable one is only warned
					// about, and the stored folder and reason are used.
					if (!string.IsNullOrEmpty(updateRequest.Reason))
					{
						FailedRouteReason reasonEnumVal;
						if (!Enum.TryParse(updateRequest.Reason, true, out reasonEnumVal))
						{
							// bad RESTful programming... warn and continue
							this.ConversationLog(Level.Warn, id, "Reason must be a valid FailedRouteReason if it's provided");
						}
						else
						{
							folder = FolderNames.FailedRoute.ToString();
							messageRecord.Folder = folder;

							failedRouteReason = updateRequest.Reason;
							messageRecord.FailedRouteReason = failedRouteReason;
						}
					}

					// Any folder other than FailedRoute or Handled becomes Handled. Example: a
					// stored InQueue chat with no reason ends up Handled, while a stored
					// FailedRoute keeps its folder.
					if ((folder != FolderNames.FailedRoute.ToString()) && (folder != FolderNames.Handled.ToString()))
					{
						folder = FolderNames.Handled.ToString();
						messageRecord.Folder = folder;
					}

					// PATCH Elasticsearch to match the transcript and reason if provided
					this.mMessageIndexController.UpdateAsync(messageRecord, PropertyName.DateModified).ContinueWith(
						t =>
						{
							// The continuation does not inspect t, so it runs whether the index
							// update succeeded or not. Exceptions thrown here, such as no matching
							// chat media server, are not seen by the catch below.
							var workflowToRun = this.GetChatResponseWorkflowToRun(id, mediaRecord);

							if (workflowToRun != null)
							{
								// now set the chat variables
								mediaRecord.UpdateVariableData("<<IsAbandoned>>", folder == FolderNames.FailedRoute.ToString() && failedRouteReason == FailedRouteReason.Abandoned.ToString(), false);
								// IsAbandoned uses the possibly updated folder and reason. It is
								// true only for FailedRoute with reason Abandoned.
								mediaRecord.UpdateVariableData("<<Room>>", id, false);
								mediaRecord.UpdateVariableData("<<Username>>", mediaRecord.GetVariableData<String>("<<From>>"), false);
								mediaRecord.UpdateVariableData("<<Topic>>", mediaRecord.GetVariableData<String>("<<Subject>>"), false);
								mediaRecord.UpdateVariableData("<<PlatformType>>", PlatformType.Chat, false);
								mediaRecord.UpdateVariableData("<<Email>>", propertyValues[PropertyName.From], false);
								mediaRecord.UpdateVariableData("<<From>>", propertyValues[PropertyName.From], false);

								// A LastAgentId that is not a Guid makes new Guid throw
								// FormatException inside the continuation.
								if (!string.IsNullOrEmpty(propertyValues[PropertyName.LastAgentId]))
								{
									var agentId = new Guid(propertyValues[PropertyName.LastAgentId]);
									// Preferred agent, agent id and reporting are set only when
									// the agent still exists in the configuration.
									var agent = this.mConfigProvider.Agents.ToSafeList().FirstOrDefault(a => a.ID == agentId);
									if (agent != null)
									{
										mediaRecord.UpdateVariableData("<<PreferredAgent>>", agentId, false);
										mediaRecord.UpdateVariableData("<<AgentId>>", agentId, false);
										mediaRecord.UpdateVariableData("<<AgentReporting>>", agent.Reporting, false);
									}
								}

								mediaRecord.UpdateVariableData("<<Transcript>>", updateRequest.TextTranscript, false);

								// Called before the workflow starts so that the transcript
								// settings it sets on the record are in place when the workflow
								// reads them.
								this.SetRemainingTranscriptVariablesForLastChatQueue(mediaRecord, id);

								this.RunChatResponseWorkflow(workflowToRun, mediaRecord, id);
							}
						});
				}
			}
			catch (Exception ex)
			{
				// Errors in the synchronous part, including the chat-only check, become a 400 with
				// the exception message.
				this.ConversationLog(Level.Error, id, ex.Message);
				Logger.Log(this, ex);
				return this.BadRequest(ex.Message);
			}

			return this.Ok();
		}

		/// <summary>
		/// This action allows the service to respond to an HTTP DELETE request containing a media event deletion request.
		/// </summary>
		/// <param name="id">the id code that indicates which interaction should be deleted .</param>
		/// <param name="reason">the reason the interaction was completed.</param>
		/// <returns>a response containing the status of processing the request.</returns>
		[Route("{id}/{reason}", Name = "DeleteRoute")]
		public IHttpActionResult DeleteRoute(string id, string reason)
		{
			// The id is the conversation id and the reason is parsed as WorkItemCompletedReason
			// below.
			if (string.IsNullOrEmpty(id))
			{
				return BadRequest("id is null.");
			}

			try
			{
				this.ConversationLog(Level.Debug, id, "Delete request received");

				// Unlike PUT, an unknown interaction answers 404.
				var mediaRecord = this.mMediaRecordConstructorFactory.CreateMediaRecordConstructor().CreateMediaRecordFromStorage(id);

				if (mediaRecord == null)
				{
					this.ConversationLog(Level.Info, id, "Interaction not found in Elasticsearch");
					return this.NotFound();
				}

				// get record properties from the message index controller
				var propertyValues = this.mMessageIndexController.Read(
					id,
					new List<PropertyName>(
						new PropertyName[] {
							PropertyName.Media,
							PropertyName.LastAgentAction,
							PropertyName.LastAgentId,
							PropertyName.Folder,
							PropertyName.FailedRouteReason
						}));

				// Only chat interactions can be closed here; anything else throws and becomes a
				// 400.
				var interactionType = propertyValues[PropertyName.Media];

				// Is it a chat message, i.e. coming from the mobile app or MCC?
				if (string.IsNullOrEmpty(interactionType)
					|| !interactionType.Equals(MediaType.Chat.ToString(), StringComparison.InvariantCultureIgnoreCase))
					throw new ValidationException("Mediatype must be Chat");

				// The agent id stays Guid.Empty unless an agent action was recorded. An unparsable
				// LastAgentId also leaves it empty, because TryParse writes the default on
				// failure.
				Guid agentId = Guid.Empty;
				if (!string.IsNullOrEmpty(propertyValues[PropertyName.LastAgentAction]))
				{
					Guid.TryParse(propertyValues[PropertyName.LastAgentId], out agentId);
				}

				WorkItemCompletedReason workItemCompletedReason = WorkItemCompletedReason.Abandoned;
				// The reason is parsed case-insensitively. A parse failure is only warned about,
				// and the request goes on with whatever value TryParse left.
				if (!Enum.TryParse(reason, true, out workItemCompletedReason))
				{
					// we'll log message but not fail the request, just use Abandon as default value
					this.ConversationLog(Level.Warn, id, "Invalid 'reason' parameter provided in the Delete request received: " + reason + ". It should be a valid WorkItemCompletedReason. The router will use an 'Abandoned' reason as a default value...");
				}

				// To handle the race condition where the chat is being delivered as we're notifying it was abandoned, we assume it was accepted, which could happen if the following sequence occured:
				// 1- Chat is being transfered to MCC
				// 2- 30 to 45 seconds since the chat was being delivered to MCC passed, and the CloudlinkProxyAlarmMonitor triggers the notification
				if (workItemCompletedReason == WorkItemCompletedReason.Abandoned)
				{
					try
					{
						// If the last agent action was ChatAccept, an abandon is reclassified as
						// Closed, so the folder becomes Handled and the published reason is
						// Closed.
						if (propertyValues[PropertyName.LastAgentAction] == ActionType.ChatAccept.ToString())
						{
							Logger.Log(Level.Info, "Agent accepted chat interaction [{0}] quickly after the customer abandoned the chat (Race Condition)... The interaction won't be considered abandoned.", id);
							workItemCompletedReason = WorkItemCompletedReason.Closed;
						}
					}
					catch (Exception ex)
					{
						// Any error in this check is logged and ignored, leaving the reason as
						// Abandoned.
						Logger.Log(this, ex); //swallow
					}
				}

				// Upsert to Elasticsearch to record the closed/abandoned state
				if (workItemCompletedReason == WorkItemCompletedReason.Abandoned)
				{
					// Abandoned rules: FailedRoute with NotInCloudlink is rewritten to Abandoned;
					// FailedRoute with Abandoned is left alone; FailedRoute with another reason is
					// kept with a warning; any other folder moves to FailedRoute with reason
					// Abandoned.
					if (propertyValues[PropertyName.Folder].Equals(FolderNames.FailedRoute.ToString(), StringComparison.InvariantCultureIgnoreCase))
					{
						if (propertyValues[PropertyName.FailedRouteReason].Equals(FailedRouteReason.NotInCloudlink.ToString(), StringComparison.InvariantCultureIgnoreCase))
						{
							this.mMessageIndexController.Update(new MsgRecord(id)
							{
								FailedRouteReason = FailedRouteReason.Abandoned.ToString()
							});
						}
						else if (!propertyValues[PropertyName.FailedRouteReason].Equals(FailedRouteReason.Abandoned.ToString(), StringComparison.InvariantCultureIgnoreCase))
						{
							Logger.Log(Level.Warn, "Interaction [{0}] was abandoned, however its Folder was already 'FailedRoute' and its FailedRouteReason was different than 'Abandoned' or 'NotInCloudlink' ([{1}]), so the original FailedRouteReason was preserved...", id, propertyValues[PropertyName.FailedRouteReason]);
						}
					}
					else
					{
						this.mMessageIndexController.Update(new MsgRecord(id)
						{
							Folder = FolderNames.FailedRoute.ToString(),
							FailedRouteReason = FailedRouteReason.Abandoned.ToString()
						});
					}
				}
				else if (workItemCompletedReason == WorkItemCompletedReason.Stale)
				{
					// Stale keeps an existing FailedRoute folder and its reason; any other folder
					// becomes Handled.
					if (propertyValues[PropertyName.Folder].Equals(FolderNames.FailedRoute.ToString(), StringComparison.InvariantCultureIgnoreCase))
					{
						Logger.Log(Level.Debug, "Interaction [{0}] was stale, however its Folder was 'FailedRoute' and its FailedRouteReason was '{1}', which was preserved...", id, propertyValues[PropertyName.FailedRouteReason]);
					}
					else
					{
						this.mMessageIndexController.Update(new MsgRecord(id)
						{
							Folder = FolderNames.Handled.ToString()
						});
					}
				}
				else
				{
					// Every other reason, such as Closed, sets Handled without checking the
					// current folder, so it replaces a FailedRoute folder too.
					this.mMessageIndexController.Update(new MsgRecord(id)
					{
						Folder = FolderNames.Handled.ToString()
					});
				}

				// NOTE: we do not publish a notification when failing to retry queueing in the Inqueue domain...
				if (workItemCompletedReason != WorkItemCompletedReason.FailedToExecute)
				{
					// Published for every reason except FailedToExecute, with a chat node type,
					// the local time and AgentInitiated false.
					this.mServiceBus.Publish(new WorkItemCompleted(id, workItemCompletedReason, NodeTypes.Chat, DateTime.Now) {AgentID = agentId, AgentInitiated = false});
				}
			}
			catch (Exception ex)
			{
				this.ConversationLog(Level.Error, id, ex.Message);
				Logger.Log(this, ex);
				// Failures, including the chat-only check, return 400 after being logged against
				// the conversation.
				return this.BadRequest(ex.Message);
			}

			return Ok();
		}

		/// <summary>
		/// Starts/Stops the Cloudlink Proxy Alarm Monitor.
		/// </summary>
		/// <param name="start">If <c>true</c>, start the monitor; otherwise stops it.</param>
		/// <returns>IHttpActionResult.</returns>
		[Route("alarm/{start}", Name = "PutAlarmMonitor")]
		public IHttpActionResult PutAlarmMonitor(bool start)
		{
			try
			{
				// Starts or stops the shared alarm monitor from the {start} route segment.
				if (start)
				{
					this.mCloudlinkProxyAlarmMonitor.Start();
				}
				else
				{
					this.mCloudlinkProxyAlarmMonitor.Stop();
				}
			}
			catch (Exception ex)
			{
				// "{0}ing" yields "starting" or "stopping" from the two literals.
				Logger.Log(this, Level.Error, "An error occurred {0}ing the Cloudlink Proxy Alarm Monitor", start ? "start" : "stop");
				Logger.Log(this, ex);

				return this.BadRequest(ex.Message);
			}

			return this.Ok();
		}

		/// <summary>
		/// Validates the type of the media.
		/// </summary>
		/// <exception cref="ValidationException">Mediatype must be Email, Chat, Sms or OpenMedia.</exception>
		/// <exception cref="System.Activities.ValidationException">Mediatype must be Email, Chat, Sms or OpenMedia</exception>
		private void ValidateMediaType()
		{
			// check the media variable
			if (string.IsNullOrEmpty(this.mRingingRequest.MediaType))
			{
				// An empty media type is rejected first, so the comparisons below never run on
				// null.
				throw new ValidationException("Mediatype is empty. Must be Email, Chat, Sms or OpenMedia");
			}

			// properly set the media value on the record
			if (!this.mRingingRequest.MediaType.Equals(MediaType.SMS.ToString(), StringComparison.InvariantCultureIgnoreCase) && !this.mRingingRequest.MediaType.Equals(MediaType.Chat.ToString(), StringComparison.InvariantCultureIgnoreCase) && !this.mRingingRequest.MediaType.Equals(MediaType.Email.ToString(), StringComparison.InvariantCultureIgnoreCase) && !this.mRingingRequest.MediaType.Equals(MediaType.OpenMedia.ToString(), StringComparison.InvariantCultureIgnoreCase))
			{
				// The media type is compared case-insensitively against the names of four
				// MediaType members, so "chat" and "CHAT" both pass.
				throw new ValidationException("Mediatype must be Email, Chat, Sms or OpenMedia");
			}
		}

		/// <summary>
		/// Update the ChatRingingRequest.
		/// </summary>
		private void UpdateChatRingingRequest()
		{
			try
			{
				// Non-chat requests are returned unchanged; the rest of the method only enriches
				// chats.
				if (this.mRingingRequest.MediaType.ToLowerInvariant() != MediaType.Chat.ToString().ToLowerInvariant())
					return;

				if (this.mRingingRequest.QueueId.HasValue)
				{
					// With a queue id, To is replaced by that queue's configured name.
					this.mRingingRequest.To = this.mConfigProvider.GetQueueNameFromId(this.mRingingRequest.QueueId.Value);
				}

				if (this.mRingingRequest.VariableData == null)
				{
					this.ConversationLog(Level.Warn, this.mRingingRequest.ConversationId, "Chat conversation was routed without variables, this is abnormal (Username is normally required, as well as InviteCode when using ZenvafenWa for Chat)");
					// A missing variable dictionary is logged as a warning and replaced with an
					// empty one so the steps below can run.
					this.mRingingRequest.VariableData = new Dictionary<string, string>();
				}

				// Copied with a case-insensitive comparer so "<<room>>" and "<<Room>>" count as
				// the same key. Keys that differ only by case make ToDictionary throw
				// ArgumentException, which is logged and rethrown.
				var updatedVariableData = this.mRingingRequest.VariableData.ToDictionary(k => k.Key, v => v.Value, StringComparer.OrdinalIgnoreCase);

				// add Room (conversation id)
				if (!updatedVariableData.ContainsKey("<<Room>>") || string.IsNullOrEmpty(updatedVariableData["<<Room>>"]))
				{
					// Each of the following fills a variable only when it is missing or empty, so
					// values sent by the caller always win.
					updatedVariableData["<<Room>>"] = this.mRingingRequest.ConversationId;
				}

				// add topic if it doesn't exist
				if (!updatedVariableData.ContainsKey("<<Topic>>") || string.IsNullOrEmpty(updatedVariableData["<<Topic>>"]))
				{
					if (!string.IsNullOrWhiteSpace(this.mRingingRequest.Subject))
					{
						updatedVariableData["<<Topic>>"] = this.mRingingRequest.Subject;
					}
				}

				// add Name if it doesn't exist when username exists
				if (!updatedVariableData.ContainsKey("<<Name>>") || string.IsNullOrEmpty(updatedVariableData["<<Name>>"]))
				{
					if ((updatedVariableData.ContainsKey("<<Username>>") && !string.IsNullOrWhiteSpace(updatedVariableData["<<Username>>"])))
					{
						// Name falls back to Username only when Username has non-blank text.
						updatedVariableData["<<Name>>"] = updatedVariableData["<<Username>>"];
					}
				}

				// add email if it doesn't exist when from has an email
				if (!updatedVariableData.ContainsKey("<<Email>>") || string.IsNullOrEmpty(updatedVariableData["<<Email>>"]))
				{
					if (!string.IsNullOrWhiteSpace(this.mRingingRequest.From))
					{
						// Email falls back to the request's From without checking that it is an
						// address.
						updatedVariableData["<<Email>>"] = this.mRingingRequest.From;
					}
				}

				// add the destination queue if it doesn't exist
				if (!updatedVariableData.ContainsKey("<<DestinationQueue>>") || string.IsNullOrEmpty(updatedVariableData["<<DestinationQueue>>"]))
				{
					if (this.mRingingRequest.QueueId.HasValue)
					{
						updatedVariableData["<<DestinationQueue>>"] = this.mRingingRequest.QueueId.Value.ToString();
					}
				}

				// The enriched case-insensitive copy replaces the caller's dictionary for all
				// later steps.
				this.mRingingRequest.VariableData = updatedVariableData;
			}
			catch (Exception ex)
			{
				this.ConversationLog(Level.Error, this.mRingingRequest.ConversationId, ex.Message);
				Logger.Log(this, ex);
				// Rethrown so PostRoute answers 400 and runs room cleanup.
				throw;
			}
		}

		/// <summary>
		/// Gets the type of the workflow to run.
		/// </summary>
		/// <returns>IWorkflowEntity.</returns>
		/// <exception cref="ValidationException">
		/// </exception>
		private IWorkflowEntity GetInboundWorkflowToRun(bool checkValidateWorkflow = true)
		{
			// Looks up the inbound workflow by MediaServer.ID, so SetMediaServer must already have
			// run.
			IWorkflowEntity workflowToRun = this.mConfigProvider.GetInboundWorkflowFromMediaServer(this.mRingingRequest.MediaServer.ID, true);

			if (workflowToRun == null)
				throw new ValidationException($"{this.mRingingRequest.MediaType} Inbound Workflow NOT found.");

			// Open-media staging passes false so an unvalidated workflow can still be used to
			// build variables. RunWorkflow later rejects it if EnableValidationRule is false.
			if ((checkValidateWorkflow) && (!workflowToRun.EnableValidationRule))
				throw new ValidationException($"{this.mRingingRequest.MediaType} Inbound Workflow found [{workflowToRun.Name}], but it was not validated.");

			return workflowToRun;
		}

		/// <summary>
		/// Gets the type of the workflow to run.
		/// </summary>
		/// <returns>IWorkflowEntity.</returns>
		/// <exception cref="ValidationException">
		/// </exception>
		private IWorkflowEntity GetInqueueWorkflowToRun()
		{
			// Inqueue routing needs a queue id. The queue must exist in the configuration, and its
			// workflow is chosen by MediaProviderHelper.
			if (!this.mRingingRequest.QueueId.HasValue)
				throw new ValidationException("queueId must be specified when RingingRequest.ForQueueRoute is true.");

			var queue = this.mConfigProvider.Queues.ToSafeList().FirstOrDefault(q => q.ID == this.mRingingRequest.QueueId.Value);

			if (queue == null)
				throw new ValidationException($"Could not find a queue with an Id of [{this.mRingingRequest.QueueId.Value}]");

			IWorkflowEntity workflowToRun = MediaProviderHelper.FindQueueWorkflow(this.mRingingRequest.ConversationId, queue, this.mConfigProvider);

			if (workflowToRun == null)
				throw new ValidationException($"Validated {this.mRingingRequest.MediaType} Inqueue Workflow NOT found.");

			return workflowToRun;
		}

		/// <summary>
		/// Gets the type of the workflow to run.
		/// </summary>
		/// <returns>IWorkflowEntity.</returns>
		private IWorkflowEntity GetChatResponseWorkflowToRun(string interactionId, IMediaRecord mediaRecord)
		{
			// The record's <<SiteId>> is matched as text against each chat media server's
			// SiteRefId.
			var siteId = mediaRecord.GetVariableData<string>("<<SiteId>>");
			var chatMediaServer = this.mConfigProvider.ChatMediaServers.Query<ChatMediaServer>(mediaServers => mediaServers.Cast<ChatMediaServer>().FirstOrDefault(cms => cms.SiteRefId.ToString() == siteId));
			if (chatMediaServer == null)
			{
				Guid messageId;
				// When no server matches but the interaction id is a Guid, the first
				// non-historical chat media server is used. A non-Guid id fails with the site id
				// in the message.
				if (Guid.TryParse(interactionId, out messageId))
				{
					// The interaction wasn't found, but its ID is in the right format, assume it's a Cloudlink chat, which doesn't have an assigned siteId...
					chatMediaServer = this.mConfigProvider.ChatMediaServers.Query<ChatMediaServer>(mediaServers => mediaServers.Cast<ChatMediaServer>().FirstOrDefault(cms => !cms.IsHistorical));

					if (chatMediaServer == null)
					{
						throw new ValidationException((string.Format("Could not find a Cloudlink chat media server")));
					}
				}
				else
				{
					throw new ValidationException(string.Format("Could not find a chat media server that matched siteId [{0}]", siteId));
				}
			}

			// MediaId and NodeId are set on the record before the response workflow for that
			// server is looked up.
			mediaRecord.UpdateVariableData("<<MediaId>>", chatMediaServer.ID, false);
			mediaRecord.UpdateVariableData("<<NodeId>>", chatMediaServer.NodeID, false);
			return MediaProviderHelper.FindMediaServerResponseWorkflow(interactionId, chatMediaServer, this.mConfigProvider);
		}

		/// <summary>
		/// Sets the omni channel contact variables.
		/// </summary>
		private void SetOmniChannelContactVariables()
		{
			// A null variable dictionary leaves every contact field unchanged.
			if (this.mRingingRequest.VariableData != null)
			{
				var updatedVariableData = this.mRingingRequest.VariableData.ToDictionary(k => k.Key, 
																						 v => v.Value, 
																						 StringComparer.OrdinalIgnoreCase);
				try
				{
					foreach (KeyValuePair<string, string> keyValue in updatedVariableData)
					{
						if (!string.IsNullOrEmpty(keyValue.Value))
						{
							// Keys are normalised to "<<Key>>" unless they already start with
							// "<<", then compared case-insensitively. Example: both "Email" and
							// "<<email>>" match, each is added to the list, and the last one seen
							// sets mEmail. Empty values are skipped.
							string newName = keyValue.Key.StartsWith("<<") ? keyValue.Key : $"<<{keyValue.Key}>>";
							if (newName.Equals("<<Email>>", 
											   StringComparison.InvariantCultureIgnoreCase))
							{
								this.mEmail = keyValue.Value;
								this.mOmniChannelContactVariables.Add(keyValue.Value);
							}

							if (newName.Equals("<<PhoneNumber>>", 
											   StringComparison.InvariantCultureIgnoreCase))
							{
								this.mPhone = keyValue.Value;
								this.mOmniChannelContactVariables.Add(this.mPhone);
							}

							if (newName.Equals("<<MobilePhoneNumber>>",
											  StringComparison.InvariantCultureIgnoreCase))
							{
								this.mMobilePhone = keyValue.Value;
								this.mOmniChannelContactVariables.Add(this.mMobilePhone);
							}

							if (newName.Equals("<<Name>>", 
											   StringComparison.InvariantCultureIgnoreCase))
							{
								// The name is kept for the contact lookup but is not a case-lookup
								// channel.
								this.mName = keyValue.Value;
							}
						}
					}
				}
				catch (Exception ex)
				{
					this.ConversationLog(Level.Error, this.mRingingRequest.ConversationId, "Error in UpdateOmniChannelVariables: {0}", ex);
					// Rethrown so the continuation's catch logs it and runs room cleanup.
					throw;
				}
			}
		}

		/// <summary>
		/// Updates the omni channel variables.
		/// </summary>
		/// <param name="mediaRecord">The media record.</param>
		private ElasticsearchContact UpdateOmniChannelVariables(IMediaRecord mediaRecord)
		{
			ElasticsearchContact elasticsearchContact = null;
			try
			{
				// The contact lookup runs only when at least one of email, phone or mobile was
				// found.
				if (this.mEmail != string.Empty || 
					this.mPhone != string.Empty || 
					this.mMobilePhone != string.Empty)
				{
					if ((string.IsNullOrEmpty(this.mName)) && 
						this.mRingingRequest.GetMediaType() == MediaType.OpenMedia)
					{
						// For open media with no name variable, the request's From is used as the
						// contact name.
						this.mName = this.mRingingRequest.From;
					}

					// The site comes from the media server chosen by SetMediaServer, which must
					// have run first.
					OmniChannelHelper omniChannelHelper = new OmniChannelHelper(this.mRenvoVikDiagnostics, 
																				mediaRecord, 
																				this.mRingingRequest.ConversationId,
																				this.mRingingRequest.MediaServer.SiteRefId,
																				this.mEmail, 
																				this.mPhone, 
																				this.mMobilePhone, 
																				this.mName);

					elasticsearchContact = omniChannelHelper.UpdateOmniChannelVariables(null);
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and swallowed, so routing goes on without a contact and
				// SetCaseId receives null.
				this.ConversationLog(Level.Error, this.mRingingRequest.ConversationId, "Error in UpdateOmniChannelVariables: {0}", ex);
			}

			return elasticsearchContact;
		}

		private void SetCaseId(ElasticsearchContact  elasticsearchContact,
							   IMediaRecord mediaRecord)
		{
			try
			{
				// Candidate channels are the contact id if one exists, then either the collected
				// contact values for open media or the From value for other media.
				List<string> omniChannelContactChannels = new List<string>();
				if (elasticsearchContact != null)
				{
					omniChannelContactChannels.Add(elasticsearchContact.Id);
				}
					
				if (this.mRingingRequest.GetMediaType() == MediaType.OpenMedia)
				{
					if (this.mOmniChannelContactVariables.Any())
					{
						omniChannelContactChannels.AddRange(this.mOmniChannelContactVariables);
					}
				}
				else
				{
					omniChannelContactChannels.Add(mRingingRequest.From);
				}
				

				// The index is searched for a reusable case within the media server's site only
				// when at least one channel is non-blank; otherwise the result is empty.
				var caseId = omniChannelContactChannels.Any(cgm =>
																!string.IsNullOrWhiteSpace(cgm))
								 ? this.mSearchIndexWrapper.FindReusableCase(omniChannelContactChannels,
																			  this.mRingingRequest.MediaServer.SiteRefId)
								 : string.Empty;

				// With no reusable case, a new 6-character code from TicketHelper becomes the case
				// id; it is stored on the request and on the record.
				this.mRingingRequest.CaseId = (string.IsNullOrEmpty(caseId)) ? TicketHelper.GetUniqueCode(6) : caseId;
				mediaRecord.UpdateVariableData("<<CaseId>>", this.mRingingRequest.CaseId, false);
			}
			catch (Exception ex)
			{
				// Failures are logged only, leaving CaseId and the <<CaseId>> variable unset.
				this.ConversationLog(Level.Error, this.mRingingRequest.ConversationId, ex.Message);
			}
		}
		
		private void SetWorkflowHandler()
		{
			// Chat and SMS share the interactive handler. An unknown media type throws, which the
			// continuation logs before running room cleanup.
			switch (this.mRingingRequest.GetMediaType())
			{
				case MediaType.Email:
					this.mWorkflowHandler = GlobalKernelAccess.Kernel.Get<IRoutingActions>();
					break;
				case MediaType.Chat:
				case MediaType.SMS:
					this.mWorkflowHandler = GlobalKernelAccess.Kernel.Get<IInteractiveActions>();
					break;
				case MediaType.OpenMedia:
					this.mWorkflowHandler = GlobalKernelAccess.Kernel.Get<IOpenMediaActions>();
					break;
				default:
					throw new InvalidOperationException("Ringing request has an invalid media type.");
			}
		}

		private void SetMediaServer()
		{
			// Collects the configured media servers whose type matches the request's node type.
			var mediaServers = this.mConfigProvider.MediaServers.Query<IEnumerable<MediaServerBase>>(ms => ms.Where(m => m.MediaServerType == this.mRingingRequest.GetNodeType())).ToList();

			if (mediaServers.Count == 0)
			{
				throw new MissingMediaServerException($"No {this.mRingingRequest.MediaType} media servers have been configured on this system.");
			}

			MediaServerBase mediaServer;
			// An explicit SiteId must match a server's SiteRefId or the request fails.
			if (this.mRingingRequest.SiteId != null)
			{
				mediaServer = mediaServers.FirstOrDefault(m => m.SiteRefId == this.mRingingRequest.SiteId.Value);

				if (mediaServer == null)
				{
					throw new MissingMediaServerException($"No {this.mRingingRequest.MediaType} media server exists for the site [{this.mRingingRequest.SiteId.Value}]");
				}
			}
			else
			{
				// Without a site, a single server is used directly. Several servers need a queue
				// id, and the site comes from that queue's SiteRefId. Example: two chat servers
				// plus a queue on site B selects the site-B server.
				if (mediaServers.Count > 1)
				{
					if (this.mRingingRequest.QueueId.HasValue)
					{
						var queue = this.mConfigProvider.Queues.ToSafeList().FirstOrDefault(q => q.ID == this.mRingingRequest.QueueId.Value);

						if (queue == null)
						{
							throw new MissingMediaServerException($"There is more than one {this.mRingingRequest.MediaType} media server configured on this system, but a siteId has not been specified in this request, and it cannot be inferred from the queue because no queue matching id {this.mRingingRequest.QueueId.Value} can be found...");
						}

						mediaServer = mediaServers.FirstOrDefault(m => m.SiteRefId == queue.SiteRefId);

						if (mediaServer == null)
						{
							throw new MissingMediaServerException($"No {this.mRingingRequest.MediaType} media server exists for the site [{queue.SiteRefId}] matching the queue [{this.mRingingRequest.QueueId.Value}]");
						}
					}
					else
					{
						throw new MissingMediaServerException($"There is more than one {this.mRingingRequest.MediaType} media server configured on this system, but a siteId has not been specified in this request.");
					}
				}
				else
				{
					mediaServer = mediaServers.First();
				}

				// The inferred site is written back to the request. A later call to this method,
				// as open-media staging makes, therefore takes the explicit-site branch.
				this.mRingingRequest.SiteId = mediaServer.SiteRefId;
			}

			// Both the server object and its id are stored for the workflow lookup, omni-channel
			// helper and logging.
			this.mRingingRequest.MediaServer = mediaServer;
			this.mRingingRequest.MediaServerId = mediaServer.ID;

			// Only the first enterprise entry is read for the site-based security setting.
			var enterprises = this.mConfigProvider.Enterprise.ToSafeList();
			if (enterprises[0].UseSiteBasedSecurity)
			{
				if (!this.mRingingRequest.SiteId.HasValue)
				{
					throw new MissingMediaServerException("multi-tenant mode requires a valid site to be specified.");
				}
			}
		}

		/// <summary>
		/// Email interactions are not written here at all, so for email both upsert calls complete
		/// without touching the index.
		/// </summary>
		private async Task UpsertToStore(IMediaRecord mediaRecord, DateTime creationDate)
		{
			// email records, don't create db records on routing
			if (this.mRingingRequest.GetMediaType() != MediaType.Email)
			{
				var messageRecord = new MsgRecord(this.mRingingRequest.ConversationId);

				// A null media record means the first call, which builds the full staging record.
				// Otherwise only the case and sender enrichment fields are set on the existing
				// document.
				if (mediaRecord == null)
				{
					// construct the record and stage with given data
					messageRecord.DateReceived = DateTime.Now;
					// DateReceived is the local time of staging, while DateCreated is the creation
					// date chosen in PostRoute.
					messageRecord.DateCreated = creationDate;
					messageRecord.Media = this.mRingingRequest.MediaType;
					messageRecord.Ticket = this.mRingingRequest.ConversationId;
					messageRecord.Folder = FolderNames.InQueue.ToString();

					if (!string.IsNullOrEmpty(this.mRingingRequest.To))
					{
						messageRecord.To = this.mRingingRequest.To;
					}

					messageRecord.From = this.mRingingRequest.From;
					messageRecord.Subject = this.mRingingRequest.Subject;

					if (this.mRingingRequest.GetMediaType() == MediaType.Chat ||
						this.mRingingRequest.GetMediaType() == MediaType.SMS)
					{
						if (this.mRingingRequest.QueueId != null)
						{
							// if it was an in-queue chat or sms, we record the queueID temporarily because PostEvent won't find a 'Queue' for it;
							// we dump it in the  custom variable area to get it from there later on in the flow
							messageRecord.Temporary += ";<queueId>:" + this.mRingingRequest.QueueId.Value;
						}
					}

					if (this.mRingingRequest.GetMediaType() == MediaType.OpenMedia)
					{
						// Open media with variables resolves the media server and an unvalidated
						// workflow early to build a temporary media record. The record's custom
						// variables are stored with the FacebookMessengerChat workflow type.
						if (this.mRingingRequest.VariableData.Any())
						{
							this.SetMediaServer();
							this.mRingingRequest.WorkflowToRun = this.mRingingRequest.ForQueueRoute ? this.GetInqueueWorkflowToRun() : this.GetInboundWorkflowToRun(false);
							IMediaRecord tempMediaRecord = this.mMediaRecordConstructorFactory.CreateMediaRecordConstructor().CreateMediaRecord(this.mRingingRequest);
							messageRecord.Variables = WorkflowProvider.CreateCustomVariableList(tempMediaRecord, WorkflowType.FacebookMessengerChat);
						}
						
						if (this.mRingingRequest.QueueId != null)
						{
							// if it was an in-queue interaction, we record the queueID temporarily because PostEvent won't find a 'Queue' for it;
							// we dump it in the  custom variable area to get it from there later on in the flow
							messageRecord.Temporary += ";<queueId>:" + this.mRingingRequest.QueueId.Value;
						}
					}

					if ((this.mRingingRequest.CustomerMessages != null) && (this.mRingingRequest.CustomerMessages.Any()))
					{
						// Customer messages are joined with "\n", the same separator PutRoute
						// splits on.
						messageRecord.CustomerText = string.Join("\n", this.mRingingRequest.CustomerMessages);
					}
				}
				else
				{
					// The second call copies the username, site id and case id from the media
					// record.
					messageRecord.FromName = mediaRecord.GetVariableData<string>("<<Username>>");
					messageRecord.SiteKey = mediaRecord.GetVariableData<Guid>("<<SiteId>>");
					messageRecord.Case = mediaRecord.GetVariableData<string>("<<CaseId>>");
				}

				// Version-conflict and already-exists errors, recognised by their message text,
				// trigger exactly one retry. Any other error, or one with an empty message, faults
				// the returned task. A failing retry also faults it.
				bool retry = false;
				try
				{
					// now upsert the record..
					await this.mMessageIndexController.UpsertAsync(messageRecord, creationDate);
				}
				catch (Exception e)
				{
					if (!string.IsNullOrEmpty(e.Message))
					{
						if (e.Message.Contains("version_conflict_engine_exception") || e.Message.Contains("document_already_exists_exception"))
						{
							Logger.Log(this, Level.Info, "Exception occured while upserting record '{0}', will retry once because it's a known issue: {1}", messageRecord.Id, e.Message.Contains("version_conflict_engine_exception") ? "version_conflict_engine_exception" : "document_already_exists_exception");
							retry = true;
						}
						else
						{
							throw;
						}
					}
					else
					{
						throw;
					}
				}

				if (retry)
				{
					await this.mMessageIndexController.UpsertAsync(messageRecord, creationDate);
				}
			}
		}

		private void RunWorkflow(IMediaRecord mediaRecord)
		{
			// Guards against a request that reached this point without a selected workflow.
			if (this.mRingingRequest.WorkflowToRun == null)
			{
				throw new MissingMediaServerException("Rining Request doesn't contain a workflow.");
			}

			// An unvalidated workflow marks the interaction FailedRoute with NoValidMediaServer
			// over the bus, then throws so the caller's catch logs it and runs room cleanup.
			if (!this.mRingingRequest.WorkflowToRun.EnableValidationRule)
			{
				this.ConversationLog(Level.Warn, this.mRingingRequest.ConversationId, "Could not find a workflow to run.");
				var setFolder = new SearchStorageSetFolder(this.mRingingRequest.ConversationId, FolderNames.FailedRoute, FailedRouteReason.NoValidMediaServer);
				this.mServiceBus.Publish(setFolder);
				throw new ValidationException($"{this.mRingingRequest.MediaType} {this.mRingingRequest.GetWorkflowTypeString()} Workflow found [{this.mRingingRequest.WorkflowToRun.Name}], but it was not validated.");
			}

			// The log calls every non-inbound type "Inqueue", although only inbound and inqueue
			// types are started below.
			this.ConversationLog(Level.Info, this.mRingingRequest.ConversationId, "Running {0} {1} workflow for on media server [{2}].", this.mRingingRequest.MediaType, this.mRingingRequest.WorkflowToRun.Type.IsWorkflowInbound() ? "Inbound" : "Inqueue", this.mRingingRequest.MediaServer.Name);

			// Inbound types run their workflow file. Inqueue types require a queue id. Any other
			// type starts nothing.
			if (this.mRingingRequest.WorkflowToRun.Type.IsWorkflowInbound())
			{
				this.RunInboundWorkflow(this.mRingingRequest.WorkflowToRun, mediaRecord);
			}
			else if (WorkflowTypeHelper.IsInqueueType(this.mRingingRequest.WorkflowToRun.Type))
			{
				if (!this.mRingingRequest.QueueId.HasValue)
				{
					// A missing queue id first publishes WorkflowFailedToExecute, then throws to
					// the caller's catch.
					var ex = new Exception("QueueId is missing, cannot route to queue...");
					this.HandleOnRingingException(ex);
					throw ex;
				}

				this.RunInqueueWorkflow(this.mRingingRequest.WorkflowToRun, mediaRecord);
			}
		}

		private void RunInboundWorkflow(IWorkflowEntity workflowToRun, IMediaRecord mediaRecord)
		{
			// The workflow file comes from the entity; its path is only logged.
			this.ConversationLog(Level.Debug, this.mRingingRequest.ConversationId, "Running inbound workflow for {0} from {1} record {2}", this.mRingingRequest.ConversationId, this.mRingingRequest.From, mediaRecord.ToDetailedStringInfo(false));
			
			// Obtain XAML Path 
		    var xamlFile = new ExecutingWorkflow(workflowToRun);

			// Get the path
		    var xamlPath = xamlFile.FilePath;
			this.ConversationLog(Level.Debug, this.mRingingRequest.ConversationId, "Running Inbound xamlFile... {0}", xamlPath);
			// Create and run workflow
			var workflowTask = this.mWorkflowProvider.RunWorkflow(mediaRecord, xamlFile, this.mWorkflowHandler);
			// SMS workflows nudge the room once right away, then on an Rx interval read from the
			// record and configuration. The subscription is disposed when the workflow task
			// completes.
			IDisposable smsKeepAliveTask = null;
			var workflowType = this.mRingingRequest.WorkflowToRun.Type;
			if (workflowType.IsSMSType())
			{
				// For a new SMS conversation we can only start the keepalive after we know the room was created...
				// Starts the thread that will be nudging the chat room
				SmsHelper.NudgeRoom(this.mRingingRequest.ConversationId, this.mCcmwaConnector);
				TimeSpan nudgeRate = SmsHelper.GetNudgeInterval(mediaRecord, this.mConfigProvider);
				// Each tick reads mRingingRequest.ConversationId, so the timer relies on the
				// request field staying unchanged while it runs.
				smsKeepAliveTask = Observable.Interval(nudgeRate).Subscribe(i => SmsHelper.NudgeRoom(this.mRingingRequest.ConversationId, this.mCcmwaConnector));
			}

			workflowTask.ContinueWith(
				r =>
				{
					// The keep-alive stops before any outcome handling, whether the workflow
					// succeeded or failed.
					if (smsKeepAliveTask != null)
					{
						smsKeepAliveTask.Dispose();
					}

					if (this.mRingingRequest.WorkflowToRun.Type.IsSMSType())
					{
						// For SMS, a MediaProviderFailureException in the faulted task deletes the
						// room with reason WorkflowException.
						if (r.Exception != null && r.Exception.InnerExceptions != null)
						{
							if (r.Exception.InnerExceptions.Any(e => e is MediaProviderFailureException))
							{
								SmsHelper.DeleteRoom(this.mRingingRequest.ConversationId, this.mCcmwaConnector, this.mServiceBus, FailedRouteReason.WorkflowException, this.mMessageIndexController, workflowType);
								return;
							}
						}

						// A workflow result that is itself a validation or media-provider
						// exception also deletes the SMS room.
						if (r.Result is System.Activities.ValidationException || r.Result is MediaProviderFailureException)
						{
							SmsHelper.DeleteRoom(this.mRingingRequest.ConversationId, this.mCcmwaConnector, this.mServiceBus, FailedRouteReason.WorkflowException, this.mMessageIndexController, workflowType);
							return;
						}

						// Other SMS faults are only logged; non-SMS outcomes get no handling here.
						if (r.Exception != null)
						{
							Logger.Log(this, r.Exception);
						}
					}
				});
		}

		private void RunInqueueWorkflow(IWorkflowEntity workflow, IMediaRecord mediaRecord)
		{
			// Without a queue id nothing runs; RunWorkflow already rejects that case before
			// calling here.
			if (this.mRingingRequest.QueueId.HasValue)
			{
				this.ConversationLog(Level.Debug, this.mRingingRequest.ConversationId, "Running inqueue from {0} destination {1}", this.mRingingRequest.From, this.mRingingRequest.QueueId.Value);

				// Obtain XAML Path 
				var xamlFile = new ExecutingWorkflow(workflow);

				// Get the path
				var xamlPath = xamlFile.FilePath;
				// The workflow file is created only for logging; the provider picks the inqueue
				// workflow from the queue id.
				this.ConversationLog(Level.Debug, this.mRingingRequest.ConversationId, "Running Inqueue xamlFile... {0}", xamlPath);

				// QueueId and WorkflowName are written to the record before the provider starts
				// the inqueue workflow.
				mediaRecord.UpdateVariableData("<<QueueId>>", this.mRingingRequest.QueueId.Value.ToString(), false);
				if (workflow != null) mediaRecord.UpdateVariableData("<<WorkflowName>>", workflow.Name, false);
				WorkflowApplication application;
				// The returned task is not awaited; LogExceptions is chained to it and the method
				// returns at once.
				this.mWorkflowProvider.RunInqueueWorkflow(mediaRecord, this.mRingingRequest.QueueId.Value, out application, this.mMessageIndexController).LogExceptions();
			}
		}

		private void RunChatResponseWorkflow(IWorkflowEntity workflow, IMediaRecord mediaRecord, string interactionId)
		{
			// Runs after the chat variables are set in PutRoute's continuation, using the handler
			// chosen there.
			this.ConversationLog(Level.Debug, interactionId, "Running Chat Response workflow", mediaRecord.ToDetailedStringInfo(false));

			// Obtain XAML Path 
			var xamlFile = new ExecutingWorkflow(workflow);

			// Get the path
			var xamlPath = xamlFile.FilePath;
			this.ConversationLog(Level.Debug, interactionId, "Running Chat Response xamlFile... {0}", xamlPath);
			// The workflow name is recorded only when an entity was found.
			if (workflow != null) mediaRecord.UpdateVariableData("<<WorkflowName>>", workflow.Name, false);
			// The run is started without being awaited, so PutRoute's continuation ends right
			// after it.
			this.mWorkflowProvider.RunWorkflow(mediaRecord, xamlFile, this.mWorkflowHandler).LogExceptions();

		}

		private void SetRemainingTranscriptVariablesForLastChatQueue(IMediaRecord mediaRecord, string interactionId)
		{
			// Asks over the service bus for the last chat queue this interaction was in.
			var request = new LastChatQueueRequest(interactionId, MediaType.Chat);

			try
			{
				// The response handler copies that queue's transcript delivery flag and transcript
				// sender address onto the record. An unsuccessful or unknown queue leaves them
				// unset.
				this.mServiceBus.PublishRequest(request, context =>
				{
					context.Handle<LastChatQueueResponse>(response =>
					{
						if (!response.Success)
						{
							this.ConversationLog(Level.Warn, interactionId, "Failed to find the last chat queue. RequestChatTranscript not set.");
							return;
						}

						this.ConversationLog(Level.Info, interactionId, "Successfully found the last chat queue. QueueId found [{0}].", response.LastQueueId);

						var chatQueue = this.mConfigProvider.ChatQueues.Query<ChatQueue>(cqs => cqs.Cast<ChatQueue>().FirstOrDefault(cq => cq.ID == response.LastQueueId));

						if (chatQueue == null)
						{
							this.ConversationLog(Level.Warn, interactionId, "Storage returned the last chat queue, but this queue [{0}] cannot be found!", response.LastQueueId);
							return;
						}

						this.ConversationLog(Level.Debug, interactionId, "Last chat queue information: Queue name [{0}], Transcript requested  [{1}], Transcript From email address [{2}].", chatQueue.Name, chatQueue.DeliverTranscript, chatQueue.TranscriptAddress);

						mediaRecord.UpdateVariableData("<<RequestChatTranscript>>", chatQueue.DeliverTranscript, false);
						mediaRecord.UpdateVariableData("<<TranscriptFromEmailAddress>>", chatQueue.TranscriptAddress, false);
					});

					// The wait is bounded by the configured LastChatQueueTimeout setting.
					context.SetTimeout(Settings.Default.MediaProvider_LastChatQueueTimeout);
				});
			}
			catch (global::MassTransit.Exceptions.RequestTimeoutException)
			{
				// A timeout is only warned about, so the response workflow still runs without the
				// transcript variables.
				this.ConversationLog(Level.Warn, interactionId, "Timed out retrieving the last chat queue. RequestChatTranscript not set.");
			}
		}

		/// <summary>
		/// Deletes the ccmwa room if applicable.
		/// </summary>
		/// <param name="ex">The ex.</param>
		private void DeleteCcmwaRoomIfApplicable(Exception ex)
		{
			// The media type can be null when validation failed early, so cleanup is skipped then.
			if (this.mRingingRequest.MediaType != null)
			{
				if (this.mRingingRequest.MediaType.Equals(MediaType.SMS.ToString(), StringComparison.InvariantCultureIgnoreCase) ||
					this.mRingingRequest.MediaType.Equals(MediaType.Chat.ToString(), StringComparison.InvariantCultureIgnoreCase))
				{
					Guid conversationId;
					// Only chat or SMS conversations whose id does not parse as a Guid get their
					// room deleted; Guid ids are left alone.
					if (!Guid.TryParse(mRingingRequest.ConversationId, out conversationId))
					{
						Logger.Log(Level.Error, mRingingRequest.ConversationId, "There was a problem running the workflow. Deleting the associated room.");

						// MissingMediaServerException maps to NoValidMediaServer; every other
						// exception, including the listed types, keeps WorkflowException.
						var failedRouteReason = FailedRouteReason.WorkflowException;
						if (ex is MissingMediaServerException)
						{
							failedRouteReason = FailedRouteReason.NoValidMediaServer;
						}
						else if (ex is ValidationException)
						{
							failedRouteReason = FailedRouteReason.WorkflowException;
						}
						else if (ex is InvalidOperationException)
						{
							failedRouteReason = FailedRouteReason.WorkflowException;
						}
						else if (ex is WorkflowInfoException)
						{
							failedRouteReason = FailedRouteReason.WorkflowException;
						}

						// The room is deleted under the inqueue workflow type matching the media:
						// SMSInqueue for SMS, ChatInqueue for chat.
						var workflowType = this.mRingingRequest.MediaType.Equals(MediaType.SMS.ToString(), StringComparison.InvariantCultureIgnoreCase) ? WorkflowType.SMSInqueue : WorkflowType.ChatInqueue;
						SmsHelper.DeleteRoom(mRingingRequest.ConversationId, mCcmwaConnector, mServiceBus, failedRouteReason, mMessageIndexController, workflowType);
					}
				}
			}
		}

		private void HandleOnRingingException(Exception ex)
		{
			// The error is logged against the conversation and in the general log before it is
			// published.
			this.ConversationLog(Level.Error, this.mRingingRequest.ConversationId, "Error in OnRinging: {0}", ex);
			Logger.Log(this, ex);
			// The queue id is sent as text. A request without a queue id gives an empty string,
			// since Nullable<T>.ToString returns "" when no value is set.
			var failedToExecute = new WorkflowFailedToExecute(this.mRingingRequest.ConversationId, System.DateTimeOffset.Now, this.mRingingRequest.QueueId.ToString(), ex.ToString()) { Exception = ex };
			this.mServiceBus.Publish(failedToExecute);
		}

		#endregion
	}
}
