using System;
using System.Collections.Generic;
using jaltaRen.Server.Messaging;
using System.ServiceModel;
using global::Elderix.PlatformGateway.Messaging;
using global::Elderix.PlatformGateway.Freeswitch;
using jaltaRen.BAL;
using global::Elderix.PlatformGateway.Freeswitch.FSSocket;
using System.Threading;
using System.Threading.Tasks;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Framework.Common.Logging;
using static jaltaRen.Framework.Common.Logging.Token;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Linq;
using System.Collections.Concurrent;
using jaltaRen.Framework.Common.Logging;
using static jaltaRen.Framework.Common.Logging.Token;
using jaltaRen.Server.Messaging;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.Configuration.BusinessObjects.SIP;

namespace jaltaRen.Services.EnterpriseServer.Offboard
{
	/// <summary>
	/// Owns one event-socket connection to a media gateway and the observer subscribed to its event
	/// stream, and turns native phone events on tracked calls into work item messages on the
	/// service bus.
	/// </summary>
	public class SipConnection
	{
		#region properties
		public FSSocketPlatformConnection Connection { get; set; }
		public SipObserver Observer { get; set; }
		public EnterpriseServer EnterpriseServer { get; private set; }

		#endregion
		#region methods
		public SipConnection(EnterpriseServer es, Node node, string host, string port, string password)
		{
			EnterpriseServer = es;
			Connection = new FSSocketPlatformConnection(host, port, password, false);
			Observer = new AgnObserver(node);
			// The observer subscribes before Start, so events raised as soon as the connection
			// starts reach it.
			Observer.Subscribe(Connection.EventStream);
			Connection.Start(true);
}

		/// <summary>
		/// Removes an observed node
		/// </summary>
		/// <param name="node">Input node</param>
		public void RemoveObservedNode(Node node)
		{
			Observer.UpdateObserver(node, false);
		}
		/// <summary>
		/// Adds an observed node
		/// </summary>
		/// <param name="node">Input node</param>
		public void AddObservedNode(Node node)
		{
			Observer.UpdateObserver(node, true);
		}
		/// <summary>
		/// Called when PbxNodeWatcher is shutting down, if the Observer is ready to be shutdown, will do so. Else will not
		/// </summary>
		/// <returns>Returns whether the connection has shutdown safely</returns>
		public bool Shutdown()
		{
			bool didShutdown = false;
			// If the observer reports it is not safe to shut down, the connection is left running
			// and false is returned, so the caller can retry or use ForceShutdown.
			if(Observer.SafeToShutdown)
			{
				Connection.Stop();
				// OnCompleted runs only when a subscription is still live; ForceShutdown calls it
				// without this check.
				if (Observer.Subscribed)
					Observer.OnCompleted();
				didShutdown = true;
			}
			return didShutdown;
		}

		/// <summary>
		/// Public method to force the SipConnection to shut down
		/// </summary>
		public void ForceShutdown()
		{
			Connection.Stop();
			Observer.OnCompleted();
		}

