/*
 * Collects caller-entered digits, or chat and SMS text, for a routing workflow as an asynchronous
 * activity. BeginExecute keeps per-run state in runtime variables of the media record: a stop
 * flag, two ManualResetEvents and a StringBuilder. It then builds Rx subscriptions through
 * StartCollectingData and starts PerformAction on a worker thread through the delegate's
 * BeginInvoke. Each chunk an Rx callback receives goes to ProcessCollectedData, which buffers it
 * and, on timeout, terminating data or maximum length, disposes the subscriptions and sets the
 * completion event that PerformAction waits on. EndExecute then logs, sets CollectedData and
 * reports the result before scheduling the next action; Cancel and Abort set the same completion
 * event to release the waiting worker.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Text;
using System.Threading;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.Workflow.Activities.Actions
{
    /// <summary>
    /// Asynchronous routing activity whose instance fields carry the terminating data and
    /// confirmation mode from BeginExecute to the worker and EndExecute, while per-run signals and
    /// the buffer live in the media record's runtime variables.
    /// </summary>
    public sealed class CollectDataActivity : RoutingActivity
    {
        #region Fields
        /// <summary>
        /// Terminating data read from TerminatingDigit; BeginExecute turns null into empty, so the
        /// Contains and Replace calls later never receive null.
        /// </summary>
        private string mTerminationData;
        /// <summary>
        /// True only when exactly one digit is expected and there is no terminating data;
        /// PerformAction and EndExecute then skip their terminating-data handling.
        /// </summary>
        private bool mCollectingConfirmationData;
        /// <summary>
        /// Bound once in the constructor, so BeginExecute and EndExecute call BeginInvoke and
        /// EndInvoke on the same delegate instance, as the asynchronous delegate pattern requires.
        /// </summary>
        private readonly Func<IMediaRecord, CompositeDisposable, IWorkflowInstanceInfo, ITrackingParticipant, string> PerformActionDelegate;

        /// <summary>
        /// This LittleCallVariable variable keeps track of the collected data.
        /// </summary>
        private const string cCollectedDataVarName = "b92723d8-4cb9-4edf-8c11-e5d276e85604";

        /// <summary>
        /// This LittleCallVariable variable keeps track of the thread signaling completion.
        /// </summary>
        private const string cCompletionSignalVarName = "8d1764b5-d043-4abe-aa62-e5ebd5670236";

        /// <summary>
        /// This LittleCallVariable variable keeps track of the thread to stop collecting data.
        /// </summary>
        private const string cStopCollectingDataVarName = "07842914-3b4c-4714-8b83-2af73defcd60";

        /// <summary>
        /// This LittleCallVariable variable keeps track of the signal from the activity thread to the completion thread.
        /// </summary>
        private const string cActivityExecutedSignalVarName = "0ad6b6e8-f621-4d91-a457-32e577078f79";
        #endregion

        /// <summary>
        /// Seconds of silence allowed before data arrives; StartCollectingData converts it with
        /// TimeSpan.FromSeconds.
        /// </summary>
        public InArgument<int> NoDigitTimeout { get; set; }

        /// <summary>
        /// Seconds allowed between chunks once data has started arriving.
        /// </summary>
        public InArgument<int> InterDigitTimeout { get; set; }

        /// <summary>
        /// A shorter result only causes a warning in EndExecute and is still written to
        /// CollectedData; a value of 1 together with MaximumDigits 1 and no terminating data
        /// selects confirmation mode.
        /// </summary>
        public InArgument<int> MinimumDigits { get; set; }

        /// <summary>
        /// Collection stops once the buffer length reaches this value; for example with 4, chunks
        /// "1", "2", "3", "4" end collection after the fourth append, with no terminating data
        /// needed.
        /// </summary>
        public InArgument<int> MaximumDigits { get; set; }

        /// <summary>
        /// A chunk exactly equal to this value ends collection, and PerformAction removes it from
        /// the returned text.
        /// </summary>
        public InArgument<string> TerminatingDigit { get; set; }

        /// <summary>
        /// When true the no-digit timer runs from the start; when false it starts only after an
        /// OnStartInputTimer Start event for this workflow.
        /// </summary>
        public InArgument<bool> TimersEnabled { get; set; }

        /// <summary>
        /// Written by EndExecute only when non-empty data was collected; otherwise it is left
        /// unset.
        /// </summary>
        public OutArgument<string> CollectedData { get; set; }

        public CollectDataActivity()
        {
            this.IsAsync = true;
            this.mTerminationData = string.Empty;
            this.mCollectingConfirmationData = false;
            // PerformAction is an instance method, so the worker reads mTerminationData and
            // mCollectingConfirmationData from this object.
            this.PerformActionDelegate = PerformAction;
        }

        /// <summary>
        /// Registers each argument with the runtime through BindArgument, so the Get and Set calls
        /// in BeginExecute, StartCollectingData and EndExecute resolve against the context.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            this.BindArgument(metadata, new RuntimeArgument("NoDigitTimeout", typeof(Int32), ArgumentDirection.In), this.NoDigitTimeout);
            this.BindArgument(metadata, new RuntimeArgument("InterDigitTimeout", typeof(Int32), ArgumentDirection.In), this.InterDigitTimeout);
            this.BindArgument(metadata, new RuntimeArgument("MinimumDigits", typeof(Int32), ArgumentDirection.In), this.MinimumDigits);
            this.BindArgument(metadata, new RuntimeArgument("MaximumDigits", typeof(Int32), ArgumentDirection.In), this.MaximumDigits);
            this.BindArgument(metadata, new RuntimeArgument("TerminatingDigit", typeof(string), ArgumentDirection.In), this.TerminatingDigit);
            this.BindArgument(metadata, new RuntimeArgument("TimersEnabled", typeof(bool), ArgumentDirection.In), this.TimersEnabled);
            this.BindArgument(metadata, new RuntimeArgument("CollectedData", typeof(string), ArgumentDirection.Out), this.CollectedData);
        }

        /// <summary>
        /// Order matters here: all runtime variables must exist and be reset before
        /// StartCollectingData subscribes, because an Rx callback can call ProcessCollectedData,
        /// which reads the buffer and sets the completion event, as soon as input arrives.
        /// </summary>
        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            mTerminationData = TerminatingDigit.Get(context);

            // Reset wait event for stopping data collection.
            LittleCallVariable stopCollectingDataVariable = MediaRecord.Get(context).CreateOrGetRuntimeVariable(cStopCollectingDataVarName);
            // Clears a stop flag left true by an earlier collection on the same media record;
            // otherwise the first chunk would not open an inter-digit subscription.
            MediaRecord.Get(context).UpdateVariableData(stopCollectingDataVariable.ID, false, stopCollectingDataVariable, false);

            // Create and reset wait handle for completion. (Thread.Sleep() does not seem to function.)
            LittleCallVariable completionSignalVariable = MediaRecord.Get(context).CreateOrGetRuntimeVariable(cCompletionSignalVarName);
            // A new event replaces the stored one on each run, because PerformAction closes the
            // previous one in its finally block.
            MediaRecord.Get(context).UpdateVariableData(completionSignalVariable.ID, new ManualResetEvent(false), completionSignalVariable, false);
            MediaRecord.Get(context).GetVariableData<ManualResetEvent>(cCompletionSignalVarName).Reset();

            // Create and reset wait handle indicating the execution is complete.
            LittleCallVariable activityExecutedVariable = MediaRecord.Get(context).CreateOrGetRuntimeVariable(cActivityExecutedSignalVarName);
            // PerformAction sets this when it finishes; Cancel waits on it so that it does not
            // return while the worker still uses the record.
            MediaRecord.Get(context).UpdateVariableData(activityExecutedVariable.ID, new ManualResetEvent(false), activityExecutedVariable, false);
            MediaRecord.Get(context).GetVariableData<ManualResetEvent>(cActivityExecutedSignalVarName).Reset();
            
            // Create or reset the variable for the collected data.
            LittleCallVariable collectedDataVariable = MediaRecord.Get(context).CreateOrGetRuntimeVariable(cCollectedDataVarName);
            // Fresh buffer for this run; ProcessCollectedData writes into it and PerformAction
            // reads it back.
            MediaRecord.Get(context).UpdateVariableData(collectedDataVariable.ID, new StringBuilder(), collectedDataVariable, false);
            MediaRecord.Get(context).GetVariableData<StringBuilder>(cCollectedDataVarName).Clear();

            // A null TerminatingDigit becomes empty, so later string calls always get a value.
            if (string.IsNullOrEmpty(mTerminationData))
            {
                mTerminationData = string.Empty;
            }

            mCollectingConfirmationData = false;

            // Example: MinimumDigits 1, MaximumDigits 1 and an empty TerminatingDigit select
            // confirmation mode; any other combination leaves it false.
            if ((MinimumDigits.Get(context) == 1) && (MaximumDigits.Get(context) == 1) && (string.IsNullOrEmpty(mTerminationData)))
            {
                mCollectingConfirmationData = true;
            }

            // If collection finishes before the worker reaches WaitOne, the manual-reset event
            // stays set, so the wait returns at once and no input is lost.
            var disposable = StartCollectingData(context);

            // Everything the worker needs is taken from the context here and passed as arguments,
            // so PerformAction never touches the context; callback is invoked when PerformAction
            // returns.
            return PerformActionDelegate.BeginInvoke(
                MediaRecord.Get(context),
                disposable,
                context.GetExtension<IWorkflowInstanceInfo>(),
                context.GetExtension<ITrackingParticipant>(),
                callback,
                state);
        }

        /// <summary>
        /// Blocks a worker thread until ProcessCollectedData, Cancel or Abort sets the completion
        /// event, then disposes every subscription and returns the buffered text with terminating
        /// data removed.
        /// </summary>
        private string PerformAction(IMediaRecord mediaRecord, CompositeDisposable disposable, IWorkflowInstanceInfo workflowInstanceInfo, ITrackingParticipant trackingParticipant)
        {
            var waitForCompletion = mediaRecord.GetVariableData<ManualResetEvent>(cCompletionSignalVarName);

            try
            {
                // Wait until the completion of data collection.
                waitForCompletion.WaitOne();

                // Cleanup here
                disposable.Dispose();

                // Get the collected data and return result to callback.
                var collectData = mediaRecord.GetVariableData<StringBuilder>(cCollectedDataVarName);

                //confirmation data will have a terminating digit '#' hence skipped
                if ((!mCollectingConfirmationData) && (!string.IsNullOrEmpty(mTerminationData)) && ((collectData.ToString() != mTerminationData)) && (collectData.ToString().Contains(mTerminationData)))
                {
                    // Example: terminating data "#" and buffer "12#" give "12"; a buffer of just
                    // "#" is excluded by the condition above, and every occurrence is removed, not
                    // only the last one.
                    collectData = new StringBuilder(collectData.ToString().Replace(mTerminationData, ""));

                    var dataVariable = mediaRecord.CreateOrGetRuntimeVariable(cCollectedDataVarName);
                    // Stores the stripped buffer back so the runtime variable matches the returned
                    // value.
                    mediaRecord.UpdateVariableData(dataVariable.ID, collectData, dataVariable, false);
                }

                // After a cancel or abort this returns whatever had been buffered up to that
                // point.
                return collectData.ToString();
            }
            finally
            {
                // Runs even when the wait or disposal throws: the executed signal releases a
                // waiting Cancel, then both events are closed, which is why BeginExecute creates
                // new ones and ProcessCollectedData and Cancel catch ObjectDisposedException.
                var relSignal = mediaRecord.GetVariableData<ManualResetEvent>(cActivityExecutedSignalVarName);
                relSignal.Set();
                relSignal.Close();
                waitForCompletion.Close();
            }
        }

        /// <summary>
        /// Takes the worker's result and, when it is non-empty, logs it, sets CollectedData and
        /// reports it; the next action is scheduled in every case.
        /// </summary>
        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            try
            {
                // EndInvoke rethrows any exception raised inside PerformAction, which the catch
                // below then traces.
                var collectedData = this.PerformActionDelegate.EndInvoke(result);
                Logger.Log(Level.Info, LoggingTokens.GetRedirectToken(MediaRecord.Get(context)), "CollectDataActivity {0} Data Collected - {1} digits", string.IsNullOrEmpty(collectedData) ? "- No" : "-", collectedData.Length);
                if (!string.IsNullOrEmpty(collectedData))
                {
                    // Example: MinimumDigits 4 and "12" log a warning for 2 of 4 digits, and "12"
                    // is still written to CollectedData below.
                    if(collectedData.Length < MinimumDigits.Get(context))
                    {
                        Logger.Log(Level.Warn, LoggingTokens.GetRedirectToken(MediaRecord.Get(context)), "CollectDataActivity - Invalid Data Collected - User entered a Total of [{0}] Digit(s) - MinDigit required is [{1}]", collectedData.Length, MinimumDigits.Get(context));
                    }
                    else if ((!mCollectingConfirmationData) && (!string.IsNullOrEmpty(collectedData.ToString())) && (!collectedData.ToString().Contains(mTerminationData)))
                    {
                        // Only logs; no variable is written at this point.
                        Logger.Log(Level.Info, LoggingTokens.GetRedirectToken(MediaRecord.Get(context)), "CollectDataActivity - Updating LastCollectedDigits with user collected data.");
                    }


                    this.CollectedData.Set(context, collectedData.ToString());
                    // The reporting extension is optional; when it is absent nothing is reported.
                    IReportingProvider reportingProvider = context.GetExtension<IReportingProvider>();
                    if (reportingProvider != null)
                    {
                        // Reports the length of the text, after any terminating data has been
                        // stripped by PerformAction.
                        reportingProvider.DataSent(MediaRecord.Get(context), collectedData.Length);
                    }
                }

            }
            catch (Exception ex)
            {
                // On any failure CollectedData stays unset and the error is only traced.
                TraceHelper.DbTraceError(this, context, MediaRecord.Get(context), ex);
                TraceHelper.ConversationLog(this, MediaRecord.Get(context), ex);
            }
            // Placed outside the try, so the workflow moves on whether or not collection
            // succeeded.
            this.ScheduleNextAction(context);
        }

        /// <summary>
        /// Creates CompositeDisposable containing all the disposables needed for data collection.
        /// </summary>
        private CompositeDisposable StartCollectingData(NativeActivityContext context)
        {
            // Encapsulate all subscriptions into a CompositeDisposable so TPL will dispose of all.
            var dispoables = new CompositeDisposable();

            // The lambdas below capture these variables, not their values, so a callback sees a
            // subscription assigned after it was created; ProcessCollectedData, however, receives
            // the value at the moment of each call.
            IDisposable rxNoDataTimeout = null;
            IDisposable rxInterDataTimeout = null;
            // Read once here, because the callbacks run outside the workflow context.
            int maxDigits = MaximumDigits.Get(context);
            IMediaRecord mediaRecord = MediaRecord.Get(context);

            // Get the call ids to observe. [THIR/CONF Aware] (For conference, each call needs a subscription with observable timeouts)
            List<string> callIDs = new List<string> {};
            // The initiating call is <<CallID>>, falling back to <<GlobalCallId>> when that is
            // null.
            string firstOrInitiatingCallID = mediaRecord.GetVariableData<string>("<<CallID>>") ?? mediaRecord.GetVariableData<string>("<<GlobalCallId>>");
            callIDs.Add(firstOrInitiatingCallID);
            
            //get the IVR callid if exists 
            string aaCallID = mediaRecord.GetVariableData<string>("<<ListenToDtmfForCallID>>");
            // The call listening for DTMF is added only when that variable is present.
            if (aaCallID != null)
            {
                callIDs.Add(aaCallID);
            }

            //get the remaining if second leg exists (THIR/CONF)
            List<string> secondLegCalls = mediaRecord.GetVariableData<List<string>>("<<ConferenceMemberCallIds>>");
            // Conference members are added after the initiating and DTMF calls, and the Contains
            // check keeps each ID in the list once.
            if (secondLegCalls != null)
            {
                foreach (string call in secondLegCalls)
                {
                    if (!callIDs.Contains(call))
                    {
                        Logger.Log(this, Level.Info, "JG - CallID {0}", call);
                        callIDs.Add(call);
                    }
                }
            }

            // Shared by every log line in the callbacks below.
            Token _loggingToken = LoggingTokens.GetRedirectToken(mediaRecord);

            // Data events are kept only when their WorkflowInstanceId is in callIDs; each
            // Subscribe on collectedDataSource attaches its own event handler, so every
            // subscription below sees every matching event.
            IInteractiveActions actions = context.GetExtension<IInteractiveActions>();

            // Observe CollectedDataReceived events.
            var collectedDataSource = Observable.FromEventPattern<CollectedDataArg>(
                handler => actions.OnCollectedDataReceived += handler,
                handler => actions.OnCollectedDataReceived -= handler)
                .Where(evt => callIDs.Contains(evt.EventArgs.WorkflowInstanceId)) // Listen to user input for all callids
                .Select(evt => evt.EventArgs);

            IDisposable rxStartInputTimer = null;
            IDisposable rxNoInputTimeout = null;
            // Input-timer events are kept only when their WorkflowId equals the record's
            // <<WorkflowId>>, which is read again for each event.
            IVoiceActions vActions = context.GetExtension<IVoiceActions>();
            var rxInputStartTimers = Observable.FromEventPattern<InputTimerEventArgs>(
                handler => vActions.OnStartInputTimer += handler,
                handler => vActions.OnStartInputTimer -= handler)
                .Where(evt => evt.EventArgs.WorkflowId == mediaRecord.GetVariableData<Guid>("<<WorkflowId>>")) // Only listen to FirstOrInitiating callID
                .Select(evt => evt.EventArgs);

            // Create observables timeouts.
            int noDigitTimeout = (int)this.NoDigitTimeout.Get(context);
            // Both timeouts are in seconds; zero makes the Rx Timeout fire immediately.
            int interDigitTimeout = (int)this.InterDigitTimeout.Get(context);

            bool timersEnabled = (bool)this.TimersEnabled.Get(context);

            Logger.Log(Level.Info, _loggingToken, "CollectDataActivity - Start Collecting Data - NoDigitTimeout: [{0}] - TerminationData: [{1}] - InterDigitTimeout: [{2}] - MinDigits: [{3}] - MaxDigits: [{4}]", noDigitTimeout, mTerminationData, interDigitTimeout, MinimumDigits.Get(context), MaximumDigits.Get(context));

            // On SIP only chunks from the <<CallID>> call are processed; on other platforms any
            // call in callIDs is accepted.
            PlatformType platformType = mediaRecord.GetVariableData<PlatformType>("<<PlatformType>>");
            // Timers-enabled path: the no-digit timer starts as soon as this subscription is made.
            if (timersEnabled)
            {
                Logger.Log(Level.Info, _loggingToken, 
                   "CollectDataActivity - Input Timers are enabled. NoDigitTimeout: [{0}]",
                   noDigitTimeout);

                // Timeout raises OnError with a TimeoutException if noDigitTimeout seconds pass
                // with no chunk; the error ends this subscription and the error handler below
                // reports it as a timeout.
                rxNoDataTimeout = collectedDataSource
                        .Timeout(TimeSpan.FromSeconds(noDigitTimeout))
                        .Subscribe(evt1 =>
                        {
                            if (platformType != PlatformType.SIP || evt1.WorkflowInstanceId == mediaRecord.GetVariableData<string>("<<CallID>>") )
                            {
                                // Processes the first chunk; in its non-empty branch
                                // ProcessCollectedData disposes this no-digit subscription.
                                ProcessCollectedData(evt1.CollectedData, mediaRecord, rxNoDataTimeout, rxInterDataTimeout, maxDigits, rxStartInputTimer, rxNoInputTimeout);

                                // If that chunk did not end collection, an inter-digit
                                // subscription with its own timer takes over later chunks.
                                if (mediaRecord.GetVariableData<bool>(cStopCollectingDataVarName) == false)
                                {
                                    rxInterDataTimeout =
                                    collectedDataSource.Timeout(TimeSpan.FromSeconds(interDigitTimeout))
                                        .Subscribe(
                                            evt2 => ProcessCollectedData(evt2.CollectedData, mediaRecord, rxNoDataTimeout, rxInterDataTimeout, maxDigits, rxStartInputTimer, rxNoInputTimeout),
                                            ex => ProcessCollectedData(string.Empty, mediaRecord, rxNoDataTimeout, rxInterDataTimeout, maxDigits, rxStartInputTimer, rxNoInputTimeout));

                                    // Added to the composite so the Dispose in PerformAction also
                                    // ends it.
                                    dispoables.Add(rxInterDataTimeout);
                                }
                            }
                        },
                        ex =>
                        {
                            // An empty string marks a timeout, which makes ProcessCollectedData
                            // stop collection and signal completion.
                            ProcessCollectedData(string.Empty, mediaRecord, rxNoDataTimeout, rxInterDataTimeout, maxDigits, rxStartInputTimer, rxNoInputTimeout);
                        });

                // The composite owns every subscription, so one Dispose in PerformAction releases
                // all of them.
                dispoables.Add(rxNoDataTimeout);
            }
            else
            {
                // Timers-disabled path: data is processed, but silence alone never ends collection
                // until a Start event opens a timer.
                Logger.Log(Level.Info, _loggingToken,
                    "CollectDataActivity - Input Timers are disabled. Waiting for StartInputTimers events...");

                // No Timeout operator here, so this subscription waits for data, a ForceTimeout or
                // Cancel event, Cancel or Abort.
                rxNoDataTimeout =
                        collectedDataSource.Subscribe(evt1 =>
                        {
                            if (platformType != PlatformType.SIP || evt1.WorkflowInstanceId == mediaRecord.GetVariableData<string>("<<CallID>>")) 
                            {
                                ProcessCollectedData(evt1.CollectedData, mediaRecord, rxNoDataTimeout, rxInterDataTimeout, maxDigits, rxStartInputTimer, rxNoInputTimeout);

                                // Same hand-off as the timers-enabled path: only when collection
                                // goes on is an inter-digit timer started.
                                if (mediaRecord.GetVariableData<bool>(cStopCollectingDataVarName) == false)
                                {
                                    rxInterDataTimeout = collectedDataSource.Timeout(TimeSpan.FromSeconds(interDigitTimeout))
                                    .Subscribe(evt2 => ProcessCollectedData(evt2.CollectedData, mediaRecord, rxNoDataTimeout, rxInterDataTimeout, maxDigits, rxStartInputTimer, rxNoInputTimeout), ex =>
                                        {
                                            Logger.Log(Level.Info, _loggingToken, "CollectDataActivity - InterDigit Timeout occurred.");

                                            // An inter-digit timeout ends collection with what has
                                            // been buffered so far.
                                            ProcessCollectedData(string.Empty, mediaRecord, rxNoDataTimeout, rxInterDataTimeout, maxDigits, rxStartInputTimer, rxNoInputTimeout);
                                        });

                                    dispoables.Add(rxInterDataTimeout);

                                    Logger.Log(Level.Info, _loggingToken, "CollectDataActivity - InterDigit Timer started. InterDigitTimeoutTimeout: [{0}]", interDigitTimeout);
                                }
                            }
                        },
                        ex =>
                        {
                            // Errors on this source are only logged; collection then depends on
                            // the other subscriptions or on Cancel and Abort.
                            Logger.Log(Level.Info, _loggingToken, "CollectDataActivity - Error occured processing collected data");
                        });

                dispoables.Add(rxNoDataTimeout);

                // Start input timer handlers
                rxStartInputTimer = rxInputStartTimers.Subscribe(
                    ev =>
                    {
                        // Cases for collected data end (no timeout):  
                        //  - (Case #1) ForceTimeout triggered when caller still on the line (ForceTimeout should never happen if no activity on the line)

                        // Only observe a timeout if:
                        //  - (Case #2) StartInputTimer is requested (still on the line) and no digit is collected before NoInputTimeoutTimeout
                        //  - (Case #3) StartInputTimer is requested (still on the line) and the NoInputTimeoutTimeout is cancelled
                        if (ev.Action == InputTimersActions.ForceTimeout) // Case #1
                        {
                            // A forced timeout ends collection through the empty-string timeout
                            // path.
                            Logger.Log(Level.Info, _loggingToken, "CollectDataActivity - Start Input Timer - Force Timeout request received");

                            ProcessCollectedData(string.Empty, mediaRecord, rxNoDataTimeout, rxInterDataTimeout, maxDigits, rxStartInputTimer, rxNoInputTimeout);
                        }
                        else if (ev.Action == InputTimersActions.Cancel) // Case #3
                        {
                            Logger.Log(Level.Info, _loggingToken, "CollectDataActivity - Start Input Timer - Cancel request received");

                            // Null also counts as timed out: StringBuilder.Append(null) adds
                            // nothing, and collection ends and signals completion.
                            ProcessCollectedData(null, mediaRecord, rxNoDataTimeout, rxInterDataTimeout, maxDigits, rxStartInputTimer, rxNoInputTimeout);
                        }
                        else if (ev.Action == InputTimersActions.Start) // Case #2
                        {
                            // Start opens a no-digit timer: the first chunk stops it, and
                            // noDigitTimeout seconds of silence end collection as a timeout.
                            Logger.Log(Level.Info, _loggingToken, "CollectDataActivity - Start Input Timer - Start request received - NoDigitTimeoutTimeout: [{0}]", noDigitTimeout);

                            rxNoInputTimeout =
                                collectedDataSource.Timeout(TimeSpan.FromSeconds(noDigitTimeout)).
                                    Subscribe(
                                        ev1 =>
                                        {
                                            // By the time a chunk arrives rxNoInputTimeout holds
                                            // this subscription, so the timer stops after the
                                            // first chunk; chunk processing stays with the data
                                            // subscriptions above.
                                            if (rxNoInputTimeout != null)
                                            {
                                                rxNoInputTimeout.Dispose();
                                            }

                                            Logger.Log(Level.Info, _loggingToken, "CollectDataActivity - Input Timer stopped (Data received)");
                                        },
                                        ex => // No InputTimeout
                                        {
                                            Logger.Log(Level.Info, _loggingToken, "CollectDataActivity - No Input Timeout occurred. NoDigitTimeout: [{0}]", noDigitTimeout);

                                            ProcessCollectedData(string.Empty, mediaRecord, rxNoDataTimeout, rxInterDataTimeout, maxDigits, rxStartInputTimer, rxNoInputTimeout);
                                        });

                            // Kept in the composite so it is disposed even if the timer never
                            // fires.
                            dispoables.Add(rxNoInputTimeout);

                            Logger.Log(Level.Info, _loggingToken, "CollectDataActivity - Start Input Timer - NoDigitTimeoutTimeout: [{0}]", noDigitTimeout);
                        }
                });

                // The composite also ends the input-timer subscription when PerformAction disposes
                // it.
                dispoables.Add(rxStartInputTimer);
            }

            // Returned to BeginExecute, which passes it to PerformAction to dispose after
            // completion.
            return dispoables;
        }

        /// <summary>
        /// Append collected data and signal completion when termination/terminating digits are received.
        /// </summary>
        /// <param name="data">Collected data string.</param>
        /// <param name="rxNoDataTimeout">Subscription to the Rx library for first callid activity.</param>
        /// <param name="rxInterDataTimeout">Subscription to the Rx library for first callid activity.</param>
        /// <param name="rxStartInputTimers">Subscription to the Rx library for first callid input timer event.</param>
        /// <param name="rxNoInputTimeout">Subscription to the Rx library for all callids no input timeout events.</param>
        private void ProcessCollectedData(string data, IMediaRecord mediaRecord, IDisposable rxNoDataTimeout, IDisposable rxInterDataTimeout, int maxDigits, IDisposable rxStartInputTimers, IDisposable rxNoInputTimeout)
        {
            // data hase the collected data (string.empty indicates a timeout, null indicates a cancel was issued)
            bool timedout = string.IsNullOrEmpty(data);

            // Append collected data.
            StringBuilder collectData = mediaRecord.GetVariableData<StringBuilder>(cCollectedDataVarName);
            // Workflow type decides whether a chunk is appended or replaces the buffer.
            var workflowType = mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");
            // Example: voice chunks "1" then "2" give "12"; for chat or SMS a non-empty chunk
            // replaces the buffer, so "hello" then "hi" give "hi".
            if((workflowType.IsChatType() || workflowType.IsSMSType()) && !timedout)
            {
                collectData = new StringBuilder(data);
            }
            else
            {
                // On timeout an empty or null chunk appends nothing, so the buffer is unchanged.
                collectData.Append(data);
            }
            
            var dataVariable = mediaRecord.CreateOrGetRuntimeVariable(cCollectedDataVarName);
            // Writes the buffer back, which is needed when the chat or SMS path created a new
            // StringBuilder.
            mediaRecord.UpdateVariableData(dataVariable.ID, collectData, dataVariable, false);

            // Stops on an empty or null chunk, on a chunk exactly equal to the terminating data,
            // or when the length reaches maxDigits; for example with maxDigits 4 and terminating
            // "#", "12" plus "#" stops at length 3, and terminating data counts toward the length.
            if (timedout || data == this.mTerminationData || collectData.Length >= maxDigits)
            {
                var stopCollectingDataVariable = mediaRecord.CreateOrGetRuntimeVariable(cStopCollectingDataVarName);
                // The subscribe callbacks read this flag to decide whether to open an inter-digit
                // subscription after this call.
                mediaRecord.UpdateVariableData(stopCollectingDataVariable.ID, true, stopCollectingDataVariable, false);

                // Cleanup on Rx subscriber.
                if (rxNoDataTimeout != null)
                {
                    // Disposing a subscription from inside its own callback is permitted in Rx and
                    // stops further events to it.
                    rxNoDataTimeout.Dispose();
                }

                if (rxInterDataTimeout != null)
                {
                    rxInterDataTimeout.Dispose();
                }

                if (rxStartInputTimers != null)
                {
                    rxStartInputTimers.Dispose();
                }

                if (rxNoInputTimeout != null)
                {
                    rxNoInputTimeout.Dispose();
                }

                // Signal completion.
                try
                {
                    // Wakes PerformAction; a run that already finished may have closed the event,
                    // which the catch below absorbs.
                    mediaRecord.GetVariableData<ManualResetEvent>(cCompletionSignalVarName).Set();
                }
                catch (ObjectDisposedException ex)
                {
                    TraceHelper.ConversationLog(this, Level.Debug, mediaRecord, "The EventWaitHandle CompletionSignal has already been disposed. {0}", ex);
                }
            }
            else if(!string.IsNullOrEmpty(collectData.ToString()))
            // Since data is not timedout, terminating digits or reached maxdigits, dispose NoDataTimeOut and start
            // new interdigittimeout.
            {
                // Data arrived but collection continues: the no-digit and input-timer
                // subscriptions are dropped, and the inter-digit subscription stays to govern the
                // rest.
                if (rxNoDataTimeout != null)
                {
                    rxNoDataTimeout.Dispose();
                }

                if (rxStartInputTimers != null)
                {
                    rxStartInputTimers.Dispose();
                }

                if (rxNoInputTimeout != null)
                {
                    rxNoInputTimeout.Dispose();
                }
            }
        }

        /// <summary>
        /// Sets completion so PerformAction returns, then waits, bounded by Timeout, for its
        /// finally block to set the executed signal before base.Cancel runs.
        /// </summary>
        protected override void Cancel(NativeActivityContext context)
        {
            IMediaRecord littleCall = null;
            try
            {
                littleCall = MediaRecord.Get(context);

                // Signal completion.
                littleCall.GetVariableData<ManualResetEvent>(cCompletionSignalVarName).Set();

                // Wait until the activity has finished execution.
                littleCall.GetVariableData<ManualResetEvent>(cActivityExecutedSignalVarName).WaitOne(Timeout.Get(context));
            }
            catch (ObjectDisposedException ex)
            {
                // PerformAction closes both events when it finishes, so a cancel arriving after
                // that lands here.
                TraceHelper.ConversationLog(this, Level.Debug, littleCall, "An EventWaitHandle has already been disposed. {0}", ex);
            }
            catch (Exception ex)
            {
                TraceHelper.ConversationLog(this, littleCall, ex);
            }
            finally
            {
                // Runs whatever happened above, so cancellation always reaches the base class.
                base.Cancel(context);
            }
        }

        /// <summary>
        /// Only sets completion, without waiting for the worker, and always calls base.Abort.
        /// </summary>
        protected override void Abort(NativeActivityAbortContext context)
        {
            IMediaRecord littleCall = null;
            try
            {
                littleCall = MediaRecord.Get(context);

                // Signal completion.
                littleCall.GetVariableData<ManualResetEvent>(cCompletionSignalVarName).Set();

                // Logged at warning level after the completion signal, so the log does not delay
                // releasing the worker.
                TraceHelper.ConversationLog(this, Level.Warn, littleCall, "CollectDataActivity - Activity has been aborted!");
            }
            catch (Exception ex)
            {
                TraceHelper.ConversationLog(this, littleCall, ex);
            }
            finally
            {
                base.Abort(context);
            }
        }
    }
}
