namespace Elderix.Routing.Elderix
{
	using jaltaRen.MiAudioLib;
	using global::Elderix.Routing.Common;
	using global::Elderix.Routing.Common.Interfaces;
	using global::Elderix.Routing.Common.Logging;
	using global::Elderix.Routing.Common.Providers;
	using global::Elderix.Routing.Common.Reporting.Data;
	using global::Elderix.Routing.Elderix.MediaProvider;
	using global::Elderix.Routing.Workflow.Common.Media;
	using global::Elderix.Routing.Workflow.Common.Realtime;
	using global::Elderix.Routing.Workflow.Common.Speech;
	using global::Elderix.Routing.Workflow.Common.Telephony;
	using jaltaRen.CallControl.Events;
	using jaltaRen.Configuration.BusinessObjects;
	using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
	using jaltaRen.Configuration.BusinessObjects.Notifications;
	using jaltaRen.Framework.Common.Logging;
	using jaltaRen.Monitoring.Client.Alarms;
	using System;
	using System.Activities;
	using System.Collections.Generic;
	using System.Threading.Tasks;

/// <summary>
/// Queue port that starts the configured call flow on queued calls and raises CallCleared when a
/// call ends or the line dies.
/// </summary>
public class ElderixUpiqDevice : ElderixInboundDevice
{
    /// <summary>
    /// Used only to look up the Subroutine named by WorkflowToExecute.
    /// </summary>
    private readonly IObservableEntityCache mEntityCache; 

		#region Instance Fields, Instance Properties & Methods

		/// <summary>
		/// Occurs when the call has been cleared. 
		/// </summary>        
		public event EventHandler<ElderixCallClearedEventArgs> CallCleared;

		/// <summary>
		/// Gets or sets the workflow Guid to execute. 
		/// </summary>
		public Guid WorkflowToExecute
		{
			// Must be set before a workflow starts; FindWorkflowToExecute looks up this ID in the
			// entity cache.
			get;
			set;
		}

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the ElderixUpiqDevice class.
		/// </summary>
		/// <param name="OnCollectedDigitReceivedCallBack">
		/// The Action for collected digits.
		/// </param>
		/// <param name="OnSpeechDetectedCallBack">
		/// The Action for detected speech.
		/// </param>
		/// <param name="mediaProvider">
		/// The IMediaProvider to use.
		/// </param>
		/// <param name="realtimeProvider">
		/// The IRealtimeProvider to use.
		/// </param>
		/// <param name="inqueueDataService">
		/// The IInqueueDataService to use.
		/// </param>
		/// <param name="alarmProvider">
		/// The IAlarmProvider to use.
		/// </param>
		/// <param name="renvoVikDiagnostics">
		/// The IRenvoVikDiagnostics to use.
		/// </param>
		/// <param name="ext">
		/// The Extension object.
		/// </param>
		/// <param name="phoneID">
		/// The ID of the phone on the switch.
		/// </param>
		public ElderixUpiqDevice(
		   Action<string, eDigit> OnCollectedDigitReceivedCallBack,
		   Action<string, Guid, List<SpeechResult>> OnSpeechDetectedCallBack,
		   IMediaProvider mediaProvider,
		   IRealtimeProvider realtimeProvider,
		   IInqueueDataService inqueueDataService,
		   IAlarmProvider alarmProvider,
		   IRenvoVikDiagnostics renvoVikDiagnostics,
		   Extension ext,
		   int phoneID,
           IObservableEntityCache entityCache)
			: base(
				OnCollectedDigitReceivedCallBack,
				OnSpeechDetectedCallBack,
				mediaProvider,
				realtimeProvider,
				inqueueDataService,
				alarmProvider,
				renvoVikDiagnostics,
				ext,
				phoneID)
		{
            mEntityCache = entityCache;
		}
		#endregion

