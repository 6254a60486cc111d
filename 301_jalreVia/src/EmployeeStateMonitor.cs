/*
 * Presents one employee's realtime state as a bindable view model and turns raw state changes into
 * change notifications for the display properties derived from them. The constructor builds and
 * registers the agent state name map, checks its dependencies, asks the realtime server to monitor
 * this one employee and subscribes to the returned state. It then replays a change for every
 * property of that state, so the derived values and the unavailable reason are worked out once up
 * front. After that, OnEmployeeStateChanged maps each source property name to the view-model names
 * that depend on it. The make-busy and do-not-disturb ids go through UpdateUnavailableReason,
 * which looks the code up in the enterprise assistant's lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Timers;
using System.Windows.Media;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.Utilities;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Collections;

using static Ignite.Extensibility.UI.UniversalResources;

using jalreVia.Properties;

namespace jalreVia
{
    using Resources = jalreVia.Properties.Resources;
    /// <summary>
    /// The business object adapter for pre 10.x JaltaRen APIs does not have an EmployeeStateMonitor. 
    /// This a simple implementation of that for the new/current Ignite.Extensibility.Enterprise.IEmployeeStateMonitor interface.
    /// </summary>
    internal class EmployeeStateMonitor : ViewModelBase, IEmployeeStateMonitor
    {
        public Employee Employee { get; private set; }

        /// <summary>
        /// A null employee gives Guid.Empty, and that is still the id the constructor passes to
        /// MonitorEmployees.
        /// </summary>
        public Guid EmployeeId => Employee == null ? Guid.Empty : Employee.ID;
        public string EmployeeName => Employee == null ? "" : Employee.Name;

        public IRealtimeServer RealtimeServer { get; private set; }
        public EmployeeState EmployeeState { get; private set; }
        public IEnterpriseAssistant EnterpriseAssistant { get; private set; }
        /// <summary>
        /// The counters read 0 while there is no state, and they keep EmployeeState's own property
        /// names because the handler forwards those names unchanged.
        /// </summary>
        public int AcdEmailConversationsToday => EmployeeState == null ? 0 : EmployeeState.AcdEmailConversationsToday;
        public int AcdVoiceConversationsToday => EmployeeState == null ? 0 : EmployeeState.AcdVoiceConversationsToday;
        public int AcdOpenMediaConversationsToday => EmployeeState == null ? 0 : EmployeeState.AcdOpenMediaConversationsToday;
        public int AcdChatConversationsToday => EmployeeState == null ? 0 : EmployeeState.AcdChatConversationsToday;
        public int AcdSmsConversationsToday => EmployeeState == null ? 0 : EmployeeState.AcdSmsConversationsToday;
        public DateTime ShiftStarted => EmployeeState == null ? DateTime.MinValue : EmployeeState.FirstAgentLoginTimeToday;
        /// <summary>
        /// Worked out from DateTime.Now on each read, so a shift started at 08:00 and read at 10:30
        /// gives 2:30. It is only re-notified when FirstAgentLoginTimeToday changes, so bound views
        /// do not tick on their own.
        /// </summary>
        public TimeSpan ShiftDuration => ShiftStarted.IsValidDateTime() == false ? TimeSpan.Zero : DateTime.Now - ShiftStarted;
        public CurrentState CurrentState { get { return EmployeeState == null ? default(CurrentState) : EmployeeState.CurrentState; } set { } }
        /// <summary>
        /// State, StateColor and StateName all derive from CurrentState, which is why the handler
        /// raises all four together.
        /// </summary>
        public SystemAgentState State => CurrentState.ToAvailabilityState();
        public Brush StateColor => State.ColorOf();
        public string StateName => State.NameOf();
        public DateTime StateStarted => EmployeeState == null ? DateTime.MinValue : EmployeeState.EnteredStateOn;
        /// <summary>
        /// Re-notified when the source raises DurationInState, but the value comes from
        /// GetDurationInState at read time.
        /// </summary>
        public TimeSpan StateDuration => EmployeeState == null ? TimeSpan.Zero : EmployeeState.GetDurationInState();

        private IReportingEntity mUnavailableReasonCode;
        public IReportingEntity UnavailableReasonCode
        {
            get { return mUnavailableReasonCode; }
            // Raises notifications for both UnavailableReasonCode and UnavailableReason, because
            // the reason text is derived from the code.
            private set { SetPropertyValue(value, ref mUnavailableReasonCode, ReflectionHelper.GetPropertyNames(() => UnavailableReasonCode, () => UnavailableReason)); }
        }
        
        public string UnavailableReason => UnavailableReasonCode == null ? "" : UnavailableReasonCode.Name;

        /// <summary>
        /// This is an instance field, so every monitor builds its own map and passes it to
        /// SetSystemAgentStateTitles.
        /// </summary>
        private Dictionary<SystemAgentState, string> mAgentStateNameMap;

        public EmployeeStateMonitor(Employee employee, IEnterpriseAssistant enterpriseAssistant, IRealtimeServer realtimeServer) : base(false)
        {
                if (mAgentStateNameMap == null)
                {
                    //*these are all our internal strings, not they keys off to the external ones we substitute in for programatic use
                    mAgentStateNameMap = new Dictionary<SystemAgentState, string>();
                    mAgentStateNameMap[SystemAgentState.MakeBusy] = Resources.MakeBusy;
                    mAgentStateNameMap[SystemAgentState.DoNotDisturb] = Resources.DoNotDisturb;
                    mAgentStateNameMap[SystemAgentState.Unknown] = Resources.Unknown;
                    mAgentStateNameMap[SystemAgentState.Idle] = Resources.Idle;
                    mAgentStateNameMap[SystemAgentState.Acd] = Resources.OnACD;
                    mAgentStateNameMap[SystemAgentState.AcdHold] = Resources.OnACDHold;
                    mAgentStateNameMap[SystemAgentState.NonAcd] = Resources.OnNonACD;
                    mAgentStateNameMap[SystemAgentState.NonAcdHold] = Resources.OnNonACDHold;
                    mAgentStateNameMap[SystemAgentState.WorkTimer] = Resources.OnWorktimer;
                    mAgentStateNameMap[SystemAgentState.LoggedOff] = Resources.LoggedOff;
                    mAgentStateNameMap[SystemAgentState.NotPresent] = Resources.LoggedInNotPresent;
                    mAgentStateNameMap[SystemAgentState.Ringing] = Resources.Ringing;
                    mAgentStateNameMap[SystemAgentState.Outbound] = Resources.OnOutbound;
                    mAgentStateNameMap[SystemAgentState.OutboundHold] = Resources.OnOutboundHold;
                    // Registers the titles before the state replay below reads StateName.
                    Extensions.SetSystemAgentStateTitles(mAgentStateNameMap);
                }

            // Only the server and the assistant are checked; a null employee is allowed and yields
            // an empty id and name.
            if(realtimeServer == null)
                throw new ArgumentNullException("realtimeServer", "Must provide valid realtime server to the employee state monitor");

            RealtimeServer = realtimeServer;

            if (enterpriseAssistant == null)
                throw new ArgumentNullException("enterpriseAssistant", "Must provide a valid enterprise assistant to the employee state monitor");

            Employee = employee;
            // Employee is assigned here rather than through a notifying setter, so its two derived
            // properties are announced by hand.
            OnPropertyChanged(ReflectionHelper.GetPropertyName(() => EmployeeId));
            OnPropertyChanged(ReflectionHelper.GetPropertyName(() => EmployeeName));

            // This must be set before the replay at the end of the constructor, because
            // UpdateUnavailableReason returns early without it.
            EnterpriseAssistant = enterpriseAssistant;

            try
            {
                // Monitors a one-element list and keeps only the first state returned; with no
                // result EmployeeState stays null and every getter falls back to its default.
                var monitored = RealtimeServer.MonitorEmployees(new List<Guid> { EmployeeId });
                EmployeeState = monitored.Query(states => states.FirstOrDefault());

                // The subscription is added only when a state was found, so with no state the
                // monitor never updates.
                if (EmployeeState != null)
                    EmployeeState.PropertyChanged += OnEmployeeStateChanged;
            }
            catch (Exception exception)
            {
                // The error is logged and swallowed, so construction still succeeds with
                // EmployeeState null.
                jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Error, "Error getting EmployeeState: {0}", exception);
            }

            // Sends every public property name of the state through the handler, which fills the
            // unavailable reason and raises all dependent notifications without waiting for the
            // first live change.
            if (EmployeeState != null)
                EmployeeState.GetType().GetProperties().ForEach(prop => OnEmployeeStateChanged(EmployeeState, new PropertyChangedEventArgs(prop.Name)));

        }

        #region - Disposable members -
        /* Contains a function that has no meaning in past versions of pF Bus Mgr API. */
        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }
        #endregion

        #region - Event Handling -

        /// <summary>
        /// Names are compared against ReflectionHelper results on EmployeeState members, so a
        /// renamed source property would silently stop notifying.
        /// </summary>
        private void OnEmployeeStateChanged(object sender, PropertyChangedEventArgs args)
        {
            var employeeState = sender as EmployeeState;
            var propertyName = args.PropertyName;
            // Ignores senders that are not an EmployeeState and ignores empty names, including the
            // empty name that conventionally means all properties changed.
            if (employeeState == null || string.IsNullOrEmpty(propertyName)) return;

            if (propertyName == ReflectionHelper.GetPropertyName(() => EmployeeState.MakeBusyId) ||
                propertyName == ReflectionHelper.GetPropertyName(() => EmployeeState.DoNotDisturbId))
                UpdateUnavailableReason(employeeState);
            else if (propertyName == ReflectionHelper.GetPropertyName(() => EmployeeState.CurrentState))
            {
                OnPropertyChanged(ReflectionHelper.GetPropertyName(() => CurrentState));
                OnPropertyChanged(ReflectionHelper.GetPropertyName(() => State));
                OnPropertyChanged(ReflectionHelper.GetPropertyName(() => StateName));
                OnPropertyChanged(ReflectionHelper.GetPropertyName(() => StateColor));
            }
            else if (propertyName == ReflectionHelper.GetPropertyName(() => EmployeeState.EnteredStateOn))
            {
                OnPropertyChanged(ReflectionHelper.GetPropertyName(() => StateStarted));
            }
            else if(propertyName == ReflectionHelper.GetPropertyName(() => EmployeeState.DurationInState))
            {
                OnPropertyChanged(ReflectionHelper.GetPropertyName(() => StateDuration));
            }
            else if(propertyName.Contains("ConversationsToday"))
            {
                OnPropertyChanged(args.PropertyName);
            }
            else if(propertyName == ReflectionHelper.GetPropertyName(() => EmployeeState.FirstAgentLoginTimeToday))
            {
                // ShiftDuration depends on ShiftStarted, so both are raised together.
                OnPropertyChanged(ReflectionHelper.GetPropertyName(() => ShiftStarted));
                OnPropertyChanged(ReflectionHelper.GetPropertyName(() => ShiftDuration));
            }
        }

        /// <summary>
        /// Clears the code first, then applies the make-busy lookup and then the do-not-disturb
        /// lookup. If both ids are set and both codes exist, the do-not-disturb code wins. An id
        /// that is missing from its list leaves null through FirstOrDefault. An empty or null list
        /// skips that step entirely.
        /// </summary>
        private void UpdateUnavailableReason(EmployeeState employeeState)
        {
            UnavailableReasonCode = null;

            if (employeeState == null || EnterpriseAssistant == null)
                return;

            if (employeeState.MakeBusyId != Guid.Empty && !EnterpriseAssistant.MakeBusyCodes.IsNullOrEmpty())
                UnavailableReasonCode =
                    EnterpriseAssistant.MakeBusyCodes.Query(codes => codes.FirstOrDefault(reason => reason.ID == employeeState.MakeBusyId));

            if (employeeState.DoNotDisturbId != Guid.Empty && !EnterpriseAssistant.DoNotDisturbCodes.IsNullOrEmpty())
                UnavailableReasonCode =
                    EnterpriseAssistant.DoNotDisturbCodes.Query(codes => codes.FirstOrDefault(reason => reason.ID == employeeState.DoNotDisturbId));

            if (employeeState.MakeBusyId == Guid.Empty && employeeState.DoNotDisturbId == Guid.Empty)
                UnavailableReasonCode = null;
        }

        #endregion
    }
}
