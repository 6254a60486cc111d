/*
 * Places an outbound call from a routing device and turns the telephony events that follow into a
 * single outcome branch. The constructor subscribes to the device's telephony responses before
 * anything is dialled, and for callbacks it also subscribes to the destination queue. Execute then
 * waits a random delay and dials. Event handlers record the branch through SetComplete, and
 * WaitOne blocks on that signal and turns every failure branch into an exception. Callback
 * milestones (started, queue set, assigned, answered, abandoned) are reported against the shared
 * media record, and Dispose ends both subscriptions.
 */
namespace Elderix.Routing.Elderix.Implementation
{
	using System;
	using System.Reactive.Linq;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;
	using jaltaRen.Application.Data;
	using jaltaRen.CallControl.Events;
	using jaltaRen.Common;
	using jaltaRen.Configuration.BusinessObjects;
	using jaltaRen.Configuration.BusinessObjects.MediaEntities;
	using jaltaRen.Configuration.BusinessObjects.Notifications;
	using jaltaRen.Framework.Common.Logging;
	using jaltaRen.Interfaces.MiTAI;
	using jaltaRen.Lookup;
	using global::Elderix.Routing.Common.Configuration;
	using global::Elderix.Routing.Elderix.MediaProvider;
	using global::Elderix.Routing.Workflow.Common;
	using global::Elderix.Routing.Workflow.Common.Media;

	internal class MakeCallImplementation : ActionImplementation, IDisposable
	{
		/// <summary>
		/// Shared by the device and queue handlers, which may run on different threads; the
		/// originated handler passes it by ref to ElderixHelper.UpdateGlobalCallID, and the agent
		/// id is written into it later.
		/// </summary>
		private IMediaRecord mMediaRecord;
		/// <summary>
		/// Subscription to the calling device's responses; it stays active until Dispose.
		/// </summary>
		private IDisposable mRXTelephoneResponse;
		private string mDestination = string.Empty;
		private ElderixBaseDevice mElderixBaseDevice;
		/// <summary>
		/// Set once in the constructor, so the abandon time reported by ProcessCallbackFailed
		/// counts from construction and includes the throttle delay.
		/// </summary>
		private DateTime mMakeCallDisconnectTime;
		/// <summary>
		/// Stays null unless MonitorCallbackQueue found and started a queue device for a callback
		/// destination.
		/// </summary>
		private IDisposable mQueueTelephoneResponse;
		private string mCallerName = string.Empty;
		private string mCallerNumber = string.Empty;

		public MakeCallImplementation(ElderixBaseDevice elderixBaseDevice, string destination, IMediaRecord mediaRecord, Int32 actionTimeout, string callerName, string callerNumber)
			: base(elderixBaseDevice.LoggingToken, actionTimeout)
		{
			this.mMediaRecord = mediaRecord;
			this.mDestination = destination;
			this.mElderixBaseDevice = elderixBaseDevice;
			this.mMakeCallDisconnectTime = DateTime.Now;
			this.mCallerName = callerName;
			this.mCallerNumber = callerNumber;

			// The subscription is made before Execute dials, so events raised by MakeCall,
			// including the originated event, are not missed.
			IObservable<TelephonyResponseArg> rxTelephoneResponse =
					Observable.FromEventPattern<TelephonyResponseArg>(
																handler => this.mElderixBaseDevice.OnTelephonyResponse += handler,
																handler => this.mElderixBaseDevice.OnTelephonyResponse -= handler)
																.Select(evt => evt.EventArgs);

			this.mRXTelephoneResponse = rxTelephoneResponse.Subscribe(
					evt =>
					{
						this.ProcessOnTelephonyResponse(evt);
					});

			// Runs only after the device subscription exists; queue events are handled
			// independently of the device's own call events.
			this.MonitorCallbackQueue();
		}

