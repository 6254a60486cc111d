/*
 * Tracks the conversation workload of the employee's agent states for one media type. The agent
 * states are filtered to that type, and two summarizing collections over the filtered set compute
 * the active conversation count and the allowed total. Whenever either summary changes, observers
 * registered through AddObserver receive the pair (current, allowed). Property notifications are
 * also raised for the changed value and for IsLimitReached. Dispose releases the filtered
 * collection and both summaries.
 */
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Models;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Utilities;
using MultimediaExtension.Models;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Framework.Common.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace MultimediaExtension.Controllers
{
    internal class WorkloadMonitor : ImplNotifyPropertyChanged, IDisposable
    {
        public event Action<int, int> WorkloadChanged;

        private FilteredObservableCollection<AgentState> mAgentStates;
        private SummarizingCollection<AgentState, int> mCurrentActive;
        private SummarizingCollection<AgentState, int> mTotalAllowed;

        /// <summary>
        /// True when the active count reaches or exceeds the allowed total; with no agent states
        /// both values are 0, so this is also true.
        /// </summary>
        public bool IsLimitReached
        {
            get
            {
                return CurrentActive >= TotalAllowed;
            }
        }

        public int CurrentActive
        {
            get
            {
                if (mCurrentActive == null)
                    return 0;
                return mCurrentActive.Value;
            }
        }

        public int TotalAllowed
        {
            get
            {
                if (mTotalAllowed == null)
                    return 0;
                return mTotalAllowed.Value;
            }
        }

        public WorkloadMonitor(
            SystemMediaType type, IEmployeeAssistant employeeAssistant)
        {
            // Keeps only agent states whose AgentMediaServerType maps to the requested media type;
            // AgentMediaServerType is listed as the property the filter depends on.
            mAgentStates = new FilteredObservableCollection<AgentState>(
                employeeAssistant.AgentStates, (SynchronizationContext)null) {
                FilterProperties = new Tuple<
                    IList<string>, Predicate<AgentState>>(
                        new List<string> {
                            "AgentMediaServerType"
                        },
                        state => state.AgentMediaServerType.ToSystemMediaType() == type)
            };

            // Counts open conversations across the filtered agents; for example, agents holding 2
            // and 1 conversation ids give 3.
            mCurrentActive = new SummarizingCollection<AgentState, int>(
                mAgentStates,
                collection => SumValues(
                    collection,
                    value => value.ConversationIds.Count));

            mCurrentActive.PropertyChanged += (s, args) =>
            {
                UpdateWorkload("CurrentActive");
            };
            // mTotalAllowed is still null here, so TotalAllowed reads 0 through its null check.
            UpdateWorkload("CurrentActive");

            // Logged-out agents contribute nothing: an agent with a maximum of 5 plus a logged-out
            // one with a maximum of 3 give a total of 5.
            mTotalAllowed = new SummarizingCollection<AgentState, int>(
                mAgentStates,
                collection => SumValues(
                    collection,
                    value => value.CurrentState == CurrentState.LoggedOut
                        ? 0
                        : value.MaxAllowedConversations));


            mTotalAllowed.PropertyChanged += (s, args) =>
            {
                UpdateWorkload("TotalAllowed");
            };
            UpdateWorkload("TotalAllowed");

        }

        /// <summary>
        /// A null observer is ignored. Adding the same observer twice makes it receive each change
        /// twice until it is removed twice.
        /// </summary>
        public void AddObserver(IWorkloadMonitorObserver observer)
        {
            if (observer != null)
            {
                WorkloadChanged += observer.OnWorkloadChanged;
            }
        }

        public void RemoveObserver(IWorkloadMonitorObserver observer)
        {
            if (observer != null)
            {
                WorkloadChanged -= observer.OnWorkloadChanged;
            }
        }

        public void Dispose()
        {
            if (mAgentStates != null)
                mAgentStates.Dispose();

            if (mCurrentActive != null)
            {
                mCurrentActive.Dispose();
            }
            if (mTotalAllowed != null)
            {
                mTotalAllowed.Dispose();
            }
        }

        /// <summary>
        /// Observers get both values on every change, whichever summary moved. IsLimitReached is
        /// always re-announced, because either value can flip it.
        /// </summary>
        private void UpdateWorkload(string valueChangedPropertyName)
        {
            if (WorkloadChanged != null)
            {
                WorkloadChanged(
                    CurrentActive,
                    TotalAllowed);
            }
            OnPropertyChanged(valueChangedPropertyName);
            OnPropertyChanged("IsLimitReached");
        }

        /// <summary>
        /// Returns 0 for an empty collection, such as when no agent of this media type is present.
        /// </summary>
        private static int SumValues(
            IEnumerable<AgentState> collection, Func<AgentState, int> valueSelector)
        {
            if (collection.Any())
                return collection.Sum(valueSelector);
            return 0;
        }

        private static long SumValues(
            IEnumerable<AgentState> collection, Func<AgentState, long> valueSelector)
        {
            if (collection.Any())
                return collection.Sum(valueSelector);
            return 0;
        }
    }
}
