/*
 * Periodically evaluates each enabled alarm against live queue, queue group, agent and
 * conversation statistics, works out which of its config items are firing, and pushes status
 * changes to the employees the alarm is shared with. A PeriodicActionExecutor calls EvaluateAlarms
 * on a timer. For each alarm, EvaluateAlarm fills the shared mAlarmResults through
 * EvaluateExpressionForDevice, CreateVariableMap and the Lookup methods. UpdateAlarm then compares
 * those results with the stored status fetched over HTTP, saves the new status and sharing rows,
 * and queues one model per employee. A dedicated thread in SendAlarmUpdates drains that queue
 * under mSignalREventsLocker and sends each model to the employee's SignalR group, while optional
 * HTTP callbacks go out on separate tasks.
 */
using ConversationState = jaltaRen.Application.Data.RealTime.Statistics.ConversationState;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects.UserAlarm;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client;
using FastMember;
using Microsoft.AspNet.SignalR.Hubs;
using Elderix.RenvoVik.Hubs;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using jaltaRen.Lookup;
using Collections.Pooled;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// Owns two background workers started by the constructor, the evaluation timer and the sender
    /// thread, and shares pooled collections between them, so an instance has to be disposed to
    /// stop both.
    /// </summary>
    public class UserAlarmService : IUserAlarm, IDisposable
    {
        /// <summary>
        /// Token attached to every log entry written through the two Log helpers at the end of the
        /// class.
        /// </summary>
        private static readonly Token mLoggingToken = new Token("UserAlarm");
        /// <summary>
        /// Built once per state type and indexed by a field name taken from AlarmField
        /// configuration, so configured names must match property names on QueueState; an unknown
        /// name throws and is handled in the Lookup methods.
        /// </summary>
        private static readonly TypeAccessor mQueueStateAccessor = TypeAccessor.Create(typeof(QueueState));
        /// <summary>
        /// Same by-name reader for AgentState, used by LookupEmployeeVariableValue for every field
        /// except CurrentDuration.
        /// </summary>
        private static readonly TypeAccessor mAgentStateAccessor = TypeAccessor.Create(typeof(AgentState));
        /// <summary>
        /// Same by-name reader for QueueGroupState, indexed with the queue field names.
        /// </summary>
        private static readonly TypeAccessor mQueueGroupStateAccessor = TypeAccessor.Create(typeof(QueueGroupState));

        private readonly IObservableEntityCache mEntityCache;
        /// <summary>
        /// Source of the live queue, queue group, agent and conversation state read again on every
        /// evaluation.
        /// </summary>
        private readonly IStatistics mStatisticsService;
        private readonly ISignalRGroupService mSignalRGroupService;

        /// <summary>
        /// Field names are loaded once by PopulateVariableLists, so AlarmField changes made in the
        /// cache later are not seen by this instance.
        /// </summary>
        private IList<string> mEmployeeVariableList;
        private IList<string> mQueueVariableList;
        /// <summary>
        /// Subset of the employee fields that are also flagged AppliesToInteractionPerAlarm; used
        /// only for per-conversation evaluation.
        /// </summary>
        private IList<string> mConversationVariableList;
        /// <summary>
        /// Maps config item ID to its alarming flag for the alarm currently being processed;
        /// EvaluateAlarm writes it and UpdateAlarm reads it inside the same using block in
        /// EvaluateAlarms.
        /// </summary>
        private PooledDictionary<System.Guid, bool> mAlarmResults = new PooledDictionary<System.Guid, bool>(100, ClearMode.Always);
        /// <summary>
        /// Maps variable name to its text value for the single device being evaluated and is handed
        /// as-is to ExpressionHandler.EvaluateExpression.
        /// </summary>
        private PooledDictionary<string, string> mVariableValues = new PooledDictionary<string, string>(100, ClearMode.Always);
        /// <summary>
        /// Producer side of the notification queue: AddAlarmStatusEvent adds to it and
        /// SendAlarmUpdates copies from it, both only while holding mSignalREventsLocker.
        /// </summary>
        private readonly PooledList<AlarmStatusModel> mSignalREventBuffer = new PooledList<AlarmStatusModel>(ClearMode.Always);
        /// <summary>
        /// Batch touched only by the sender thread, so it can be read and sent outside the lock
        /// while evaluation keeps adding to mSignalREventBuffer.
        /// </summary>
        private PooledList<AlarmStatusModel> mSignalREventsToSend = new PooledList<AlarmStatusModel>(1000, ClearMode.Always, true);
        /// <summary>
        /// Guards mSignalREventBuffer and the per-employee copying in AddAlarmStatusEvent.
        /// </summary>
        private readonly object mSignalREventsLocker = new object();
        /// <summary>
        /// Initially signalled. While it is reset, a timer tick skips evaluation instead
        /// of overlapping the running pass.
        /// </summary>
        private ManualResetEvent mProcessingAlarmsEvent = new ManualResetEvent(true);

        /// <summary>
        /// mStopwatch times a whole pass, mEvaluateStopwatch one EvaluateAlarm call and
        /// mUpdateStopwatch one UpdateAlarm call; being shared fields, they give correct figures
        /// only while passes do not overlap, which the mProcessingAlarmsEvent check guards.
        /// </summary>
        private Stopwatch mStopwatch = new Stopwatch();
        private Stopwatch mEvaluateStopwatch = new Stopwatch();
        private Stopwatch mUpdateStopwatch = new Stopwatch();
        /// <summary>
        /// Runs EvaluateAlarms every AlarmRecheckTimerInSeconds; errors it catches are logged with
        /// the message given in the constructor.
        /// </summary>
        private PeriodicActionExecutor mAlarmExecutor;
        /// <summary>
        /// The sender thread, the auto-reset event that wakes it, and the flag that keeps its loop
        /// alive; StopSendAlarmUpdatesThread clears the flag before signalling so the woken thread
        /// leaves the loop.
        /// </summary>
        private Thread mSendAlarmUpdatesThread;
        private AutoResetEvent mSendAlarmUpdatesEventNotify = new AutoResetEvent(false);
        private bool mIsRunning;

        /// <summary>
        /// Undetermined marks a device for which no variable values were gathered; config items
        /// with that result are left out of mAlarmResults instead of being counted as clear.
        /// </summary>
        enum EvalResult
        {
            False,
            True,
            Undetermined
        }

        /// <summary>
        /// Work begins inside the constructor, so the variable lists are loaded before the executor
        /// starts, because EvaluateAlarms reads them on its first tick.
        /// </summary>
        public UserAlarmService(
            IObservableEntityCache entityCache,
            IStatistics statisticsService,
            ISignalRGroupService signalRGroupService)
        {
            Log(Level.Info, "Initializing UserAlarm service...");
            mEntityCache = entityCache;
            mStatisticsService = statisticsService;
            mSignalRGroupService = signalRGroupService;

            PopulateVariableLists();
            // The recheck interval is read once here; changing the setting later does not alter
            // the running executor.
            mAlarmExecutor = new PeriodicActionExecutor("User alarm evaluation thread", TimeSpan.FromSeconds(Settings.Default.AlarmRecheckTimerInSeconds), "Error occurred processing user alarms", EvaluateAlarms);
            mAlarmExecutor.Start();

            StartSendAlarmUpdatesThread();

            Log(Level.Info, string.Format("UserAlarm service initialized, Alarm Recheck every {0} seconds", Settings.Default.AlarmRecheckTimerInSeconds));
        }

        /// <summary>
        /// Stops the sender thread first, then the timer, then blocks until a running pass sets
        /// mProcessingAlarmsEvent. EvaluateAlarms is async void, so a pass can still be running
        /// after its call has returned to the executor.
        /// </summary>
        public void Dispose()
        {
            Log(Level.Info, "Stopping SendAlarmUpdates thread");
            StopSendAlarmUpdatesThread();

            Log(Level.Info, "Stopping AlarmExecutor thread");
            mAlarmExecutor.Dispose();
            // A pass still in progress is allowed to finish before the event is disposed.
            mProcessingAlarmsEvent.WaitOne();
            mProcessingAlarmsEvent.Dispose();
            Log(Level.Info, "Exiting Dispose");
        }

        /// <summary>
        /// Joins the connection to the AlarmStatus group keyed by deviceId's string form, the same
        /// key form SendAlarmUpdates builds from EmployeeId, so a connection receives an employee's
        /// updates when deviceId is that employee's ID.
        /// </summary>
        public Task AddMonitor<THubType>(ClaimsIdentity user, string connectionId, Guid deviceId)
            where THubType : IHub
        {
            return mSignalRGroupService.AddGroupMember<AlarmStatus, THubType>(user, connectionId, deviceId.ToString());
        }

        /// <summary>
        /// Removes the connection from the group that AddMonitor joined, using the same deviceId
        /// key.
        /// </summary>
        public Task RemoveMonitor<THubType>(ClaimsIdentity user, string connectionId, Guid deviceId)
            where THubType : IHub
        {
            return mSignalRGroupService.RemoveGroupMember<AlarmStatus, THubType>(user, connectionId, deviceId.ToString());
        }

        /// <summary>
        /// Each list comes from a fresh snapshot of AlarmField rows filtered by device type. Queue
        /// groups reuse the queue list in CreateVariableMap, and the conversation list is the
        /// employee fields that are also flagged for per-interaction alarms.
        /// </summary>
        private void PopulateVariableLists()
        {
            mQueueVariableList = mEntityCache.GetObservable<AlarmField>().ToSafeList()
                .Where(item => item.FKDeviceType == (int)AlarmDeviceType.Queue)
                .Select(item => item.FieldName)
                .ToList();

            mEmployeeVariableList = mEntityCache.GetObservable<AlarmField>().ToSafeList()
                .Where(item => item.FKDeviceType == (int)AlarmDeviceType.Employee)
                .Select(item => item.FieldName)
                .ToList();

            mConversationVariableList = mEntityCache.GetObservable<AlarmField>().ToSafeList()
                .Where(item => item.FKDeviceType == (int)AlarmDeviceType.Employee && item.AppliesToInteractionPerAlarm)
                .Select(item => item.FieldName)
                .ToList();
        }

        /// <summary>
        /// Created on first use and then shared by every instance of the service, because the field
        /// is static.
        /// </summary>
        private static DralelioConfigProxy mDralelioConfigProxy = null;
        private static DralelioConfigProxy DralelioConfigProxy
        {
            get { return mDralelioConfigProxy ?? (mDralelioConfigProxy = new DralelioConfigProxy()); }
        }

        /// <summary>
        /// Fetches the stored status of one alarm and returns the first item under _embedded.items.
        /// A non-success status, an empty body, a missing or empty items array, or any parse error
        /// yields null, and the exception is logged.
        /// </summary>
        private async Task<AlarmStatus> GetAlarmStatus(string alarmId)
        {
            try
            {
                var response = await DralelioConfigProxy.GetAsync($"alarmStatus/{alarmId}");
                response.EnsureSuccessStatusCode();

                var content = response.Content.ReadAsStringAsync().Result;
                if (!string.IsNullOrEmpty(content))
                {
                    JToken token = JToken.Parse(content);
                    // The nested checks stop parsing at the first missing level, so a body without
                    // _embedded or items returns null instead of throwing.
                    if (token != null && token["_embedded"] != null && token["_embedded"]["items"] != null)
                    {
                        JArray jArrayStatus = ((JArray)token["_embedded"]["items"]);
                        if (jArrayStatus.Count > 0)
                        {
                            // Only the first item is used; any further statuses returned for the
                            // alarm are ignored.
                            List<JToken> results = jArrayStatus.ToList();
                            AlarmStatus alarmStatus = AlarmStatus.CreateFromJSON(results[0]);
                            if (alarmStatus == null)
                            {
                                Log(Level.Error, string.Format("Failed to parse AlarmStatus: {0}", results[0]));
                            }
                            return alarmStatus;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log(e);
            }

            return null;
        }  

        /// <summary>
        /// Returns the employees the alarm is shared with. It never returns null: a failed request
        /// or a bad body gives an empty list, and items that fail to parse are logged and skipped.
        /// </summary>
        private async Task<List<AlarmSharing>> GetAlarmSharing(string alarmId)
        {
            List<AlarmSharing> alarmSharingList = new List<AlarmSharing>();

            try
            {
                var response = await DralelioConfigProxy.GetAsync($"alarmSharing/{alarmId}");
                response.EnsureSuccessStatusCode();

                var content = response.Content.ReadAsStringAsync().Result;
                if (!string.IsNullOrEmpty(content))
                {
                    JToken token = JToken.Parse(content);
                    if (token != null && token["_embedded"] != null && token["_embedded"]["items"] != null)
                    {
                        JArray jArrayEmployees = ((JArray)token["_embedded"]["items"]);
                        if (jArrayEmployees.Count > 0)
                        {
                            List<JToken> results = jArrayEmployees.ToList();
                            // Each item is parsed on its own, so one bad entry does not drop the
                            // others.
                            results.ForEach(item =>
                            {
                                AlarmSharing alarmSharing = AlarmSharing.CreateFromJSON(item);
                                if (alarmSharing == null)
                                {
                                    Log(Level.Error, string.Format("Failed to parse AlarmSharing: {0}", item));
                                }
                                else
                                {
                                    alarmSharingList.Add(alarmSharing);
                                }
                            });
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log(e);
            }

            return alarmSharingList;
        }


        /// <summary>
        /// Runs one full pass over the enabled alarms. Because the method is async void, the
        /// executor's call returns at the first await that has not completed, so a later tick can
        /// arrive while this pass is still running.
        /// </summary>
        private async void EvaluateAlarms()
        {
            int alarmsUpdatedCount = 0;
            // WaitOne(0) tests the event without blocking; a reset event means another pass is
            // still active, and this tick is skipped.
            if (!mProcessingAlarmsEvent.WaitOne(0))
            {
                Log(Level.Info, "Skipping EvaluateAlarms since previous instance is still running");
            }
            else
            {
                try
                {
                    mProcessingAlarmsEvent.Reset();

                    mStopwatch.Reset();
                    mStopwatch.Start();
                    Log(Level.Info, "Processing alarms");
                    // Works on a snapshot of the cached alarms taken at the start of the pass;
                    // disabled alarms are never evaluated.
                    var enabledAlarmsToCheck = mEntityCache.GetObservable<Alarm>()
                                            .ToSafeList()
                                            .Where(alarm => alarm.IsEnabled);

                    foreach (var alarm in enabledAlarmsToCheck)
                    {
                        // The results dictionary is scoped to one alarm by this block, and
                        // UpdateAlarm is awaited inside it so it reads this alarm's results before
                        // the block ends.
                        using (mAlarmResults)
                        {
                            EvaluateAlarm(alarm);
                            // An alarm whose items were all skipped or undetermined never reaches
                            // UpdateAlarm, so its stored status stays as it was, even if it was
                            // alarming.
                            if (mAlarmResults.Count > 0)
                            {
                                await UpdateAlarm(alarm);
                            }
                            // Counts every enabled alarm visited, including those that produced no
                            // results, so the logged figure is the number of alarms processed, not
                            // changed.
                            alarmsUpdatedCount++;
                        }
                    }
                }
                catch (Exception e)
                {
                    Log(e);
                }

                // Reached after an exception too, because the catch above only logs, so the
                // elapsed time is always reported.
                mStopwatch.Stop();
                Log(Level.Info, string.Format("Completed processing {0} alarms. Elapsed: {1}", alarmsUpdatedCount, mStopwatch.Elapsed));

                // Setting the event outside the try lets the next tick run even when this pass
                // failed.
                mProcessingAlarmsEvent.Set();

                try
                {
                    // Publishes the whole pass duration in milliseconds; a failure here is only
                    // logged.
                    PerformanceCounterMiddleware.counterHelper.RawValue(StandardCounters.UserAlarmEvaluationTime, mStopwatch.ElapsedMilliseconds);
                }
                catch (Exception e)
                {
                    Log(e);
                }
            }
        }

        /// <summary>
        /// Evaluates one alarm over its config items and records, for each item that could be
        /// evaluated, whether it is firing. Items skipped for business hours or with no gathered
        /// variables leave no entry in mAlarmResults.
        /// </summary>
        private void EvaluateAlarm(Alarm alarm)
        {
            mEvaluateStopwatch.Reset();
            mEvaluateStopwatch.Start();

            // Find the alarm config items
            var alarmConfigItems = mEntityCache.GetObservable<AlarmConfigItem>().ToSafeList()
                .Where(device => device.FKAlarmID == alarm.ID)
                .ToList();
 
            Log(Level.Info, string.Format("Evaluating Alarm {0}, Name: {1}", alarm.ID, alarm.Name));
            foreach (var alarmConfigItem in alarmConfigItems)
            {
                // Scopes the shared variable map to one config item, so values from one device do
                // not mix into the next.
                using (mVariableValues)
                {
                    // Only queue items of alarms with business hours enabled are checked. If the
                    // queue or its schedule is not found, the item is evaluated as usual. The
                    // schedule is asked with local time from DateTime.Now.
                    if (alarm.IsBusinessHoursEnabled && alarmConfigItem.DeviceType == ((int)AlarmDeviceType.Queue))
                    {
                        var queue = mEntityCache.GetDevice<QueueBase>(alarmConfigItem.DeviceID);
                        if (queue != null)
                        {
                            var schedule = mEntityCache.GetDevice<BusinessSchedule>(queue.BusinessHoursRefId);
                            if (schedule != null)
                            {
                                if (!schedule.IsOpenForBusiness(DateTime.Now))
                                {
                                    Log(Level.Info, string.Format("\tSkipping queue device {0}, Name={1} since queue is closed. Schedule={2}", alarmConfigItem.DeviceID, queue.Name, schedule.Name));
                                    // A closed queue adds nothing to mAlarmResults, so UpdateAlarm
                                    // treats it as neither firing nor cleared.
                                    continue;
                                }
                            }
                        }
                    }

                    // Stays Undetermined unless a branch below sets it; that decides whether the
                    // item is recorded at all.
                    EvalResult anyAlarmTrue = EvalResult.Undetermined;

                    if (alarmConfigItem.DeviceType == (int)AlarmDeviceType.Employee)
                    {
                        // With no media servers the result stays Undetermined and the employee
                        // item is omitted from the results.
                        if (string.IsNullOrEmpty(alarm.MediaServerIds))
                        {
                            Log(Level.Info, string.Format("\tSkipping employee device {0} since no MediaServerIds are defined for the alarm", alarmConfigItem.DeviceID));
                        }
                        else
                        {
                            // check to see if there any employees without assigned agents - these will only have conversation based alarms evaluated
                            if (alarm.IsAlarmingPerInteractionEnabled)
                            {
                                // use acd conversation directly
                                anyAlarmTrue = EvalResult.False;
                                // The media server filter is a substring test on the
                                // MediaServerIds text with each conversation's server id string.
                                // Because anyAlarmTrue was set to False above, an employee with no
                                // matching conversations is recorded as not alarming.
                                var acdConversations = from item in mStatisticsService.GetEmployeeAcdConversations(alarmConfigItem.DeviceID) where alarm.MediaServerIds.Contains(item.MediaServerId.ToString()) select item;
                                foreach (AcdConversation acdConversation in acdConversations)
                                {
                                    // The conversation object carries the data, so Guid.Empty
                                    // stands for the device ID here.
                                    EvalResult alarmTrue = EvaluateExpressionForDevice(AlarmDeviceType.Conversation, Guid.Empty, alarm.Expression, acdConversation);
                                    // The first firing conversation decides the employee item, and
                                    // the remaining ones are not evaluated.
                                    if (alarmTrue == EvalResult.True)
                                    {
                                        anyAlarmTrue = EvalResult.True;
                                        break;
                                    }
                                    // Example: conversation results Undetermined then False give
                                    // False; False then True give True and stop the loop.
                                    if (alarmTrue != EvalResult.Undetermined)
                                    {
                                        anyAlarmTrue = EvalResult.False;
                                    }
                                }
                            }
                            else
                            {
                                // Find agents associated to employee device - for one agent only one may be true
                                var employeesToCheck = from agent in mEntityCache.GetAgentsByEmployeeId(alarmConfigItem.DeviceID) where alarm.MediaServerIds.Contains(agent.MediaServerRefId.ToString()) select agent;
                                // Unlike the per-interaction branch, the result stays Undetermined
                                // when the employee has no agents on the listed media servers or
                                // no agent yielded any values, so the item is omitted.
                                foreach (Agent agent in employeesToCheck)
                                {
                                    // Each agent is looked up by its own ID in the statistics
                                    // service; the first firing agent decides the employee item.
                                    EvalResult alarmTrue = EvaluateExpressionForDevice(AlarmDeviceType.Employee, agent.ID, alarm.Expression);
                                    if (alarmTrue == EvalResult.True)
                                    {
                                        anyAlarmTrue = EvalResult.True;
                                        break;
                                    }
                                    if (alarmTrue != EvalResult.Undetermined)
                                    {
                                        anyAlarmTrue = EvalResult.False;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Queues and queue groups are evaluated by the config item's device ID;
                        // any other type reaches the default case in CreateVariableMap, logs an
                        // error and comes back Undetermined.
                        anyAlarmTrue = EvaluateExpressionForDevice((AlarmDeviceType)alarmConfigItem.DeviceType, alarmConfigItem.DeviceID, alarm.Expression);
                    }

                    // Only decided items are stored, with true for firing and false for clear.
                    if (anyAlarmTrue != EvalResult.Undetermined)
                    {
                        mAlarmResults.Add(alarmConfigItem.ID, anyAlarmTrue == EvalResult.True);
                    }
                }
            }

            mEvaluateStopwatch.Stop();
            Log(Level.Info, string.Format("Completed evaluating alarm {0}, Name: {1}. Elapsed: {2}", alarm.ID, alarm.Name, mEvaluateStopwatch.Elapsed));
        }

        /// <summary>
        /// Fills mVariableValues for one device, evaluates the alarm expression against it and maps
        /// the boolean result to EvalResult. An empty map returns Undetermined without calling
        /// ExpressionHandler, and the device name is used only in the debug log.
        /// </summary>
        private EvalResult EvaluateExpressionForDevice(AlarmDeviceType deviceType, Guid deviceId, string alarmExpression, AcdConversation conversation = null)
        {
            EvalResult alarmIsTrue = EvalResult.Undetermined;
            string deviceName = string.Empty;
            using (mVariableValues)
            {
                deviceName = CreateVariableMap(deviceType, deviceId, conversation);
                // The expression is evaluated as soon as at least one variable was gathered, even
                // if some names were skipped.
                if (mVariableValues.Count > 0) // check for all values retrieved
                {
                    // Item1 is the alarm result; Item2 is logged as the expression text that was
                    // evaluated.
                    Tuple<bool, string> result = ExpressionHandler.EvaluateExpression(alarmExpression, mVariableValues);
                    alarmIsTrue = result.Item1 ? EvalResult.True : EvalResult.False;
                    Log(Level.Debug, $"\tDevice: {deviceId}, Name: {deviceName}, Expression: {alarmExpression}, ResultExpression: {result.Item2}, AlarmResult: {result.Item1}");
                }
            }
            return alarmIsTrue;
        }

        /// <summary>
        /// Writes into mVariableValues and returns the device name found during lookup. For queues,
        /// queue groups and employees, a null lookup means the device's state was not found, so the
        /// loop stops; state is fetched per variable, so on the first name the map stays empty. An
        /// empty string marks a variable that could not be read and is skipped.
        /// </summary>
        private string CreateVariableMap(AlarmDeviceType deviceType, System.Guid deviceID, AcdConversation conversation = null)
        {
            string deviceName = string.Empty;
            switch (deviceType)
            {
                case AlarmDeviceType.Queue:
                    foreach (string variableName in mQueueVariableList)
                    {
                        string variableValue = LookupQueueVariableValue(variableName, deviceID, ref deviceName);
                        if (variableValue == null)
                        {
                            break;
                        }
                        if (!string.IsNullOrEmpty(variableValue))
                        {
                            mVariableValues.Add(variableName, variableValue);
                        }
                    }
                    break;

                // Queue groups are read with the queue field names through the QueueGroupState
                // accessor.
                case AlarmDeviceType.QueueGroup:
                    foreach (string variableName in mQueueVariableList)
                    {
                        string variableValue = LookupQueueGroupVariableValue(variableName, deviceID, ref deviceName);
                        if (variableValue == null)
                        {
                            break;
                        }
                        if (!string.IsNullOrEmpty(variableValue))
                        {
                            mVariableValues.Add(variableName, variableValue);
                        }
                    }
                    break;

                case AlarmDeviceType.Employee:
                    foreach (string variableName in mEmployeeVariableList)
                    {
                        string variableValue = LookupEmployeeVariableValue(variableName, deviceID, ref deviceName);
                        if (variableValue == null)
                        {
                            break;
                        }
                        // Null was handled just above, so this test matches the IsNullOrEmpty
                        // checks of the queue cases.
                        if (variableValue != string.Empty)
                        {
                            mVariableValues.Add(variableName, variableValue);
                        }
                    }
                    break;

                case AlarmDeviceType.Conversation:
                    // Without a conversation nothing is added and the name stays empty, which
                    // yields Undetermined upstream.
                    if (conversation != null)
                    {
                        var agentState = mStatisticsService.GetAgentState(conversation.AgentId);
                        // The name is "first last - Conversation: id" when the agent's state is
                        // found, otherwise just "Conversation: id".
                        deviceName = agentState != null ? agentState.AgentFirstName + " " + agentState.AgentLastName + " - Conversation: " + conversation.ConversationId : "Conversation: " + conversation.ConversationId;
                        foreach (string variableName in mConversationVariableList)
                        {
                            string variableValue = LookupConversationVariableValue(variableName, conversation);
                            // LookupConversationVariableValue returns "Unknown" for unrecognised
                            // names, which is non-empty and so is added to the map.
                            if (!string.IsNullOrEmpty(variableValue))
                            {
                                 mVariableValues.Add(variableName, variableValue);
                            }
                        }
                    }
                    break;

                default:
                    Log(Level.Error, $"Unknown AlarmDeviceType {deviceType}");
                    break;
            }
            return deviceName;
        }

        /// <summary>
        /// Returns null when the queue has no state, the property text when it is readable, or an
        /// empty string when reading fails; it also sets deviceName to the queue's name.
        /// </summary>
        private string LookupQueueVariableValue(string variableName, System.Guid deviceID, ref string deviceName)
        {
            var queueState = mStatisticsService.GetQueueState(deviceID);
            if (queueState == null)
            {
                Log(Level.Error, string.Format("Unknown Queue {0}", deviceID));
                return null;
            }
            deviceName = queueState.QueueName;
            string variableValue = string.Empty;
            try
            {
                // Use non-generic dynamic accessor (based on reflection)
                object o = mQueueStateAccessor[queueState, variableName];
                // TimeSpan values become whole seconds so expressions compare plain numbers; for
                // example 2 minutes 5 seconds becomes "125".
                if (o is TimeSpan)
                {
                    variableValue = ConvertTimeSpanToSeconds((TimeSpan)o);
                }
                else
                {
                    // A null property value throws here as well and, like an unknown name, ends in
                    // the catch below with an empty result.
                    variableValue = o.ToString();
                }
            }
            catch 
            {
                Log(Level.Error, "Unknown queue variable name " + variableName);
            }
            return variableValue;
        }

        /// <summary>
        /// Same contract as LookupQueueVariableValue for agent state; deviceName becomes the
        /// agent's first and last name.
        /// </summary>
        private string LookupEmployeeVariableValue(string variableName, System.Guid deviceID, ref string deviceName)
        {
            var agentState = mStatisticsService.GetAgentState(deviceID);
            if (agentState == null)
            {
                Log(Level.Error, string.Format("Unknown Agent {0}", deviceID));
                return null;
            }
            // The name is joined directly, so braces in a name are kept as plain text.
            deviceName = agentState.AgentFirstName + " " + agentState.AgentLastName;
            string variableValue = string.Empty;
            try
            {
                // CurrentDuration is computed from GetDurationInState at lookup time instead of
                // being read as a property.
                if (variableName == "CurrentDuration")
                {
                    variableValue = ConvertTimeSpanToSeconds(agentState.GetDurationInState());
                }
                else
                {
                    // Use non-generic dynamic accessor (based on reflection)
                    object o = mAgentStateAccessor[agentState, variableName];
                    if (o is TimeSpan)
                    {
                        variableValue = ConvertTimeSpanToSeconds((TimeSpan)o);
                    }
                    else
                    {
                        variableValue = o.ToString();
                    }
                }
            }
            catch
            {
                Log(Level.Error, "Unknown agent variable name " + variableName);
            }
            return variableValue;
        }

        /// <summary>
        /// Same contract as LookupQueueVariableValue for queue group state; deviceName becomes the
        /// group's name.
        /// </summary>
        private string LookupQueueGroupVariableValue(string variableName, System.Guid deviceID, ref string deviceName)
        {
            var queueGroupState = mStatisticsService.GetQueueGroupState(deviceID);
            if (queueGroupState == null)
            {
                Log(Level.Error, string.Format("Unknown Queue Group {0}", deviceID));
                return null;
            }
            deviceName = queueGroupState.QueueGroupName;
            string variableValue = string.Empty;
            try
            {
                // Use non-generic dynamic accessor (based on reflection)
                object o = mQueueGroupStateAccessor[queueGroupState, variableName];
                if (o is TimeSpan)
                {
                    variableValue = ConvertTimeSpanToSeconds((TimeSpan)o);
                }
                else
                {
                    variableValue = o.ToString();
                }
            }
            catch
            {
                Log(Level.Error, "Unknown queue group variable name " + variableName);
            }
            return variableValue;
            }

        /// <summary>
        /// Maps the two supported conversation variables to text; any other name is logged and
        /// yields "Unknown", which still reaches the variable map.
        /// </summary>
        private string LookupConversationVariableValue(string variableName, AcdConversation conversation)
        {
            string variableValue = "Unknown";
            switch (variableName)
            {
                // Direction is checked first, then type, then hold: an inbound ACD conversation on
                // hold gives "AcdHold", and an outbound one not on hold gives "Outbound".
                case "CurrentState":
                    if (conversation.ConversationDirection == ConversationDirection.Outbound)
                    {
                        variableValue = conversation.ConversationState == ConversationState.Held ? "OutboundHold" : "Outbound";
                    }
                    else
                    {
                        if (conversation.ConversationType == ConversationType.Acd)
                        {
                            variableValue = conversation.ConversationState == ConversationState.Held ? "AcdHold" : "Acd";
                        }
                        else
                        {
                            variableValue = conversation.ConversationState == ConversationState.Held ? "NonAcdHold" : "NonAcd";
                        }
                    }
                    break;                    

                // A held conversation reports time in its current state; otherwise it reports
                // total time with the agent.
                case "CurrentDuration":
                    variableValue = conversation.ConversationState == ConversationState.Held ?
                        ConvertTimeSpanToSeconds(conversation.GetDurationInState()) :
                        ConvertTimeSpanToSeconds(conversation.GetDurationWithAgent());
                    break;

                default:
                    Log(Level.Error, "Unknown conversation variable name " + variableName);
                    break;
            }
            return variableValue;
        }

        /// <summary>
        /// Returns whole seconds as text, falling back to "0" when the conversion throws.
        /// </summary>
        private string ConvertTimeSpanToSeconds(TimeSpan value)
        {
            string seconds = "0";
            try
            {
                // Convert.ToUInt64 rounds the double to the nearest whole number, so 90.6 s gives
                // "91", while a negative span throws OverflowException and ends as "0".
                seconds = Convert.ToUInt64(value.TotalSeconds).ToString();
            }
            catch (Exception ex)
            {
                Log(Level.Error, string.Format("Failed to convert timespan {0}", value));
                Log(ex);
            }
            return seconds;
        }        

        /// <summary>
        /// Compares this pass's results with the stored status and decides whether to raise, update
        /// or clear the alarm. Changed status rows and sharing rows are saved, and each affected
        /// employee gets a queued notification. Any exception is logged and the alarm is retried on
        /// the next pass.
        /// </summary>
        private async Task UpdateAlarm(Alarm alarm)
        {
            try
            {
                mUpdateStopwatch.Reset();
                mUpdateStopwatch.Start();

                var anyAlarmsSet = false; 
                var anyAlarmsChanged = false;

                var alarmStatuses = new AlarmStatusCollection();
                var alarmSharings = new AlarmSharingCollection();

                // Without a stored status nothing changes for this alarm; CheckEventBuffer and the
                // save step still run, with empty collections.
                var status = await GetAlarmStatus(alarm.ID.ToString());
                if (status != null)
                {
                    Log(Level.Debug, string.Format("CurrentAlarmConfigItems for alarm {0}:  {1}, isAlarming = {2}", alarm.ID, status.AlarmedConfigItems, status.IsAlarming));
                    // Stays null when the stored item list is null; the comparison below then
                    // marks every result as changed.
                    var currentAlarmConfigItems = status.AlarmedConfigItems?.Split(',').ToList();

                    var updatedAlarmConfigItems = string.Empty;
                    foreach (var a in mAlarmResults)
                    {
                        // Example: stored "A,B" with results {A: true, C: false} gives no change,
                        // since A is stored and firing and C is neither. B was not evaluated this
                        // pass, so it is not compared. A null stored list makes every result count
                        // as changed.
                        if (currentAlarmConfigItems?.Contains(a.Key.ToString()) != a.Value)
                        {
                            anyAlarmsChanged = true;
                        }

                        if (a.Value)
                        {
                            anyAlarmsSet = true;
                            updatedAlarmConfigItems += a.Key.ToString() + ",";
                        }
                    }
                    // Drops the trailing comma, so "A,C," becomes "A,C".
                    if (!string.IsNullOrEmpty(updatedAlarmConfigItems))
                    {
                        updatedAlarmConfigItems = updatedAlarmConfigItems.Substring(0, updatedAlarmConfigItems.Length - 1);
                    }
                    Log(Level.Debug, string.Format("UpdatedAlarmConfigItems = {0}, anyAlarmsSet = {1}, anyAlarmsChanged = {2}", updatedAlarmConfigItems, anyAlarmsSet, anyAlarmsChanged));

                    // Built before the decision below, from the newly firing items, so
                    // TriggeredDeviceName names what fires now.
                    AlarmStatusModel baseAlarmStatus = PopulateBaseAlarmStatus(alarm, updatedAlarmConfigItems);
                    bool update = false;
                    if (anyAlarmsSet)
                    {
                        if (!status.IsAlarming)
                        {
                            // A newly firing alarm is raised only once more than alarm.Threshold
                            // has passed since the stored status was last modified; until then
                            // nothing is saved or sent.
                            if (IsThresholdExpired(status.LastModified, alarm.Threshold))
                            {
                                update = true;
                                status.IsAlarming = true;
                                status.AlarmedConfigItems = updatedAlarmConfigItems;
                                alarmStatuses.Add(status);
                            }
                        }
                        else
                        {
                            // While already alarming, a changed item set is always saved, but
                            // employees are notified of it only when
                            // AlarmSendUpdateOnConfigItemChange is on.
                            if (anyAlarmsChanged)
                            {
                                if (Settings.Default.AlarmSendUpdateOnConfigItemChange)
                                {
                                    update = true;
                                }
                                status.AlarmedConfigItems = updatedAlarmConfigItems;
                                alarmStatuses.Add(status);                                
                            }
                        }
                    }
                    else
                    {
                        // No firing items clears an alarming status; a status that was not
                        // alarming is left untouched.
                        if (status.IsAlarming)
                        {
                            update = true;
                            status.IsAlarming = false;
                            status.AlarmedConfigItems = string.Empty;
                            alarmStatuses.Add(status);
                        }
                    }

                    // Sharing rows are fetched only when something will be sent, so quiet passes
                    // make a single HTTP call per alarm.
                    if (update)
                    {
                        var employeesToUpdate = await GetAlarmSharing(alarm.ID.ToString());

                        foreach (var employee in employeesToUpdate)
                        {
                            // Each employee gets a model marked unread; the callback URL may be
                            // empty, in which case no HTTP callback is made.
                            AddAlarmStatusEvent(baseAlarmStatus, status, employee.FKEmployeeID, false, alarm.NotifyHttpURL);
                            
                            // The sharing row is saved as unread so the employee sees the change
                            // as new.
                            employee.IsRead = false;
                            alarmSharings.Add(employee);
                        }
                    }

                    baseAlarmStatus = null;
                }
                else
                {
                    Log(Level.Error, "Failed to retrieve AlarmStatus for alarm " + alarm.ID.ToString());
                }

                // The sender is woken before the rows are saved, so notifications can go out
                // before the save completes, and even if it fails.
                CheckEventBuffer();        

                try
                { 
                    // Saving is skipped when there is nothing to store; a failed save is logged
                    // without stopping the rest of the update.
                    if (alarmStatuses.Count > 0)
                    {
                        alarmStatuses.SaveCollection();
                    }

                    if (alarmSharings.Count > 0)
                    {
                        alarmSharings.SaveCollection();
                    }
                }
                catch (Exception e)
                {
                    Log(e);
                }

                mUpdateStopwatch.Stop();
                Log(Level.Info, string.Format("Completed updating alarm {0}, Name: {1}. Elapsed: {2}", alarm.ID, alarm.Name, mUpdateStopwatch.Elapsed));

            }
            catch (Exception ex)
            {
                Log(ex);
            }
        }

        /// <summary>
        /// Builds the employee's copy and appends it to the buffer under the lock, then starts the
        /// callback, if a URL is given, on a separate task so the HTTP call does not block
        /// evaluation.
        /// </summary>
        private void AddAlarmStatusEvent(AlarmStatusModel update, AlarmStatus status, Guid employeeId, bool isRead, string url = null)
        {
            AlarmStatusModel updatedAlarmStatusModel;
            lock (mSignalREventsLocker)
            {
                updatedAlarmStatusModel = CopyAlarmStatusForUser(update, status, employeeId, isRead);
                mSignalREventBuffer.Add(updatedAlarmStatusModel);
                if (!string.IsNullOrEmpty(url))
                {
                    // The task captures this employee's copy, so each callback posts the model
                    // built for that employee.
                    Task.Factory.StartNew(() => InvokeURL(url, updatedAlarmStatusModel));
                }
            }
        }

        /// <summary>
        /// Posts the model as JSON to the alarm's callback URL with a fresh HttpClient and waits
        /// for the call on its own task; exceptions are logged and do not reach the evaluation
        /// pass.
        /// </summary>
        private void InvokeURL(string url, AlarmStatusModel alarmStatusModel)
        {
            Logger.Log(Level.Info, "Invoking URL {0} with data of {1}", url, alarmStatusModel.ToString());
            try
            {
                using (var client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Accept.Clear();
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    client.PostAsJsonAsync(url, alarmStatusModel).Wait();
                }
            }
            catch (Exception e)
            {
                Log(e);
            }
        }

        /// <summary>
        /// Wakes the sender thread only when something is buffered; the auto-reset event releases a
        /// single wait per Set.
        /// </summary>
        private void CheckEventBuffer()
        {
            lock (mSignalREventsLocker)
            {
                if (mSignalREventBuffer.Count > 0)
                {
                    mSendAlarmUpdatesEventNotify.Set();
                }
            }
        }

        /// <summary>
        /// The difference is taken from DateTime.UtcNow, so lastModifiedTime is read as UTC; it
        /// must be strictly greater than the threshold, so an exactly equal age does not count.
        /// </summary>
        private bool IsThresholdExpired(DateTime lastModifiedTime, TimeSpan threshold)
        {
            return ((DateTime.UtcNow - lastModifiedTime) > threshold);
        }

        /// <summary>
        /// Fills the fields every employee's copy shares: alarm identity, creator name, threshold
        /// in seconds, triggered device names and a link to the alarm's config items.
        /// </summary>
        private AlarmStatusModel PopulateBaseAlarmStatus(Alarm alarm, string alarmConfigItems)
        {
            var creator = mEntityCache.GetDevice<Employee>(alarm.FKEmployeeID);
            int threshold;
            // TotalSeconds gives the whole threshold in seconds: a threshold of 1
            // min 30 s gives 90.
            int.TryParse(((long)alarm.Threshold.TotalSeconds).ToString(), out threshold);
            // Past int.MaxValue seconds the parse above fails and Threshold is 0, and fractional
            // seconds are dropped by the long cast, so 90.9 s gives 90.
            var baseAlarmStatus = new AlarmStatusModel()
            {
                AlarmId = alarm.ID,
                Name = alarm.Name,
                CreatorName = creator != null ? creator.Name : string.Empty,
                Threshold = threshold,
                IsRead = false,
                TriggeredDeviceName = GetDeviceName(alarmConfigItems)
            };
            // The link points to the config items of this alarm by its ID as a relative path.
            baseAlarmStatus.AddLink("alarmConfigItems", string.Format("/DralelioConfig/api/v1/alarmConfigItems/{0}", alarm.ID), false);
            return baseAlarmStatus;
        }

        /// <summary>
        /// Turns a comma-separated list of config item IDs into a comma-separated list of device
        /// names. IDs that do not parse, unknown items, missing devices and unhandled device types
        /// are skipped, so "id1,bad,id2" can give "Sales,Support".
        /// </summary>
        public string GetDeviceName(string configItems)
        {
            string result = string.Empty;
            if (!String.IsNullOrEmpty(configItems))
            {
                var configItemIds = configItems.Split(',').ToList();
                foreach (var configItemId in configItemIds)
                {
                    Guid id = Guid.Empty;
                    if (Guid.TryParse(configItemId, out id))
                    {
                        var configItem = mEntityCache.GetDevice<AlarmConfigItem>(id);
                        if (configItem != null)
                        {
                            var deviceType = (AlarmDeviceType)configItem.DeviceType;
                            var deviceId = configItem.DeviceID;
                            // Only employees, queues and queue groups add a name; conversation and
                            // other device types add nothing.
                            switch (deviceType)
                            {
                                case AlarmDeviceType.Employee:
                                    var employee = mEntityCache.GetDevice<Employee>(deviceId);
                                    if (employee != null)
                                    {
                                        result += employee.Name + ",";
                                    }
                                    break;

                                case AlarmDeviceType.Queue:
                                    var queue = mEntityCache.GetDevice<QueueBase>(deviceId);
                                    if (queue != null)
                                    {
                                        result += queue.Name + ",";
                                    }
                                    break;

                                case AlarmDeviceType.QueueGroup:
                                    var queueGroup = mEntityCache.GetDevice<QueueGroup>(deviceId);
                                    if (queueGroup != null)
                                    {
                                        result += queueGroup.Name + ",";
                                    }
                                    break;
                            }
                        }
                    }
                }
            }

            if (!String.IsNullOrEmpty(result))
            {
                // Trims the trailing comma left by the loop; when nothing matched the result stays
                // empty.
                result = result.Substring(0, result.Length - 1);
            }

            return result;
        }

        /// <summary>
        /// Makes one employee's model from the shared base fields and the stored status, so each
        /// recipient gets its own object with its own EmployeeId and IsRead.
        /// </summary>
        private AlarmStatusModel CopyAlarmStatusForUser(AlarmStatusModel baseAlarmStatus, AlarmStatus status, Guid employeeId, bool isRead)
        {
            var copy = new AlarmStatusModel()
            {
                Id = status.ID,
                Name = baseAlarmStatus.Name,
                AlarmId = baseAlarmStatus.AlarmId,
                CreatorName = baseAlarmStatus.CreatorName,
                Threshold = baseAlarmStatus.Threshold,
                EmployeeId = employeeId,
                IsAlarming = status.IsAlarming,
                IsRead = isRead,
                LastTimeClearTriggered = (status.LastTimeClearTriggered == DateTime.MinValue) ? (DateTimeOffset?)null : DateTime.SpecifyKind(status.LastTimeClearTriggered, DateTimeKind.Utc).ToDateTimeOffset(),
                LastTimeAlarmTriggered = (status.LastTimeAlarmTriggered == DateTime.MinValue) ? (DateTimeOffset?)null : DateTime.SpecifyKind(status.LastTimeAlarmTriggered, DateTimeKind.Utc).ToDateTimeOffset(),
                TriggeredDeviceName = baseAlarmStatus.TriggeredDeviceName
            };
            Log(Level.Info, "Alarm Status: {0}", copy.ToString());
            return copy;
        }

        /// <summary>
        /// Only one sender thread is created; the run flag is set before the thread starts so its
        /// loop does not exit at once.
        /// </summary>
        private void StartSendAlarmUpdatesThread()
        {
            if (mSendAlarmUpdatesThread == null)
            {
                mIsRunning = true;
                mSendAlarmUpdatesThread = new Thread(SendAlarmUpdates);
                mSendAlarmUpdatesThread.Start();
            }
        }

        /// <summary>
        /// Clears the flag, then signals so a thread blocked in WaitOne wakes, sees the flag and
        /// leaves its loop.
        /// </summary>
        private void StopSendAlarmUpdatesThread()
        {
            mIsRunning = false;
            if (mSendAlarmUpdatesThread != null)
            {
                mSendAlarmUpdatesEventNotify.Set();
                // Join is skipped when called from the sender thread itself, since a thread cannot
                // wait for its own end.
                if (Thread.CurrentThread.ManagedThreadId != mSendAlarmUpdatesThread.ManagedThreadId)
                {
                    mSendAlarmUpdatesThread.Join();
                }
                mSendAlarmUpdatesThread = null;
            }
        }

        /// <summary>
        /// Sender loop: each signal moves the buffered models into a local batch under the lock,
        /// then sends them with the lock released so evaluation is not held up by SignalR calls.
        /// </summary>
        private void SendAlarmUpdates()
        {
            while (mIsRunning)
            {
                // Blocks until CheckEventBuffer or StopSendAlarmUpdatesThread signals; the flag is
                // checked again afterwards because the stop path signals too.
                mSendAlarmUpdatesEventNotify.WaitOne();
                if (mIsRunning)
                {
                    using (mSignalREventsToSend)
                    {
                       lock (mSignalREventsLocker)
                        {
                            using (mSignalREventBuffer)
                            {
                                // Null entries are filtered while copying, so only real models
                                // reach the send loop.
                                mSignalREventsToSend.AddAll(mSignalREventBuffer.Where(item => item != null));
                            }
                        }
                       //Send Data
                       mSignalREventsToSend.ForEach(item =>
                       {
                           if (item != null)
                           {
                               // Each model goes to the AlarmStatus group named by its employee's
                               // ID, the key that AddMonitor joins with deviceId.
                               mSignalRGroupService.SendToClients<AlarmStatus, EmployeeHub>(group => group.alarmStatusChange(item), item.EmployeeId.ToString());
                               Log(Level.Info, $"Sending alarm notification to {item.EmployeeId}");
                           }
                       });
                    }
                }
            }
        }

        /// <summary>
        /// Both helpers write under the UserAlarm token; this overload passes a format string and
        /// its arguments through.
        /// </summary>
        private static void Log(Level level, string messageFormat, params object[] messageParams)
        {
            Logger.Log(level, mLoggingToken, messageFormat, messageParams);
        }
        private static void Log(Exception e)
        {
            Logger.Log(mLoggingToken, e);
        }
    }
}