		/// <summary>
		/// Public method to request timestamp of a SIP Connection.
		/// </summary>
		public void SendDateTime()
		{
			//Only send a datetime if Connection was actually initialized
			if(Connection != null)
			{ 
				try
				{ 
					Connection.SendDatetime();
				}
				catch(Exception ex)
				{
					jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Severe, "Failed to request Timestamps from SIP Connection. {0}-{1}", new object[] { ex.Message, ex.StackTrace });
				}
			}
		}
		/// <summary>
		/// Handles certain native events that come in from a SIP/Native Event.
		/// </summary>
		/// <param name="cEvent">The native event received by the connection</param>
		public void HandleNativeEvent(ConversationEvent cEvent)
		{
			// The observer sees every event first; the rest of this method acts only when the
			// event belongs to a tracked call and an agent can be resolved.
			Observer.HandleNativeEvent(cEvent);

			//First things first, in the event this phone event is part of a cross node call, get information about it.
			ConvMetadata associatedCall = EnterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager.CallTracking.GetCall(cEvent.FreeSwitchOriginatingCallid);
			Employee agent = EnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceBySipEndpoint(cEvent.ConnectionID.DeviceId) as Employee;
			// The agent lookup uses the employee ID when one exists and falls back to the raw SIP
			// device id, and a null result falls back to the employee's active voice agent.
			Agent agt = EnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetAgentByReportingDN(Observer.GetObserverNode(cEvent.OriginatingIPAddress).Id.ToString(), agent != null && !string.IsNullOrEmpty(agent.ID) ? agent.ID : cEvent.ConnectionID.DeviceId);
            if (agt == null && agent != null)
				agt = agent.ActiveVoiceAgent;

			Guid callIdGuid = Guid.Empty;
			List<string> callIds = new List<string>();

			// Events for untracked calls, or with no resolvable agent, publish nothing.
			if (associatedCall != null && agt != null)
			{
				//First check the event type. Might be a hold event
				switch (cEvent.EventType)
				{
					//Cases where we don't do anything in particular that we might break something with. Just here for documentation purposes.
					case EventType.ServiceInitiated:
					case EventType.QueueCallPhoneCallback:
					case EventType.Established:
						break;
					//Handles a hold event if it's done via phone (Actual HTTP PHone hold event has different event type) - Also adds more support now (Spurious error on WxCC when this is invoked from Avaya)
					case EventType.Hold:
						//This check to make sure we aren't being triggered by a hold event from the client
						if (cEvent.ConnectionID.DeviceId == null || cEvent.DeviceIds[0] == null || cEvent.DeviceIds[0].DeviceType != DeviceType.Connection || cEvent.ConnectionID.DeviceId != cEvent.DeviceIds[0].Id)
							break;

						// The state export is checked by reading the session back, with up to 3
						// retries, so there are at most 4 exports before moving on.
						if (Guid.TryParse(associatedCall.OriginalGlobalCallId, out Guid originalGSessionId))
						{
							Connection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomVariableState}=hold", associatedCall.OriginalGlobalCallId);
							ConversationEvent gs = Connection.GetSessionDetails(associatedCall.OriginalGlobalCallId);
							int c = 0;
							while (c < 3)
							{
								if (FSUtils.IsElderixCustomVariableStateSetToHold(gs))
									break;

								Connection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomVariableState}=hold", associatedCall.OriginalGlobalCallId);
								gs = Connection.GetSessionDetails(associatedCall.OriginalGlobalCallId);
								c++;
								Logger.Log(Level.info, "Re-execute ExportChannelVariable() - variable {0}, call id [{1}], retry [{2}].",
										  FreeSwitchEventKeys.ElderixCustomVariableState, associatedCall.OriginalGlobalCallId, c);
							}

							// fs_hold goes out only when the gateway session does not already show
							// the call on hold.
							if (!FSUtils.IsOnHold(gs))
								EnterpriseServer.GetInstance().ServiceBus.Publish(new WorkItemNativePhoneMessage(associatedCall.OriginalGlobalCallId, string.Empty, "fs_hold"));
						}

						//Don't do the following if the hold is the result of a client hold
						if(!agt.ClientHold)
						{ 
							Connection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomVariableIsNative}=true", associatedCall.OriginalGlobalCallId);
							Connection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomVariableState}=hold", associatedCall.OriginalGlobalCallId);
							EnterpriseServer.GetInstance().ServiceBus.Publish(new WorkItemNativePhoneMessage(associatedCall.OriginalGlobalCallId, agt.PKey.ToString(), "hold"));
						}
						agt.ClientHold = false;
						break;
					//Handles a unhold event when it happens by phone
					case EventType.Retrieved:
						//This check is to make sure we aren't being triggered by a unhold event from the client
						if (cEvent.ConnectionID.DeviceId == null || cEvent.DeviceIds[0] == null || cEvent.DeviceIds[0].DeviceType != DeviceType.ActiveDevice || cEvent.ConnectionID.DeviceId != cEvent.DeviceIds[0].Id)
							break;

						// The indexer throws when the originating IP has no observed node.
						Node node = (Observer as AgnObserver).NodesByIP[cEvent.OriginatingIPAddress];
						MediaServer mediaServer = ((Device)agt).DeviceManager.GetMedia(node.Id.ToString());

						Connection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomVariableIsNative}=true", associatedCall.OriginalGlobalCallId);
						Connection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomVariableState}=unheld", associatedCall.OriginalGlobalCallId);

						if (!agt.ClientRetrieve)
						{
							// On these PBX types, a retrieve on a native conference is reported as
							// conference rather than unheld.
							if(
									(mediaServer.PBXType == PbxType.Elderix5000 || mediaServer.PBXType == PbxType.Elderix5000GA ||
									mediaServer.PBXType == PbxType.Elderix5000CP ||
									mediaServer.PBXType == PbxType.Elderix3300ICP) && 
									associatedCall.IsNativeConference && associatedCall.IsConference)
							{ 
								Logger.Log(Level.info, "Publishing WorkItemNativePhoneMessage MT message with phone action [conference], callId [{0}], ClientRetrieve [{1}]", associatedCall.OriginalGlobalCallId, agt.ClientRetrieve.ToString());
								EnterpriseServer.GetInstance().ServiceBus.Publish(new WorkItemNativePhoneMessage(associatedCall.OriginalGlobalCallId, string.Empty, "conference"));
							}
							else
							{
								Logger.Log(Level.info, "Publishing WorkItemNativePhoneMessage MT message with phone action [unheld], callId [{0}], ClientRetrieve [{1}]", associatedCall.OriginalGlobalCallId, agt.ClientRetrieve.ToString());
								EnterpriseServer.GetInstance().ServiceBus.Publish(new WorkItemNativePhoneMessage(associatedCall.OriginalGlobalCallId, string.Empty, "unheld"));
							}
						}
						else
						{
							//Get the state of the Agent for 6500
							bool check6500AgtState = false;
							AgentStates agtCurrState = agt.GetOverridingState();
							// The agent key is sent with unheld only for ACW or SELECTED agents,
							// or for calls with a parsable callback time; otherwise it is
							// Guid.Empty.
							if (agtCurrState == AgentStates.ACW || agtCurrState == AgentStates.SELECTED)
							{
								check6500AgtState = true;
							}
							else if (associatedCall.CallInfoMap.ContainsKey("CallbackTimeReceived"))
							{
								if (DateTime.TryParse(associatedCall.CallInfoMap["CallbackTimeReceived"].Item1, out DateTime result) && result != DateTime.Now) // Logic for 6500 callback
									check6500AgtState = true;
							}

							Logger.Log(Level.info, "Publishing WorkItemNativePhoneMessage MT message - Phone action: [unheld] - CallId: [{0}] - ClientRetrieve: [{1}] - AgentID: [{2}] - AgtOverridingState: [{3}]",
									associatedCall.OriginalGlobalCallId, agt.ClientRetrieve.ToString(), check6500AgtState ? agt.PKey : Guid.Empty, agt.GetOverridingState());
							EnterpriseServer.GetInstance().ServiceBus.Publish(new WorkItemNativePhoneMessage(associatedCall.OriginalGlobalCallId, string.Empty, "unheld", null, check6500AgtState ? agt.PKey : Guid.Empty));
						}

						// Reset so that only the retrieve following a client retrieve takes the
						// client path.
						agt.ClientRetrieve = false;
						break;

					case EventType.QueueCall:
						Connection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomVariableIsNative}=true", associatedCall.OriginalGlobalCallId);
						Connection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomVariableState}=transfer", associatedCall.OriginalGlobalCallId);
						// Only ids that parse as GUIDs are forwarded, in normalized GUID format;
						// other ids are dropped.
						foreach (string id in associatedCall.GlobalCallIDs)
						{
							if (Guid.TryParse(id, out callIdGuid))
								callIds.Add(callIdGuid.ToString());
						}

						EnterpriseServer.GetInstance().ServiceBus.Publish(new WorkItemNativePhoneMessage(associatedCall.OriginalGlobalCallId, associatedCall.RecievingAgentKey, "transfer", callIds));
						break;
					case EventType.ClearCall:
						if (agt is ConvAgent convAgt && cEvent.MediaType == MediaType.Voice && convAgt.AgtConsCallLegToClear != null)
						{
							// Runs after a 2 second delay so that call events such as the
							// consultation leg can land on the tracked call before its event list
							// is inspected.
							Task.Run(() =>
							{
								// 1 sec might not be sufficient, so add more time to allow the associatedCall to be updated
								// with call events (Ex. AgtConsCallLegToClear)
								Thread.Sleep(2000);

								// Find last Transfer to event
								int lastTransferToEvtIdx = associatedCall.Events.FindLastIndex(evt => evt.TraceEventType == CallEventDataType.AGTTransferTo);
								if (lastTransferToEvtIdx != -1)
								{
									// Find last Cancel event
									int lastAgtCancelEvtIdx = associatedCall.Events.FindLastIndex(evt => evt.TraceEventType == CallEventDataType.AGTCancelled);
									int lastQueueCancelEvtIdx = associatedCall.Events.FindLastIndex(evt => evt.TraceEventType == CallEventDataType.CXCCancelled);

									// A Cancel event might be fired at approximately same time as ClearCall event, so ignore ClearCall event in such cases.
									if (lastQueueCancelEvtIdx > lastAgtCancelEvtIdx)
									{
										return;
									}

									// The leg is cleared only when an agent cancel came after the
									// last transfer, and the field is nulled so it is cleared
									// once.
									lock (convAgt)
									{
										if (convAgt.AgtConsCallLegToClear != null && lastAgtCancelEvtIdx > lastTransferToEvtIdx)
										{
											Logger.Log(Level.warning, "{0} - Publishing MT message to clear ConsultationCall Leg - CallID: [{1}] - Agt: [{2}]", this, convAgt.AgtConsCallLegToClear.Item1.ToString(), convAgt.AgtConsCallLegToClear.Item2.ToString());

											EnterpriseServer.GetInstance().ServiceBus.Publish(new WorkItemNativePhoneMessage(convAgt.AgtConsCallLegToClear.Item1.ToString(), convAgt.AgtConsCallLegToClear.Item2.ToString(), "clear", callIds));
											convAgt.AgtConsCallLegToClear = null;
										}
									}
								}
							});
						}
						break;
					//Cases where we do something phone related
					case EventType.Offered:
						bool offeredFirstAgent = false;
						if (cEvent.DeviceIds != null)
						{
							DeviceId firstAgent = cEvent.DeviceIds.Find(c => c.DeviceType == DeviceType.First);
							if (firstAgent != null)
							{
								offeredFirstAgent = associatedCall.RequestHelpBySupervisor.ContainsKey(firstAgent.Id);
							}
						}

						// A correlation id is present only after a queued acceptance; Queued
						// resets it to null.
						if (offeredFirstAgent || !associatedCall.IsACD)
						{
							// Notify sensor that the agent has started processing the work item
							if (associatedCall.CallType == NodeTypes.Wxcc)
							{
								if (associatedCall.AgentAcceptedWorkItemCorrelationId.HasValue)
								{
									EnterpriseServer.ServiceBus.Publish(new AgentAcceptedWorkItem(associatedCall.AgentAcceptedWorkItemCorrelationId.Value, associatedCall.OriginalGlobalCallId, agt.PKey, DateTimeOffset.Now) { Success = true, NodeType = jaltaRen.Lookup.NodeTypes.Wxcc });
								}
							}
						}

						// A single step conference announces all GUID call ids as established.
						if (cEvent.Cause == EventCause.singleStepConference)
						{
							foreach (string id in associatedCall.GlobalCallIDs)
							{
								if (Guid.TryParse(id, out callIdGuid))
									callIds.Add(callIdGuid.ToString());
							}

							EnterpriseServer.GetInstance().ServiceBus.Publish(new WorkItemNativePhoneMessage(associatedCall.OriginalGlobalCallId, string.Empty, "established", callIds));
						}

						break;
					case EventType.Queued:
						// Reset the accepted work item correlation id
						associatedCall.AgentAcceptedWorkItemCorrelationId = null;
						break;
					//Publishes a conference action carrying all global call ids of the call
					case EventType.Initiated:
						// Any initiated event on a tracked call is published as a conference
						// carrying every GUID call id of that call.
						foreach (string id in associatedCall.GlobalCallIDs)
						{
							if (Guid.TryParse(id, out callIdGuid))
								callIds.Add(callIdGuid.ToString());
						}

						EnterpriseServer.GetInstance().ServiceBus.Publish(new WorkItemNativePhoneMessage(associatedCall.OriginalGlobalCallId, string.Empty, "conference", callIds));
						break;
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Base observer that keeps every subscription it makes so OnCompleted can dispose all of them.
	/// </summary>
	public abstract class SipObserver : IObserver<ConversationEvent>
	{
		#region variables
		private readonly List<IDisposable> mUnsubscriber;
		public bool Subscribed;
		#endregion

		#region properties
		/// <summary>
		/// Returns true by default. Override in sub classes to enable certain behaviour.
		/// Subclasses act differently
		/// </summary>
		public virtual bool SafeToShutdown => true;
		protected EnterpriseServer mEnterpriseServer;
		#endregion

		#region methods
		/// <summary>
		/// Default constructor
		/// </summary>
		public SipObserver()
		{
			Subscribed = false;
			mUnsubscriber = new List<IDisposable>();
		}
		/// <summary>
		/// Subscribes this SipObserver to an observable event stream.
		/// </summary>
		/// <param name="observable">Observable instance</param>
		public void Subscribe(IObservable<ConversationEvent> observable)
		{
			// A null stream is ignored and Subscribed stays unchanged.
			if (observable != null)
			{
				mUnsubscriber.Add(observable.Subscribe(this));
				Subscribed = true;
			}
		}
		public void OnCompleted()
		{
			Logger.Log(Level.info, "SipListener has completed transmission of data.");
			foreach (IDisposable unsubscriber in mUnsubscriber)
				unsubscriber.Dispose();

			Subscribed = false;
		}

		/// <summary>
		/// Errors are only logged; subscriptions stay in place.
		/// </summary>
		public void OnError(Exception ex)
		{
			Logger.Log(Level.Severe, "Exception from SipListener {0}-{1}", ex.Message, ex.StackTrace);
		}

		public abstract void OnNext(ConversationEvent evt);
		public abstract void UpdateObserver(Node node, bool add);
		public abstract void HandleNativeEvent(ConversationEvent evt);
		public abstract Node GetObserverNode(string ipAddress);
		#endregion
	}
}
