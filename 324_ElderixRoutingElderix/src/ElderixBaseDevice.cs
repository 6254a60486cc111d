/*
 * Runs one IVR telephony port by pairing a call-control monitor (mMiTAI), which issues call
 * commands and delivers call, path and feature events, with an audio phone (mMiAudio), which plays
 * prompts, records, sends digits and reports audio, prime-line, connection and display events.
 * StartDevice adds the monitor, opens the audio phone with its reactive subscriptions and creates
 * the MRCP client; StopDevice closes the phone, removes the monitor, terminates the workflow and
 * disposes the subscriptions. Call events enter through ProcessMiTAIEvent, which stores the call
 * ID, dispatches to per-event handlers that create and fill the shared media record, updates line
 * state and then notifies OnTelephonyResponse subscribers. Callbacks, background tasks and command
 * calls all read and write mMediaRecord, mCallID, the two line states and the playback flags; only
 * TerminateWorkFlow and HandleCallClearedEvent take mLock.
 */
using Elderix.Routing.Elderix.Mitai;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Elasticsearch;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.OmniChannel;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.Reporting.Data;
using Elderix.Routing.Elderix.Configuration;
using Elderix.Routing.Elderix.MediaProvider;
using Elderix.Routing.Elderix.Properties;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.MRCP;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.Speech;
using Elderix.Routing.Workflow.Common.Telephony;
using Microsoft.Speech.AudioFormat;
using Microsoft.Speech.Synthesis;
using jaltaRen.BAL.Settings;
using jaltaRen.CallControl.Events;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.IQInterfaces;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MiAudioLib;
using jaltaRen.Monitoring.Client.Alarms;
using Elderix.MRCP;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reactive.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Xml.XPath;
using LogLevel = jaltaRen.Framework.Common.Logging.Level;
using SpeechSayAs = Microsoft.Speech.Synthesis.SayAs;

namespace Elderix.Routing.Elderix
{
	/// <summary>
	/// Base for one port. Most event handlers and lifecycle steps are virtual, so a subclass can
	/// replace them. The rest of the class reaches the media provider by casting
	/// ElderixMediaProvider to the concrete ElderixMediaProvider type. Where that cast fails, the
	/// exception is caught and logged by the surrounding handler.
	/// </summary>
	public abstract class ElderixBaseDevice : IDisposable
	{
		/// <summary>
		/// Gate for the background work in UpdateElasticsearch. MakeCall resets it, and
		/// ProcessMiTAIEvent sets it as soon as a call event carries a global call ID. It is
		/// created signalled, so an update that no MakeCall preceded does not wait.
		/// </summary>
		private ManualResetEvent mWaitingForGlobalCallID;
		protected int mPortID;
		/// <summary>
		/// Call ID of the most recent call event that ProcessMiTAIEvent accepted. Every call
		/// command targets this ID, so a command acts on whichever call reported last. A CallFailed
		/// event with cause E_PARTY does not change it.
		/// </summary>
		protected CallID mCallID;
		protected CallID mPreviousCallID;
		protected Guid mDevicePkey = Guid.Empty;
		protected ExecutingWorkflow mWorkflowInfo = null;
		protected IDeviceID mDevice;
		protected Token mLoggingToken;
		protected string mPhoneDisplay;
		protected Extension mExtension;
		protected MiAudioPhone mMiAudio;
		/// <summary>
		/// Derived from call-event states by UpdateMiTAIState. AnswerCall and AddAgentMonitor read
		/// it to decide whether to act.
		/// </summary>
		protected Workflow.Common.Telephony.eLineState mMitaiState = Workflow.Common.Telephony.eLineState.NOT_INITIALIZED;
		/// <summary>
		/// Copied from prime-line events by ProcessPrimeLineStateEvent. StopDevice resets it to
		/// NOT_INITIALIZED, and ReTryOnStartWorkflow and HandlePlaybackReturnCode branch on it.
		/// </summary>
		protected ePrimeLineState mMiAudioState = ePrimeLineState.NOT_INITIALIZED;
		protected ExtensionType mExtType;
		protected readonly IAlarmProvider mAlarmProvider = null;
		protected jaltaRen.Client.CallControl.IMonitoredDevice mMiTAI = null;
		protected IMediaRecord mMediaRecord = null;
		protected IRealtimeProvider mRealtimeProvider = null;
		protected IInqueueDataService mInqueueDataService = null;
		/// <summary>
		/// Subscription handles for the reactive event streams. They stay null until
		/// ListenForMiAUDIOEvents or ListenToMrcpEvents runs, and Dispose releases whichever are
		/// set.
		/// </summary>
		protected IDisposable mRXDTMFReceived = null;
		protected IDisposable mRXAudioStatusChanged = null;
		protected IDisposable mRXPrimeLineStateChanged = null;
		protected IDisposable mRXConnectionStateChanged = null;
		protected IDisposable mRXMiAUDIOPhoneDisplayChanged;
		protected IDisposable mRxMRCPSpeechDetected = null;
		/// <summary>
		/// Invoked after each DTMF digit with the media record's &lt;&lt;CallID&gt;&gt; value, once
		/// the digit has been reported as a telephony response.
		/// </summary>
		protected Action<string, eDigit> OnCollectedDigitReceivedCallBack;
		/// <summary>
		/// Invoked with the MRCP session ID, the active workflow ID and the recognised results for
		/// each speech event that carries results.
		/// </summary>
		protected Action<string, Guid, List<SpeechResult>> OnSpeechDetectedCallBack;
		protected Languages mLanguage = Languages.English_UnitedStates;
		/// <summary>
		/// Alarm key for this port, built as "DN-HostAddress". For example, DN 4001 on host pbx1
		/// gives "4001-pbx1", so each port raises and clears its own instance of each alarm.
		/// </summary>
		protected readonly string mPortPBXClassifier;
		protected Action<WorkflowState, System.Activities.WorkflowApplicationEventArgs> mWorkflowStateChangedCallBack;
		/// <summary>
		/// Stays null unless the configuration is licensed for TTS or ASR, because only then does
		/// ListenToMrcpEvents create it. TerminateMrcpClient disposes it and sets it back to null.
		/// </summary>
		protected MRCPClient mMrcpClient = null;
		/// <summary>
		/// True only while StartSpeechDetection is running. While it is false, StartInputTimers and
		/// StopSpeechDetection do nothing.
		/// </summary>
		protected bool mRecognitionInProgress = false;
		/// <summary>
		/// Set for the duration of Speak. It tells StopPlayback to send an MRCP stop before
		/// stopping local audio.
		/// </summary>
		protected bool mSpeakInProgress = false;
		protected bool mAudioPlaybackStarted = false;
		/// <summary>
		/// True while PlayPrompt walks its list. While it is set, StopPlayingPrompt suppresses
		/// playback-complete responses from audio events.
		/// </summary>
		protected bool mPlayPromptInProgress = false;
		/// <summary>
		/// Cleared at the start of each prompt list and checked before each member. It is set when
		/// Speak is cancelled or when StopPlayback runs, so an interruption takes effect at the
		/// next member.
		/// </summary>
		protected bool mPlayPromptInterrupted = false;
		/// <summary>
		/// Serialises TerminateWorkFlow and HandleCallClearedEvent. HandleCallClearedEvent calls
		/// TerminateWorkFlow while holding the lock, which works because C# lock re-enters on the
		/// same thread.
		/// </summary>
		private readonly object mLock = new object();

		/// <summary>
		/// Set by AddAgentMonitor's task when the caller is found to be a known agent while the
		/// port is not idle.
		/// </summary>
		protected bool mIsCallerAgent = false;
		/// <summary>
		/// When true, HandleCallReceivedEvent keeps the existing media record instead of creating a
		/// new one.
		/// </summary>
		protected bool mSecondCallReceivedEvent = false;
		protected IRenvoVikDiagnostics mRenvoVikDiagnostics = null;

		
		/// <summary>
		/// mDevice is assigned first because the classifier, the logging token and
		/// SetupRedirectsLog all depend on it. The realtime-provider subscription reports this
		/// port's state each time a ConnectedEventArgs arrives. Its handle is not stored, so
		/// Dispose does not release it.
		/// </summary>
		protected ElderixBaseDevice(Action<string, eDigit> OnCollectedDigitReceivedCallBack, Action<string, Guid, List<SpeechResult>> onSpeechDetectedCallBack, IMediaProvider mediaProvider, IRealtimeProvider realtimeProvider, IInqueueDataService inqueueDataService, IAlarmProvider alarmProvider, IRenvoVikDiagnostics renvoVikDiagnostics,
			Extension ext, int phoneID)
		{
			this.mDevice = ext.GetDeviceID();
			this.mPortID = phoneID;
			this.mDevicePkey = ext.ID;
			this.mLoggingToken = mDevice.Token;
			this.mAlarmProvider = alarmProvider;
			this.mMitaiState = Workflow.Common.Telephony.eLineState.NOT_INITIALIZED;
			this.mMiAudioState = ePrimeLineState.NOT_INITIALIZED;
			this.mWorkflowInfo = new ExecutingWorkflow();
			this.mLastRecordingFileName = string.Empty;
			this.mPortPBXClassifier = string.Format("{0}-{1}", this.mDevice.DN, this.mDevice.HostAddress);
			// Stays suspended until the audio connection reports stable firmware, an in-service
			// event arrives, or a resilient-device event reports a usable state.
			this.IsAuditSuspended = true;
			this.CanTerminateWorkFlow = true;
			this.ElderixMediaProvider = mediaProvider;
			this.mRealtimeProvider = realtimeProvider;
			this.mInqueueDataService = inqueueDataService;
			this.mRenvoVikDiagnostics = renvoVikDiagnostics;
			mPortIsInConferenceMode = false;
			// Placeholder shown in port reports until the first phone status event supplies a real
			// display.
			mPhoneDisplay = "WAITING FOR SYNC";
			mWorkflowStateChangedCallBack = new Action<WorkflowState, System.Activities.WorkflowApplicationEventArgs>(WorkflowStateChangedCallBack);
			this.OnCollectedDigitReceivedCallBack = OnCollectedDigitReceivedCallBack;
			this.OnSpeechDetectedCallBack = onSpeechDetectedCallBack;
			this.mExtType = ext.ExtType;
			this.mExtension = ext;
			SetupRedirectsLog(ext.ExtType);
			mRealtimeProvider.ProviderManager.Subscribe<ConnectedEventArgs>((args) =>
			{
				OnPortStateChanged();
			});

			// Created signalled, so UpdateElasticsearch proceeds at once until MakeCall resets the
			// gate.
			this.mWaitingForGlobalCallID = new ManualResetEvent(true);
		}

		/// <summary>
		/// The public OnTelephonyResponse event forwards add and remove to this field.
		/// FireTelephonyResponse and FireTelephonyResponseFailure raise it.
		/// </summary>
		protected event EventHandler<TelephonyResponseArg> mOnTelephonyResponse;

		public event EventHandler<TelephonyResponseArg> OnTelephonyResponse
		{
			add { mOnTelephonyResponse += value; }
			remove { mOnTelephonyResponse -= value; }
		}

		public string PhoneDisplay { get { return mPhoneDisplay; } }
		public int PortID { get { return mPortID; } }
		
		public Token LoggingToken { get { return mLoggingToken; } }
		public IMediaRecord MediaRecord { get { return mMediaRecord; } }
		public IDeviceID Device { get { return mDevice; } }
		/// <summary>
		/// Read from mMiAudio, which OpenPhone creates. Before StartDevice has run, both this
		/// property and RXOpened throw.
		/// </summary>
		public bool TXOpened { get { return mMiAudio.IsTXOpened; } }
		public bool RXOpened { get { return mMiAudio.IsRXOpened; } }
		public Workflow.Common.Telephony.eLineState MiTAILineState { get { return mMitaiState; } }
		public ePrimeLineState MiAUDIOPrimeLineState { get { return mMiAudioState; } }
		/// <summary>
		/// Cleared by the transfer, divert, drop and clear handlers.
		/// </summary>
		public bool InUse { get; set; }
		public bool CanTerminateWorkFlow { get; set; }

		/// <summary>
		/// Gets / Sets the GlobalCallGUID of the call.
		/// </summary>
		public string GlobalCallId { get; set; }

		/// <summary>
		/// True while the audio connection is disconnected or incompatible, or after a
		/// resilient-device event reports Unavailable or OutOfService.
		/// </summary>
		public bool IsAuditSuspended { get; private set; }
		/// <summary>
		/// Local time of the last call event, or of the last path event on a Local extension.
		/// </summary>
		public DateTime LastMiTAIEventReceivedAt { get; private set; }
		public jaltaRen.Client.CallControl.IMonitoredDevice MiTAIPhoneMonitor { get { return mMiTAI; } }
		public IMediaProvider ElderixMediaProvider { get; private set; }
		public IAlarmProvider AlarmProvider { get { return mAlarmProvider; } }
		public ExtensionType ExtType { get { return mExtType; } }

		/// <summary>
		/// Call ID from the agent monitor's latest CallEstablished or CallRetrieved event.
		/// </summary>
		public CallID AgentCallId { get; private set; }
		public jaltaRen.Client.CallControl.IMonitoredDevice AgentMonitor { get; private set; }
		/// <summary>
		/// Node ID and DN that AddAgentMonitor used to add the agent monitor. RemoveAgentMonitor
		/// passes the same pair to remove it.
		/// </summary>
		public KeyValuePair<int, string> AgentMonitorParams { get; private set; }
		/// <summary>
		/// When true, each CallRetrieved on the agent monitor puts the agent's call back on hold.
		/// AddAgentMonitor resets it to false.
		/// </summary>
		public bool AgentHoldStateLock { get; private set; } = false;
		/// <summary>
		/// TerminateWorkFlow resets this to false on every call, before the CanTerminateWorkFlow
		/// check.
		/// </summary>
		public bool CallerConferencedByAgent { get; set; } = false;
		public CallID CallId { get { return mCallID; } }

		/// <summary>
		/// Gets the node id which the device is physically connected to.
		/// </summary>
		public int NodeID { get { return mDevice.NodeID; } }
		public ExecutingWorkflow WorkflowInfo { get { return mWorkflowInfo; } }
		public Extension Extension { get { return mExtension; } }
		public bool IsPortInConferenceMode { get { return mPortIsInConferenceMode; } }