		/// <summary>
		/// Updates the medialog if a callback has been initiated
		/// </summary>
		/// <param name="mediaRecord">
		/// The IMediaRecord to use
		/// </param>
		public void substituteMediaRecord(IMediaRecord mediaRecord)
		{
			// Replaces the port's call data outright; later handlers and the started workflow use
			// this record.
			mMediaRecord = mediaRecord;
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Handles the PrimeLineState event.
		/// </summary>
		/// <param name="evt">
		/// The event arguments to use.
		/// </param>
		protected override void ProcessPrimeLineStateEvent(EventArgs evt)
		{
			try
			{
				base.ProcessPrimeLineStateEvent(evt);
				MiAUDIOPrimeLineStateEventArgs primeLineArgs = (MiAUDIOPrimeLineStateEventArgs)evt;
				mMiAudioState = (ePrimeLineState)primeLineArgs.PrimeLineState;
				// A dead prime line is treated as a cleared call so listeners are still notified.
				if (mMiAudioState == ePrimeLineState.NotAlive)
				{
					RaiseClearEvent();
				}
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}
		#endregion

		/// <summary>
		/// Finds the workflow to execute for this ElderixUpiqDevice object. 
		/// </summary>
		/// <returns>
		/// The ExecutingWorkflow object that holds the workflow. 
		/// </returns>
		protected override ExecutingWorkflow FindWorkflowToExecute()
		{
			// The cached Subroutine is cast to IWorkflowEntity; a missing entry or another type
			// fails here and is logged by the caller.
			return new ExecutingWorkflow((IWorkflowEntity)this.mEntityCache.GetDevice<Subroutine>(WorkflowToExecute));
		}

		#region Event Handlers

		/// <summary>
		/// Handles the CallEstablished event.
		/// </summary>
		/// <param name="callEstablishedEvent">
		/// The CallEstablishedEvent to handle.
		/// </param>
		protected override void HandleCallEstablishedEvent(CallEstablishedEvent callEstablishedEvent)
		{
			try
			{
				Logger.Log(Level.Low, mLoggingToken, "{0} - CallEstablished with [{1}] - EventType: [{2}] - EventCause: [{3}]", this, callEstablishedEvent.ConnectedDevice.Dn, callEstablishedEvent.EventType.ToString(), callEstablishedEvent.EventCause.ToString());
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}

		/// <summary>
		/// Handles the CallCleared event.
		/// </summary>
		/// <param name="callClearedEvent">
		/// The CallClearedEvent to handle.
		/// </param>
		protected override void HandleCallClearedEvent(CallClearedEvent callClearedEvent)
		{
			try
			{
				// The base handler runs first; InUse is reset here only when a listener is
				// subscribed.
				base.HandleCallClearedEvent(callClearedEvent);
				if (CallCleared != null)
				{
					InUse = false;
					RaiseClearEvent();
				}
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}

		/// <summary>
		/// Handles the CallReceived event.
		/// </summary>
		/// <param name="callReceivedEvent">
		/// The CallReceivedEvent to handle.
		/// </param>
		protected override void HandleCallReceivedEvent(CallReceivedEvent callReceivedEvent)
		{
			try
			{
				// A null record means the call did not arrive through the queue, so a record is
				// created only for logging and the call is not answered.
				if (mMediaRecord == null)
				{
					// We only get here if we are receiving a direct call to the CallQueue rather
					// than coming from a UPIQ.  UPIQ is how it is normally answered
					// We create a MediaRecord and log that we got here.
					CreateMediaRecord();

					Logger.Log(Level.Medium, "{0} - Most likely UPiQ port is being called Directly - This is NOT supported, Call will NOT be answered.", this);
					return;
				}

				// Copying data from UPIQ for Reporting
				mMediaRecord.UpdateVariableData("<<PortDN>>", mDevice.DN);
				// These values go into the call data handed over with the queued call, for
				// reporting.
				mMediaRecord.UpdateVariableData("<<TokenId>>", mDevice.Token);
				mMediaRecord.UpdateVariableData("<<NodeId>>", mDevice.NodeID);
				mMediaRecord.UpdateVariableData("<<TicketId>>", mDevice.DN);
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}
		#endregion

		/// <summary>
		/// Handles starting the workflow.
		/// </summary>
		protected override void OnStartWorkflow()
		{
			try
			{
				// If no port can be taken, the start is retried instead of running without a port.
				if (TryTakePort())
				{
					// The workflow lookup and start run on a background task, so this handler
					// returns at once and exceptions in the task are not caught by the catch
					// below.
					Task.Factory.StartNew(() =>
					{
						try
						{
						// Cleared at every attempt and raised again below only if this start also
						// fails.
						mAlarmProvider.ClearAlarm(AlarmIdentifiers.VwmWorkflowFailedToExecute, mPortPBXClassifier);

                        // Clears the alarm when trying to take a port, should be raised again if we are still over-licensed.
                        mAlarmProvider.ClearAlarm(AlarmIdentifiers.VwmPortsOverLicensed, mPortPBXClassifier);

						mWorkflowInfo = FindWorkflowToExecute();

						// An empty FilePath means no workflow could be resolved; an alarm is
						// raised instead of starting.
						if (!string.IsNullOrEmpty(mWorkflowInfo.FilePath))
						{
							//// Start and run the workflow.
							WorkflowApplication wfApp;

							// supply params to workflow here with a List<object>
							List<object> workflowArguments = new List<object> { ElderixMediaProvider };
							((MediaProvider.ElderixMediaProvider)ElderixMediaProvider).WorkflowProvider.RunWorkflow(
								mMediaRecord,
								mWorkflowInfo,
								out wfApp,
								mWorkflowStateChangedCallBack,
								workflowArguments.ToArray()).LogExceptions();
						}
						else
						{
							mAlarmProvider.RaiseAlarm(AlarmIdentifiers.VwmWorkflowFailedToExecute, mPortPBXClassifier, null);

							Logger.Log(Level.High, mLoggingToken, "{0} - Cannot process call. Could not find a workflow to execute because mWorkflowInfo.FilePath is empty", this);
						}
						}
						catch (Exception taskEx)
						{
							mAlarmProvider.RaiseAlarm(AlarmIdentifiers.VwmWorkflowFailedToExecute, mPortPBXClassifier, null);
							Logger.Log(LoggingToken, taskEx);
						}
					});
				}
				else
				{
					ReTryOnStartWorkflow();
				}
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}

        #region Helper Methods
        /// <summary>
        /// Raises the CallClear event if subscribed. 
        /// </summary>
        private void RaiseClearEvent()
        {
            try
            {
                // Without a media record there is nothing to hand to listeners, so no event is
                // raised.
                if (mMediaRecord != null)
                {
                    string queueID = mMediaRecord.GetVariableData<string>("<<QueueId>>");

                    if ((mDevice != null) && (mDevice.HostAddress != null))
                    {
                        mMediaRecord.UpdateVariableData(
                            "<<TokenId>>",
                            new Token(string.Format("{0} - {1}", queueID, mDevice.HostAddress)));
                    }

                    if (CallCleared != null)
                    {
                        CallCleared(this, new ElderixCallClearedEventArgs(mMediaRecord));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
        #endregion
    }
    
}
