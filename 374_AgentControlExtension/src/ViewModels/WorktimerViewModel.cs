/*
 * Shows how much work-timer time the current employee has left. TimeInState finds the employee's
 * latest WorkTimer agent state and looks up its queue. The limit is the queue's wrap-up value when
 * wrap-up time is enabled; otherwise it is the WorkTimer of the agent's COS. The elapsed state
 * duration is subtracted from that limit. The resolved state, queue and COS span are kept in
 * fields so later reads skip the lookups. Auto-update of TimeInState follows whether
 * EmployeeEnteredStateOn is valid, and employee load, unload and disposal attach or detach the
 * PropertyChanged handler.
 */
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.Services;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.Utilities;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.ContactCenterManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace AgentControlExtension.ViewModels
{
    internal class WorktimerViewModel : ViewModelBase, IEnterpriseStatusObserver
    {
        public IFeature Feature => Extension.Instance.Feature;

        public IEmployeeAssistant EmployeeAssistant { get; private set; }
               
        public string AgentStatusTitle => Properties.Resources.TimeInWorkTimer;

        /// <summary>
        /// Counts down while a WorkTimer state resolves fully: with a 60s limit, 45s in state gives
        /// 15s and 70s gives zero. If there is no assistant, the result is zero. If any lookup
        /// fails, the raw elapsed duration is returned instead, which counts up.
        /// </summary>
        public TimeSpan TimeInState
        {
            get
            {                    
                if (EmployeeAssistant != null)
                {
                    // Picks the WorkTimer entry with the latest EnteredStateOn, or null when the
                    // employee has none.
                    var worktimerState = EmployeeAssistant.AgentStates.Query(s => s.Where(a => a.CurrentState == CurrentState.WorkTimer).OrderBy(t => t.EnteredStateOn).LastOrDefault());
                    if (worktimerState != null)
                    {
                        // A cached result is reused only when the same state was resolved last
                        // time and its queue was found.
                        if (mLastWorktimerState != null && mLastWorktimerState.Equals(worktimerState) && mLastWorktimerQueue != null)
                        {
                            if (mLastWorktimerQueue.IsWrapUpTimeEnabled)
                            {
                                return GetWorktimerTime(mLastWorktimerQueue.WrapUpTimerValue, EmployeeAssistant.EmployeeStateDuration);
                            }
                            else
                            {
                                // mLastCOSTimeSpan is still valid here, because a failed COS
                                // lookup nulls the queue at the end of the getter and so forces a
                                // fresh lookup.
                                return GetWorktimerTime(mLastCOSTimeSpan, EmployeeAssistant.EmployeeStateDuration);
                            }
                        }
                        // The state is stored before the queue is found, so a later cache check
                        // needs both to match.
                        mLastWorktimerState = worktimerState;
                        mLastWorktimerQueue = Extension.Instance.EnterpriseAssistant.Queues.Query(q => q.FirstOrDefault(a => a.ID == mLastWorktimerState.QueueId));
                        if (mLastWorktimerQueue != null)
                        {
                            if (!mLastWorktimerQueue.IsWrapUpTimeEnabled)
                            {
                                // Queues without wrap-up time take their limit from the COS that
                                // the state's agent refers to through CosRefID.
                                var agentInWorktimer = EmployeeAssistant.Agents.Query(a => a.FirstOrDefault(e => e.ID == worktimerState.AgentId));
                                
                                if (agentInWorktimer != null)
                                {
                                    var cos = Extension.Instance.EnterpriseAssistant.COS.Query(c => c.FirstOrDefault(o => o.ID == agentInWorktimer.CosRefID));
                                    if (cos != null)
                                    {
                                        mLastCOSTimeSpan = cos.WorkTimer;
                                           return GetWorktimerTime(mLastCOSTimeSpan, EmployeeAssistant.EmployeeStateDuration);
                                    }
                                }
                            }
                            else
                            {
                                return GetWorktimerTime(mLastWorktimerQueue.WrapUpTimerValue, EmployeeAssistant.EmployeeStateDuration);
                            }
                        }
                    }
                }
                // Clearing the queue after any unresolved path makes the next read look everything
                // up again rather than reuse a partial result.
                mLastWorktimerQueue = null;
                return EmployeeAssistant == null ? TimeSpan.Zero : EmployeeAssistant.EmployeeStateDuration;
            }
        }

        public Geometry Glyph { get; set; }

        private bool mIsClassifyVisible;
        public bool IsClassifyVisible
        {
            get => mIsClassifyVisible;
            set => SetPropertyValue(value, ref mIsClassifyVisible, nameof(IsClassifyVisible));
        }

        private bool mIsRemoveWorktimerVisible;
        public bool IsRemoveWorktimerVisible
        {
            get => mIsRemoveWorktimerVisible;
            set => SetPropertyValue(value, ref mIsRemoveWorktimerVisible, nameof(IsRemoveWorktimerVisible));
        }

        /// <summary>
        /// Shared by every instance and returned by GetAutoUpdatePropertyNames as the names
        /// auto-update covers; only TimeInState is listed.
        /// </summary>
        private static readonly List<string> mAutoUpdatePropertyNames = new List<string>
        {
            nameof(TimeInState),
        };

        /// <summary>
        /// Auto-update starts at construction only when the assistant already has a valid
        /// entered-state time.
        /// </summary>
        public WorktimerViewModel() : base(true)
        {
            Extension.Instance.ExtensionHost.AddObserver(this);
            EmployeeAssistant = Extension.Instance.EmployeeAssistant;
            if (EmployeeAssistant != null)
            {
                EmployeeAssistant.PropertyChanged += OnEmployeeAssistantPropertyChanged;
                if (EmployeeAssistant.EmployeeEnteredStateOn.IsValidDateTime())
                {
                    TurnOnAutoUpdate();
                }
            }
        }

        public override List<string> GetAutoUpdatePropertyNames()
        {
            return mAutoUpdatePropertyNames;
        }

        /// <summary>
        /// Apply and Remove do nothing unless Feature is the concrete Feature type.
        /// </summary>
        public void Apply()
        {
            if (Feature is Feature feature)
            {
                feature.DisplayClassifyView();
            }
        }

        public void Remove()
        {
            if (Feature is Feature feature)
            {
                feature.CancelWorktimer(null);
            }
        }

        #region IEnterpriseStatusObserver

        void IEnterpriseStatusObserver.OnApplicationSignedIn(object sender, IAuthenticationDetails credentials)
        {
        }

        void IEnterpriseStatusObserver.OnApplicationPreSignOut()
        {
        }

        void IEnterpriseStatusObserver.OnApplicationSignedOut(object sender, IAuthenticationDetails credentials)
        {
        }

        /// <summary>
        /// When the assistant changes, the handler is detached from the old one before the new one
        /// is stored.
        /// </summary>
        void IEnterpriseStatusObserver.OnApplicationLoadedEmployee(object sender, IEmployeeAssistant assistant)
        {
            if (EmployeeAssistant != assistant)
            {
                if (EmployeeAssistant != null)
                {
                    EmployeeAssistant.PropertyChanged -= OnEmployeeAssistantPropertyChanged;
                }
                EmployeeAssistant = assistant;
            }
            // Any existing subscription is removed first, so the handler is attached only once.
            EmployeeAssistant.PropertyChanged -= OnEmployeeAssistantPropertyChanged;
            EmployeeAssistant.PropertyChanged += OnEmployeeAssistantPropertyChanged;
            // Auto-update is turned on here without checking EmployeeEnteredStateOn; the handler
            // can turn it off when that value later changes.
            TurnOnAutoUpdate();
        }

        /// <summary>
        /// Nulling the assistant after detaching makes TimeInState return zero until another
        /// employee is loaded.
        /// </summary>
        void IEnterpriseStatusObserver.OnApplicationUnloadedEmployee(object sender, IEmployeeAssistant assistant)
        {
            if (EmployeeAssistant != null)
            {
                EmployeeAssistant.PropertyChanged -= OnEmployeeAssistantPropertyChanged;
            }
            TurnOffAutoUpdate();
            EmployeeAssistant = null;
        }

        void IEnterpriseStatusObserver.OnApplicationLoadedEnterprise(object sender, IEnterpriseAssistant enterpriseAssistant)
        {
        }

        #endregion

        /// <summary>
        /// Unregistering the observer and detaching the handler stops the host and the assistant
        /// from calling back into, or holding, a disposed view model.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();

            Extension.Instance.ExtensionHost.RemoveObserver(this);
            if (EmployeeAssistant != null)
            {
                EmployeeAssistant.PropertyChanged -= OnEmployeeAssistantPropertyChanged;
            }
        }

        /// <summary>
        /// Returns limit minus elapsed, clamped at zero: a limit of 30s with 10s elapsed gives 20s,
        /// and with 40s elapsed gives zero rather than minus 10s.
        /// </summary>
        private TimeSpan GetWorktimerTime(TimeSpan worktimerTime, TimeSpan timeInState)
        {
            var worktimeTime = worktimerTime - timeInState;
            return worktimeTime < TimeSpan.Zero ? TimeSpan.Zero : worktimeTime;
        }

        /// <summary>
        /// Only changes to EmployeeEnteredStateOn matter: a valid time turns auto-update on and any
        /// other value turns it off.
        /// </summary>
        private void OnEmployeeAssistantPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(EmployeeAssistant.EmployeeEnteredStateOn))
            {
                if (EmployeeAssistant.EmployeeEnteredStateOn.IsValidDateTime())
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
        /// These three fields are the cache behind TimeInState, set while resolving a WorkTimer
        /// state and checked on the next read.
        /// </summary>
        private QueueBase mLastWorktimerQueue;
        private AgentState mLastWorktimerState;
        private TimeSpan mLastCOSTimeSpan;
    }
}