		/// <summary>
		/// Blocks the caller until an event handler calls SetComplete or the action timeout passes;
		/// call it after Execute.
		/// </summary>
		public override void WaitOne()
		{
			// A wait that expires means no handler completed the action; the call is cleared, and
			// no callback abandon is reported on this path.
			if (!mCompletionSignal.WaitOne(this.mActionTimeout, true))
			{
				Logger.Log(Level.PolicyReport, this.mElderixBaseDevice.LoggingToken, "{0} - Activity Timed out after [{1}] ms",this, this.mActionTimeout);
				mElderixBaseDevice.ClearCall();
				throw new TimeoutException(string.Format("Port: [{0}]", this.mElderixBaseDevice.Device.DN));
			}

			// A Default branch, and any branch not tested below, returns without throwing, which
			// the caller reads as success.
			if (this.mBranchToFollow != eBranchType.Default)
			{
				Logger.Log(Level.PolicyReport, this.mElderixBaseDevice.LoggingToken, "{0} - Activity Branching to [{1}] branch.",this, this.mBranchToFollow.ToString());
				// The Timeout branch is set by the handler for an incoming-calls-barred failure,
				// not by the wait above.
				if (this.mBranchToFollow == eBranchType.Timeout)
				{
					// A timeout on a callback whose destination is a queue is reported as
					// destination unavailable rather than as a timeout, after the abandon is
					// recorded for it.
					if (this.mMediaRecord.GetCallBackRefID() != new Guid() && GetQueueForDestination() != null)
					{
						Logger.Log(Level.PolicyReport, this.mElderixBaseDevice.LoggingToken, "Device.DN [{0}] - Destination unavailable.", this.mElderixBaseDevice.Device.DN);
						this.ProcessCallbackFailed();

						throw new MediaProviderDestinationUnavailableException(string.Format("Port: [{0}]", this.mElderixBaseDevice.Device.DN));
					}

					// Non-callback calls also reach ProcessCallbackFailed, which does nothing for
					// them because their callback reference id is empty.
					this.ProcessCallbackFailed();
					throw new TimeoutException(string.Format("Port: [{0}]", this.mElderixBaseDevice.Device.DN));
				}

				if (this.mBranchToFollow == eBranchType.Failure)
				{
					throw new MediaProviderFailureException(string.Format("Port: [{0}]", this.mElderixBaseDevice.Device.DN));
				}

				if (this.mBranchToFollow == eBranchType.DestinationBusy)
				{
					throw new MediaProviderDestinationBusyException(string.Format("Port: [{0}]", this.mElderixBaseDevice.Device.DN));
				}

				if (this.mBranchToFollow == eBranchType.InvalidDestination)
				{
					throw new MediaProviderInvalidDestinationException(string.Format("Port: [{0}]", this.mElderixBaseDevice.Device.DN));
				}
			}
		}

		/// <summary>
		/// Ends both event subscriptions so this object stops reacting to the device and queue once
		/// the action is finished.
		/// </summary>
		public void Dispose()
		{
			if (this.mRXTelephoneResponse != null)
			{
				this.mRXTelephoneResponse.Dispose();
			}

			if (this.mQueueTelephoneResponse != null)
			{
				this.mQueueTelephoneResponse.Dispose();
			}

			Logger.Log(Level.PolicyTrace, this.mElderixBaseDevice.LoggingToken, "{0} - Execution Completed.",this);
		}

		/// <summary>
		/// Only starts the call; its outcome arrives through ProcessOnTelephonyResponse and is
		/// collected by WaitOne.
		/// </summary>
		public void Execute()
		{
			try
			{
				// The delay runs on the calling thread before dialling and never throws, because
				// ThrottleCall handles its own exceptions.
				this.ThrottleCall();

				Logger.Log(Level.PolicyTrace, this.mElderixBaseDevice.LoggingToken, "{0} - Executing...",this);
				this.mElderixBaseDevice.MakeCall(this.mDestination, this.mCallerName, this.mCallerNumber);
			}
			catch (Exception ex)
			{
				Logger.Log(this.mElderixBaseDevice.LoggingToken, ex);
				// The original exception is kept as the inner exception of a new one that carries
				// the same message.
				throw new Exception(ex.Message, ex);
			}
		}

