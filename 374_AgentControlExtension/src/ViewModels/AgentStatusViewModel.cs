/*
 * Tracks the loaded employee's state for a status display. The observer callbacks attach to and
 * detach from an employee assistant, and its property changes feed CurrentState and auto update.
 * When an employee loads, the view model subscribes to PropertyChanged, seeds CurrentState, raises
 * AgentStatusTitle and starts auto update. Unloading reverses this and raises notifications so
 * bindings fall back to Unknown and zero. TimeInState and AgentStatusTitle are computed on each
 * read, so they change only when a notification names them.
 */
using System;
using System.Collections.Generic;
using Ignite.Extensibility.Enterprise;
using System.ComponentModel;
using Ignite.Extensibility.UI;
using System.Collections.ObjectModel;
using jaltaRen.Lookup;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Services;
using Ignite.Extensibility.Utilities;

namespace AgentControlExtension.ViewModels
{
    /// <summary>
    /// Pairs a group id with an agent id as plain public fields.
    /// </summary>
    internal class PresenceSet
    {
        public Guid GroupId;
        public Guid AgentId;
    }

    internal class AgentStatusViewModel : ViewModelBase, IEnterpriseStatusObserver
    {
        public IEmployeeAssistant EmployeeAssistant { get; private set; }
        public ObservableCollection<NodeTypes> DisplayedNodeTypes { get; private set; }
        public ObservableCollection<AgentStatusTypeItem> AgentStatusOptions { get; private set; }

        private AgentStatusType mShowStatusType;
        public AgentStatusType StatusType
        {
            get
            {
                return mShowStatusType;
            }
            set
            {
                // Passes AgentStatusTypeTitle as a second property expression because that title
                // is computed from StatusType and has no setter of its own.
                SetPropertyValue<AgentStatusType>(value, ref mShowStatusType, () => StatusType, () => AgentStatusTypeTitle);
            }
        }

        public string AgentStatusTypeTitle
        {
            get
            {
                switch (StatusType)
                {
                    case AgentStatusType.AverageTimes:
                        return Properties.Resources.AverageHandlingTime;

                    case AgentStatusType.ActiveCounts:
                        return Properties.Resources.ActiveConversations;

                    case AgentStatusType.TotalACDHandled:
                        return Properties.Resources.ACDTotals;

                    case AgentStatusType.TotalNonACDHandled:
                        return Properties.Resources.NonACDTotals;

                    case AgentStatusType.TotalUnavailable:
                        return Properties.Resources.UnavailablePercentage;

                    // Any value not listed above yields an empty title.
                    default:
                        return "";
                }
            }
        }

        private SystemAgentState mCurrentState;
        public SystemAgentState CurrentState
        {
            get
            {
                return mCurrentState;
            }
            private set
            {
                SetPropertyValue(value, ref mCurrentState, () => CurrentState);
            }
        }

        /// <summary>
        /// Read live from the assistant rather than stored, so bindings see a new duration only
        /// when TimeInState is announced, which is the name GetAutoUpdatePropertyNames lists.
        /// </summary>
        public TimeSpan TimeInState
        {
            get
            {
                if(EmployeeAssistant != null)
                {
                    return EmployeeAssistant.EmployeeStateDuration;
                }
                    return TimeSpan.Zero;
            }
        }

        public string AgentStatusTitle
        {
            get
            {
                if(EmployeeAssistant == null)
                {
                    return Properties.Resources.Unknown;
                }

                switch (EmployeeAssistant.EmployeeState)
                {
                    case SystemAgentState.DataHandling:
                        return Properties.Resources.TimeInACD;

                    case SystemAgentState.DataCallHeld:
                        return Properties.Resources.TimeInACDHold;

                    case SystemAgentState.NonDataHandling:
                        return Properties.Resources.TimeInNonACD;

                    case SystemAgentState.NonDataCallHeld:
                        return Properties.Resources.TimeInNonACDHold;

                    case SystemAgentState.Ringing:
                        return Properties.Resources.TimeInRinging;

                    case SystemAgentState.Idle:
                        return Properties.Resources.TimeInIdle;

                    case SystemAgentState.TimeNotPresent:
                        return Properties.Resources.TimeNotPresent;

                    case SystemAgentState.InMeetingBusy:
                        return Properties.Resources.TimeInMKB;

                    case SystemAgentState.DoNotDisturb:
                        return Properties.Resources.TimeInDND;

                    case SystemAgentState.WorkTimer:
                        return Properties.Resources.TimeInWorkTimer;

                    case SystemAgentState.OutboundDataHandling:
                        return Properties.Resources.TimeInOutbound;

                    case SystemAgentState.OutboundDataHeld:
                        return Properties.Resources.TimeInOutboundHold;

                    case SystemAgentState.OffHook:
                        return Properties.Resources.TimeInOffHook;

                    case SystemAgentState.NonDataRingingNonAcdCall:
                        return Properties.Resources.TimeInRingingNonAcd;

                    // States without a case here fall back to TimeUnavailable.
                    default:
                        return Properties.Resources.TimeUnavailable;
                }
            }
        }