		/// <summary>
		/// A monitor is added only while the call-control client reports Connected; otherwise the
		/// state is logged as an error. After a successful add, QueryFeatureMonitors runs on a
		/// separate task, so DND, make-busy and auto-answer left on the port get switched off
		/// without delaying the caller. Exceptions are logged, not rethrown.
		/// </summary>
		public void SetMiTAIPhoneMonitor()
		{
			try
			{
				var client = ((ElderixMediaProvider)ElderixMediaProvider).CallCtrlClient;
				if (client.ConnectionState == jaltaRen.Client.CallControl.CallControlConnectionState.Connected)
				{
					Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Attempting to AddPhoneMonitor.", this);
					mMiTAI = client.AddPhoneMonitor(mDevice.NodeID, mDevice.DN, false);
					Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Successfully Invoked AddPhoneMonitor.", this);
					Task.Factory.StartNew(new Action(QueryFeatureMonitors));
				}
				else
				{
					Logger.Log(LogLevel.Error, mLoggingToken, "{0} - Failed to Set MiTAI Phone Monitor - CallControlConnectionState: [{1}].", this, client.ConnectionState.ToString());
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}

		/// <summary>
		/// Does nothing unless the client is Connected. The removal is forced and comes before the
		/// re-add, so the fresh monitor does not coexist with the old one.
		/// </summary>
		public void ResetMiTAIPhoneMonitor()
		{
			try
			{
				if (((ElderixMediaProvider)ElderixMediaProvider).CallCtrlClient.ConnectionState == jaltaRen.Client.CallControl.CallControlConnectionState.Connected)
				{
					Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - Attempting to reset MiTAI Phone Monitor.", this);
					RemoveMiTAIPhoneMonitor(true);
					SetMiTAIPhoneMonitor();
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}

		/// <summary>
		/// Answers the call held in mCallID; globalCallID appears only in log text. On success, the
		/// port-not-answering alarm for this port is cleared. On failure, the failure is reported
		/// and the workflow is terminated, unless the call-control line is on HOLD or the audio
		/// line is PRIME_LINE_BUSY.
		/// </summary>
		public void AnswerCall(string globalCallID)
		{
			try
			{
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Attempting to AnswerCall - CallID [{1}] - GlobalCallID [{2}].", this, mCallID.ID, globalCallID);
				mMiTAI.AnswerCall(mDevice.DN, mCallID);
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - AnswerCall Success - CallID [{1}] - GlobalCallID [{2}].", this, mCallID.ID, globalCallID);
				mAlarmProvider.ClearAlarm(AlarmIdentifiers.VwmPortNotAnswering, mPortPBXClassifier);
			}
			catch (Exception ex)
			{
				FireTelephonyResponseFailure(ex);
				if (mMitaiState != Workflow.Common.Telephony.eLineState.HOLD && mMiAudioState != ePrimeLineState.PRIME_LINE_BUSY)
				{
					TerminateWorkFlow(string.Format("AnswerCall Failed - CallID [{0}] - GlobalCallID [{1}]",
						mCallID, globalCallID));
				}
			}
		}

		/// <summary>
		/// Clears the call by pressing the audio phone's cancel button, not through the
		/// call-control monitor. Failures are reported through FireTelephonyResponseFailure.
		/// </summary>
		public void ClearCall()
		{
			try
			{
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Attempting to ClearCall - CallID [{1}].", this, mCallID.ID);
				mMiAudio.PressCancelButton();
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - ClearCall Success - CallID [{1}].", this, mCallID.ID);
			}
			catch (Exception ex)
			{
				FireTelephonyResponseFailure(ex);
			}
		}

		/// <summary>
		/// The gate is reset before dialling, so the search-index update queued below waits for the
		/// global call ID of the new call. That wait lasts until a call event supplies the ID, or
		/// until the configured timeout. An empty callerName or callerNumber is passed through
		/// unchanged.
		/// </summary>
		public void MakeCall(string destination, string callerName = "", string callerNumber = "")
		{
			try
			{
				mWaitingForGlobalCallID.Reset();

				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Attempting to MakeCall - To [{1}] - CallerNumber: [{2}] - CallerName: [{3}].",
					this, destination, callerNumber, callerName);
				mMiTAI.MakeCall(mDevice.DN, destination, string.Empty, callerName, callerNumber);
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - MakeCall Success - To [{1}] - CallerNumber: [{2}] - CallerName: [{3}].",
					this, destination, callerNumber, callerName);

				//next, update the elastic search
				//callback logic
				if (mMediaRecord != null && mMediaRecord.GetVariableData<Guid>("<<CallbackOutboundWorkflowId>>") != Guid.Empty)
				{
					// Only callback calls reach this block, that is, those whose
					// <<CallbackOutboundWorkflowId>> is set. queueToUpdate stays null when the
					// record has no media ID or DNIS, or when no queue matches, and the update
					// still runs with that null.
					QueueBase queueToUpdate = null;
					var mediaServerId = mMediaRecord.GetVariableData<Guid>("<<MediaId>>");
					if (mediaServerId != Guid.Empty)
					{
						var dnis = mMediaRecord.GetVariableData<string>("<<DNIS>>");
						if (!string.IsNullOrEmpty(dnis))
						{
							// A queue matches when its ARS digits plus its dialable equal the
							// DNIS. For example, ARS digits "8" and dialable "5000" give "85000",
							// which matches a DNIS of "85000".
							queueToUpdate = ((ElderixMediaProvider)ElderixMediaProvider).ConfigProvider.VoiceQueues.Query(vq => vq.FirstOrDefault(n => GetDialableWithArs(n, mediaServerId) == dnis));
						}
					}
					UpdateElasticsearch(queueToUpdate);
				}
			}
			catch (Exception ex)
			{
				FireTelephonyResponseFailure(ex);
			}
		}

		/// <summary>
		/// Consults from the current call to destination. Returns true when the command returned
		/// and false when it threw; the failure is reported through FireTelephonyResponseFailure.
		/// globalCallID appears only in log text.
		/// </summary>
		public bool ConsultationCall(string globalCallID, string primaryCallID, string destination, string callerName = "",
			string callerNumber = "")
		{
			try
			{
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Attempting ConsultationCall - To [{1}] - CallID [{2}] - GlobalCallID [{3}] - CallerNumber: [{4}] - CallerName: [{5}]",
					this, destination, mCallID.ID, globalCallID, callerNumber, callerName);
				mMiTAI.ConsultationCall(mDevice.DN, destination, mCallID, callerName, callerNumber);
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - ConsultationCall Success - To [{1}] - CallID [{2}] - GlobalCallID [{3}] - CallerNumber: [{4}] - CallerName: [{5}]",
					this, destination, mCallID.ID, globalCallID, callerNumber, callerName);
				return true;
			}
			catch (Exception ex)
			{
				FireTelephonyResponseFailure(ex);
				return false;
			}
		}

		/// <summary>
		/// Transfers the call in mCallID. Callback calls then get the same queue lookup and
		/// search-index update as MakeCall. Unlike MakeCall, this method does not reset the gate,
		/// so the update waits only if the gate is already reset. Returns false when anything in
		/// the try throws, including the callback lookup after the transfer command has returned.
		/// </summary>
		public bool TransferCall(string globalCallID)
		{
			try
			{
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Attempting TransferCall - CallID [{1}] - GlobalCallID [{2}].",
					this, mCallID.ID, globalCallID);
				mMiTAI.TransferCall(mDevice.DN, mCallID);
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - TransferCall Success - CallID [{1}] - GlobalCallID [{2}].",
					this, mCallID.ID, globalCallID);

				//next, update the elastic search
				//callback logic
				if (mMediaRecord.GetVariableData<Guid>("<<CallbackOutboundWorkflowId>>") != Guid.Empty)
				{
					// Same DNIS-to-queue match as in MakeCall. The update runs even when no queue
					// is found.
					QueueBase queueToUpdate = null;
					var mediaServerId = mMediaRecord.GetVariableData<Guid>("<<MediaId>>");
					if (mediaServerId != Guid.Empty)
					{
						var dnis = mMediaRecord.GetVariableData<string>("<<DNIS>>");
						if (!string.IsNullOrEmpty(dnis))
						{
							queueToUpdate = ((ElderixMediaProvider)ElderixMediaProvider).ConfigProvider.VoiceQueues.Query(vq => vq.FirstOrDefault(n => GetDialableWithArs(n, mediaServerId) == dnis));
						}
					}
					UpdateElasticsearch(queueToUpdate);
				}