		/// <summary>
		/// Maps device events onto branches: originated updates the call id and reports the start;
		/// established reports the answer and gives Success; failures clear the call and give a
		/// failure branch. Exceptions are logged and not rethrown, so a reporting error does not
		/// reach the code raising the device event.
		/// </summary>
		private void ProcessOnTelephonyResponse(TelephonyResponseArg evt)
		{
			try
			{
				if (evt is TelephonyResponseMiTAICallEventArg)
				{
					TelephonyResponseMiTAICallEventArg miTAIEvt = evt as TelephonyResponseMiTAICallEventArg;

					if (miTAIEvt.MiTAICallEvt.EventType == EventType.OriginatedEvent)
					{
						Logger.Log(Level.PolicyTrace, this.mElderixBaseDevice.LoggingToken, "{0} - Call Originated with destination [{1}]",this, this.mDestination);
						// The record is updated before CallbackCallStarted and
						// ProcessCallbackOriginated use it.
						global::Elderix.Routing.Elderix.Mitai.ElderixHelper.UpdateGlobalCallID(miTAIEvt.MiTAICallEvt, ref mMediaRecord, this.mElderixBaseDevice.LoggingToken);
						((global::Elderix.Routing.Elderix.MediaProvider.ElderixMediaProvider)mElderixBaseDevice.ElderixMediaProvider).ReportingProvider.CallbackCallStarted(mMediaRecord);
						this.ProcessCallbackOriginated();
					}
					else if (miTAIEvt.MiTAICallEvt.EventType == EventType.CallEstablished)
					{
						Logger.Log(Level.PolicyTrace, this.mElderixBaseDevice.LoggingToken, "{0} - Call successfully Established with destination [{1}]",this, this.mDestination);

						ProcessCallbackAnswered(miTAIEvt.MiTAICallEvt as CallEstablishedEvent);

						// Delays completion by one second after the answer has been reported,
						// holding this event thread for that time.
						Thread.Sleep(1000);
						this.SetComplete(eBranchType.Success);
					}
					else if (miTAIEvt.MiTAICallEvt.EventType == EventType.CallFailed)
					{
						CallFailedEvent failure = (CallFailedEvent)miTAIEvt.MiTAICallEvt; 
						
						// Busy and all-lines-busy both map to the DestinationBusy branch.
						if (failure.EventCause == CallFailedCause.DestinationBusy ||	//100
							failure.EventCause == CallFailedCause.AllLinesBusy )		//324
						{
							Logger.Log(Level.PolicyReport, this.mElderixBaseDevice.LoggingToken, "{0} - Received CallFailedEvent due to DestinationBusy [{1}].",this, this.mDestination);
							this.AbortMakeCall(eBranchType.DestinationBusy);
						}
						else if (failure.EventCause == CallFailedCause.InvalidDestinationAddress)		//124
						{
							Logger.Log(Level.PolicyReport, this.mElderixBaseDevice.LoggingToken, "{0} - Received CallFailedEvent due to Invalid Destination [{1}].",this, this.mDestination);
							this.AbortMakeCall(eBranchType.InvalidDestination);
						}
						else if (failure.EventCause == CallFailedCause.IncomingCallsBarred)	//388
						{
							Logger.Log(Level.PolicyReport, this.mElderixBaseDevice.LoggingToken, "{0} - Received CallFailedEvent due to Destination Unavailable [{1}].",this, this.mDestination);
							// Mapped to Timeout so WaitOne can report it as destination
							// unavailable when the destination is a queue.
							this.AbortMakeCall(eBranchType.Timeout);
						}
						else
						{
							Logger.Log(Level.PolicyReport, this.mElderixBaseDevice.LoggingToken, "{0} - Received CallFailedEvent dialing Destination [{1}] - EventCause [{2}].", this, this.mDestination ,failure.EventCause.ToString());
							this.AbortMakeCall(eBranchType.Failure);
						}
					}
					else
					{
						Logger.Log(Level.PolicyDetails, this.mElderixBaseDevice.LoggingToken, "{0} - Ignoring MiTAIEvent: [{1}].",this, miTAIEvt.MiTAICallEvt.EventType.ToString());
					}
				}
				else if (evt is TelephonyResponseFailureReturnCodeArg)
				{
					// A failure return code completes the action with Failure without calling
					// ClearCall, unlike the CallFailed cases.
					MITAI_RETURN_CODE returnCode = (evt as TelephonyResponseFailureReturnCodeArg).ReturnCode;

					Logger.Log(Level.PolicyReport, this.mElderixBaseDevice.LoggingToken, "{0} Failed - ReturnCode [{1}].",this, returnCode.ToString());
					
					this.SetComplete(eBranchType.Failure);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(this.mElderixBaseDevice.LoggingToken, ex);
			}
		}

		/// <summary>
		/// For callbacks only, starts the voice queue whose dialable matches the destination and
		/// subscribes to its events. Any failure is logged, and the call still proceeds without
		/// queue monitoring.
		/// </summary>
		private void MonitorCallbackQueue()
		{
			try
			{
				if (this.mMediaRecord.GetCallBackRefID() != Guid.Empty)
				{
					ElderixMediaProvider provider = (ElderixMediaProvider)this.mElderixBaseDevice.ElderixMediaProvider;

					// Only a VoiceQueue counts; if no VoiceQueue has this dialable, nothing is
					// monitored.
					VoiceQueue elderixQueueEntity = provider.EntityCache.GetDevicesByDialable<QueueBase>(this.mDestination).OfType<VoiceQueue>().FirstOrDefault();

					if (elderixQueueEntity != null)
					{
						MediaServerBase mediaServerForDevice = provider.EntityCache.GetMediaServerForDevice<VoiceQueue>(elderixQueueEntity);

						if (mediaServerForDevice != null)
						{
							// The queue device is started here so its path events can be observed;
							// only a ElderixQueueDevice result is subscribed.
							ElderixQueueDevice queueDevice = provider.StartElderixDevice(elderixQueueEntity, mediaServerForDevice, true, false) as ElderixQueueDevice;

							if (queueDevice != null)
							{
								IObservable<TelephonyResponseArg> rxTelephoneResponse =
									Observable.FromEventPattern<TelephonyResponseArg>(
															handler => queueDevice.OnTelephonyResponse += handler,
															handler => queueDevice.OnTelephonyResponse -= handler)
															.Select(evt => evt.EventArgs);

								mQueueTelephoneResponse = rxTelephoneResponse.Subscribe(this.ProcessQueueOnTelephonyResponse);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(this.mElderixBaseDevice.LoggingToken, ex);
			}
		}

		/// <summary>
		/// Handles queue path events on background tasks so that the polling wait in
		/// ProcessCallBackPathCallDelivered does not hold up the queue device's event thread.
		/// </summary>
		private void ProcessQueueOnTelephonyResponse(TelephonyResponseArg evt)
		{
			try
			{
				if (evt is TelephonyResponseMiTAIPathEventArg)
				{
					TelephonyResponseMiTAIPathEventArg miTAIPathEvent = evt as TelephonyResponseMiTAIPathEventArg;

					if (miTAIPathEvent.MiTAIPathEvt.EventType == EventType.PathCallDelivered)
					{
						Logger.Log(Level.PolicyTrace, this.mElderixBaseDevice.LoggingToken, "{0} - PathCallDelivered event to destination [{1}]", this, miTAIPathEvent.MiTAIPathEvt.DN);

						Task.Factory.StartNew(() => { this.ProcessCallBackPathCallDelivered(miTAIPathEvent.MiTAIPathEvt as PathCallDelivered); });
					}
					else if (miTAIPathEvent.MiTAIPathEvt.EventType == EventType.PathRequeueRequestEvent)
					{
						Logger.Log(Level.PolicyTrace, this.mElderixBaseDevice.LoggingToken, "{0} - PathRequeueRequestEvent event", this);

						Task.Factory.StartNew(() => { this.ProcessCallBackPathRequeueRequest(miTAIPathEvent.MiTAIPathEvt as PathRequeueRequestEvent); });
					}
					else
					{
						Logger.Log(Level.PolicyTrace, this.mElderixBaseDevice.LoggingToken, "{0} - Ignoring MiTAIEvent: [{1}]. No action is required.", this, miTAIPathEvent.MiTAIPathEvt.EventType.ToString());
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(this.mElderixBaseDevice.LoggingToken, ex);
			}
		}

		/// <summary>
		/// Attributes a queue delivery to an agent only when the event's global call id matches
		/// this call's id in the media record. A delivery of any other call on the same queue is
		/// logged and ignored.
		/// </summary>
		private void ProcessCallBackPathCallDelivered(PathCallDelivered evt)
		{
			try
			{
				if (!string.IsNullOrEmpty(evt.AcdAgentDevice.Dn))
				{
					// The id may not be in the record yet when the queue event arrives first, so
					// it is polled.
					string globalCallId = mMediaRecord.GetVariableData<string>("<<GlobalCallId>>");

					int count = 1;

					// count starts at 1 and the loop stops at 50, so there are at most 49 sleeps
					// of 40 ms, about 1.96 s, before the comparison is made with whatever value
					// was read.
					while(string.IsNullOrEmpty(globalCallId) && count < 50)
					{
						Thread.Sleep(40);
						count++;
						Logger.Log(Level.PolicyDebug, this.mElderixBaseDevice.LoggingToken, "{0} - Attempt [#{1}] to get GlobalCallId. MiTAIEvent: [{2}]", this, count, evt.EventType.ToString());
						globalCallId = mMediaRecord.GetVariableData<string>("<<GlobalCallId>>");
					}

					if (evt.GlobalCallId.GlobalCallId == globalCallId)
					{
						SetAgentIdInMediaRecord(evt.AcdAgentDevice.Dn);

						((global::Elderix.Routing.Elderix.MediaProvider.ElderixMediaProvider)mElderixBaseDevice.ElderixMediaProvider).ReportingProvider.CallbackAssignedToAgent(mMediaRecord);
					}
					else
					{
						Logger.Log(Level.PolicyDetails, this.mElderixBaseDevice.LoggingToken, "{0} - No matching GlobalCallId [{1}] was found. MiTAIEvent: [{2}].", this, evt.GlobalCallId.GlobalCallId, evt.EventType.ToString());
					}
				}
				else
				{
					Logger.Log(Level.PolicyDetails, this.mElderixBaseDevice.LoggingToken, "{0} - No ACD Agent device DN was supplied in the event. MiTAIEvent: [{1}].", this, evt.EventType.ToString());
				}
			}
			catch (Exception ex)
			{
				Logger.Log(this.mElderixBaseDevice.LoggingToken, ex);
			}
		}

		/// <summary>
		/// For callbacks, reports that the agent was unavailable when the queue asks for the call
		/// to be requeued.
		/// </summary>
		private void ProcessCallBackPathRequeueRequest(PathRequeueRequestEvent evt)
		{
			try
			{
				if (this.mMediaRecord.GetCallBackRefID() != Guid.Empty)
				{
					((global::Elderix.Routing.Elderix.MediaProvider.ElderixMediaProvider)mElderixBaseDevice.ElderixMediaProvider).ReportingProvider.SubmitCallbackAgentEventData(mMediaRecord, CallbackRequestReason.AgentUnavailable);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(this.mElderixBaseDevice.LoggingToken, ex);
			}
		}


		/// <summary>
		/// The call is cleared before the branch is signalled, so WaitOne wakes only after the call
		/// has been torn down.
		/// </summary>
		private void AbortMakeCall(eBranchType branchToFollow)
		{
			this.mElderixBaseDevice.ClearCall();
			this.SetComplete(branchToFollow);
		}

		/// <summary>
		/// Records which queue a callback is going to once the call has been originated; when no
		/// queue matches the destination, nothing is reported.
		/// </summary>
		private void ProcessCallbackOriginated()
		{
			try
			{
				if (this.mMediaRecord.GetCallBackRefID() != Guid.Empty)
				{
					QueueBase queue = this.GetQueueForDestination();
					if (queue != null)
					{
						((global::Elderix.Routing.Elderix.MediaProvider.ElderixMediaProvider)mElderixBaseDevice.ElderixMediaProvider).ReportingProvider.SetCallbackQueueId(mMediaRecord, (VoiceQueue)queue);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(this.mElderixBaseDevice.LoggingToken, ex);
			}
		}

		/// <summary>
		/// Returns the first queue of any kind whose dialable equals the destination, or null when
		/// there is none; unlike MonitorCallbackQueue, it does not filter to VoiceQueue.
		/// </summary>
		private QueueBase GetQueueForDestination()
		{
			return ((ElderixMediaProvider)mElderixBaseDevice.ElderixMediaProvider).EntityCache.GetDevicesByDialable<QueueBase>(this.mDestination).FirstOrDefault();
		}

		/// <summary>
		/// Reports a callback abandon on the destination queue, with the seconds elapsed since
		/// construction.
		/// </summary>
		private void ProcessCallbackFailed()
		{
			try
			{
				if (this.mMediaRecord.GetCallBackRefID() != Guid.Empty)
				{
					QueueBase queue = this.GetQueueForDestination();
					if (queue != null)
					{
						// For example, if 42.5 s have passed since the constructor ran, 42.5 is
						// reported as the abandon time.
						double timeDisconnectedInSeconds = DateTime.Now.Subtract(this.mMakeCallDisconnectTime).TotalSeconds;

						((global::Elderix.Routing.Elderix.MediaProvider.ElderixMediaProvider)mElderixBaseDevice.ElderixMediaProvider).ReportingProvider.SetCallbackQueueAbandon(mMediaRecord, (VoiceQueue)queue, timeDisconnectedInSeconds);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(this.mElderixBaseDevice.LoggingToken, ex);
			}
		}

		/// <summary>
		/// Applies only to callbacks; the agent comes from the connected device's DN in the
		/// established event.
		/// </summary>
		private void ProcessCallbackAnswered(CallEstablishedEvent callEstablishedEvt)
		{
			try
			{
				if (this.mMediaRecord.GetCallBackRefID() != Guid.Empty)
				{
					this.SetAgentIdInMediaRecord(callEstablishedEvt.ConnectedDevice.Dn);

					((global::Elderix.Routing.Elderix.MediaProvider.ElderixMediaProvider)mElderixBaseDevice.ElderixMediaProvider).ReportingProvider.CallbackAnswered(mMediaRecord);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(this.mElderixBaseDevice.LoggingToken, ex);
			}
		}

		/// <summary>
		/// Resolves a dialable to an agent in two steps: first a hot-desking agent whose reporting
		/// value matches at this site and node type, then an agent whose realtime state shows it on
		/// the matching extension at the same site and node type. A lookup exception is logged and
		/// leaves agent null, so the record is not changed.
		/// </summary>
		private void SetAgentIdInMediaRecord(string dialable)
		{
			Agent agent = null;
			// Read outside the try block, so a failure here propagates to the caller's own handler
			// instead of being logged here.
			Guid siteID = mMediaRecord.GetVariableData<Guid>("<<SiteId>>");

			try
			{
				var provider = this.mElderixBaseDevice.ElderixMediaProvider as ElderixMediaProvider;

				agent = provider.ConfigProvider.GetAgentByReporting(dialable, siteID, NodeTypes.NodeSECE);

				if (agent != null)
				{
					Logger.Log(Level.PolicyTrace, this.mElderixBaseDevice.LoggingToken, "{0} - Found Hot Desking Agent: [{1}].", this, agent.Reporting);
				}
				else
				{
					Extension extension = provider.ConfigProvider.GetExtension(dialable);

					if (extension != null)
					{
						// For each candidate agent, this searches the realtime states for the
						// first state on this extension and compares its AgentId with the agent's
						// ID.
						agent = provider.ConfigProvider.Agents.Query(entitys => entitys.FirstOrDefault(
									entity => provider.RealtimeProvider.AgentStates.Query(states => states.FirstOrDefault(state => state.ExtensionDialable == extension.Reporting)).AgentId == entity.ID && entity.SiteRefId == siteID && entity.MediaServerType == NodeTypes.NodeSECE));

						if (agent != null)
						{
							Logger.Log(Level.PolicyTrace, this.mElderixBaseDevice.LoggingToken, "{0} - Found Traditional Agent: [{1}] logged in to Ext: [{2}].", this, agent.Reporting, extension.Reporting);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(this.mElderixBaseDevice.LoggingToken, ex);
			}

			if (agent != null)
			{
				mMediaRecord.UpdateVariableData("<<AgentId>>", agent.ID, false);
			}
			else
			{
				Logger.Log(Level.PolicyReport, this.mElderixBaseDevice.LoggingToken, "{0} - Could not find Agent with DN [{1}]", this, dialable);
			}
		}

		/// <summary>
		/// Sleeps a random 250 to 3499 ms before dialling, which spreads out calls started at the
		/// same moment.
		/// </summary>
		private void ThrottleCall()
		{
			try
			{
				// The seed keeps only the low 16 bits of the tick count, so it ranges from 0 to
				// 65535.
				Random random = new Random((int)DateTime.Now.Ticks & 0xFFFF);
				int timeoutInMS = random.Next(250, 3500);

				Thread.Sleep(timeoutInMS);
			}
			catch (Exception ex)
			{
				Logger.Log(this.mElderixBaseDevice.LoggingToken, ex);
			}
		}
	}
}