        /// <summary>
        /// Gives the base class the one name in AutoUpdatePropertyNames, TimeInState; auto update
        /// is switched on and off by the employee callbacks and by EmployeeEnteredStateOn changes.
        /// </summary>
        public override List<string> GetAutoUpdatePropertyNames()
        {
            return AutoUpdatePropertyNames;
        }

        #region IEnterpriseStatusObserver
        void IEnterpriseStatusObserver.OnApplicationSignedIn(object sender, IAuthenticationDetails credentials)
        {
        }

        void IEnterpriseStatusObserver.OnApplicationSignedOut(object sender, IAuthenticationDetails credentials)
        {
        }

        void IEnterpriseStatusObserver.OnApplicationLoadedEmployee(object sender, IEmployeeAssistant assistant)
        {
            // Detach from the previous assistant before attaching, so a reload of the same
            // assistant does not leave two handlers.
            if (EmployeeAssistant != null)
            {
                EmployeeAssistant.PropertyChanged -= OnEmployeeAssistantPropertyChanged;
            }

            EmployeeAssistant = assistant;
            EmployeeAssistant.PropertyChanged += OnEmployeeAssistantPropertyChanged;
            // Seeds CurrentState from the assistant because the PropertyChanged handler only
            // reports later changes.
            CurrentState = assistant.EmployeeState;
            // AgentStatusTitle is computed from EmployeeAssistant with no backing field, so its
            // change is raised explicitly.
            OnPropertyChanged("AgentStatusTitle");
            // Auto update starts on load regardless of EmployeeEnteredStateOn; the handler below
            // may turn it off once that property changes.
            TurnOnAutoUpdate();
        }

        void IEnterpriseStatusObserver.OnApplicationPreSignOut()
        {
        }

        void IEnterpriseStatusObserver.OnApplicationUnloadedEmployee(object sender, IEmployeeAssistant assistant)
        {
            if(EmployeeAssistant != null)
            {
                // Unsubscribing before clearing the reference keeps the old assistant from calling
                // back into this view model.
                EmployeeAssistant.PropertyChanged -= OnEmployeeAssistantPropertyChanged;
            }
            TurnOffAutoUpdate();
            EmployeeAssistant = null;
            // With the assistant cleared, these notifications make bindings re-read
            // AgentStatusTitle as Unknown and TimeInState as zero; CurrentState keeps its last
            // value but is announced too.
            OnPropertyChanged("AgentStatusTitle");
            OnPropertyChanged("TimeInState");
            OnPropertyChanged("CurrentState");
        }

        void IEnterpriseStatusObserver.OnApplicationLoadedEnterprise(object sender, IEnterpriseAssistant enterpriseAssistant)
        {
        }

        #endregion

        /// <summary>
        /// Reacts to two assistant properties and ignores the rest: EmployeeState refreshes
        /// CurrentState and the state title, and EmployeeEnteredStateOn decides whether auto update
        /// of TimeInState runs.
        /// </summary>
        private void OnEmployeeAssistantPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "EmployeeState")
            {
                // CurrentState goes through SetPropertyValue, but AgentStatusTitle depends on
                // EmployeeAssistant and is raised by hand.
                CurrentState = (sender as IEmployeeAssistant).EmployeeState;
                OnPropertyChanged("AgentStatusTitle");
            }
            else if(e.PropertyName == "EmployeeEnteredStateOn")
            {
                // A valid entry time turns auto update of TimeInState on; an invalid one turns it
                // off, so the last announced duration stays shown.
                if(EmployeeAssistant.EmployeeEnteredStateOn.IsValidDateTime())
                {
                    TurnOnAutoUpdate();
                }
                else
                {
                    TurnOffAutoUpdate();
                }
            }
        }

        /// <summary>
        /// Static and shared by every instance; names the single property returned to the base
        /// class for auto update.
        /// </summary>
        private static List<string> AutoUpdatePropertyNames = new List<string>() { "TimeInState" };
    }
}