				return true;
			}
			catch (Exception ex)
			{
				FireTelephonyResponseFailure(ex);
				return false;
			}
		}

		/// <summary>
		/// Cancels the consultation on the current call. Failures are reported as telephony failure
		/// responses.
		/// </summary>
		public void CancelConsultationCall()
		{
			try
			{
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Attempting CancelConsultationCall - CallID [{1}].", this, mCallID.ID);
				mMiTAI.CancelConsCall(mDevice.DN, mCallID);
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - CancelConsultationCall Success - CallID [{1}].", this, mCallID.ID);
			}
			catch (Exception ex)
			{
				FireTelephonyResponseFailure(ex);
			}
		}

		/// <summary>
		/// Presses the audio phone's hold button. The line argument is not used in the command.
		/// </summary>
		public void HoldCall(string line)
		{
			try
			{
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} Attempting to HoldCall - CallID [{1}].", this, mCallID.ID);
				mMiAudio.PressHoldButton();
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} HoldCall Success - CallID [{1}].", this, mCallID.ID);
			}
			catch (Exception ex)
			{
				FireTelephonyResponseFailure(ex);
			}
		}

		/// <summary>
		/// Sends the same hold-button press that HoldCall sends. line appears only in the log.
		/// </summary>
		public void RetrieveCall(string line)
		{
			try
			{
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} Attempting to RetrieveCall - From [{1}] - CallID [{2}].", this, line, mCallID.ID);
				mMiAudio.PressHoldButton();
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} RetrieveCall Success - From [{1}] - CallID [{2}].", this, line, mCallID.ID);
			}
			catch (Exception ex)
			{
				FireTelephonyResponseFailure(ex);
			}
		}

		/// <summary>
		/// Alternates between the held call and the active call through the call-control monitor.
		/// </summary>
		public void SwapHold()
		{
			try
			{
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} Attempting to SwapHold - CallID [{1}].", this, mCallID.ID);
				mMiTAI.AlternateCall(mDevice.DN, mCallID);
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} SwapHold Success - CallID [{1}].", this, mCallID.ID);
			}
			catch (Exception ex)
			{
				FireTelephonyResponseFailure(ex);
			}
		}

		public void RedirectCall(string destination)
		{
			try
			{
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} Attempting to RedirectCall - To [{1}] - CallID [{2}].", this, destination, mCallID.ID);
				mMiTAI.RedirectCall(mDevice.DN, destination, mCallID);
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} RedirectCall Success - To [{1}] - CallID [{2}].", this, destination, mCallID.ID);
			}
			catch (Exception ex)
			{
				FireTelephonyResponseFailure(ex);
			}
		}

		/// <summary>
		/// CallLeg.Self coaches only this call, and CallLeg.Both coaches all parties. Any other leg
		/// sends nothing and fires no response. mode is passed to the monitor unchanged.
		/// </summary>
		public virtual void Coach(Workflow.Common.Telephony.CallLeg callLeg, int mode)
		{
			try
			{
				if (callLeg == Workflow.Common.Telephony.CallLeg.Self)
				{
					Logger.Log(LogLevel.Debug, mLoggingToken, "{0} Attempting to CoachCall - CallID [{1}] - Mode: [{2}] - CallLeg: [{3}].",
						this, mCallID.ID, mode, callLeg.ToString());
					mMiTAI.CoachCall(mDevice.DN, mode, mCallID);
					Logger.Log(LogLevel.Debug, mLoggingToken, "{0} CoachCall Success - CallID [{1}] - Mode: [{2}] - CallLeg: [{3}].",
						this, mCallID.ID, mode, callLeg.ToString());
				}
				else if (callLeg == Workflow.Common.Telephony.CallLeg.Both)
				{
					Logger.Log(LogLevel.Debug, mLoggingToken, "{0} Attempting to CoachAll - CallID [{1}] - Mode: [{2}] - CallLeg: [{3}].",
						this, mCallID.ID, mode, callLeg.ToString());
					mMiTAI.CoachAll(mDevice.DN, mode, mCallID);
					Logger.Log(LogLevel.Debug, mLoggingToken, "{0} CoachAll Success - CallID [{1}] - Mode: [{2}] - CallLeg: [{3}].",
						this, mCallID.ID, mode, callLeg.ToString());
				}
			}
			catch (Exception ex)
			{
				FireTelephonyResponseFailure(ex);
			}
		}


		/// <summary>
		/// Sends one digit per character, with a 250 ms sleep after each. For example, "123" blocks
		/// the caller for at least 750 ms. An exception stops the remaining digits and is only
		/// logged, with no failure response. A null string also ends here.
		/// </summary>
		public void PressDTMF(string dtmf)
		{
			try
			{
				foreach (char c in dtmf.ToCharArray())
				{
					Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Attempting to PressDTMF: [{1}] - CallID: [{2}].", this, c, mCallID.ID);
					mMiAudio.PressDigit(c);
					Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - PressDTMF [{1}] Success - CallID: [{2}].", this, c, mCallID.ID);
					Thread.Sleep(250);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}

		/// <summary>
		/// Enables the audio phone's silence detector. Per the log, the duration is in seconds. A
		/// detection later arrives as SilencePacketDetectedPLAYRECORD in ProcessAudioEvent.
		/// </summary>
		public void ListenForSilence(int silenceDuration)
		{
			try
			{
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Attempting to ListenForSilence - silenceDuration: [{1}] secs.", this, silenceDuration);
				mMiAudio.EnableSilentPacketDetector(silenceDuration);
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - ListenForSilence Success - silenceDuration: [{1}] secs.", this, silenceDuration);
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}

		/// <summary>
		/// Issues a SPEAK request to the MRCP platform.
		/// </summary>
		/// <param name="text">The text to speak</param>
		/// <param name="voiceName">The voice name to use for speech synthesis</param>
		/// <param name="language">The language associated to the voice</param>
		/// <returns>0 if the SPEAK request completed; -1 if it was cancelled or failed; another code otherwise.</returns>
		private async Task<int> Speak(string text, string voiceName, string language)
		{
			// Starts at -1, so Speak returns -1 when MRCP is not initialised. It also returns -1
			// when no synthesiser session is obtained, and that case follows the same branch as a
			// cancelled request. Synthesised audio is handed to PlayBufferCallback while the
			// request runs.
			int result = -1;
			if (MRCPClient.Initialized)
			{
				// Reset in finally, so StopPlayback only tries an MRCP stop while a request is
				// actually running.
				mSpeakInProgress = true;
				try
				{
					// The session is keyed by the current call ID. ListenToMrcpEvents filters MRCP
					// events by that same ID.
					var session = await mMrcpClient.GetSessionForSynthesiser("nss2tts", CallId.ID);
					if (session != null)
						result = await mMrcpClient.Speak(session, PlayBufferCallback, null, MRCPHelper.GenerateSimpleSsml(language, text), voiceName, language);

					// The TTS alarm is keyed by the spoken text, so each distinct text raises and
					// clears its own alarm.
					if (result == 0)
					{
						mAlarmProvider.ClearAlarm(AlarmIdentifiers.TtsPlaybackError, text);
					}
					else if (result == -1)
					{
						// A cancelled request sets mPlayPromptInterrupted. PlayPrompt then fires
						// an interrupt response and stops before the next member.
						Logger.Log(LogLevel.Warning, mLoggingToken, "Speak request was cancelled.");
						// playback of the request has been interrupted by SPEECH-COMPLETE 
						// or START-OF-SPEECH ==> outcome = true
						//It's basically a barge-in				
						mPlayPromptInterrupted = true;
					}
					else
					{
						mAlarmProvider.RaiseAlarm(AlarmIdentifiers.TtsPlaybackError, text);
						Logger.Log(LogLevel.Error, mLoggingToken, "Failed to request Synthesiser resources");
					}
				}
				catch (Exception ex)
				{
					// An exception returns -1 without setting mPlayPromptInterrupted, so
					// PlayPrompt moves on to the next member after firing its interrupt response.
					mAlarmProvider.RaiseAlarm(AlarmIdentifiers.TtsPlaybackError, text);
					Logger.Log(LogLevel.Error, mLoggingToken, "Error occurred in SPEAK request ---> See exception below:\r\n{0}", ex.Message);
					return -1;
				}
				finally
				{
					mSpeakInProgress = false;
				}
			}

			return result;
		}
		public void StartInputTimers()
		{
			// Only acts while StartSpeechDetection is awaiting a result. The returned task is not
			// awaited; LogExceptions records its failures.
			if (mRecognitionInProgress)
				mMrcpClient.StartInputTimers().LogExceptions(mLoggingToken);
		}

		public void StopSpeechDetection()
		{
			// Called by ProcessDTMFEvent, so a key press ends an active recognition. The stop is
			// not awaited.
			if (mRecognitionInProgress)
				mMrcpClient.StopRecognize().LogExceptions(mLoggingToken);
		}
		public async Task<int> StartSpeechDetection(IMediaRecord mediaRecord, IList<IPromptMemberRecording> prompts, bool bargeInEnabled, GrammarTypes grammarType, string speechGrammar, double confidenceThreshold, bool startInputTimers, int noInputTimeout, int recognitionTimeout, int minDigits, int maxDigits)
		{
			// Return codes are 0 when recognition succeeded, -1 when no session was obtained or
			// Recognize returned false, and -2 when an exception occurred. The speech results
			// themselves arrive separately through ProcessSpeechDetectedEvent.
			int retVal = -1;
			mRecognitionInProgress = true;
			bool taskRes = false;
			// The language code comes from the <<Language>> variable that SetLanguage or
			// SetLanguageToEmployeeLanguage stored.
			string lang = jaltaRen.Lookup.Utility.getLanguageCodeForID(mediaRecord.GetVariableData<Languages>("<<Language>>"));
			
			try
			{
				// Buffering starts before the session request, and the stream from AudioStream is
				// what Recognize consumes. The finally block stops buffering on every exit path.
				mMiAudio.StartAudioBuffer();
				var buffer = mMiAudio.AudioStream;

				var session = await mMrcpClient.GetSessionForRecognizer("nss2asr", CallId.ID);
				if (session != null)
				{
					taskRes = await mMrcpClient.Recognize(session, buffer, lang, speechGrammar, confidenceThreshold, startInputTimers, noInputTimeout, recognitionTimeout, 650);
				}

				if (taskRes)
				{
					mAlarmProvider.ClearAlarm(AlarmIdentifiers.SpeechRecognitionRequestFailed, "SpeechRecognition");
					retVal = 0;
				}
				else
				{
					var additionalInformation = "Port DN " + mediaRecord.GetVariableData<string>("<<PortDN>>")+ " ";
					// The alarm text carries the port DN from the media record, so the failing
					// port is identifiable.
					mAlarmProvider.RaiseAlarm(AlarmIdentifiers.SpeechRecognitionRequestFailed, "SpeechRecognition", additionalInformation);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(LogLevel.Error, mLoggingToken, "Error occurred in RECOGNIZE request. ---> Exception [{0}]", ex.Message);
				retVal = -2;
			}
			finally
			{
				// Cleared on every exit, so StartInputTimers and StopSpeechDetection calls after
				// the result do nothing.
				mRecognitionInProgress = false;
				mMiAudio.StopAudioBuffer();
			}

			return retVal;
		}

		/// <summary>
		/// Receives synthesised audio chunks from the MRCP Speak call. A chunk that arrives while
		/// TX is closed is dropped with a warning instead of being played.
		/// </summary>
		public void PlayBufferCallback(byte[] data)
		{
			try
			{
				if (TXOpened == false)
				{
					Logger.Log(LogLevel.Warning, mLoggingToken, "Unable to play buffer. Phone state - TX [{0}] RX[{1}]", TXOpened, RXOpened);
				}
				else
				{
					mMiAudio.PlayPromptFromBuffer(data);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}
		/// <summary>
		/// Plays the members in list order. A text member is synthesised either locally through
		/// Microsoft.Speech, when the configured voice name starts with "ms:", or through MRCP. A
		/// sound-buffer member is played from memory, and a file member is played from disk. A null
		/// list is only logged. An empty list fires an interrupt response so the waiting workflow
		/// step gets an answer.
		/// </summary>
		public void PlayPrompt(Workflow.Common.Telephony.CallLeg callLeg, IList<IPromptMemberRecording> promptsToPlay)
		{
			try
			{
				mPlayPromptInProgress = true;
				// Reset so ProcessAudioEvent logs the next WAVE_OUT_START once for this list.
				mAudioPlaybackStarted = false;
				if (promptsToPlay != null)
				{
					if (promptsToPlay.Count == 0)
					{
						Logger.Log(LogLevel.Error, mLoggingToken, "Could not play prompt(s) - promptsToPlay is empty.");
						FireTelephonyResponse(new TelephonyResponseInterruptAudioArg());
						return;
					}

					IConfigProvider configProvider = ((ElderixMediaProvider)ElderixMediaProvider).ConfigProvider;
					// Cleared before the loop, so an interruption left over from an earlier list
					// does not cancel this one.
					mPlayPromptInterrupted = false;
					foreach (var test in promptsToPlay)
					{
						if (mPlayPromptInterrupted)
						{
							Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - Play Prompt Interrupted. Cancel playlist.", this);
							return;
						}

						Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Playing Prompt Member [{1}]", this, test.ToString());

						if (test.PromptType == Workflow.Common.Prompt.PromptTypes.Text)
						{
							string textPath = test.GetFullPath();
							// When a file exists at the member's path, its contents are the text
							// to speak. Otherwise the path itself is spoken with ".wav" removed;
							// for example, a missing "Welcome.wav" becomes "Welcome" together with
							// any directory part that GetFullPath returned.
							string _textToBeSynthesized = File.Exists(textPath) ? File.ReadAllText(textPath) : textPath.Replace(".wav", "");
							Logger.Log(LogLevel.Debug, mLoggingToken, "Playing text: [{0}]", _textToBeSynthesized);
							// The language is read as an int because SetLanguage stores it as
							// (int)mLanguage.
							Languages language = (Languages)mMediaRecord.GetVariableData<int>("<<Language>>");
							Guid mediaId = mMediaRecord.GetVariableData<Guid>("<<MediaId>>");

							string nuanceVoiceName = configProvider.GetSpeechVoiceName(mediaId, language);
							// The prefix test is case-insensitive. For example, "MS:Voice1" yields
							// voice "voice1", which CreateDefaultSpeechInfo then matches by
							// substring. An empty voice name skips this branch and goes to MRCP.
							if (!string.IsNullOrEmpty(nuanceVoiceName) && nuanceVoiceName.ToLower().StartsWith("ms:"))
							{
								string voiceName = "";
								if (!string.IsNullOrEmpty(nuanceVoiceName))
								{
									voiceName = nuanceVoiceName.ToLower().Replace("ms:", "");
								}
								try
								{
									// Runtime variables are substituted before synthesis, so each
									// resulting text gets its own cached wav file.
									var msPath = SpeakMicrosoft(callLeg, voiceName, CommonHelper.ReplaceRuntimeVariableValues(mMediaRecord, _textToBeSynthesized));
									var result = mMiAudio.PlayPrompt(msPath, test.IsMasked);
									HandlePlaybackReturnCode(result, test);
								}
								catch (Exception exe)
								{
									Logger.Log(LogLevel.Error, mLoggingToken, "{0} - Cannot Synthesize microsoft speech due to error. [{1}] [{2}]", this, test.Name, exe);
									FireTelephonyResponse(new TelephonyResponseInterruptAudioArg());
								}
							}
							else
							{
								// .Result blocks this thread until the MRCP request finishes. Any
								// non-zero result fires an interrupt response and moves on to the
								// next member. After a cancellation (-1), that next iteration sees
								// mPlayPromptInterrupted and returns.
								int result = Speak(CommonHelper.ReplaceRuntimeVariableValues(mMediaRecord, _textToBeSynthesized), nuanceVoiceName, Utility.getLanguageCodeForID(language)).Result;
								if (result != 0)
								{
									FireTelephonyResponse(new TelephonyResponseInterruptAudioArg());
									continue;
								}
								else if (promptsToPlay.Last().ID == test.ID)
								{
									// The MRCP path produces no audio-end event that would report
									// completion, so completion is fired here once the last
									// member, compared by ID, has been spoken.
									FireTelephonyResponse(new TelephonyResponseMediaArg(Workflow.Common.Telephony.eMediaEvent.ePlaybackComplete));
								}
							}
						}
						else if (test.SoundBuffer != null)
						{
							Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Playing From Buffer.", this);
							// The buffer is passed to the audio phone directly. The return code is
							// handled like a file playback's, and the filename used for alarm keys
							// is the member's Filename.
							var result = mMiAudio.PlayPromptFromBuffer(test.SoundBuffer);
							HandlePlaybackReturnCode(result, test);
						}
						else if (!string.IsNullOrEmpty(test.Filename))
						{
							string path = test.GetFullPath();
							// The missing-file alarm is keyed by port classifier plus file name,
							// so each port and file pair is raised and cleared on its own.
							string filename = string.Format("{0}-{1}", mPortPBXClassifier, test.Filename);
							if (File.Exists(path))
							{
								mAlarmProvider.ClearAlarm(AlarmIdentifiers.VwmMissingAudioFile, filename);
								var result = mMiAudio.PlayPrompt(path, test.IsMasked);
								HandlePlaybackReturnCode(result, test);
							}
							else
							{
								mAlarmProvider.RaiseAlarm(AlarmIdentifiers.VwmMissingAudioFile, filename);
								Logger.Log(LogLevel.Error, mLoggingToken, "{0} - Cannot play file - it is missing [{1}]", this, path);
								// Resets the last-played variables so workflow logic does not read
								// values from a file that was never played.
								mMediaRecord.UpdateVariableData("<<LastWavePlayedDuration>>", "0", false);
								mMediaRecord.UpdateVariableData("<<LastWaveFilePlayed>>", string.Empty, false);
								FireTelephonyResponse(new TelephonyResponseInterruptAudioArg());
							}
						}
						else
						{
							Logger.Log(LogLevel.Error, mLoggingToken, "{0} - Cannot play prompt member. Not pointing to any file or soundbuffer. [{1}]", this, test.Name);
							FireTelephonyResponse(new TelephonyResponseInterruptAudioArg());
						}
					}
				}
				else
				{
					Logger.Log(LogLevel.Error, mLoggingToken, "Could not play prompt(s) - promptsToPlay is NULL");
				}
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
			finally
			{
				// Cleared in finally, so audio-end events arriving after the list, including those
				// of the last file, can report completion through StopPlayingPrompt.
				mPlayPromptInProgress = false;
			}
		}

		/// <summary>
		/// async void, so callers cannot await it, and every exception is handled inside. The MRCP
		/// stop is awaited with a 5000 ms limit before local playback stops. The interrupt response
		/// then fires, and the finally block marks the list interrupted even when a stop step
		/// threw.
		/// </summary>
		public async void StopPlayback()
		{
			try
			{
				if (mSpeakInProgress && MRCPClient.Initialized)
				{
					Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Stopping Speak.", this);
					await mMrcpClient.StopSpeak(5000);
				}

				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Stopping Playback.", this);
				mMiAudio.StopPlayback();
				FireTelephonyResponse(new TelephonyResponseInterruptAudioArg());
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
			finally
			{
				mPlayPromptInterrupted = true;
			}
		}

		public void StartRecording(string fileName)
		{
			try
			{
				// Waits 500 ms before recording starts. The name is stored before recording, so
				// StopRecording, PlayLastRecording and DeleteLastRecording can find the file even
				// if Record throws.
				Thread.Sleep(500);
				mLastRecordingFileName = fileName;
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Start Recording: {1}", this, mLastRecordingFileName);
				mMiAudio.Record(mLastRecordingFileName);
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}

		public void StopRecording()
		{
			try
			{
				// Skips the stop when nothing has been recorded on this port. The stored name is
				// kept afterwards, so a later stop or delete still targets the same file.
				if (!string.IsNullOrEmpty(mLastRecordingFileName))
				{
					Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Stopping Recording.", this);
					mMiAudio.StopRecording();
				}
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}

		public void PlayLastRecording()
		{
			try
			{
				if (!string.IsNullOrEmpty(mLastRecordingFileName))
				{
					// Plays the stored file unmasked, and the return code is ignored. Completion
					// then comes through the audio events.
					mMiAudio.PlayPrompt(mLastRecordingFileName, false);
				}
				else
				{
					Logger.Log(LogLevel.Error, mLoggingToken, "{0} - Could not play LastRecording - mLastRecordingFileName is NullOrEmpty", this);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}

		/// <summary>
		/// Takes the audio phone off hook and back on hook with a 500 ms delay. Per the log, this
		/// is meant to provoke CallOriginated and CallCleared events that show the call-control
		/// monitor is still alive.
		/// </summary>
		public virtual void PressPrimeLineCancel()
		{
			try
			{
				Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - Auditing MiTAI Monitor - Pressing PrimeLine than Cancel and expecting CallOriginated/CallCleared Event.", this);
				mMiAudio.GoOffHookOnHook(500);
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}

		public void DeleteLastRecording()
		{
			try
			{
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Deleting File: {1}", this, mLastRecordingFileName);
				// The stored name is kept after the delete. A later delete finds no file, and a
				// later PlayLastRecording fails on the missing file.
				if (File.Exists(mLastRecordingFileName))
				{
					File.Delete(mLastRecordingFileName);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}


		public void RemoveCallforwarding()
		{
			try
			{
				// Every forwarding kind (always, busy external and internal, no-answer external
				// and internal) is written as disabled with an empty destination, whatever was set
				// before.
				jaltaRen.Client.CallControl.ForwardingInfo fwdingInfo = new jaltaRen.Client.CallControl.ForwardingInfo
				{
					AlwaysDestination = string.Empty,
					AlwaysEnabled = false,
					BusyExtDestination = string.Empty,
					BusyExtEnabled = false,
					BusyIntDestination = string.Empty,
					BusyIntEnabled = false,
					NAExtDestination = string.Empty,
					NAExtEnabled = false,
					NAIntDestination = string.Empty,
					NAIntEnabled = false
				};

				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Attempting to RemoveCallforwarding.", this);
				mMiTAI.AlterForwardingInfo(fwdingInfo);
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - RemoveCallforwarding Success.", this);
			}
			catch (Exception ex)
			{
				FireTelephonyResponseFailure(ex);
			}
		}

		public void RemoveDND()
		{
			try
			{
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Attempting to RemoveDND.", this);
				// Invoked when the port is found in DND, both from feature events and from the
				// startup feature query.
				mMiTAI.SetDNDStatus(false);
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - RemoveDND Success.", this);
			}
			catch (Exception ex)
			{
				FireTelephonyResponseFailure(ex);
			}
		}

		public void RemoveMakeBusy()
		{
			try
			{
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Attempting to RemoveMakeBusy.", this);
				// The empty string is passed as the first argument to the make-busy call, together
				// with false.
				mMiTAI.SetMKBStatus(string.Empty, false);
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - RemoveMakeBusy Success.", this);
			}
			catch (Exception ex)
			{
				FireTelephonyResponseFailure(ex);
			}
		}

		public void RemoveAutoAnswer()
		{
			try
			{
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Attempting to RemoveAutoAnswer.", this);
				mMiTAI.SetAutoAnswerStatus(false);
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - RemoveAutoAnswer Success.", this);
			}
			catch (Exception ex)
			{
				FireTelephonyResponseFailure(ex);
			}
		}


		/// <summary>
		/// GetExtensionInfo runs first, then HandleFeatureQueryResult reads the monitor's
		/// AutoAnswer, DND and make-busy flags. SetMiTAIPhoneMonitor starts this on a separate
		/// task.
		/// </summary>
		public void QueryFeatureMonitors()
		{
			try
			{
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Attempting to QueryFeatureMonitors.", this);
				mMiTAI.GetExtensionInfo();
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Successfully invoked QueryFeatureMonitors.", this);
				HandleFeatureQueryResult();
			}
			catch (Exception ex)
			{
				FireTelephonyResponseFailure(ex);
			}
		}

		public void ResetRedirectsLog(ExtensionType extType)
		{
			try
			{
				// Nothing happens unless the type differs. The old redirect is removed before the
				// new file is set up, and mExtType is updated only after the log line, so the log
				// shows the old type and the new type.
				if (mExtType != extType)
				{
					Logger.RuntimeRedirects.RemoveRedirects(mDevice.ToRedirectToken());
					SetupRedirectsLog(extType);
					mLoggingToken = mDevice.Token;

					Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - ExtensionType changed from [{1}] to [{2}] - Resetting RedirectLog.", this, mExtType.ToString(), extType.ToString());
					mExtType = extType;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}

		public bool TryTakePort()
		{
			// The first count is taken with false. Only when it already reaches the limit is a
			// second count taken with true, and the port is refused only if that count also
			// reaches it. For example, with a limit of 10, a first count of 10 and a second of 9
			// still return true.
			int currJpmCount = ((ElderixMediaProvider)ElderixMediaProvider).GetTotalPortInUseCount(false);
			int maxSimultPorts = ((ElderixMediaProvider)ElderixMediaProvider).ConfigProvider.TotalIvrPortsAllowedToBeInUse;
			if (currJpmCount < maxSimultPorts)
			{
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - PortInUseCount = [{1}] - TotalIvrPortsAllowedToBeInUse = [{2}]", this, currJpmCount, maxSimultPorts);
				return true;
			}

			int newJpmCount = ((ElderixMediaProvider)ElderixMediaProvider).GetTotalPortInUseCount(true);
			if (newJpmCount < maxSimultPorts)
			{
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - PortInUseCount = [{1}] - TotalIvrPortsAllowedToBeInUse = [{2}]", this, newJpmCount, maxSimultPorts);
				return true;
			}
			// The refusal is logged twice, once without a token and once to this port's log. The
			// over-licensed alarm is keyed to this port.
			Logger.Log(LogLevel.Error, "{0} - There are currently {1} ports in use. Maximum ports allowed in use simultaneously: {2}", this, newJpmCount, maxSimultPorts);
			Logger.Log(LogLevel.Error, mLoggingToken, "{0} - There are currently {1} ports in use. Maximum ports allowed in use simultaneously: {2}", this, newJpmCount, maxSimultPorts);
			mAlarmProvider.RaiseAlarm(AlarmIdentifiers.VwmPortsOverLicensed, mPortPBXClassifier);

			return false;
		}

		/// <summary>
		/// Releases only the reactive subscriptions that were created. StopDevice calls this in its
		/// finally block after the phone and MRCP client are shut down.
		/// </summary>
		public virtual void Dispose()
		{
			if (mRXDTMFReceived != null) mRXDTMFReceived.Dispose();
			if (mRXAudioStatusChanged != null) mRXAudioStatusChanged.Dispose();
			if (mRXPrimeLineStateChanged != null) mRXPrimeLineStateChanged.Dispose();
			if (mRXConnectionStateChanged != null) mRXConnectionStateChanged.Dispose();
			if (mRXMiAUDIOPhoneDisplayChanged != null) mRXMiAUDIOPhoneDisplayChanged.Dispose();
			if (mRxMRCPSpeechDetected != null) mRxMRCPSpeechDetected.Dispose();
		}

		/// <summary>
		/// Runs in order: call-control monitor, then the audio phone (OpenPhone subscribes to its
		/// events before opening it), then the MRCP subscription and client. The first two catch
		/// their own exceptions, so a failure there does not stop the later steps.
		/// </summary>
		public virtual void StartDevice()
		{
			try
			{
				SetMiTAIPhoneMonitor();
				OpenPhone();
				ListenToMrcpEvents();
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}

		public virtual void StopDevice()
		{
			try
			{
				// A phone that fails to close is logged, and per the log message its phone ID is
				// not recycled. The shutdown continues either way.
				if (mMiAudio.ClosePhone())
				{
					Logger.Log(LogLevel.Debug, "Successfully Closed VWM Port [{0}], PhoneID [{1}].", mDevice.DN, mMiAudio.PFPhoneID);
				}
				else
				{
					Logger.Log(LogLevel.Error, "Failed to Close VWM Port [{0}], PhoneID [{1}] will not be recycled.", mDevice.DN, mMiAudio.PFPhoneID);
				}

				RemoveMiTAIPhoneMonitor();
				// The empty display and NOT_INITIALIZED state are set before OnPortStateChanged,
				// so reporting shows the port as shut down.
				mPhoneDisplay = string.Empty;
				mMiAudioState = ePrimeLineState.NOT_INITIALIZED;
				OnPortStateChanged();
				// This exact reason text is what TerminateWorkFlow compares to decide whether to
				// stop the IQ service port. The media record is dropped only afterwards, because
				// TerminateWorkFlow reads it.
				TerminateWorkFlow("IVR Port Shutdown.");
				mMediaRecord = null;
				TerminateMrcpClient();
				// The MRCP client is disposed after TerminateWorkFlow has queued session teardown.
				// Then the port's log redirect is removed.
				Logger.RuntimeRedirects.RemoveRedirects(mDevice.ToRedirectToken());
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
			finally
			{
				Dispose();
			}
		}

		public virtual void TerminateWorkFlow(string reason)
		{
			TerminateWorkFlow(reason, WorkflowTerminationType.Other);
		}

		/// <summary>
		/// Recording is stopped and MRCP teardown is queued even when CanTerminateWorkFlow is
		/// false; only the workflow-provider call is skipped in that case. Everything inside the
		/// try runs under mLock.
		/// </summary>
		public virtual void TerminateWorkFlow(string reason, WorkflowTerminationType type)
		{
			lock (mLock)
			{
				try
				{
					StopRecording();
					CallerConferencedByAgent = false;
					TerminateMrcpSessions();
					if (CanTerminateWorkFlow)
					{
						var mediaProvider = ElderixMediaProvider as ElderixMediaProvider;
						if (mediaProvider != null)
						{
							if(mediaProvider.IsHPiQService())
							{
								// The comparison is exact and case-sensitive, so only the
								// StopDevice reason stops the IQ service port.
								bool isStopIQService = reason.Equals("IVR Port Shutdown.") ? true : false;
                                if (mMediaRecord != null)
                                {
                                    // Uses the node and port stored in the media record when one
                                    // exists, and the device's node and extension dialable
                                    // otherwise. If <<NodeId>> does not parse as an int, the
                                    // exception is logged and the workflow provider is not called.
                                    int nodeId = int.Parse(mMediaRecord.GetVariableData<string>("<<NodeId>>"));
                                    string portDN = mMediaRecord.GetVariableData<string>("<<PortDN>>");
                                    mediaProvider.RemoveBusyHPiQPort(nodeId, portDN, isStopIQService);
                                }
                                else
                                    mediaProvider.RemoveBusyHPiQPort(NodeID, Extension.Dialable, isStopIQService);
                            }
							mediaProvider.WorkflowProvider.TerminateWorkFlow(reason, type, mMediaRecord);
						}
					}
					else
					{
						Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - Ignoring TerminateWorkFlow CanTerminateWorkFlow: [{1}].", this, CanTerminateWorkFlow);
					}
				}
				catch (Exception ex)
				{
					Logger.Log(LoggingToken, ex);
				}
			}
		}

		/// <summary>
		/// Handles three event kinds. Call events update the call ID, run the matching handler,
		/// record the global call ID, update the line state and notify subscribers. Path events are
		/// forwarded only for Local extensions. Feature events go to ProcessFeatureEvent. Anything
		/// else is ignored.
		/// </summary>
		public virtual void ProcessMiTAIEvent(BaseCallControlEvent callControlEvent)
		{
			try
			{
				if (callControlEvent is CallEvent)
				{
					LastMiTAIEventReceivedAt = DateTime.Now;
					Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Processing MiTAICallControlEvent: [{1}] - [{2}]",
						this, callControlEvent.EventType.ToString(), ElderixHelper.GetGlobalCallIDs(callControlEvent, mLoggingToken));

					CallEvent callEvent = (CallEvent)callControlEvent;
					if(callEvent is CallFailedEvent)
					{
						CallFailedEvent callFailedEvent = callEvent as CallFailedEvent;
						// A CallFailed event with cause E_PARTY returns before any state changes,
						// so mCallID, the line state and the subscribers are untouched.
						if (callFailedEvent!=null && callFailedEvent.EventCause == CallFailedCause.E_PARTY)
						{
							Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Ignoring CallFailedEvent with Cause [{1}] as another device is calling this port and it is busy", 
								this, callFailedEvent.EventCause);
							return;
						}
					}
					// mCallID is set before the handler runs, so handlers, and commands issued
					// from them, target this event's call.
					mCallID = callEvent.CallID;
					// Handlers run before UpdateMiTAIState, so they see the line state left by the
					// previous event.
					HandleSpecialCases(callEvent);

					//get the GlobalCallID
					if (callEvent.GlobalCallId != null)
					{
						// Releasing the gate lets a waiting UpdateElasticsearch task continue with
						// this global call ID.
						GlobalCallId = callEvent.GlobalCallId.GlobalCallId;
						mWaitingForGlobalCallID.Set();
					}
					UpdateMiTAIState(callEvent);
					// Fired last, so subscribers see the updated line state and media record.
					FireTelephonyResponse(new TelephonyResponseMiTAICallEventArg(callEvent));
					Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Successfully processed MiTAICallControlEvent [{1}] - [{2}].",
						this, callControlEvent.EventType.ToString(), ElderixHelper.GetGlobalCallIDs(callControlEvent, mLoggingToken));
				}
				else if (callControlEvent is PathEvent)
				{
					PathEvent pathEvent = (PathEvent)callControlEvent;
					if (mExtType == ExtensionType.Local)
					{
						LastMiTAIEventReceivedAt = DateTime.Now;
						Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - Received MiTAI PathEvent: [{1}] - Cause: [{2}]",
							this, pathEvent.EventType.ToString(), pathEvent.Cause.ToString());
						FireTelephonyResponse(new TelephonyResponseMiTAIPathEventArg(pathEvent));
					}
					else
					{
						Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - Ignoring MiTAI PathEvent: [{1}] - Cause: [{2}]",
							this, pathEvent.EventType.ToString(), pathEvent.Cause.ToString());
					}
				}
				else if (callControlEvent is FeatureEvent)
				{
					ProcessFeatureEvent(callControlEvent as FeatureEvent);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}


		public void SetAgentHoldStateLock(bool enable)
		{
			// Set from outside the class. While true, AgentMonitor_CallControlEventReceived
			// re-holds the agent's call each time it is retrieved.
			this.AgentHoldStateLock = enable;
		}

		#region Private Methods

		private void TerminateMrcpSessions()
		{
			try
			{
				if (mMrcpClient != null)
				{
					Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Tearing down active MRCP sessions", this);
					// The teardown task is not awaited, so this method returns before the sessions
					// are closed. An exception inside the task is not caught by this try.
					Task.Run(async () => {  await mMrcpClient.TerminateAllSessions(); } );						
				}
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}

		private void TerminateMrcpClient()
		{
			try
			{
				if (mMrcpClient != null)
				{
					Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - Tearing down MRCP client", this);
					mMrcpClient.Dispose();
				}
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
			finally
			{
				// Set to null in finally, so the client is dropped even when Dispose throws.
				mMrcpClient = null;
			}
		}

		protected virtual void ListenToMrcpEvents()
		{
			IConfigProvider configProvider = ((ElderixMediaProvider)ElderixMediaProvider).ConfigProvider;
			// Without a TTS or ASR licence, no subscription or client is created and mMrcpClient
			// stays null.
			if (configProvider.IsLicensedForTTS || configProvider.IsLicensedForASR)
			{
				// EventStream is static and shared by all ports. The filter reads CallId at the
				// time of each event, so this port receives only events whose session ID equals
				// its current call ID, which is the ID used to open its sessions.
				mRxMRCPSpeechDetected = MRCPClient.EventStream.Where(ev => ev.SessionId == CallId.ID).Subscribe(ProcessSpeechDetectedEvent);
				mMrcpClient = new MRCPClient(mLoggingToken);
			}
		}

		private void ProcessSpeechDetectedEvent(MrcpEventArgs e)
		{
			try
			{
				// The cast throws for any other MRCP event type; the exception is logged and the
				// event is dropped.
				global::Elderix.MRCP.SpeechDetectedEventArgs speechEvent = (global::Elderix.MRCP.SpeechDetectedEventArgs)e;
				if (string.Equals(speechEvent.EventCause, "START-OF-INPUT"))
				{
					// START-OF-INPUT counts as barge-in: StopPlayback stops MRCP speech and audio
					// and marks the prompt list interrupted.
					Logger.Log(LogLevel.Debug, mLoggingToken, "START-OF-INPUT was received. Barge-In");
					StopPlayback();
				}
				else if (speechEvent.Speech != null)
				{
					Guid idAssociatedToActiveWorkflow = Workflow.Common.Helper.GetActiveWorkflowId(mMediaRecord);
					// Each result's Item is its first instance when instances exist, and its raw
					// input otherwise; Confidence is copied unchanged. Events with neither
					// START-OF-INPUT nor speech produce no callback.
					OnSpeechDetectedCallBack.Invoke(speechEvent.SessionId, idAssociatedToActiveWorkflow, speechEvent.Speech.Select(s => new SpeechResult()
					{ Item = s.Instances != null && s.Instances.Count > 0 ? s.Instances.FirstOrDefault() : s.Input,
						Confidence = s.Confidence }).ToList());
				}
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}

		/// <summary>
		/// Converts the audio phone's .NET events into observables and stores each subscription for
		/// Dispose. OpenPhone calls this after mMiAudio exists and before the phone opens, so
		/// events raised while opening are delivered.
		/// </summary>
		protected virtual void ListenForMiAUDIOEvents()
		{
			#region AUDIO-EVENTS

			IObservable<MiAUDIOEventArgs> dtmfReceivedEvents = Observable.FromEventPattern<MiAUDIOEventArgs>(
				handler => mMiAudio.DTMFReceived += handler,
				handler => mMiAudio.DTMFReceived -= handler)
					.Select(evt => evt.EventArgs);
			mRXDTMFReceived = dtmfReceivedEvents.Subscribe(ProcessDTMFEvent);

			IObservable<AudioStatusChangedArgs> events = Observable.FromEventPattern<AudioStatusChangedArgs>(
				handler => mMiAudio.AudioStatusChanged += handler,
				handler => mMiAudio.AudioStatusChanged -= handler)
					.Select(evt => evt.EventArgs);
			mRXAudioStatusChanged = events.Subscribe(ProcessAudioEvent);

			#endregion

			#region PRIMELINE-EVENTS

			IObservable<MiAUDIOPrimeLineStateEventArgs> primeLineStateEvents = Observable.FromEventPattern<MiAUDIOPrimeLineStateEventArgs>(
				handler => mMiAudio.PrimeLineStateChanged += handler,
				handler => mMiAudio.PrimeLineStateChanged -= handler)
					.Select(evt => evt.EventArgs);
			mRXPrimeLineStateChanged = primeLineStateEvents.Subscribe(ProcessPrimeLineStateEvent);

			#endregion

			#region MINET-EVENTS

			IObservable<MinetChannelConnectionStateArgs> connectionStateEvents = Observable.FromEventPattern<MinetChannelConnectionStateArgs>(
				handler => mMiAudio.ConnectionStateChanged += handler,
				handler => mMiAudio.ConnectionStateChanged -= handler)
					.Select(evt => evt.EventArgs);
			mRXConnectionStateChanged = connectionStateEvents.Subscribe(ProcessMinetConnectionEvent);

			#endregion

			#region PHONE-EVENTS

			IObservable<MiAUDIOPhoneStatusEventArgs> phoneStatusEvents = Observable.FromEventPattern<MiAUDIOPhoneStatusEventArgs>
					(handler => mMiAudio.PhoneStatusChanged += handler, handler => mMiAudio.PhoneStatusChanged -= handler)
					.Select(evt => evt.EventArgs)
					.DistinctUntilChanged(evt => evt.PhoneDisplay)
					.Sample(TimeSpan.FromSeconds(1)) //throw in this sample method to pause it for a moment. 
					.DistinctUntilChanged(evt => evt.Status.m_strLCDDisplayLine2);
			mRXMiAUDIOPhoneDisplayChanged = phoneStatusEvents.Subscribe(ProcessPhoneStatusEvent);

			#endregion
		}

		/// <summary>
		/// Runs the workflow when a port licence is available, and otherwise hands off to the retry
		/// path. Exceptions are logged.
		/// </summary>
		protected virtual void OnStartWorkflow()
		{
			try
			{
				if (TryTakePort())
				{
					RunWorkflow();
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


		protected virtual void ReTryOnStartWorkflow()
		{
			try
			{
				// Retries only while the audio line is in PRIME_LINE_WAVE_OUT_IN_PROGRESS,
				// sleeping 2 s on the calling thread each time. It keeps recursing until a port
				// frees up or the state changes; in any other state the call is not started.
				if (mMiAudioState == ePrimeLineState.PRIME_LINE_WAVE_OUT_IN_PROGRESS)
				{
					Thread.Sleep(2000);
					OnStartWorkflow();
				}
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}


		/// <summary>
		/// The workflow provider calls this on each workflow state change; the base class only logs
		/// the cause.
		/// </summary>
		protected virtual void WorkflowStateChangedCallBack(WorkflowState cause, System.Activities.WorkflowApplicationEventArgs args)
		{
			Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Workflow State Changed: [{1}]", this, cause.ToString());
		}

		protected virtual void ProcessDTMFEvent(EventArgs evt)
		{
			try
			{
				// The raw audio event is mapped to an eDigit. The telephony response fires first,
				// then any recognition stops, then the digit callback runs.
				eDigit digit = ElderixHelper.GetDigit(((MiAUDIOEventArgs)evt).Event);
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Received DTMF.", this);
				FireTelephonyResponse(new TelephonyResponseDTMFDigitArg(digit));
				StopSpeechDetection();
				if (OnCollectedDigitReceivedCallBack != null)
				{
					OnCollectedDigitReceivedCallBack.Invoke(mMediaRecord.GetVariableData<string>("<<CallID>>"), digit);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}

		protected virtual void ProcessAudioEvent(EventArgs evt)
		{
			try
			{
				string type = "MiAUDIO event";
				AudioStatusChangedArgs args = (AudioStatusChangedArgs)evt;
				// Maps audio-phone messages to telephony responses. Stop, silence-while-playing
				// and end messages go through StopPlayingPrompt, which reports completion only
				// outside an active PlayPrompt list.
				switch (args.Event.m_MSG)
				{
					//------------------------------------------------------------------
					// Detect start wave out process
					//------------------------------------------------------------------
					case PF_MiAUDIO_MSG.PF_MiAUDIO_MSG_WAVE_OUT_START:
						// Only logs the first start per PlayPrompt call, since PlayPrompt resets
						// the flag.
						if (!mAudioPlaybackStarted)
						{
							Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - {1} {2} - Audio playback started", this, type, args.Event.m_MSG.ToString());
							mAudioPlaybackStarted = true;
						}
						break;

					//------------------------------------------------------------------
					// These represent faults in the playback - so stop it
					//------------------------------------------------------------------
					case PF_MiAUDIO_MSG.PF_MiAUDIO_MSG_SilencePacketDetectedWAVEOUT:
					// These messages report completion through StopPlayingPrompt, not an error.
					case PF_MiAUDIO_MSG.PF_MiAUDIO_MSG_WAVE_OUT_STOPED:
					case PF_MiAUDIO_MSG.PF_MiAUDIO_MSG_PlayInProgressStopped:
					{
						StopPlayingPrompt(args.Event.m_MSG);					
						break;
					}

					//------------------------------------------------------------------
					// Wave End
					// Optionally delays reporting playback completion by the configured timer delay
					//------------------------------------------------------------------
					case PF_MiAUDIO_MSG.PF_MiAUDIO_MSG_WAVE_OUT_END:
						{
							// When the delay is positive, a one-shot System.Timers.Timer reports
							// completion later. For example, a delay of 300 reports completion
							// about 300 ms after the wave end, on a timer thread.
							if (ElderixConfiguration.PlaybackCompleteEventTimerDelay > 0)
							{
								System.Timers.Timer playbackCompleteTimer = new System.Timers.Timer(ElderixConfiguration.PlaybackCompleteEventTimerDelay);
								playbackCompleteTimer.Elapsed += (sender, e) => { StopPlayingPrompt(args.Event.m_MSG); };
								playbackCompleteTimer.AutoReset = false;
								playbackCompleteTimer.Start();
							}
							else
							{
								StopPlayingPrompt(args.Event.m_MSG);
							}
						}
						break;

					//------------------------------------------------------------------
					// Wave Error
					//------------------------------------------------------------------
					case PF_MiAUDIO_MSG.PF_MiAUDIO_MSG_WAVE_OUT_ERROR:
						Logger.Log(LogLevel.Error, mLoggingToken, "{0} - {1} {2} - Wave out Error Detected", this, type, args.Event.m_MSG.ToString());
						// Errors are reported immediately, whether or not a prompt list is
						// running.
						FireTelephonyResponse(new TelephonyResponseMediaArg(Workflow.Common.Telephony.eMediaEvent.ePlaybackError));
						break;

					//------------------------------------------------------------------
					// Silence detected
					//------------------------------------------------------------------
					case PF_MiAUDIO_MSG.PF_MiAUDIO_MSG_SilencePacketDetectedPLAYRECORD:
						Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - {1} {2} - Silence packet detected", this, type, args.Event.m_MSG.ToString());
						FireTelephonyResponse(new TelephonyResponseMediaArg(Workflow.Common.Telephony.eMediaEvent.ePlaybackSilenceDetected));
						break;

					//------------------------------------------------------------------
					// Tx and Rx status
					//------------------------------------------------------------------
					case PF_MiAUDIO_MSG.PF_MiAUDIO_MSG_TXRX_OPENED:
					// All four channel messages report the current TX and RX flags together.
					case PF_MiAUDIO_MSG.PF_MiAUDIO_MSG_TXRX_CLOSED:
					case PF_MiAUDIO_MSG.PF_MiAUDIO_MSG_TX_CLOSED:
					case PF_MiAUDIO_MSG.PF_MiAUDIO_MSG_RX_CLOSED:
						Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - {1} {2} - TX/RX Channel state changed: TXOpened = [{3}] RXOpened = [{4}].",
							this, type, args.Event.m_MSG.ToString(), args.TXOpened, args.RXOpened);
						FireTelephonyResponse(new TelephonyResponseAudioChannelArg(args.TXOpened, args.RXOpened));
						break;

					default:
						Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - {1} {2} - Received unhandled event", this, type, args.Event.m_MSG.ToString());
						break;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}

		protected virtual void ProcessPrimeLineStateEvent(EventArgs evt)
		{
			try
			{
				MiAUDIOPrimeLineStateEventArgs e = (MiAUDIOPrimeLineStateEventArgs)evt;
				// Stored before the response fires, so subscribers reading MiAUDIOPrimeLineState
				// see the new value.
				mMiAudioState = (ePrimeLineState)e.PrimeLineState;

				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Updated Current MiAUDIO state: [{1}]",
					this, mMiAudioState);
				FireTelephonyResponse(new TelephonyResponseMiAudioPrimeLineStateArg(mMiAudioState));
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}

		protected virtual void ProcessPhoneStatusEvent(EventArgs evt)
		{
			try
			{
				MiAUDIOPhoneStatusEventArgs e = (MiAUDIOPhoneStatusEventArgs)evt;
				// Only displays that pass the distinct-and-sample pipeline arrive here. Each one
				// is pushed to reporting through OnPortStateChanged.
				mPhoneDisplay = e.PhoneDisplay;
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Phone Display Changed: {1}", this, mPhoneDisplay);
				OnPortStateChanged();
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}

		protected virtual void ProcessMinetConnectionEvent(EventArgs evt)
		{
			try
			{
				MinetChannelConnectionStateArgs e = (MinetChannelConnectionStateArgs)evt;
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Received MinetChannelState: [{1}]", this, e.ConnectionState.ToString());
				switch (e.ConnectionState)
				{
					// A stable connection resumes auditing and clears the out-of-service alarm.
					// Disconnects, firmware mismatches and incompatible server versions suspend
					// auditing and raise the alarm. Other states change nothing.
					case PF_MiAUDIO_MSG.PF_MiAUDIO_MSG_CONNECTION_STABLE_WITH_FIRMWARE:
						IsAuditSuspended = false;
						ClearOutOfServiceAlarm();
						break;

					case PF_MiAUDIO_MSG.PF_MiAUDIO_MSG_CONNECTION_DISCONNECT:
					case PF_MiAUDIO_MSG.PF_MiAUDIO_MSG_FIRMWARE_NOT_MATCHED:
					case PF_MiAUDIO_MSG.PF_MiAUDIO_MSG_SERVER_VERSION_INCOMPATIBLE:

						IsAuditSuspended = true;
						RaiseOutOfServiceAlarm();
						break;

					default:
						//do nothing
						break;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}

		protected virtual void FireTelephonyResponse(TelephonyResponseArg response)
		{
			// The delegate is copied to a local, so an unsubscribe between the null check and the
			// call cannot cause a null call. Handlers run synchronously on the caller's thread.
			EventHandler<TelephonyResponseArg> _tmrHandler = mOnTelephonyResponse;
			if (_tmrHandler != null)
			{
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Firing {1}", this, response);
				_tmrHandler(this, response);
			}
		}

		protected virtual void FireTelephonyResponseFailure(Exception ex)
		{
			Logger.Log(LoggingToken, ex);
			// The exception is logged in every case, but only call-control client exceptions reach
			// subscribers, as a failure response carrying their MiTAI return code.
			if (ex is jaltaRen.Client.CallControl.CallControlClientException)
			{
				var typedEx = (jaltaRen.Client.CallControl.CallControlClientException)ex;
				EventHandler<TelephonyResponseArg> _tmrHandler = mOnTelephonyResponse;
				if (_tmrHandler != null)
				{
					var response = new TelephonyResponseFailureReturnCodeArg((jaltaRen.Interfaces.MiTAI.MITAI_RETURN_CODE)typedEx.MitaiReturnCode);
					Logger.Log(LogLevel.Error, mLoggingToken, "{0} - Telephony Command Failed - Firing {1}", this, response);
					_tmrHandler(this, response);
				}
			}
		}

		protected virtual void UpdateMiTAIState(CallEvent evt)
		{
			try
			{
				EventState callState = evt.EventState;
				
				// Reset first, so an event state not listed below leaves the line at
				// NOT_INITIALIZED.
				mMitaiState = Workflow.Common.Telephony.eLineState.NOT_INITIALIZED;
				switch (callState)
				{
					case EventState.Idle:
						mMitaiState = Workflow.Common.Telephony.eLineState.IDLE;
						break;

					case EventState.OutOfService:
					case EventState.Unavailable:
						mMitaiState = Workflow.Common.Telephony.eLineState.OUT_OF_SERVICE;
						break;

					case EventState.Queued:
						mMitaiState = Workflow.Common.Telephony.eLineState.IN_DIALING;
						break;

					case EventState.Connected:
					case EventState.Established:
						mMitaiState = Workflow.Common.Telephony.eLineState.IN_TALK;
						break;

					case EventState.Held:
						mMitaiState = Workflow.Common.Telephony.eLineState.HOLD;
						break;

					case EventState.Conferenced:
						mMitaiState = Workflow.Common.Telephony.eLineState.CONFERENCE;
						break;

					case EventState.Failed:
						if (evt is CallFailedEvent)
						{
							var failedEvent = (CallFailedEvent)evt;
							// The failure cause is compared as a raw integer, so 100, 124 and 104
							// each map to their own state. Any other cause, or a Failed state on
							// another event type, becomes UNKNOW.
							if ((int)failedEvent.EventCause == 100)
							{
								mMitaiState = Workflow.Common.Telephony.eLineState.NETWORK_OUT_OF_ORDER;
							}
							else if ((int)failedEvent.EventCause == 124)
							{
								mMitaiState = Workflow.Common.Telephony.eLineState.NETWORK_NORMAL_CLEARING;
							}
							else if ((int)failedEvent.EventCause == 104)
							{
								mMitaiState = Workflow.Common.Telephony.eLineState.CLEARED;
							}
							else
							{
								mMitaiState = Workflow.Common.Telephony.eLineState.UNKNOW;
							}
						}
						else
						{
							mMitaiState = Workflow.Common.Telephony.eLineState.UNKNOW;
						}
						break;
				}

				if (mMediaRecord != null)
				{
					// Stores the state's enum name as text, so workflow logic can read the line
					// state.
					mMediaRecord.UpdateVariableData("<<LastDeviceState>>", mMitaiState.ToString(), false);
				}

				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Updated Current MiTAI state: [{1}]", this, mMitaiState.ToString());
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}

		protected virtual void OnPortStateChanged()
		{
			try
			{
				// A snapshot of DN, display, audio state, media record and node, stamped in UTC
				// and sent to reporting. It is used at connect, on display change and at shutdown.
				DeviceDataEventArgs e = new DeviceDataEventArgs(mDevice.DN, mPhoneDisplay, mMiAudioState, (MediaRecord)mMediaRecord, mDevice.NodeID, DateTime.UtcNow);
				((ElderixMediaProvider)ElderixMediaProvider).ReportingProvider.SendDeviceData(e);
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}

		protected virtual ExecutingWorkflow FindWorkflowToExecute()
		{
			Stopwatch sw = new Stopwatch();
			sw.Start();
			var workflowinfo = new ExecutingWorkflow();
			var configCacheProvider = ((ElderixMediaProvider)ElderixMediaProvider).ConfigProvider;
			// Replaces mExtension with a fresh lookup by DN and media ID, so later code sees the
			// current configuration, or null when the extension is gone.
			mExtension = configCacheProvider.GetExtension(mDevice.DN, mDevice.MediaId);
			if (mExtension != null)
			{
				if (mExtension.CallflowRefId != Guid.Empty)
				{
					var callflow = configCacheProvider.EntityCache.GetDevice<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>(mExtension.CallflowRefId);
					if (callflow != null)
					{
						workflowinfo = new ExecutingWorkflow(callflow);
					}
					else
					{
						Logger.Log(LogLevel.Error, mLoggingToken, "{0} - Failed to Find Workflow {1}", this, mExtension.CallflowRefId);
					}
				}
				else
				{
					Logger.Log(LogLevel.Error, mLoggingToken, "{0} - Failed to Find Workflow - mExtension.CallflowRefId is [{1}].", this, mExtension.CallflowRefId);
				}
			}
			else
			{
				Logger.Log(LogLevel.Error, mLoggingToken, "{0} - Failed to Find Workflow - mExtension is NULL.", this);
			}

			sw.Stop();
			Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - FindWorkflowToExecute retrieve time is [{1} ms]", this, sw.ElapsedMilliseconds);

			// Returns an empty ExecutingWorkflow when any lookup fails. RunWorkflow detects that
			// case by its empty FilePath.
			return workflowinfo;
		}

		protected virtual void HandleCallReceivedEvent(CallReceivedEvent callReceivedEvent)
		{
			try
			{
				//create a new media record to keep track of pending call and its eventual routing outcome.
				if (mSecondCallReceivedEvent)
				{
					// With the flag set, the existing media record is reused, so variables from
					// the first event stay unless they are overwritten below.
					Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Not creating new media record as this is second call received event for PortDN {1}.", this, mMediaRecord.GetVariableData<string>("<<PortDN>>"));
				}
				else
				{
					CreateMediaRecord();
				}

				var callerName = callReceivedEvent.CallingDevice.Name;
				string ani = string.Empty;
				if (!string.IsNullOrEmpty(callReceivedEvent.CallingDevice.Dn))
				{
					ani = callReceivedEvent.CallingDevice.Dn;
					// ANI fills both <<ANI>> and <<PhoneNumber>>. UpdateElasticsearch later reads
					// <<PhoneNumber>> as the contact number.
					mMediaRecord.UpdateVariableData("<<ANI>>", ani, false);
					mMediaRecord.UpdateVariableData("<<PhoneNumber>>", ani, false);
				}

				string verbose = string.Format("Ani [{0}]", ani);
				#region Get OmniChannel elastic Id
				// The omnichannel lookup runs on its own task while the rest of this method keeps
				// filling the record. It reads GlobalCallId when it runs, which may be before or
				// after the global call ID has been stored.
				Task.Run(() =>
				{
					try
					{
						IConfigProvider confProvider = (ElderixMediaProvider as ElderixMediaProvider).ConfigProvider;
						if (confProvider != null)
						{
							// Local (RAD) ports skip the omnichannel update.
							if (ExtType == ExtensionType.Local)
							{
								Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Not Updating OmniChannelVariables because PortDN {1} is RAD.", this, mMediaRecord.GetVariableData<string>("<<PortDN>>"));
								return;
							}

							var siteId = mMediaRecord.GetVariableData<Guid>("<<SiteId>>");
							var helper = new OmniChannelHelper(mRenvoVikDiagnostics, mMediaRecord, GlobalCallId, siteId, string.Empty, ani, string.Empty, callerName ?? string.Empty);

							Logger.Log(LogLevel.Trace, mLoggingToken, "{0} - Updating OmniChannel Variables...", this);
							var contact = helper.UpdateOmniChannelVariables(null);
							Logger.Log(LogLevel.Trace, mLoggingToken, "{0} - Updating OmniChannel Variables done...", this);

							// With a matched contact, the saved number is "ani;contactId", for
							// example "5551234;42"; without one, it is just the ANI.
							var phoneNumberToSave = (contact == null ? ani : string.Format("{0};{1}", ani, contact.Id));
							Logger.Log(LogLevel.Trace, mLoggingToken, "{0} - Updating Case Id...", this);
							var mediaId = mMediaRecord.GetVariableData<Guid>("<<MediaId>>");
							helper.UpdateCaseId(phoneNumberToSave, siteId, confProvider, mediaId);
							Logger.Log(LogLevel.Trace, mLoggingToken, "{0} - Updating Case Id done...", this);
						}
					}
					catch (Exception ex)
					{
						Logger.Log(ex);
					}
				});
				#endregion


				verbose += string.Format("- CallID [{0}]", callReceivedEvent.CallID.ID);
				mMediaRecord.UpdateVariableData("<<CallID>>", callReceivedEvent.CallID.ID, false);
				// The caller name is kept only when it is non-empty and differs from the ANI;
				// otherwise both name variables are blanked, so a number shown as a name is not
				// stored.
				if (!string.IsNullOrEmpty(callerName) && !callerName.Equals(ani))
				{
					verbose += string.Format(" - CallerName [{0}]", callerName);
					mMediaRecord.UpdateVariableData("<<CallerName>>", callerName, false);
					mMediaRecord.UpdateVariableData("<<Name>>", callerName, false);
				}
				else
				{
					mMediaRecord.UpdateVariableData("<<CallerName>>", string.Empty, false);
					mMediaRecord.UpdateVariableData("<<Name>>", string.Empty, false);
				}
				if (!string.IsNullOrEmpty(callReceivedEvent.CallingDevice.DialedDigits))
				{
					verbose += string.Format(" - Dnis [{0}]", callReceivedEvent.CallingDevice.DialedDigits);
					mMediaRecord.UpdateVariableData("<<DNIS>>", callReceivedEvent.CallingDevice.DialedDigits, false);
				}
				if (!string.IsNullOrEmpty(callReceivedEvent.GroupDevice.Dn))
				{
					verbose += string.Format(" - HuntGroup [{0}]", callReceivedEvent.GroupDevice.Dn);
					mMediaRecord.UpdateVariableData("<<HuntGroup>>", callReceivedEvent.GroupDevice.Dn, false);
				}
				if (!string.IsNullOrEmpty(callReceivedEvent.OriginalDestinationDevice.Dn))
				{
					verbose += string.Format(" - Redirect [{0}]", callReceivedEvent.OriginalDestinationDevice.Dn);
					mMediaRecord.UpdateVariableData("<<Redirect>>", callReceivedEvent.OriginalDestinationDevice.Dn, false);
				}
				ElderixHelper.UpdateGlobalCallID(callReceivedEvent, ref mMediaRecord, mLoggingToken);
				ElderixHelper.UpdateCallInitiatedTime(callReceivedEvent, ref mMediaRecord, mLoggingToken);
				mMediaRecord.UpdateVariableData("<<Now>>", DateTime.Now, false);

				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - EventType: [{1}] - EventCause: [{2}] - Updating MediaRecord {3} ",
					this, callReceivedEvent.EventType.ToString(), callReceivedEvent.EventCause.ToString(), verbose);

				// Runs last, once the record is filled. It only acts on Agent extensions.
				AddAgentMonitor(callReceivedEvent.CallingDevice);
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}

		protected virtual void HandleCallEstablishedEvent(CallEstablishedEvent callEstablishedEvent)
		{
			try
			{
				ElderixHelper.UpdateGlobalCallID(callEstablishedEvent, ref mMediaRecord, mLoggingToken);
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - CallEstablished with [{1}] - EventType: [{2}] - EventCause: [{3}] {4}",
					this, callEstablishedEvent.ConnectedDevice.Dn, callEstablishedEvent.EventType.ToString(), callEstablishedEvent.EventCause.ToString(), "");
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}

		/// <summary>
		/// Looks for a hot-desking agent on this DN across all nodes in the extension's
		/// media-server cluster. Failing that, it looks for an extension with this DN and an agent
		/// whose realtime state shows that extension's dialable. Returns null when neither matches,
		/// or when a lookup throws before a match.
		/// </summary>
		protected jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent GetAgent(string dn)
		{
			jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent agent = null;
			IConfigProvider configCacheProvider = (ElderixMediaProvider as ElderixMediaProvider).ConfigProvider;
			try
			{
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - PCI Compliance/Survey/AgtGreeting - Verifying if DN: [{1}] is a HotDesking Agent.", this, dn);
				IEnumerable<MediaServerBase> configNodesInCluster = configCacheProvider.FindNodesInClusterByNode(mExtension.MediaServerRefId);
				agent = configCacheProvider.GetAgentByNodes(configNodesInCluster, dn);
				if (agent != null)
				{
					Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - PCI Compliance/Survey/AgtGreeting - Agent: [{1}] is HotDesking.", this, dn);
					return agent;
				}

				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - PCI Compliance/Survey/AgtGreeting - Verifying if DN: [{1}] is an Extension.", this, dn);
				Extension ext = configCacheProvider.GetExtensionByNodes(configNodesInCluster, dn);
				if (ext != null)
				{
					Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - PCI Compliance/Survey/AgtGreeting - Atttempting to find Agent logged in to Ext: [{1}].", this, dn);
					AgentState agentState = mRealtimeProvider.AgentStates.Query(states => states.FirstOrDefault(state => state.ExtensionDialable == ext.Reporting));
					agent = agentState == null ? null : configCacheProvider.EntityCache.GetDevice<jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent>(agentState.AgentId);
					if (agent != null)
					{
						Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - PCI Compliance/Survey/AgtGreeting - Traditional Agent: [{1}] logged in to Ext: [{2}]", this, agent.Reporting, ext.Reporting);
						return agent;
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}

			if (agent == null)
			{
				Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - PCI Compliance/Survey - No Agent Found for DN: [{1}", this, dn);
			}

			return agent;
		}

		protected virtual void HandleCallDeliveredEvent(CallDeliveredEvent callDeliveredEvent)
		{
			try
			{
				ElderixHelper.UpdateGlobalCallID(callDeliveredEvent, ref mMediaRecord, mLoggingToken);               

				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - EventType: [{1}] - EventCause: [{2}].",
					this, callDeliveredEvent.EventType.ToString(), callDeliveredEvent.EventCause.ToString());
				// The called device's dialed digits tell AddTransferredCall whether the call was
				// delivered to a queue.
				AddTransferredCall(callDeliveredEvent.GlobalCallId.GlobalCallId, callDeliveredEvent.CalledDevice.DialedDigits);
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}

		protected virtual void HandleCallRetrievedEvent(CallRetrievedEvent callRetrievedEvent)
		{
			try
			{
				ElderixHelper.UpdateGlobalCallID(callRetrievedEvent, ref mMediaRecord, mLoggingToken);
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - EventType: [{1}] - EventCause: [{2}]",
					this, callRetrievedEvent.EventType.ToString(), callRetrievedEvent.EventCause.ToString());
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}

		protected virtual void HandleCallConferencedEvent(CallConferencedEvent callConferencedEvent)
		{
			try
			{
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - EventType: [{1}] - EventCause: [{2}]",
					this, callConferencedEvent.EventType.ToString(), callConferencedEvent.EventCause.ToString());
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}

		protected virtual void HandleRemotePartyUpdatedEvent(RemotePartyUpdateEvent remotePartyUpdateEvent)
		{
			try
			{
				// Only events with cause 537 update the global call ID; other remote-party updates
				// are ignored.
				if ((int)remotePartyUpdateEvent.EventCause == 537)//video extension :=  537
				{
					Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - EventType: [{1}] - EventCause: [{2}] - Updated GlobalCallID: [{3}] - Previous GlobalCallID: [{4}]",
						this, remotePartyUpdateEvent.EventType.ToString(), remotePartyUpdateEvent.EventCause.ToString(), remotePartyUpdateEvent.GlobalCallId.GlobalCallId,
						remotePartyUpdateEvent.GlobalCallId.PrimaryGlobalCallId);
					ElderixHelper.UpdateGlobalCallID(remotePartyUpdateEvent, ref mMediaRecord, mLoggingToken);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}

		protected virtual void HandleCallTransferredEvent(CallTransferredEvent callTransferredEvent)
		{
			try
			{
				InUse = false;
				SetConferenceFlag(false);
				ElderixHelper.UpdateGlobalCallID(callTransferredEvent, ref mMediaRecord, mLoggingToken);
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - EventType: [{1}] - EventCause: [{2}]",
					this, callTransferredEvent.EventType.ToString(), callTransferredEvent.EventCause.ToString());
				// The whole media record is stored as JSON under the new global call ID, so it can
				// be looked up after the transfer.
				mInqueueDataService.AddOrUpdateTransferredCall(callTransferredEvent.GlobalCallId.GlobalCallId, mMediaRecord.ToJson());
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}

		protected virtual void HandleCallDivertedEvent(CallDivertedEvent callDivertedEvent)
		{
			try
			{
				InUse = false;
				SetConferenceFlag(false);
				string verbose = string.Empty;
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - EventType: [{1}] - EventCause: [{2}] - InUse: [{3}]",
					this, callDivertedEvent.EventType.ToString(), callDivertedEvent.EventCause.ToString(), InUse);
				// Stores the diverted event's call ID and refreshes the global call ID and start
				// time before the record is forwarded by destination DN.
				verbose += string.Format("- CallID [{0}]", callDivertedEvent.CallID.ID);
				mMediaRecord.UpdateVariableData("<<CallID>>", callDivertedEvent.CallID.ID, false);
				ElderixHelper.UpdateGlobalCallID(callDivertedEvent, ref mMediaRecord, mLoggingToken);
				ElderixHelper.UpdateCallInitiatedTime(callDivertedEvent, ref mMediaRecord, mLoggingToken);
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - EventType: [{1}] - EventCause: [{2}] - Updating MediaRecord {3} ",
					this, callDivertedEvent.EventType.ToString(), callDivertedEvent.EventCause.ToString(), verbose);
				AddTransferredCall(callDivertedEvent.GlobalCallId.GlobalCallId, callDivertedEvent.DestinationDevice.Dn);
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}

		protected virtual void HandleCallOriginatedEvent(CallOriginatedEvent callOriginatedEvent)
		{
			try
			{
				ElderixHelper.UpdateGlobalCallID(callOriginatedEvent, ref mMediaRecord, mLoggingToken);
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - EventType: [{1}] - EventCause: [{2}] - InUse: [{3}]",
					this, callOriginatedEvent.EventType.ToString(), callOriginatedEvent.EventCause.ToString(), InUse);
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}

		protected virtual void HandleDeviceDroppedEvent(DeviceDroppedEvent deviceDroppedEvent)
		{
			try
			{
				InUse = false;
				SetConferenceFlag(false);

				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Call Ended - EventType: [{1}] - EventCause: [{2}] - InUse: [{3}]",
					this, deviceDroppedEvent.EventType.ToString(), deviceDroppedEvent.EventCause.ToString(), InUse);
				// Every device-dropped event ends the workflow as Disconnected.
				TerminateWorkFlow("User Hung up.", WorkflowTerminationType.Disconnected);
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}

		protected virtual void HandleCallClearedEvent(CallClearedEvent callClearedEvent)
		{
			lock (mLock)
			{
				try
				{
					InUse = false;
					SetConferenceFlag(false);

					StopRecording();
					try
					{
						// The recording file is deleted once the call is cleared. A failed delete
						// is logged and does not stop the rest of the handler.
						if (File.Exists(mLastRecordingFileName))
						{
							File.Delete(mLastRecordingFileName);
						}
					}
					catch (Exception ex)
					{
						Logger.Log(LoggingToken, ex);
					}

					string clearCause = "Cleared by ";

					// Only E_PARTY terminates the workflow here. SERVICE only sets the log text,
					// and any other cause leaves it as "Cleared by " with nothing appended.
					switch (callClearedEvent.EventCause)
					{
						case CallClearedCause.E_PARTY:
							clearCause += "other party";
							TerminateWorkFlow(CommonHelper.HangUpReason, WorkflowTerminationType.Disconnected);
							break;

						case CallClearedCause.SERVICE:
							clearCause += "IVR system";
							break;
					}

					Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - Call Ended - CallID: [{1}] - GlobalCallID: [{2}] - Reason: [{3}] - EventCause: [{4}] - InUse: [{5}]",
						this, mCallID.ID, callClearedEvent.GlobalCallId.GlobalCallId, clearCause, callClearedEvent.EventCause.ToString(), InUse);                   
				}
				catch (Exception ex)
				{
					Logger.Log(LoggingToken, ex);
				}
			}
		}

		protected virtual void HandleBridgeFeatureEvent(BridgeFeatureEvent bridgeFeatureEvent)
		{
			try
			{
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - EventType: [{1}] - BridgeStatus: [{2}] - BridgedParty: [{3}] - BridgeActionee: [{4}]",
					this, bridgeFeatureEvent.EventType, bridgeFeatureEvent.BridgeStatus, bridgeFeatureEvent.BridgedParty, bridgeFeatureEvent.Actionee);
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}

		protected virtual void HandleMonitorSetEvent(MonitorSetEvent monitorSetEvent)
		{
			try
			{
				// Only the Queued state starts a new media record, with start time, global call ID
				// and call ID filled in.
				if (monitorSetEvent.EventState == EventState.Queued) //Queued = Monitor-set event
				{
					CreateMediaRecord();
					ElderixHelper.UpdateCallInitiatedTime(monitorSetEvent, ref mMediaRecord, mLoggingToken);
					ElderixHelper.UpdateGlobalCallID(monitorSetEvent, ref mMediaRecord, mLoggingToken);
					mMediaRecord.UpdateVariableData("<<CallID>>", monitorSetEvent.CallID.ID, false);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}

		protected virtual void HandleInServiceEvent(InServiceEvent inServiceEvent)
		{
			try
			{
				IsAuditSuspended = false;
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Port went In Service. Cause: [{1}]", this, inServiceEvent.EventCause.ToString());
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}

		protected virtual void HandleCallFailedEvent(CallFailedEvent callFailedEvent)
		{
			try
			{
				Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - CallFailed Event Received with Cause: [{1}]", this, callFailedEvent.EventCause.ToString());
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}

		protected virtual void HandleOutOfServiceEvent(OutOfServiceEvent outOfServiceEvent)
		{

			try
			{
				// Only the conference flag changes here; audit suspension is left as it is.
				SetConferenceFlag(false);

				Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - Port went Out of Service, it will not function correctly - Cause: [{1}]", this, outOfServiceEvent.EventCause.ToString());
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}

		}

		protected virtual void HandleResilientDeviceEvent(ResilientDeviceEvent resilientDeviceEvent)
		{
			try
			{
				Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - Resilient device event received. Cause: [{1}] - EventState: [{2}]",
					this, resilientDeviceEvent.EventCause.ToString(), resilientDeviceEvent.EventState.ToString());

				// Unavailable and OutOfService suspend auditing; every other resilient state
				// resumes it.
				if (resilientDeviceEvent.EventState == EventState.Unavailable || resilientDeviceEvent.EventState == EventState.OutOfService)
				{
					IsAuditSuspended = true;
				}
				else
				{
					IsAuditSuspended = false;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}

		}

		protected virtual void CreateMediaRecord()
		{
			try
			{
				Stopwatch sw = new Stopwatch();
				sw.Start();

				// Replaces mMediaRecord with a fresh record seeded from all configured call
				// variables, then fills this port's identity variables. <<TicketId>> is filled
				// with the DN.
				var callVariables = ((ElderixMediaProvider)ElderixMediaProvider).EntityCache.GetDevices<CallVariable>();
				mMediaRecord = new MediaRecord(mRealtimeProvider, null, callVariables.Select(item => item.ToLittleCallVariable()));
				mMediaRecord.Clear();
				sw.Stop();
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Creating MediaRecord...Lookupvalue for CallVariables [{1}]", this, sw.ElapsedMilliseconds);
				
				mMediaRecord.UpdateVariableData("<<PortDN>>", mDevice.DN, false);
				mMediaRecord.UpdateVariableData("<<TokenId>>", mDevice.Token, false);
				mMediaRecord.UpdateVariableData("<<NodeId>>", mDevice.NodeID, false);
				mMediaRecord.UpdateVariableData("<<TicketId>>", mDevice.DN, false);
				mMediaRecord.UpdateVariableData("<<MediaId>>", mDevice.MediaId, false);
				mMediaRecord.UpdateVariableData("<<PlatformType>>", PlatformType.Elderix, false);
				// When the media server is not found, the exception is logged after the earlier
				// variables are already set, and <<SiteId>> stays unset.
				MediaServerBase mediaServerBase = ((ElderixMediaProvider)ElderixMediaProvider).ConfigProvider.EntityCache.GetDevice<MediaServerBase>(mDevice.MediaId);
                mMediaRecord.UpdateVariableData("<<SiteId>>", mediaServerBase.SiteRefId, false);
            }
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}
		protected virtual void SetLanguageToEmployeeLanguage(string dn, Guid mediaId)
		{
			try
			{
				var employee = ((ElderixMediaProvider)ElderixMediaProvider).ConfigProvider.GetEmployeeAssociatedToDN(dn, mLoggingToken, mediaId, jaltaRen.Lookup.NodeTypes.eSOFTPHONE);
				if (employee != null)
				{
					// mLanguage persists between calls, so the variable is written only when the
					// employee's language differs from the last one used.
					if (mLanguage != employee.Language)
					{
						mLanguage = employee.Language;
						mMediaRecord.UpdateVariableData("<<Language>>", (int)mLanguage, false);
						Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Setting Language to Employee Language: [{1}]", this, mLanguage.ToString());
					}
				}
				else
				{
					Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - Could not find Employee associated to DN: [{1}]", this, dn);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}

		}
		#endregion

		#region Run Workflow

		protected void RunWorkflow()
		{
			try
			{
				// All of this runs on a separate task, so the outer try only covers starting it.
				// Alarms from an earlier failure are cleared first. SetLanguage runs before
				// FindWorkflowToExecute refreshes mExtension, so it uses the extension from before
				// the refresh.
				Task.Factory.StartNew(() =>
				{
					mAlarmProvider.ClearAlarm(AlarmIdentifiers.VwmWorkflowFailedToExecute, mPortPBXClassifier);
					mAlarmProvider.ClearAlarm(AlarmIdentifiers.VwmPortsOverLicensed, mPortPBXClassifier);
					SetLanguage();
					mWorkflowInfo = FindWorkflowToExecute();
					// An empty FilePath means FindWorkflowToExecute found no workflow; the
					// workflow-failed alarm is raised instead.
					if (!string.IsNullOrEmpty(mWorkflowInfo.FilePath))
					{
						System.Activities.WorkflowApplication wfApp;
						List<object> extensions = new List<object>()
						{
							ElderixMediaProvider
						};
						var task = ((ElderixMediaProvider)ElderixMediaProvider).WorkflowProvider.RunWorkflow(mMediaRecord, mWorkflowInfo, out wfApp, mWorkflowStateChangedCallBack, extensions.ToArray());
						task.LogExceptions();

						// For outbound workflow types, the callback record is submitted after the
						// workflow task finishes, whatever its outcome.
						if (WorkflowTypeHelper.IsOutboundType(mMediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>")))
						{
							task.ContinueWith((wf) => { ((ElderixMediaProvider)ElderixMediaProvider).ReportingProvider.UpdateAndSubmitCallbackRecord(mMediaRecord); });
						}
					}
					else
					{
						mAlarmProvider.RaiseAlarm(AlarmIdentifiers.VwmWorkflowFailedToExecute, mPortPBXClassifier);
						Logger.Log(LogLevel.Error, mLoggingToken, "{0} - Cannot process call. Could not find a workflow to execute because mWorkflowInfo.FilePath is empty", this);
					}
				});
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}
		#endregion


		/// <summary>
		/// Cleared by the transfer, divert, drop, clear and out-of-service handlers through
		/// SetConferenceFlag.
		/// </summary>
		private bool mPortIsInConferenceMode;
		/// <summary>
		/// Shared by all ports. CreateDefaultSpeechInfo fills it once, under mSyncStaticObject.
		/// </summary>
		private static IEnumerable<VoiceInfo> mInstalledMsVoices;
		private static readonly object mSyncStaticObject = new object();
		/// <summary>
		/// Path of the most recent recording, shared by the stop, play, delete and call-cleared
		/// cleanup steps.
		/// </summary>
		private string mLastRecordingFileName;

		protected void SetupRedirectsLog(ExtensionType extType)
		{
			try
			{
				// The log file is named "<redirect token>_<extension type>.log" under
				// LogsDir\Devices. "*" becomes "STAR" because Windows forbids "*" in file names;
				// for example, a token "*55" would give "STAR55_Agent.log".
				string logFileName = string.Format("{0}_{1}.log", mDevice.ToRedirectToken(), extType);
				FileInfo redirectsLogFile = new FileInfo(Path.Combine(Path.Combine(jaltaRen.BAL.Settings.Common.LogsDir, "Devices"), logFileName.Replace("*", "STAR")));
				Logger.RuntimeRedirects.SetupRedirects(redirectsLogFile, mDevice.ToRedirectToken());
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}

		protected void RemoveAgentMonitor()
		{
			if (AgentMonitor != null)
			{
				try
				{
					#region Report
					// Removes the monitor with the node and DN pair it was added with, unhooks the
					// event handler and clears the reference. A failure is logged and leaves
					// AgentMonitor set.
					Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - PCI Compliance/Survey - Removing Agent Monitor [{1}|{2}]", this, AgentMonitorParams.Key, AgentMonitorParams.Value);
					#endregion
					((ElderixMediaProvider)ElderixMediaProvider).CallCtrlClient.RemovePhoneMonitor(AgentMonitorParams.Key, AgentMonitorParams.Value);
					AgentMonitor.CallControlEventReceived -= AgentMonitor_CallControlEventReceived;
					AgentMonitor = null;
					Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - PCI Compliance/Survey - Successfully removed Agent Monitor [{1}|{2}]", 
						this, AgentMonitorParams.Key, AgentMonitorParams.Value);
				}
				catch (Exception ex)
				{
					Logger.Log(mLoggingToken, ex);
				}
			}
		}

		protected void SetConferenceFlag(bool isConferenced)
		{
			try
			{
				// Logs only on a change, but the value is assigned either way.
				if (mPortIsInConferenceMode != isConferenced)
				{
					Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Setting Conference Flag to: [{1}]", this, isConferenced);
				}
				mPortIsInConferenceMode = isConferenced;
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}

		private void OpenPhone()
		{
			try
			{
				string nicIPv4Addr = mDevice.PortIPAddress;
				// Local extensions get their binding address checked and replaced if it is not a
				// valid IPv4 address. The warning logs whichever address results.
				if (mExtension.IsLocal)
				{
					nicIPv4Addr = CheckAndGetValidIPv4Nic(nicIPv4Addr);
					Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - Invalid IPv4 Biding Nic {1} detected.", this, nicIPv4Addr);
				}
				// Events are subscribed before OpenPhone, so no early status events are lost.
				mMiAudio = new MiAudioPhone(mPortID, mDevice.DN, mDevice.HostAddress, mDevice.RegistrationCode, mDevice.ReplacementCode, nicIPv4Addr);
				ListenForMiAUDIOEvents();
				mMiAudio.OpenPhone();

			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}

		private void RemoveMiTAIPhoneMonitor(bool force = false)
		{
			try
			{
				var client = ((ElderixMediaProvider)ElderixMediaProvider).CallCtrlClient;
				Logger.Log(LogLevel.Debug, mDevice.Token, "Attempting to RemovePhoneMonitor.");
				// Per-port removal by node and DN. force is true only from ResetMiTAIPhoneMonitor.
				client.RemovePhoneMonitor(mDevice.NodeID, mDevice.DN, force);
				Logger.Log(LogLevel.Debug, mDevice.Token, "Successfully Invoked RemovePhoneMonitor.");
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}

		private void SetLanguage()
		{
			try
			{
				Stopwatch sw = new Stopwatch();
				sw.Start();
				if (mExtension == null)
				{
					Logger.Log(LogLevel.Error, mLoggingToken, "{0} -SetLanguage - mExtension is null.", this);
					return;
				}

				IObservableEntityCache entityCache = ((ElderixMediaProvider)ElderixMediaProvider).EntityCache;
				// Falls back to the default Sites entity when the extension has no site. The
				// language is stored as an int, as PlayPrompt later reads it.
				Sites site = entityCache.GetSiteForDevice(mExtension) ?? entityCache.GetDevice<Sites>();
				mLanguage = site.LanguageRefId;
				sw.Stop();
				mMediaRecord.UpdateVariableData("<<Language>>", (int)mLanguage, false);
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Setting language to {1}. retrieve time is {2}", this, mLanguage.ToString(), sw.ElapsedMilliseconds);
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}

		private void HandleSpecialCases(CallEvent Evt)
		{
			// Each event type is cast with "as", so a mismatched event object reaches its handler
			// as null, and that handler's try logs the failure. Unlisted types need no special
			// handling.
			switch (Evt.EventType)
			{
				case EventType.CallReceived:
					HandleCallReceivedEvent(Evt as CallReceivedEvent);
					break;
				case EventType.CallOriginated:
					HandleCallOriginatedEvent(Evt as CallOriginatedEvent);
					break;
				case EventType.CallDelivered:
					HandleCallDeliveredEvent(Evt as CallDeliveredEvent);
					break;
				case EventType.CallFailed:
					HandleCallFailedEvent(Evt as CallFailedEvent);
					break;
				case EventType.InServiceEvent:
					HandleInServiceEvent(Evt as InServiceEvent);
					break;
				case EventType.OutOfServiceEvent:
					HandleOutOfServiceEvent(Evt as OutOfServiceEvent);
					break;
				case EventType.ResilientDeviceEvent:
					HandleResilientDeviceEvent(Evt as ResilientDeviceEvent);
					break;
				case EventType.CallCleared:
					HandleCallClearedEvent(Evt as CallClearedEvent);
					break;
				case EventType.DeviceDropped:
					HandleDeviceDroppedEvent(Evt as DeviceDroppedEvent);
					break;
				case EventType.CallEstablished:
					HandleCallEstablishedEvent(Evt as CallEstablishedEvent);
					break;
				case EventType.CallTransferred:
					HandleCallTransferredEvent(Evt as CallTransferredEvent);
					break;
				case EventType.CallDiverted:
					HandleCallDivertedEvent(Evt as CallDivertedEvent);
					break;
				case EventType.MonitorSet:
					HandleMonitorSetEvent(Evt as MonitorSetEvent);
					break;
				case EventType.CallRetrieved:
					HandleCallRetrievedEvent(Evt as CallRetrievedEvent);
					break;
				case EventType.CallConferenced:
					HandleCallConferencedEvent(Evt as CallConferencedEvent);
					break;
				case EventType.RemotePartyUpdate:
					HandleRemotePartyUpdatedEvent(Evt as RemotePartyUpdateEvent);
					break;
				default:
					break;
			}
		}

		private void ProcessFeatureEvent(FeatureEvent featEvent)
		{
			try
			{
				// Forward, activate and bridge feature events are handled; other feature events
				// are ignored.
				switch (featEvent.EventType)
				{
					case EventType.FeatureForwardEvent:
						HandleCallForwardingEvent(featEvent as ForwardFeatureEvent);
						break;

					case EventType.FeatureActivatedEvent:
						HandleActivatedFeatureEvent(featEvent as ActivateFeatureEvent);
						break;

					case EventType.FeatureBridgeEvent:
						HandleBridgeFeatureEvent(featEvent as BridgeFeatureEvent);
						break;

					default:
						//ignore unhandled events.						
						break;

				}
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}

		private void HandleCallForwardingEvent(ForwardFeatureEvent aForwardFeatureEvent)
		{
			try
			{
				// The forward alarm is keyed by media server and port. Forwarding turned on raises
				// the alarm and removes every forward, and forwarding turned off clears the alarm.
				var mediaId = mMediaRecord.GetVariableData<Guid>("<<MediaId>>");
				switch (aForwardFeatureEvent.State)
				{
					case FeatureState.Off:
						Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - ForwardFeatureEvent [{1}] - ForwardDestination [{2}] has been Turned Off.",
							this, aForwardFeatureEvent.FeatureType, aForwardFeatureEvent.ForwardDestination);
						mAlarmProvider.ClearMediaServerAlarm(AlarmIdentifiers.VwmCallsForwarded, mediaId, mPortPBXClassifier);
						break;

					case FeatureState.On:
						Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - Detected ForwardFeatureEvent [{1}] - ForwardDestination [{2}] has been Turned On.",
							this, aForwardFeatureEvent.FeatureType, aForwardFeatureEvent.ForwardDestination);
						mAlarmProvider.RaiseMediaServerAlarm(AlarmIdentifiers.VwmCallsForwarded, mediaId, mPortPBXClassifier);
						RemoveCallforwarding();
						break;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}

		private void HandleActivatedFeatureEvent(ActivateFeatureEvent activateFeatureEvent)
		{
			try
			{
				// DND, make-busy and auto-answer each get their own handler. In each, turning the
				// feature on makes the port switch it back off.
				switch (activateFeatureEvent.FeatureType)
				{
					case ActivateFeatureType.DoNotDisturb:
						HandleDNDFeatureEvent(activateFeatureEvent);
						break;

					case ActivateFeatureType.MakeBusy:
						HandleMakeBusyEvent(activateFeatureEvent);
						break;

					case ActivateFeatureType.AutoAnswer:
						HandleAutoAnswerEvent(activateFeatureEvent);
						break;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}

		private void HandleDNDFeatureEvent(ActivateFeatureEvent activateFeatureEvent)
		{
			try
			{
				switch (activateFeatureEvent.State)
				{
					case FeatureState.Off:
						{
							Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - DoNotDisturb (DND) has been Disabled.", this);
							mAlarmProvider.ClearAlarm(AlarmIdentifiers.VwmPortInDnd, mPortPBXClassifier);
						}
						break;

					case FeatureState.On:
						{
							Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - Port Has gone into DoNotDisturb (DND).", this);
							// Of the three activate features, only DND raises an alarm; make-busy
							// and auto-answer are just logged and removed.
							mAlarmProvider.RaiseAlarm(AlarmIdentifiers.VwmPortInDnd, mPortPBXClassifier);
							RemoveDND();
						}
						break;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}

		private void HandleMakeBusyEvent(ActivateFeatureEvent activateFeatureEvent)
		{
			try
			{
				switch (activateFeatureEvent.State)
				{
					case FeatureState.Off:
						{
							Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - MakeBusy has been Disabled.", this);
						}
						break;

					case FeatureState.On:
						{
							Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - Port Has gone into MakeBusy.", this);
							RemoveMakeBusy();
						}
						break;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}

		private void HandleAutoAnswerEvent(ActivateFeatureEvent activateFeatureEvent)
		{
			try
			{
				switch (activateFeatureEvent.State)
				{
					case FeatureState.Off:
						{
							Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Auto Answer Mode has been Disabled.", this);
						}
						break;

					case FeatureState.On:
						{
							Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - Port Has gone into Auto Answer Mode.", this);
							RemoveAutoAnswer();
						}
						break;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}

		private void HandleFeatureQueryResult()
		{
			try
			{
				// All three flags are checked independently, so every active feature is removed;
				// only DND also raises its alarm.
				if (mMiTAI.AutoAnswer)
				{
					Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - Port is in Auto Answer Mode.", this);
					RemoveAutoAnswer();
				}

				if (mMiTAI.IsDNDActive)
				{
					Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - Port is into DoNotDisturb (DND).", this);
					mAlarmProvider.RaiseAlarm(AlarmIdentifiers.VwmPortInDnd, mPortPBXClassifier);
					RemoveDND();
				}

				if (mMiTAI.IsMKBActive)
				{
					Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - Port is into MakeBusy.", this);
					RemoveMakeBusy();
				}
			}
			catch (Exception ex)
			{
				Logger.Log(mLoggingToken, ex);
			}
		}

		private void HandlePlaybackReturnCode(PF_MiAUDIO_RC result, IPromptMemberRecording promptRecording)
		{
			try
			{
				// Alarm key made of the port classifier and the member's file name.
				string filename = string.Format("{0}-{1}", mPortPBXClassifier, promptRecording.Filename);
				switch (result)
				{
					case PF_MiAUDIO_RC.PF_MiAUDIO_RC_WAVE_SUCCESS_WITH_WARNING:
						{
							// On this warning the file is read again, the bytes at offsets 4 and 5
							// are overwritten with fixed values, and the buffer is played. Its
							// return code goes back through this method, so a repeat warning
							// repeats the step.
							byte[] rawBuffer = File.ReadAllBytes(promptRecording.GetFullPath());
							rawBuffer[4] = 0x52;
							rawBuffer[5] = 0x9e;
							HandlePlaybackReturnCode(mMiAudio.PlayPromptFromBuffer(rawBuffer), promptRecording);
						}
						break;

					case PF_MiAUDIO_RC.PF_MiAUDIO_RC_SUCCESS:
						{
							mAlarmProvider.ClearAlarm(AlarmIdentifiers.VwmBadAudioFile, filename);
						}
						break;

					// Playback has started and will finish asynchronously, so there is nothing to
					// record yet.
					case PF_MiAUDIO_RC.PF_MiAUDIO_RC_PlayInProgressStarted:
						break;

					default:
						{
							// Other codes raise the bad-audio alarm only while the audio line is
							// PRIME_LINE_BUSY; in any other state they pass silently.
							if (mMiAudioState == ePrimeLineState.PRIME_LINE_BUSY)
							{
								mAlarmProvider.RaiseAlarm(AlarmIdentifiers.VwmBadAudioFile, filename, string.Format("Error: [{0}]", result.ToString()));
								Logger.Log(LogLevel.Error, mLoggingToken, "{0} - Error Playing prompt: [{1}] - ReturnCode: [{2}]",
									this, promptRecording.Name, result.ToString());
							}
						}
						break;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}

		/// <summary>
		/// Prefixes the queue dialable with the ARS digits, for comparison against a DNIS.
		/// </summary>
		/// <param name="queue"></param>
		/// <param name="mediaRecordMediaServerId"></param>
		/// <returns></returns>
		private string GetDialableWithArs(QueueBase queue, Guid mediaRecordMediaServerId)
		{
			// Returns the empty string when the media-server ID is empty or the ARS lookup throws.
			// Such a queue matches only an empty dialed string.
			var ivrDnPlusAutoRoutingSequence = string.Empty;

			try
			{
				if (mediaRecordMediaServerId != Guid.Empty)
				{
					string arsDigits = ((ElderixMediaProvider)ElderixMediaProvider).ConfigProvider.GetArsDigits(queue.MediaServerRefId, mediaRecordMediaServerId, mLoggingToken);
					ivrDnPlusAutoRoutingSequence = arsDigits + queue.Dialable;
				}
			}
			catch (Exception exc)
			{
				Logger.Log(exc);
			}

			return ivrDnPlusAutoRoutingSequence;
		}

		private void RaiseOutOfServiceAlarm()
		{
			try
			{
				Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - Raising VwmPortOutOfService alarm.", this);
				mAlarmProvider.RaiseAlarm(AlarmIdentifiers.VwmPortOutOfService, mPortPBXClassifier);
				// Besides the alarm, a system message with code "VWM0012" and the port classifier
				// is logged.
				ZenvafenSystemMessage sysMessageToCustomer = new ZenvafenSystemMessage("VWM0012", string.Format("The Port {0} has gone out of service.", mPortPBXClassifier), LogLevel.Warning);
				sysMessageToCustomer.Log();
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}

		private void ClearOutOfServiceAlarm()
		{
			try
			{
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - Clearing VwmPortOutOfService alarm.", this);
				mAlarmProvider.ClearAlarm(AlarmIdentifiers.VwmPortOutOfService, mPortPBXClassifier);
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}

		private void AddTransferredCall(string globalCallId, string dialedDigits)
		{
			// Nothing happens without a media record or media-server ID, including no search-index
			// update.
			if (mMediaRecord != null)
			{
				var mediaServerId = mMediaRecord.GetVariableData<Guid>("<<MediaId>>");
				if (mediaServerId != Guid.Empty)
				{
					//transferred to a queue?
					QueueBase queue = ((ElderixMediaProvider)ElderixMediaProvider).ConfigProvider.VoiceQueues.Query(vq => vq.FirstOrDefault(n => GetDialableWithArs(n, mediaServerId) == dialedDigits));
					// For a queue match, the record is sent only if the queue has an in-queue
					// routing or agent workflow. The search index is updated with the queue in
					// either case.
					if (queue != null)
					{
						if(queue.FKInQueueRoutingWorkflow != Guid.Empty || queue.FKAgentWorkflow != Guid.Empty)
						{
							// This is necessary to properly dispose the MediaRecord on the Server side
							mInqueueDataService.AddTransferredCall(globalCallId, mMediaRecord.ToJson());
							Logger.Log(LogLevel.Debug, mLoggingToken, "Transferred Device: [{0}] is a Queue. Sending the Media Record for CallID: [{1}].",
								dialedDigits, globalCallId);
						}

						UpdateElasticsearch(queue);

					}
					//transferred to Link/Dial number
					else
					{
						//maybe configured to save the media record
						if (Settings.Default.TransferDNsToSaveMediaRecordFor.Split(',').Contains(dialedDigits))
						{
							// The setting is a comma-separated list matched exactly. For example,
							// "5000,6000" covers dialed digits "6000" but not " 6000" or "600".
							mInqueueDataService.AddOrUpdateTransferredCall(globalCallId, mMediaRecord.ToJson());
							Logger.Log(LogLevel.Debug, mLoggingToken, "Transferred Device: [{0}] is not a Queue but it is in an exemption list (TransferDNsToSaveMediaRecordFor). Sending the Media Record for CallID: [{1}].",
								dialedDigits, globalCallId);
						}
						else if (Settings.Default.AlwaysSendMediaRecord)
						{
							Logger.Log(LogLevel.Warning, mLoggingToken, "Transferred Device: [{0}] is not a Queue, but AlwaysSendMediaRecord = [{1}], sending Media Record for CallID: [{2}].",
								dialedDigits, Settings.Default.AlwaysSendMediaRecord, globalCallId);

							mInqueueDataService.AddOrUpdateTransferredCall(globalCallId, mMediaRecord.ToJson());
						}
						else
						{
							Logger.Log(LogLevel.Warning, mLoggingToken, "Transferred Device: [{0}] is not a Queue. Media Record will not be sent for CallID: [{1}].",
								dialedDigits, globalCallId);
						}

						// For non-queue destinations, the index update runs with no queue.
						UpdateElasticsearch(null);
					}
				}
			}
		}

		private void UpdateElasticsearch(QueueBase queue)
		{
			try
			{
				// Runs on its own task; the outer try only covers starting it.
				Task.Run(() =>
				{
					// On timeout the update goes ahead anyway with whatever GlobalCallId holds.
					// The stopwatch starts after this wait, so the 5000 ms warning excludes it.
					if(mWaitingForGlobalCallID.WaitOne(Settings.Default.GlobalCallIDReceivingDelayTimeoutInMilliseconds) == false)
					{
						Logger.Log(this, LogLevel.Warning, "UpdateElasticsearch() - Waiting for GlobalCallID finished by timeout ({0} ms)", Settings.Default.GlobalCallIDReceivingDelayTimeoutInMilliseconds);
					}
					
					Stopwatch sw = new Stopwatch();
					try
					{
						sw.Start();

						var phoneNumber = mMediaRecord.GetVariableData<string>("<<PhoneNumber>>");
						Guid siteId = mMediaRecord.GetVariableData<Guid>("<<SiteId>>");
						string email = mMediaRecord.GetVariableData<string>("<<Email>>");
						string mobilePhoneNumber = mMediaRecord.GetVariableData<string>("<<MobilePhoneNumber>>");
						string name = mMediaRecord.GetVariableData<string>("<<Name>>");
						var dnis = mMediaRecord.GetVariableData<string>("<<DNIS>>");

						//callaback logic
						var clientNumber = mMediaRecord.GetVariableData<string>("<<CallbackClientNumber>>");
						// A client number of "0" counts as absent, so no role switching happens.
						clientNumber = clientNumber == "0" ? null : clientNumber;
						var callbackId = mMediaRecord.GetVariableData<Guid>("<<CallbackOutboundWorkflowId>>");
						var callbackReason = mMediaRecord.GetVariableData<jaltaRen.Common.CallbackRequestReason>("<<CallbackReasonCode>>");
						if (callbackId != Guid.Empty && !string.IsNullOrEmpty(clientNumber) && !string.IsNullOrEmpty(dnis))
						{
							//when roles are switched the callback to client is the same as the phone number of the customer that had the case.
							if (clientNumber == phoneNumber)
							{
								// For example, with client number 5551234 equal to the caller's
								// number, the contact number becomes the DNIS. A ClickCallback
								// with different numbers uses the client number instead.
								phoneNumber = dnis; 
							}
							else if (callbackReason == jaltaRen.Common.CallbackRequestReason.ClickCallback)
							{
								//cannot have a contact that is both the agent and the customer so must set phone number to queue return number for callback (because of click to call).
								phoneNumber = clientNumber;
							}
						}

						var caseId = mMediaRecord.GetVariableData<string>("<<CaseId>>");

						var helper = new OmniChannelHelper(mRenvoVikDiagnostics, mMediaRecord, GlobalCallId, siteId, email, phoneNumber, mobilePhoneNumber, name);

						// The case ID is resolved only when the record has none, with the possibly
						// switched phone number.
						if (caseId.IsNullOrEmpty())
						{
							Guid mediaId = mMediaRecord.GetVariableData<Guid>("<<MediaId>>");

							Logger.Log(this, LogLevel.Trace, "{0} - Updating Case Id...", this);
							
							Stopwatch swUpdatecaseId = new Stopwatch();
							swUpdatecaseId.Start();
							helper.UpdateCaseId(phoneNumber, siteId, ((ElderixMediaProvider)ElderixMediaProvider).ConfigProvider, mediaId);
							swUpdatecaseId.Stop();
							Logger.Log(this, LogLevel.Trace, "{0} - Updating Case Id done. It took {1} msec", this, swUpdatecaseId.Elapsed.TotalMilliseconds);
						}

						helper.UpdateElasticsearch(((ElderixMediaProvider)ElderixMediaProvider).ConfigProvider, queue, GlobalCallId, jaltaRen.Lookup.NodeTypes.eSOFTPHONE);
					}
					catch (Exception ex)
					{
						Logger.Log(LoggingToken, ex);
					}
					finally
					{
						sw.Stop();
						if (sw.ElapsedMilliseconds >= 5000)
						{
							Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - It took [{1}] ms to update elastic search", this, sw.ElapsedMilliseconds);
						}
					}
				});
			}
			catch (Exception ex)
			{
				Logger.Log(LoggingToken, ex);
			}
		}

		private void AddAgentMonitor(BaseDevice agentDevice)
		{
			// Only Agent extensions monitor the calling agent. The work runs on a separate task,
			// so the call-received handler returns at once.
			if (mExtType == ExtensionType.Agent)
			{
				Task.Factory.StartNew(() =>
				{
					try
					{
						mIsCallerAgent = false;

						jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent agent = GetAgent(agentDevice.Dn);
						if (agent == null)
						{
							Logger.Log(LogLevel.Debug, mLoggingToken, "{0}  - PCI Compliance/Survey - Agent presence NOT detected - mIsCallerAgent [{1}]", this, mIsCallerAgent);
							return;
						}

						// The monitor is added only when either line state is not idle. The state
						// is read when the task runs, after ProcessMiTAIEvent may have updated it.
						if (mMitaiState != Workflow.Common.Telephony.eLineState.IDLE || mMiAudioState != ePrimeLineState.PRIME_LINE_IDLE)
						{
							mIsCallerAgent = true;

							#region Report
							Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - PCI Compliance/Survey - Agent presence detected - Agent: [{1}] - Extension: [{2}] - mIsCallerAgent: [{3}]",
								this, agent.Reporting, agentDevice.Dn, mIsCallerAgent);
							#endregion
							#region Update mediaRecord
							ElderixMediaProvider mediaProvider = (ElderixMediaProvider)ElderixMediaProvider;
							jaltaRen.Configuration.BusinessObjects.MediaServerBase node = mediaProvider.ConfigProvider.EntityCache.GetDevice<jaltaRen.Configuration.BusinessObjects.MediaServerBase>(agent.MediaServerRefId);
							// Records the agent's reporting value as <<AgentDN>> before the
							// monitor is added.
							mMediaRecord.UpdateVariableData("<<AgentDN>>", agent.Reporting, false);
							#endregion
							#region Report
							Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - PCI Compliance/Survey - Attempting to add Agent monitor on [{1}]", 
								this, agentDevice.Dn);
							#endregion

							AgentHoldStateLock = false; //Let us go Init.
							// The pair is stored so RemoveAgentMonitor can remove the monitor from
							// the same node and DN.
							AgentMonitorParams = new KeyValuePair<int, string>(node.NodeID, agentDevice.Dn);
							AgentMonitor = mediaProvider.CallCtrlClient.AddPhoneMonitor(AgentMonitorParams.Key, AgentMonitorParams.Value);
							AgentMonitor.CallControlEventReceived += AgentMonitor_CallControlEventReceived;
							Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - PCI Compliance/Survey - Successfully Added Agent monitor on [{1}]", 
								this, agentDevice.Dn);
						}
						else
						{
							Logger.Log(LogLevel.Debug, mLoggingToken, "{0}  - PCI Compliance/Survey - Skipping Add AgentMonitor - Phone is IDLE - mIsCallerAgent [{1}] - MiAudioState [{2}] - MitaiState [{3}]", 
								this, mIsCallerAgent, mMiAudioState.ToString(), mMitaiState.ToString());
						}
					}
					catch (Exception ex)
					{
						Logger.Log(mLoggingToken, ex);
					}
				});
			}
		}

		private void AgentMonitor_CallControlEventReceived(object sender, jaltaRen.Client.CallControl.CallControlEventArgs e)
		{
			#region Report
			Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - PCI Compliance/Survey - Received MitaiEvent: [{1}] on Agent [{2}]", 
				this, e.CallControlEvent.EventType.ToString(), e.CallControlEvent.DN);
			#endregion
			// Established and retrieved events track the agent's call ID. Hang-up and transfer
			// events remove the monitor. Other events are only logged.
			switch (e.CallControlEvent.EventType)
			{
				case EventType.CallEstablished:
					CallEstablishedEvent callEstablishedEvent = (CallEstablishedEvent)e.CallControlEvent;
					#region AgentCallID - Caller to Agent (not necessarily)
					AgentCallId = callEstablishedEvent.CallID; //2 - Caller to Agent 1 - Conference to Customer
					#endregion

					break;

				case EventType.CallRetrieved:
					CallRetrievedEvent callRetrievedEvent = (CallRetrievedEvent)e.CallControlEvent;

					#region AgentCallID - Caller to Agent (not necessarily)
					AgentCallId = callRetrievedEvent.CallID; //2 - Caller to Agent, 1 - Conference to Caller					
					#endregion

					#region AgentHoldStateLock
					if (AgentHoldStateLock)
					{
						try
						{ 
							// While the lock is on, every retrieve is followed by a hold on the
							// same call, which keeps the agent's call held. A failure is logged
							// with its stack trace.
							AgentMonitor.HoldCall(AgentMonitorParams.Value, callRetrievedEvent.CallID);
						}
						catch (Exception ex)
						{
							Logger.Log(LogLevel.Error, mLoggingToken, "{0} - PCI Compliance/Survey - AgentHoldStateLock FAILED\r\nCause: {1}\r\nStack: {2}", this, ex.Message, ex.StackTrace);
						}
					}
					#endregion
					break;

				case EventType.CallCleared:
				case EventType.CallTransferred:
				case EventType.DeviceDropped:
					#region Remove on hangup or transfer
					//On hang-up, remove monitor.
					#region Report
					Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - PCI Compliance/Survey - AgentEvent Received: [{1}]", 
						this, e.CallControlEvent.EventType.ToString());
					#endregion
					// The monitor is removed first on each hang-up or transfer, including the
					// device-dropped case below.
					RemoveAgentMonitor();

					if (e.CallControlEvent.EventType == EventType.DeviceDropped)
					{
						DeviceDroppedEvent deviceDroppedEvent = (DeviceDroppedEvent)e.CallControlEvent;
						// The cause is compared as a raw integer. On a match the port's own call
						// is cleared after the monitor is gone.
						if ((int)deviceDroppedEvent.EventCause == 241) //Transfer
						{
							#region Report
							Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - PCI Compliance/Survey - AgentEvent Received: [{1}] - EventCause: [{2}] - Clearing Port", this, e.CallControlEvent.EventType.ToString(), deviceDroppedEvent.EventCause.ToString());
							#endregion
							ClearCall();
						}
					}
					#endregion
					break;

				default:
					break;
			}
		}

		private string SpeakMicrosoft(Workflow.Common.Telephony.CallLeg callLeg, string voice, string text)
		{
			// Synthesises the text with Microsoft.Speech into a wav file cached by hash, so
			// repeated text is synthesised only once. It returns the cache path in every case.
			SpeechInfo speechInfo = CreateDefaultSpeechInfo(voice);
			string cachedFilePath = null;

			using (MD5 md5Hash = MD5.Create())
			{
				//added add the voice and sayas in the hash. Because different speech and different hint types generate different speech.
				string textToHash = string.Format("{0} - Spoken as VoiceId:{1} SayAs:{2}", text, speechInfo.Voice.Id, speechInfo.SayAs);
				// The cached file name is "mstts_" plus the 32 hex characters of the hash, placed
				// under MediaDir\Text, which is created if missing.
				string hash = GetMd5Hash(md5Hash, textToHash);
				string filename = "mstts_" + hash + ".wav";
				string _tempFolder = Path.Combine(jaltaRen.BAL.Settings.Common.MediaDir, "Text");
				if (!Directory.Exists(_tempFolder))
				{
					Directory.CreateDirectory(_tempFolder);
				}

				cachedFilePath = Path.Combine(_tempFolder, filename);
			}

			if (!File.Exists(cachedFilePath))
			{
				using (SpeechSynthesizer synthesizer = new SpeechSynthesizer())
				{
					try
					{
						PromptBuilder promptBuilder;
						SpeechAudioFormatInfo speechFormat;

						ConfigureSynthesizer(speechInfo, text, synthesizer, out promptBuilder, out speechFormat);
						synthesizer.SetOutputToWaveFile(cachedFilePath, speechFormat);
						// The synthesizer writes straight to the cache file. Output is reset to
						// null in finally, which releases the file.
						synthesizer.Speak(promptBuilder);
					}
					catch (Exception exc)
					{
						// On an exception a fixed phrase is spoken and the error is logged with
						// the call ID.
						synthesizer.Speak("Unknown speech grammer");
						Logger.Log(LogLevel.Error, LoggingToken, "CallId: [{0}] - MS:Speak error - Text: [{1}] Error: [{2}]", CallId, text, exc);
					}
					finally { synthesizer.SetOutputToNull(); }
				}
			}

			return cachedFilePath;
		}

		/// <summary>
		/// Defaults are no emphasis, medium rate and plain-text SayAs. The installed-voice list is
		/// built once for all ports under the static lock.
		/// </summary>
		private static SpeechInfo CreateDefaultSpeechInfo(string voice = "")
		{
			SpeechInfo speechInfo = new SpeechInfo()
			{
				Emphasis = SpeechEmphasis.NotSet,
				Rate = SpeechRate.Medium,
				SayAs = SpeechSayAs.Text,
			};

			lock (mSyncStaticObject)
			{
				if (mInstalledMsVoices == null)
				{
					using (var synthesizer = new SpeechSynthesizer())
					{
						mInstalledMsVoices = synthesizer.GetInstalledVoices().Select(vi => new VoiceInfo()
						{
							Culture = vi.VoiceInfo.Culture,
							Description = vi.VoiceInfo.Description,
							Id = vi.VoiceInfo.Id,
							Name = vi.VoiceInfo.Name,
						});
					}
				}
			}

			VoiceInfo selectedVoice = null;
			if (!string.IsNullOrEmpty(voice))
			{ // select by name
				// The voice argument arrives in lower case and matches a name or culture name
				// containing it. For example, "en-gb" matches culture en-GB, and the first match
				// wins.
				selectedVoice = mInstalledMsVoices.FirstOrDefault(vi => vi.Name.ToLower().Contains(voice) || vi.Culture.Name.ToLower().Contains(voice));
			}

			// voice not found or not specified, so get the default
			if (selectedVoice == null)
			{ 
				// Uses the first installed voice when none was given or none matched.
				selectedVoice = mInstalledMsVoices.FirstOrDefault();
			}

			speechInfo.Voice = selectedVoice;
			return speechInfo;
		}

		private static void ConfigureSynthesizer(SpeechInfo speechInfo, string text, SpeechSynthesizer synthesizer, out PromptBuilder promptBuilder, out SpeechAudioFormatInfo speechFormat)
		{
			if (!string.IsNullOrEmpty(speechInfo.Voice.Name))
			{ // select by name
				// Selects the voice by its name; without a name it falls back to the en-US hints.
				synthesizer.SelectVoice(speechInfo.Voice.Name);
			}
			else
			{ // fallback on culture
				synthesizer.SelectVoiceByHints(VoiceGender.NotSet, VoiceAge.NotSet, 0, new CultureInfo("en-US"));
			}

			// synthesizer rate/volume are separate to the prosodyBuilder ones.
			synthesizer.Rate = 0;
			// Maximum volume; the rate of 0 and this volume apply to the synthesizer itself.
			synthesizer.Volume = 100;
			promptBuilder = new PromptBuilder();
			string textToSay = text;

			// The pattern looks for a start tag with a matching end tag and no "<" between them.
			// For example, "<say-as>12</say-as>" matches, while plain text such as "1 < 2" does
			// not, so only marked-up text is passed through as SSML.
			if (Regex.IsMatch(textToSay, @"<([^\s^>]+)\s*[^>]*>[^<]*</(\1)>"))
			{ // text contains xml, so let it through			
				if (text.ToLower().Contains("</speak>"))
				{
					using (StringReader stringReader = new StringReader(textToSay))
					{
						// When a full speak document is given, only the inner XML of its speak
						// element is appended, since AppendSsmlMarkup receives a fragment.
						textToSay = new XPathDocument(stringReader).CreateNavigator().SelectSingleNode("//*[local-name()='speak']").InnerXml;
					}
				} 

				promptBuilder.AppendSsmlMarkup(textToSay);
			}
			else
			{ // just text
				// Plain text is spoken loud, in the selected voice's culture, with the rate and
				// emphasis from SpeechInfo, as a text hint.
				promptBuilder.Culture = synthesizer.Voice.Culture;
				PromptStyle promptStyle = new PromptStyle()
				{
					Volume = PromptVolume.Loud,
					Rate = (PromptRate)speechInfo.Rate,
					Emphasis = (PromptEmphasis)speechInfo.Emphasis,
				};

				promptBuilder.StartStyle(promptStyle);
				promptBuilder.AppendTextWithHint(text, speechInfo.SayAs);
				promptBuilder.EndStyle();
			}

			// A-law, 8000 samples per second, 8 bits, mono, 8000 bytes per second, block align 1:
			// the format the cached wav files are written in.
			speechFormat = new SpeechAudioFormatInfo(EncodingFormat.ALaw, 8000, 8, 1, 8000, 1, null);
		}

		/// <summary>
		/// Produces 32 lowercase hex characters from MD5's 16 bytes. SpeakMicrosoft uses the result
		/// as its cache file name.
		/// </summary>
		public static string GetMd5Hash(MD5 md5Hash, string input)
		{
			// Convert the input string to a byte array and compute the hash.
			byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));

			// Create a new Stringbuilder to collect the bytes
			// and create a string.
			StringBuilder sBuilder = new StringBuilder();

			// Loop through each byte of the hashed data 
			// and format each one as a hexadecimal string.
			for (int i = 0; i < data.Length; i++)
			{
				sBuilder.Append(data[i].ToString("x2"));
			}

			// Return the hexadecimal string.
			return sBuilder.ToString();
		}

		// Verify a hash against a string.
		public static bool VerifyMd5Hash(MD5 md5Hash, string input, string hash)
		{
			// Hash the input.
			string hashOfInput = GetMd5Hash(md5Hash, input);

			// Create a StringComparer an compare the hashes.
			StringComparer comparer = StringComparer.OrdinalIgnoreCase;

			// The comparison ignores case, so an uppercase hex hash of the same input also
			// verifies.
			return comparer.Compare(hashOfInput, hash) == 0;
		}

		private string CheckAndGetValidIPv4Nic(string nicIPv4Addr)
		{
			try
			{
				IPAddress ip;
				// TryParse leaves ip null on failure. An IPv6 address also counts as invalid,
				// because only InterNetwork is accepted.
				IPAddress.TryParse(nicIPv4Addr, out ip);
				if (ip == null || ip.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)
				{
					Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - Invalid IPv4 Binding Nic [{1}].", this, nicIPv4Addr);
					var computer = ((ElderixMediaProvider)ElderixMediaProvider).ConfigProvider.Computers.ToSafeList().FirstOrDefault(c => c.Name == jaltaRen.BAL.Settings.Common.ComputerName);
					if (computer != null)
					{
						// The replacement is the binding IP of the configured computer whose name
						// equals this machine's. Without a match, the original value is returned.
						nicIPv4Addr = computer.MitaiBindingIP;
						Logger.Log(LogLevel.Warning, mLoggingToken, "{0} - Found valid IPv4 Binding Nic [{1}] on Computer [{2}].",
							this, nicIPv4Addr, jaltaRen.BAL.Settings.Common.ComputerName);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}

			return nicIPv4Addr;
		}

		/// <summary>
		/// Audio-end and stop messages report completion only when no PlayPrompt list is running.
		/// While a list runs they are ignored, and PlayPrompt reports completion itself.
		/// </summary>
		private void StopPlayingPrompt(PF_MiAUDIO_MSG msg)
		{
			string type = "MiAUDIO event";
			if (!mPlayPromptInProgress)
			{
				Logger.Log(LogLevel.Debug, mLoggingToken, "{0} - {1} {2} - Wave Playback completed", this, type, msg.ToString());
				FireTelephonyResponse(new TelephonyResponseMediaArg(Workflow.Common.Telephony.eMediaEvent.ePlaybackComplete));
			}
		}
	}
}
