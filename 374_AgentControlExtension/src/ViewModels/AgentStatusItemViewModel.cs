/*
 * Presents the employee assistant's agent states for one media server type, together with totals
 * summed across those states, as bindable properties. The constructor registers the instance as a
 * host status observer and builds the filtered view at once when an employee assistant already
 * exists. InitializeViewModel runs again when an employee is loaded or when the assistant reports
 * "AgentStateRefreshed". Each rebuild disposes the previous view, subscriptions and summaries and
 * creates new ones. Removals from the view can send the host a "SignOut" command. OnDispose
 * detaches the observer and event handler and releases everything the last rebuild created.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Windows;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.UI;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Utilities;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Lookup;

namespace AgentControlExtension.ViewModels
{
    internal class AgentStatusItemViewModel : ViewModelBase, IEnterpriseStatusObserver
    {
        /// <summary>
        /// Used both by the filter predicate that picks which agent states this item shows and by
        /// MediaType and CanShowVoiceStat.
        /// </summary>
        private readonly NodeTypes mMediaServerType;
        private AgentStatusType mStatusType;
        /// <summary>
        /// Each summary stays null until InitializeViewModel succeeds and is replaced on every
        /// rebuild, so the matching getters fall back to 0 while it is null.
        /// </summary>
        private SummarizingCollection<AgentState, int> mTotalACDHandled;
        private SummarizingCollection<AgentState, long> mTotalACDDurationTicks;
        private SummarizingCollection<AgentState, int> mTotalNonACDHandled;
        private SummarizingCollection<AgentState, long> mTotalNonACDDurationTicks;
        private SummarizingCollection<AgentState, int> mTotalUnavailable;
        private SummarizingCollection<AgentState, int> mCurrentActive;
        private SummarizingCollection<AgentState, int> mTotalAllowed;
        private SummarizingCollection<AgentState, int> mCurrentWorktimers;
        private SummarizingCollection<AgentState, long> mAverageTimeTicks;
        private bool mCanShowVoiceStat;
        /// <summary>
        /// Holds the Rx subscriptions made by the latest rebuild; they are disposed and cleared
        /// before the next rebuild and on dispose.
        /// </summary>
        private readonly List<IDisposable> mSubscriptions = new List<IDisposable>();
        /// <summary>
        /// Keeps the exact instance whose PropertyChanged is hooked, so the handler can be detached
        /// from that instance even if Extension.Instance.EmployeeAssistant later returns a
        /// different one or null.
        /// </summary>
        private IEmployeeAssistant mObservedAssistant;

        public IExtensionHost ExtensionHost { get; private set; }

        /// <summary>
        /// Read from the shared extension instance on every access, so it can be null or change
        /// between two reads.
        /// </summary>
        public IEmployeeAssistant EmployeeAssistant => Extension.Instance.EmployeeAssistant;

        public int TotalACDHandled
        {
            get
            {
                if (mTotalACDHandled != null)
                {
                    return mTotalACDHandled.Value;
                }

                return 0;
            }
        }

        public long TotalACDDurationTicks
        {
            get
            {
                if (mTotalACDDurationTicks != null)
                {
                    return mTotalACDDurationTicks.Value;
                }

                return 0;
            }
        }

        /// <summary>
        /// Converts the summed ticks to a TimeSpan; for example 600,000,000 ticks at 10,000,000
        /// ticks per second gives one minute.
        /// </summary>
        public TimeSpan TotalACDDuration => TimeSpan.FromTicks(TotalACDDurationTicks);

        public int TotalNonACDHandled
        {
            get
            {
                if (mTotalNonACDHandled != null)
                {
                    return mTotalNonACDHandled.Value;
                }

                return 0;
            }
        }

        public long TotalNonACDDurationTicks
        {
            get
            {
                if (mTotalNonACDDurationTicks != null)
                {
                    return mTotalNonACDDurationTicks.Value;
                }

                return 0;
            }
        }

        public TimeSpan TotalNonACDDuration => TimeSpan.FromTicks(TotalNonACDDurationTicks);

        /// <summary>
        /// Adds each state's UnavailablePercentToday, so two states at 10 and 20 give 30.
        /// </summary>
        public int TotalUnavailable
        {
            get
            {
                if (mTotalUnavailable != null)
                {
                    return mTotalUnavailable.Value;
                }

                return 0;
            }
        }

        public int CurrentActive
        {
            get
            {
                if (mCurrentActive != null)
                {
                    return mCurrentActive.Value;
                }

                return 0;
            }
        }

        public int TotalAllowed
        {
            get
            {
                if (mTotalAllowed != null)
                {
                    return mTotalAllowed.Value;
                }

                return 0;
            }
        }

        public int CurrentWorktimers
        {
            get
            {
                if (mCurrentWorktimers != null)
                {
                    return mCurrentWorktimers.Value;
                }

                return 0;
            }
        }

        /// <summary>
        /// This is the sum of each state's AverageAnsweredDurationToday; with a single state in the
        /// view it equals that state's own average.
        /// </summary>
        public long AverageTimeTicks
        {
            get
            {
                if (mAverageTimeTicks != null)
                {
                    return mAverageTimeTicks.Value;
                }

                return 0;
            }
        }

        public TimeSpan AverageTime => TimeSpan.FromTicks(AverageTimeTicks);

        public SystemMediaType MediaType => mMediaServerType.ToSystemMediaType();

        public IObservableCollection<AgentState> AgentStates { get; private set; }

        /// <summary>
        /// Returns the first state in the filtered view, read inside Query, or null when the view
        /// is empty or not yet built.
        /// </summary>
        public AgentState AgentState
        {
            get
            {
                if (AgentStates != null)
                {
                    return AgentStates.Query(states =>
                    {
                        return states.FirstOrDefault();
                    });
                }

                return null;
            }
        }

        /// <summary>
        /// Collapsed while AgentStates is null (before the first successful rebuild) or empty, so
        /// the item hides until a state of its media type appears.
        /// </summary>
        public Visibility Visibility
        {
            get
            {
                if (CollectionUtil.IsNullOrEmpty(AgentStates) == true)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        public AgentStatusType StatusType
        {
            get
            {
                return mStatusType;
            }

            set
            {
                SetPropertyValue(value, ref mStatusType, () => StatusType);
            }
        }

        public bool CanShowVoiceStat
        {
            get
            {
                return mCanShowVoiceStat;
            }

            set
            {
                SetPropertyValue(value, ref mCanShowVoiceStat, () => CanShowVoiceStat);
            }
        }

        /// <summary>
        /// Registering with the host comes first, so a later employee load reaches
        /// OnApplicationLoadedEmployee even when no assistant exists yet. Raising Visibility before
        /// AgentStates is built lets bindings read Collapsed.
        /// </summary>
        public AgentStatusItemViewModel(IExtensionHost extensionHost, NodeTypes mediaServerType) : base(false)
        {
            ExtensionHost = extensionHost;

            if (ExtensionHost != null)
            {
                ExtensionHost.AddObserver(this);
            }

            this.mMediaServerType = mediaServerType;
            OnPropertyChanged("Visibility");
            CanShowVoiceStat = mediaServerType.IsVoiceServer();

            if (EmployeeAssistant != null)
            {
                InitializeViewModel();
            }
        }

        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }

        /// <summary>
        /// Returns with no change when the assistant has no agent states, leaving any earlier view,
        /// summaries and subscriptions in place.
        /// </summary>
        private void InitializeViewModel()
        {
            if (EmployeeAssistant.AgentStates == null)
            {
                return;
            }

            // The subscriptions, view and summaries of an earlier initialisation are released
            // before rebuilding.
            mSubscriptions.ForEach(subscription => subscription.Dispose());
            mSubscriptions.Clear();
            mTotalACDHandled?.Dispose();
            mTotalACDDurationTicks?.Dispose();
            mTotalNonACDHandled?.Dispose();
            mTotalNonACDDurationTicks?.Dispose();
            mTotalUnavailable?.Dispose();
            mCurrentActive?.Dispose();
            mTotalAllowed?.Dispose();
            mCurrentWorktimers?.Dispose();
            mAverageTimeTicks?.Dispose();
            AgentStates?.Dispose();

            // The view keeps only states whose AgentMediaServerType equals this item's type. The
            // property-name list "AgentMediaServerType" is supplied to the filter together with
            // that predicate.
            AgentStates = new FilteredObservableCollection<AgentState>(EmployeeAssistant.AgentStates)
            {
                FilterProperties = new Tuple<IList<string>, Predicate<AgentState>>(
                    new List<string>() { "AgentMediaServerType" },
                    state => state.AgentMediaServerType == mMediaServerType)
            };

            // Every collection change except Move re-raises Visibility and AgentState. Adds,
            // removes, replaces and resets can change whether the view is empty and which state
            // comes first.
            IDisposable changeSubscription = AgentStates.AsCollectionObservable().Where(args => args.Action != NotifyCollectionChangedAction.Move).Subscribe(args =>
                                                                                                                            {
                                                                                                                                OnPropertyChanged("Visibility");
                                                                                                                                OnPropertyChanged("AgentState");
                                                                                                                            });
            mSubscriptions.Add(changeSubscription);
            // When the assistant's unfiltered list still has entries, the host signs out only if a
            // removed state was on a voice server; break limits this to one command per event.
            // When the unfiltered list is empty, any removal signs out. For example, a voice item
            // losing its state while a chat state remains still signs out, but a non-voice item in
            // the same case does not.
            IDisposable removeSubscription = AgentStates.AsCollectionObservable().Where(args => args.Action == NotifyCollectionChangedAction.Remove).Subscribe(args => {
                if (EmployeeAssistant.AgentStates.ToSafeList().Any() == true)
                {
                    foreach (AgentState state in args.OldItems)
                    {
                        if (state.AgentMediaServerType.IsVoiceServer() == true)
                        {
                            ExtensionHost.CallCommand("SignOut", true);
                            break;
                        }
                    }
                }
                else
                {
                    ExtensionHost.CallCommand("SignOut", true);
                }
            });
            mSubscriptions.Add(removeSubscription);
            // A CurrentState change on any state in the view re-raises AgentState, so bindings
            // that read the first state's current state refresh; other child changes reach the UI
            // through the summaries.
            IDisposable childSubscription = AgentStates.AsChildPropertyObservable().Where(args => args.PropertyName == "CurrentState")
                                                   .Subscribe(args => OnPropertyChanged("AgentState"));
            mSubscriptions.Add(childSubscription);
            // The handler is moved from the previously observed assistant to the current one, so
            // repeated rebuilds never stack handlers and each refresh event triggers one rebuild.
            if (mObservedAssistant != null)
            {
                mObservedAssistant.PropertyChanged -= OnEmployeeAssistantPropertyChanged;
            }

            mObservedAssistant = EmployeeAssistant;
            mObservedAssistant.PropertyChanged += OnEmployeeAssistantPropertyChanged;

            // Raised after the new view is assigned, so bindings read it instead of the disposed
            // one.
            OnPropertyChanged("Visibility");
            OnPropertyChanged("AgentState");

            // Each summary follows the same pattern. It is built over the filtered view with a
            // lambda that recomputes the total. Its PropertyChanged is forwarded under this view
            // model's property names, and an immediate notification publishes the first value.
            mTotalACDHandled = new SummarizingCollection<AgentState, int>(AgentStates, collection =>
            {
                return SumValues(collection, value => value.AcdConversationsToday);
            });
            mTotalACDHandled.PropertyChanged += (s, args) =>
            {
                OnPropertyChanged("TotalACDHandled");
            };

            OnPropertyChanged("TotalACDHandled");

            mTotalACDDurationTicks = new SummarizingCollection<AgentState, long>(AgentStates, collection =>
            {
                return SumValues(collection, value => value.AcdDurationToday.Ticks);
            });
            // Duration summaries raise both the ticks name and the derived TimeSpan name, because
            // the TimeSpan property is computed from the ticks property.
            mTotalACDDurationTicks.PropertyChanged += (s, args) =>
            {
                OnPropertyChanged("TotalACDDurationTicks");
                OnPropertyChanged("TotalACDDuration");
            };

            OnPropertyChanged("TotalACDDurationTicks");
            OnPropertyChanged("TotalACDDuration");

            mTotalNonACDHandled = new SummarizingCollection<AgentState, int>(AgentStates, collection =>
            {
                return SumValues(collection, value => value.NonAcdConversationsToday);
            });
            mTotalNonACDHandled.PropertyChanged += (s, args) =>
            {
                OnPropertyChanged("TotalNonACDHandled");
            };

            OnPropertyChanged("TotalNonACDHandled");

            mTotalNonACDDurationTicks = new SummarizingCollection<AgentState, long>(AgentStates, collection =>
            {
                return SumValues(collection, value => value.NonAcdDurationToday.Ticks);
            });
            mTotalNonACDDurationTicks.PropertyChanged += (s, args) =>
            {
                OnPropertyChanged("TotalNonACDDurationTicks");
                OnPropertyChanged("TotalNonACDDuration");
            };

            OnPropertyChanged("TotalNonACDDurationTicks");
            OnPropertyChanged("TotalNonACDDuration");

            mTotalUnavailable = new SummarizingCollection<AgentState, int>(AgentStates, collection =>
            {
                return SumValues(collection, value => value.UnavailablePercentToday);
            });
            mTotalUnavailable.PropertyChanged += (s, args) =>
            {
                OnPropertyChanged("TotalUnavailable");
            };

            OnPropertyChanged("TotalUnavailable");

            mCurrentActive = new SummarizingCollection<AgentState, int>(AgentStates, collection =>
            {
                // Counts each state's conversations minus those with work timers, so 3
                // conversation IDs with 1 work timer add 2.
                return SumValues(collection, value => value.ConversationIds.Count - value.WorkTimerCount);
            });
            mCurrentActive.PropertyChanged += (s, args) =>
            {
                OnPropertyChanged("CurrentActive");
            };

            OnPropertyChanged("CurrentActive");

            mTotalAllowed = new SummarizingCollection<AgentState, int>(AgentStates, collection =>
            {
                // Logged-out states add no capacity; two states allowing 4 and 2, the second
                // logged out, give a total of 4.
                return SumValues(collection, value => value.CurrentState == jaltaRen.Application.Data.RealTime.Statistics.CurrentState.LoggedOut ? 0 : value.MaxAllowedConversations);
            });
            mTotalAllowed.PropertyChanged += (s, args) =>
            {
                OnPropertyChanged("TotalAllowed");
            };

            OnPropertyChanged("TotalAllowed");

            mCurrentWorktimers = new SummarizingCollection<AgentState, int>(AgentStates, collection =>
            {
                // Counts only the conversations with work timers, the part that CurrentActive
                // subtracts.
                return SumValues(collection, value => value.WorkTimerCount);
            });
            mCurrentWorktimers.PropertyChanged += (s, args) =>
            {
                OnPropertyChanged("CurrentWorktimers");
            };

            OnPropertyChanged("CurrentWorktimers");

            mAverageTimeTicks = new SummarizingCollection<AgentState, long>(AgentStates, collection =>
            {
                return SumValues(collection, value => value.AverageAnsweredDurationToday.Ticks);
            });
            mAverageTimeTicks.PropertyChanged += (s, args) =>
            {
                OnPropertyChanged("AverageTimeTicks");
                OnPropertyChanged("AverageTime");
            };

            OnPropertyChanged("AverageTimeTicks");
            OnPropertyChanged("AverageTime");
        }

        /// <summary>
        /// Only "AgentStateRefreshed" rebuilds the view; any other property change on the assistant
        /// is ignored here.
        /// </summary>
        private void OnEmployeeAssistantPropertyChanged(object sender, PropertyChangedEventArgs a)
        {
            if (a.PropertyName == "AgentStateRefreshed")
            {
                InitializeViewModel();
            }
        }

        /// <summary>
        /// Detaching the host observer and the assistant handler stops later sign-in events and
        /// refresh notifications from rebuilding this instance after it is disposed.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();

            if (ExtensionHost != null)
            {
                ExtensionHost.RemoveObserver(this);
            }

            if (mObservedAssistant != null)
            {
                mObservedAssistant.PropertyChanged -= OnEmployeeAssistantPropertyChanged;
                mObservedAssistant = null;
            }

            mSubscriptions.ForEach(subscription => subscription.Dispose());
            mSubscriptions.Clear();
            AgentStates?.Dispose();
            mTotalACDHandled?.Dispose();
            mTotalACDDurationTicks?.Dispose();
            mTotalNonACDHandled?.Dispose();
            mTotalNonACDDurationTicks?.Dispose();
            mTotalUnavailable?.Dispose();
            mCurrentActive?.Dispose();
            mTotalAllowed?.Dispose();
            mCurrentWorktimers?.Dispose();
            mAverageTimeTicks?.Dispose();
        }

        #region IEnterpriseStatusObserver Implementation

        void IEnterpriseStatusObserver.OnApplicationSignedIn(object sender, Ignite.Extensibility.Services.IAuthenticationDetails credentials)
        {
            // Do nothing
        }

        void IEnterpriseStatusObserver.OnApplicationPreSignOut()
        {
            // Do nothing
        }

        void IEnterpriseStatusObserver.OnApplicationSignedOut(object sender, Ignite.Extensibility.Services.IAuthenticationDetails credentials)
        {
            // Do nothing
        }

        /// <summary>
        /// Rebuilds against the assistant that Extension.Instance now exposes, which is how an item
        /// created before any employee was loaded gets its view.
        /// </summary>
        void IEnterpriseStatusObserver.OnApplicationLoadedEmployee(object sender, IEmployeeAssistant assistant)
        {
            InitializeViewModel();
        }

        void IEnterpriseStatusObserver.OnApplicationUnloadedEmployee(object sender, IEmployeeAssistant assistant)
        {
            // Do nothing
        }

        void IEnterpriseStatusObserver.OnApplicationLoadedEnterprise(object sender, IEnterpriseAssistant enterprise)
        {
            // Do nothing
        }

        #endregion

        /// <summary>
        /// An empty collection yields 0. Otherwise Enumerable.Sum on int values is checked and
        /// throws OverflowException if the total exceeds int range.
        /// </summary>
        private static int SumValues(IEnumerable<AgentState> collection, Func<AgentState, int> valueSelector)
        {
            if (collection.Any() == true)
            {
                return collection.Sum(valueSelector);
            }

            return 0;
        }

        /// <summary>
        /// Same as the int overload, for the tick totals, where long leaves room for large summed
        /// durations.
        /// </summary>
        private static long SumValues(IEnumerable<AgentState> collection, Func<AgentState, long> valueSelector)
        {
            if (collection.Any() == true)
            {
                return collection.Sum(valueSelector);
            }

            return 0;
        }
    }
}
