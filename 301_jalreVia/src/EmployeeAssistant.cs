/*
 * Loads the logged-in employee's configuration and keeps it live against a realtime server. Load
 * checks its inputs, then on a background task pulls the employee, security role, agents, groups,
 * greetings, queues, queue groups and code lists from the config provider, and starts realtime
 * monitors for ACD conversations, agent states and the employee state. Agent states come from one
 * realtime agent monitor, filtered down to the employee's agent IDs. Add and Remove changes on
 * Agents add or remove per-agent monitors, log agents in or out, and re-filter the states. The
 * query methods read AgentStates and other fields that Load sets, so Load must finish first;
 * Dispose releases the per-agent monitors before it disposes the subscriptions and collections.
 */
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Models;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Utilities;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Lookup;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Runtime.Remoting;
using System.Threading;
using System.Threading.Tasks;
using jaltaRen.Framework.Common.Logging;

namespace jalreVia
{

	internal class EmployeeAssistant : ImplNotifyPropertyChanged, IEmployeeAssistant
	{

		#region Private Fields

		/// <summary>
		/// Source of every configuration collection and media server lookup; Load returns false
		/// when it is null.
		/// </summary>
		private readonly IConfigProvider mConfigProvider;

		/// <summary>
		/// LoginAgents logs in agents with these media server types, and OnAgentsRemoved logs them
		/// out; OnAgentsAdded also skips Zenvafen.
		/// </summary>
		private static readonly HashSet<NodeTypes> mSupportedLoginTypes = new HashSet<NodeTypes>
														{
															NodeTypes.AlliancePro,

															NodeTypes.Ccmx,

															NodeTypes.Zenvafen,

															NodeTypes.Pro
														};

		private static readonly IList<string> FilterPropertiesNames =
					new List<string>
					{
						nameof(AgentState.AgentId)
					};

		/// <summary>
		/// Added to the agents' media types by AgentMediaServerTypes when any agent sits on a voice
		/// server, so queues of these related voice types also pass the Queues filter.
		/// </summary>
		private static readonly List<NodeTypes> mVoiceNodeTypesToAppend =
				new List<NodeTypes>
								{
									NodeTypes.VoiceSoftwareAgent,
									NodeTypes.VoiceSoftwareAgentGroup,

									NodeTypes.VoiceSoftwareAgentQueue,
									NodeTypes.ElderixMediaServer,

									NodeTypes.AvayaPBX,
									NodeTypes.CiscoVoiceServer,

									NodeTypes.Megaco,
									NodeTypes.Mscp,
									NodeTypes.UnifiedVoiceServer
								};

		private IObservableCollection<Agent> mAgents;

		private IObservableCollection<AgentGroup> mAgentGroups;

		private IObservableCollection<PreAnnounce> mAgentGreetings;

		private IObservableCollection<QueueBase> mQueues;

		private IObservableCollection<QueueGroup> mUnifiedQueueGroups;

		private IObservableCollection<QueueGroup> mNonUnifiedQueueGroups;

		private IObservableCollection<MakeBusyReason> mMakeBusyCodes;

		private IObservableCollection<DNDReasonCode> mDoNotDisturbCodes;

		private IObservableCollection<AccountCode> mAccountCodes;

		/// <summary>
		/// Kept as the concrete filtered type so SetAgentStatesFilter can assign FilterProperties;
		/// the AgentStates setter casts to this type.
		/// </summary>
		private FilteredObservableCollection<AgentState> mAgentStates;

		/// <summary>
		/// Subscription to CurrentState changes that drives HasAgentOnWorkTimer;
		/// MonitorEmployeeAgents replaces it and Dispose releases it.
		/// </summary>
		private IDisposable mAgentStateObservable;

		private IObservableCollection<EmployeeState> mEmployeeStates;

		private IObservableCollection<AcdConversation> mAcdConversations;

		/// <summary>
		/// The most recently removed voice ACD conversation, set by OnAcdConversationsRemoved.
		/// </summary>
		private AcdConversation mLastVoiceAcdConversation;

		private bool mHasAgentOnWorkTimer;

		private bool mHasClassificationWarning;

		private IObservableCollection<Employee> mEmployeeCollection;

		/// <summary>
		/// Subscription to Add and Remove changes on Agents, created at the end of Load and
		/// disposed in Dispose.
		/// </summary>
		private IDisposable mRealtimeAgentMonitorsObservable;

		private EmployeeStateMonitor mEmployeeStateMonitor;

		/// <summary>
		/// Last employee state written to the log, so a transition is logged only when the value
		/// differs; it starts at the enum's default value.
		/// </summary>
		private SystemAgentState mOldState;

		/// <summary>
		/// Volatile because the Agents change handler may read it on a different thread from the
		/// one that runs LoginAgents or LogoutAgents.
		/// </summary>
		private volatile bool mAgentsLoggedIn;

		private AcdConversation mAcdConversationInContext;
		private bool mAgentStateRefreshed;
		private bool mISDNDIDSet;

		#endregion Private Fields

		#region Public Properties

		public IRealtimeServer RealtimeServer { get; private set; }

		public Employee Employee { get; private set; }

		/// <summary>
		/// Any nonzero SupervisorLicense counts; before Load sets Employee this is false.
		/// </summary>
		public bool IsSupervisor =>
			Employee != null && Employee.SupervisorLicense != 0;

		public bool HasAgentOnWorkTimer
		{
			get { return mHasAgentOnWorkTimer; }
		    set { SetPropertyValue(value, ref mHasAgentOnWorkTimer, () => HasAgentOnWorkTimer); }
		}

	    public bool HasClassificationWarning
		{
			get { return mHasClassificationWarning; }
		    set { SetPropertyValue(value, ref mHasClassificationWarning, () => HasClassificationWarning); }
		}

	    public IObservableCollection<Agent> Agents
		{
			get { return mAgents; }

			private set { SetPropertyValue(value, ref mAgents, () => Agents); }
		}

		public IObservableCollection<AgentGroup> AgentGroups
		{
			get { return mAgentGroups; }

			private set { SetPropertyValue(value, ref mAgentGroups, () => AgentGroups); }
		}

		public IObservableCollection<PreAnnounce> AgentGreetings
		{
			get { return mAgentGreetings; }

			private set { SetPropertyValue(value, ref mAgentGreetings, () => AgentGreetings); }
		}

		public IObservableCollection<QueueBase> Queues
		{
			get { return mQueues; }

			private set { SetPropertyValue(value, ref mQueues, () => Queues); }
		}

		public IObservableCollection<QueueGroup> UnifiedQueueGroups
		{
			get { return mUnifiedQueueGroups; }

			private set { SetPropertyValue(value, ref mUnifiedQueueGroups, () => UnifiedQueueGroups); }
		}

		public IObservableCollection<QueueGroup> NonUnifiedQueueGroups
		{
			get { return mNonUnifiedQueueGroups; }

			private set { SetPropertyValue(value, ref mNonUnifiedQueueGroups, () => NonUnifiedQueueGroups); }
		}

		public IObservableCollection<MakeBusyReason> MakeBusyCodes
		{
			get { return mMakeBusyCodes; }

			private set { SetPropertyValue(value, ref mMakeBusyCodes, () => MakeBusyCodes); }
		}

		public IObservableCollection<DNDReasonCode> DoNotDisturbCodes
		{
			get { return mDoNotDisturbCodes; }

			private set { SetPropertyValue(value, ref mDoNotDisturbCodes, () => DoNotDisturbCodes); }
		}

		public IObservableCollection<AccountCode> AccountCodes
		{
			get { return mAccountCodes; }

			private set { SetPropertyValue(value, ref mAccountCodes, () => AccountCodes); }
		}

		public IObservableCollection<AgentState> AgentStates
		{
			get { return mAgentStates; }

			// The previous collection is disposed before the swap. The cast means a value that is
			// not a FilteredObservableCollection throws InvalidCastException, while null (as
			// Dispose passes) only releases the old one.
			private set
			{
				if (mAgentStates != null)
				{
					mAgentStates.Dispose();

					mAgentStates = null;
				}

				SetPropertyValue((FilteredObservableCollection<AgentState>)value, ref mAgentStates, () => AgentStates);
			}
		}

		public IObservableCollection<EmployeeState> EmployeeStates
		{
			get { return mEmployeeStates; }

			set { SetPropertyValue(value, ref mEmployeeStates, () => EmployeeStates); }
		}

		public IObservableCollection<AcdConversation> AcdConversations
		{
			get { return mAcdConversations; }

			// The old conversation collection is disposed before the new one is stored, so a
			// second MonitorConversations call does not leave the first collection alive.
			set
			{
				if (mAcdConversations != null)
				{
					mAcdConversations.Dispose();

					mAcdConversations = null;
				}

				SetPropertyValue(value, ref mAcdConversations, () => AcdConversations);
			}
		}

		public AcdConversation LastVoiceAcdConversation
		{
			get { return mLastVoiceAcdConversation; }

			set { SetPropertyValue(value, ref mLastVoiceAcdConversation, () => LastVoiceAcdConversation); }
		}

		public IReportingEntity AvailabilityReasonCode
		{
			get { return mEmployeeStateMonitor?.UnavailableReasonCode; }
		}

		public bool IsDNDIDSet
		{
			// Stays false until MonitorEmployeeState has created the monitor, whatever value was
			// last set.
			get { return mEmployeeStateMonitor != null && mISDNDIDSet; }

		    set { SetPropertyValue(value,ref mISDNDIDSet, () => IsDNDIDSet); }
		}

		public SystemAgentState EmployeeState
		{
			// Yields -1 cast to SystemAgentState when no monitor exists, either before
			// MonitorEmployeeState or after Dispose.
			get { return mEmployeeStateMonitor?.State ?? (SystemAgentState)(-1); }
		}

		public DateTime EmployeeEnteredStateOn
		{
			get { return mEmployeeStateMonitor?.StateStarted ?? DateTime.MinValue; }
		}

		public TimeSpan EmployeeStateDuration
		{
			get { return mEmployeeStateMonitor?.StateDuration ?? TimeSpan.Zero; }
		}

		public Guid SiteKey => Employee?.SiteRefId ?? Guid.Empty;

		public IEmployeeStateMonitor EmployeeStateMonitor
		{
			get { return mEmployeeStateMonitor; }
		}

		public SecurityRole SecurityRole { get; private set; }

		/// <summary>
		/// False when no security role was loaded, which Load allows after logging an error.
		/// </summary>
		public bool CanChangeAgentPresence => SecurityRole != null &&
		                                      SecurityRole.MayChangePresenceOfOwnAgents;

	    /// <summary>
	    /// Set to true only by Load, when the employee is a supervisor with no agents.
	    /// </summary>
	    public bool AllowReducedMode { get; private set; } = false;

	    public AcdConversation AcdConversationInContext
		{
			get { return mAcdConversationInContext; }

			set { SetPropertyValue(value, ref mAcdConversationInContext, () => AcdConversationInContext); }
		}

		public bool AgentStateRefreshed
		{
		    get { return mAgentStateRefreshed; }
		    set
		    {
		        SetPropertyValue(value, ref mAgentStateRefreshed, () => AgentStateRefreshed);
		    }
		}

		/// <summary>
		/// Asks the config provider again on every read; nothing is cached.
		/// </summary>
		public Sites Site => mConfigProvider.GetSiteFor(Employee);

        public EmployeeAssistant(IConfigProvider configProvider)
		{
			mConfigProvider = configProvider;
		}

		#endregion Public Properties

		#region Private Methods

		/// <summary>
		/// Returns the input unchanged unless one of the types is a voice server, in which case the
		/// voice list is added. The result may repeat types and is used only with Contains.
		/// Example: agent types {Pro, a voice server type} give those two followed by all entries
		/// of mVoiceNodeTypesToAppend.
		/// </summary>
		private static IEnumerable<NodeTypes> AgentMediaServerTypes(IEnumerable<NodeTypes> mediaServerTypes)
		{
			return mediaServerTypes.Any(mediaType => mediaType.IsVoiceServer())
				? mediaServerTypes.Concat(mVoiceNodeTypesToAppend)
				: mediaServerTypes;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Returns false without loading anything when credentials, the realtime server or the
		/// config provider is missing. Otherwise it waits for the background load for up to
		/// DefaultTimeout. On timeout it returns false, but the background task is not cancelled
		/// and may still assign properties later.
		/// </summary>
		public async Task<bool> Load(Ignite.Extensibility.Services.IAuthenticationDetails credentials, IRealtimeServer realtimeServer)
		{
			if (credentials == null)
			{
				Extension.LogInfo("Loading Employee Failed: Given invalid credentials and unable to load employee");

				return false;
			}

			if(realtimeServer == null)
			{
				Extension.LogInfo("Loading Employee {0} Failed: A valid realtime server is not provided, " +
								  "please verify the enterprise components are correctly installed.",
								  credentials.Username);

				return false;
			}

			if (mConfigProvider == null)
			{
				Extension.LogError("Loading Employee {0} Failed: A component required to load the employee is unavailable: Config Provider",
					                credentials.Username);

				return false;
			}

			// Every path after this point reaches one of the StopProfile calls below.
			credentials.StartProfile();

			RealtimeServer = realtimeServer;

			RealtimeServer.StoreServerTimeZoneId();

			// All configuration loading and monitor setup runs inside this task; its bool becomes
			// Load's result when it finishes in time.
			var blockingTask = Task<bool>.Run(() =>
			{
				    mEmployeeCollection = mConfigProvider.CreateEmployeeObservableFor(credentials.LoggedInEmployeeId);

				    if (mEmployeeCollection == null)
				    {
				        Extension.LogInfo("Loading Employee {0} Failed: The Config Provider was unable to return a collection of employees.",
				            credentials.Username);

				        return false;
				    }

				    // The collection is created for the logged-in employee's ID, and only its
				    // first entry is used.
				    Employee = mEmployeeCollection.Query(employees => employees.FirstOrDefault());

					if (Employee == null)
					{
						Extension.LogInfo("Loading Employee {0} Failed: There are no employees reported by the enterprise server.\r\n" +
							"Please verify YourSite is configured with employees then close and restart the application.",
							credentials.Username);

						return false;
					}

					// Get the role. It will not change whether loading the agent or supervisor.
					SecurityRole = mConfigProvider.GetSecurityRoleFor(Employee);



					// A missing role is logged, but loading carries on; CanChangeAgentPresence is
					// then false.
					if (SecurityRole == null)
                    {
                        Extension.LogError("Loading Employee {0} Failed: No Security Descriptor available for Employee.",
                            Employee.Name);
                    }
                    else
                    {
                        Extension.LogInfo("Pick, Pick & Reply contacts security role option is {0}",
                            SecurityRole.MayPickAndReplyContacts ? "enabled" : "disabled");

                        Extension.LogInfo("Transfer contacts security role option is {0}",
                            SecurityRole.MayTransferContacts ? "enabled" : "disabled");
                    }

                    // Load the system agent records
                    Agents = LoadDevices(() => mConfigProvider.CreateAgentObservableFor(Employee));

					// The order matters: groups are derived from Agents, queues from AgentGroups,
					// and both queue-group lists from Queues. LoadDevices turns a failed load into
					// an empty collection, so a failure passes empty input down the chain.
					AgentGroups = LoadDevices(() => mConfigProvider.CreateAgentGroupObservableFor(Agents));

					AgentGreetings = LoadDevices(() => mConfigProvider.CreatePreAnnounceObservableFor(Employee));

					// The predicate recomputes the agents' media types each time it runs. A queue
					// passes when its MediaServerType is among those types, or among the added
					// voice types when any agent is on a voice server. The property list is empty.
					Queues = LoadDevices(() =>
											new FilteredObservableCollection<QueueBase>(mConfigProvider.CreateQueueObservableFor(AgentGroups), SynchronizationContext.Current)
											{
												FilterProperties = new Tuple<IList<string>, Predicate<QueueBase>>(

													new string[] { },

													queueBase =>
														AgentMediaServerTypes(
															Agents.Query(agents1 => (from agent in agents1
																					 select agent.MediaServerType).ToList())).Contains(queueBase.MediaServerType))
											});

					//  This is to fix the media server type, I couldn't get the queue base collection to refresh with a collection change event
					//  on the custom filter for the collection.  This caused the list to not be populated correctly on the agent control panel.
					Agents.AsCollectionObservable().Subscribe(args =>
																{
																	// Refresh re-runs the queue predicate, so queues
																	// follow the media types of agents that were added
																	// or removed.
																	var filterQueue = Queues as FilteredObservableCollection<QueueBase>;

																	filterQueue?.Refresh();
																});

					UnifiedQueueGroups = LoadDevices(() => mConfigProvider.CreateUnifiedQueueGroupObservableFor(Queues));

					NonUnifiedQueueGroups = LoadDevices(() => mConfigProvider.CreateNonUnifiedQueueGroupObservableFor(Queues));

					MakeBusyCodes = LoadDevices(() => mConfigProvider.GetMakeBusyCodes());

					DoNotDisturbCodes = LoadDevices(() => mConfigProvider.GetDoNotDisturbCodes());

					AccountCodes = LoadDevices(() => mConfigProvider.GetAccountCodes());

					if (Agents == null || AgentGroups == null || Queues == null || UnifiedQueueGroups == null || NonUnifiedQueueGroups == null ||
					   MakeBusyCodes == null || DoNotDisturbCodes == null || AccountCodes == null)
					{
						Extension.LogError("Loading Employee {0} Failed: There was a failure to obtain correct configuration data from the enterprise server.",
							Employee.Name);

						return false;
					}

					// The snapshot fixes the agent list; agentIds is a deferred query over it, so
					// each Monitor call below enumerates the same IDs.
					var agents = Agents.ToSafeList();

					var agentIds = from agent in agents
								   select agent.ID;

					// With no agents, a supervisor gets reduced mode. A non-supervisor only gets a
					// logged error, and loading still continues and returns true.
					if (!agents.Any())
					{
						if (IsSupervisor)
						{
							AllowReducedMode = true;
						}
						else
						{
							AllowReducedMode = false;

							Extension.LogError("Loading Employee {0} Failed: No agents returned from configuration service, please verify that " +
								"YourSite is configured correctly and restart this application.",
								Employee.Name);
						}
					}

					// MonitorConversations must run before the AcdConversations subscription
					// below, and MonitorEmployeeAgents creates AgentStates, which the query
					// methods need.
					MonitorConversations(agentIds);

					MonitorEmployeeAgents(agentIds);

					MonitorEmployeeState();

					MonitorAgentGroupMemberPresence();
                    
					// Only Add and Remove are handled; Replace, Move and Reset changes do not add
					// or remove monitors.
					mRealtimeAgentMonitorsObservable = Agents.AsCollectionObservable().Where(args =>
																							  args.Action ==
																							  NotifyCollectionChangedAction
																							  .Add ||
																							  args.Action ==
																							  NotifyCollectionChangedAction
																							  .Remove)
															 .Subscribe(args =>
																		{
																			if (args.Action ==
																				NotifyCollectionChangedAction.Add)
																			{
																				OnAgentsAdded(args.NewItems);
																			}
																			else if (args.Action ==
																					 NotifyCollectionChangedAction
																					 .Remove)
																			{
																				OnAgentsRemoved(args.OldItems);
																			}
																		});
                    
				    // Each removed voice conversation is remembered as LastVoiceAcdConversation.
				    AcdConversations.AsCollectionObservable().Where(args => args.Action == NotifyCollectionChangedAction.Remove)
									   .Subscribe(args => OnAcdConversationsRemoved(args.OldItems));
                    
					return true;
				});

			// The task races a delay of DefaultTimeout; the task wins only if it finishes first.
			if (await Task.WhenAny(blockingTask, Task.Delay(Extension.Instance.DefaultTimeout)) == blockingTask)
			{
				credentials.StopProfile();

				// The task has already finished, so Result does not block; if the task threw,
				// Result throws an AggregateException.
				return blockingTask.Result;
			}
			else
			{
				credentials.StopProfile();

				Extension.LogInfo("Loading Employee Failed: Timed Out.  KBXXXXX");
				return false;
			}
		}

		/// <summary>
		/// With no states, this returns true. Otherwise it returns true only when no voice agent
		/// other than QueueDialer is LoggedOut. Example: one voice agent LoggedOut gives false, and
		/// one ReadyForCall gives true.
		/// </summary>
		public bool VerifyAnyOfflineVoiceAgents()
		{
			// If the agent states aren't available then an agent isn't really online.
			if(CollectionUtil.IsNullOrEmpty(AgentStates))
			{
				return true;
			}

			return AgentStates.Query(states => !states.Any(state => state.AgentMediaServerType != 
				NodeTypes.QueueDialer && state.CurrentState == CurrentState.LoggedOut && state.AgentMediaServerType.IsVoiceServer()));
		}

		public bool VerifyAnyNonPresentVoiceAgents()
		{
			// With no states, this returns false; otherwise it returns true when no voice agent is
			// WorkingOffline.
			if (CollectionUtil.IsNullOrEmpty(AgentStates))
			{
				return false;
			}

			return AgentStates.Query(states => !states.Any(state => state.CurrentState == CurrentState.WorkingOffline && state.AgentMediaServerType.IsVoiceServer()));
		}

		public bool VerifyAnyVoiceAgentsInUnknownState()
		{
			// With no states, this returns false; otherwise it returns true when no voice agent is
			// in the Undefined state.
			if (CollectionUtil.IsNullOrEmpty(AgentStates))
			{
				return false;
			}

			return AgentStates.Query(states => !states.Any(state => state.CurrentState == CurrentState.Undefined && state.AgentMediaServerType.IsVoiceServer()));
		}

		/// <summary>
		/// True when any agent of any media type is making, accepting or about to place a call.
		/// </summary>
		public bool HasActiveAgents()
		{
			if (CollectionUtil.IsNullOrEmpty(AgentStates))
			{
				return false;
			}

			return AgentStates.Query(states => states.Any(state => state.CurrentState == CurrentState.MakingCall
					|| state.CurrentState == CurrentState.MakingVoip
					|| state.CurrentState == CurrentState.MakingPersonalCall
					|| state.CurrentState == CurrentState.AcceptingCall
					|| state.CurrentState == CurrentState.AcceptingVoip
					|| state.CurrentState == CurrentState.AcceptingPersonalCall
					|| state.CurrentState == CurrentState.OutboundCallPending));
		}

		public bool HasAgentWithStateOverridingWorktimer()
		{
			// Unlike HasActiveAgents, this also counts LoggedOut, ReadyForCall and the two
			// consultation states, but not MakingPersonalCall.
			if (CollectionUtil.IsNullOrEmpty(AgentStates))
			{
				return false;
			}

			return AgentStates.Query(states => states.Any(state => state.CurrentState == CurrentState.MakingCall
					|| state.CurrentState == CurrentState.MakingVoip
					|| state.CurrentState == CurrentState.AcceptingCall
					|| state.CurrentState == CurrentState.AcceptingVoip
					|| state.CurrentState == CurrentState.LoggedOut
					|| state.CurrentState == CurrentState.ReadyForCall// also ready
					|| state.CurrentState == CurrentState.ConsultationE
					|| state.CurrentState == CurrentState.ConsultationT
					|| state.CurrentState == CurrentState.AcceptingPersonalCall
					|| state.CurrentState == CurrentState.OutboundCallPending));
		}

		/// <summary>
		/// States are ordered by time in state, longest first, so LastOrDefault picks the expired
		/// work timer entered most recently. Example: durations of 30s and 5s return the 5s state.
		/// Null when there are no states or no match.
		/// </summary>
		public AgentState GetMostRecentWorktimerAgentState()
		{
			if (!CollectionUtil.IsNullOrEmpty(AgentStates))
			{
				return (from s in AgentStates.ToSafeList()
						where s.CurrentState == CurrentState.NotReadyWorkTimerExpired
						orderby s.GetDurationInState() descending 
						select s).LastOrDefault();
			}

			return null;
		}

		public void LoginAgents()
		{
			// The flag is set even when there are no agents, so agents added later are still
			// logged in by OnAgentsAdded.
			mAgentsLoggedIn = true;

			if (!CollectionUtil.IsNullOrEmpty(Agents))
			{
				try
				{
					// Logins run one at a time and each is waited on. The first exception stops
					// the remaining logins and is only logged.
					Agents.ToSafeList().Where(agent => mSupportedLoginTypes.Contains(agent.MediaServerType)).ForEach(agent => RealtimeServer.Login(agent.ID).Wait());
				}
				catch (Exception ex)
				{
					Logger.Log(this, Level.Error, "Unable to Log in Agents: {0}", ex.Message);
				}
			}
		}

		public void LogoutAgents()
		{
			// Cleared first, so agents added after this point are not logged in.
			mAgentsLoggedIn = false;

			if (!CollectionUtil.IsNullOrEmpty(Agents))
			{
				try
				{
					// A single logout command is sent for the employee ID, not one per agent as in
					// LoginAgents.
					RealtimeServer.LogoutCommand(Employee.ID);
				}
				catch (Exception ex)
				{
					Logger.Log(this, Level.Error, "Logging out Agents Failed: {0}", ex.Message);
				}
			}
		}

		/// <summary>
		/// Voice agents are resolved through the groups and agents by the config provider. The
		/// result is the first agent state, in list order, among them that is neither LoggedOut nor
		/// Undefined. Guid.Empty when there are no states, no voice agents or no match.
		/// </summary>
		public Guid GetActiveVoiceAgent()
		{
			if (CollectionUtil.IsNullOrEmpty(AgentStates))
			{
				return Guid.Empty;
			}

			var voiceAgents = mConfigProvider.LoadAgentGuidsFromGroups(AgentGroups, Agents, agent => agent.MediaServerType.IsVoiceServer()).Distinct();

			if (!voiceAgents.Any())
			{
				return Guid.Empty;
			}

			var state = (from s in AgentStates.ToSafeList()
						 where voiceAgents.Any(agentId => agentId == s.AgentId)
						 where s.CurrentState != CurrentState.LoggedOut
						 where s.CurrentState != CurrentState.Undefined
						 select s).FirstOrDefault();

			return state?.AgentId ?? Guid.Empty;
		}

	    public MediaServerBase GetMediaServerSnapshot(Guid mediaServerId)
	    {
	        // Searches a one-off snapshot of all media servers; GetMediaServer asks the provider
	        // for a single server instead.
	        return mConfigProvider.GetMediaServersSnapshot().FirstOrDefault<MediaServerBase>(m => m.ID == mediaServerId);
	    }

		public MediaServerBase GetMediaServer(Guid mediaServerId)
		{
			return mConfigProvider.GetMediaServer(mediaServerId);
		}

		public void Dispose()
		{
			// Runs first, while Agents is still alive, because it needs the agent IDs to remove
			// the per-agent monitors.
			ReleaseMonitors();

			SmartDispose(ref mAgentStateObservable);

			SmartDispose(ref mRealtimeAgentMonitorsObservable);

			SmartDispose(ref mEmployeeCollection);

			SmartDispose(ref mAgents);

			SmartDispose(ref mAgentGroups);

			SmartDispose(ref mAgentGreetings);

			SmartDispose(ref mQueues);

			SmartDispose(ref mUnifiedQueueGroups);

			SmartDispose(ref mNonUnifiedQueueGroups);

			SmartDispose(ref mMakeBusyCodes);

			SmartDispose(ref mDoNotDisturbCodes);

			SmartDispose(ref mAccountCodes);

			SmartDispose(ref mEmployeeStates);

			SmartDispose(ref mAcdConversations);

			// Going through the setter disposes the filtered state collection.
			AgentStates = null;

			if (mEmployeeStateMonitor != null)
			{
				mEmployeeStateMonitor.Dispose();

				mEmployeeStateMonitor = null;
			}
		}

		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// Skips and logs an error when the change carries no agents. Logins started here are not
		/// awaited, unlike in LoginAgents.
		/// </summary>
		private void OnAgentsAdded(IList<Agent> newAgents)
		{
			if (newAgents == null || !newAgents.Any())
			{
				Extension.LogError("OnAgentsAdded - No agents actually added.");

				return;
			}

			// Zenvafen agents get no conversation or agent monitor and are never logged in here, even
			// though Zenvafen is a supported login type.
			newAgents.ForEach(agent =>
			{
				if (agent.MediaServerType != NodeTypes.Zenvafen)
				{
					RealtimeServer.AddAcdConversationMonitor(agent.ID);

					RealtimeServer.AddAgentMonitor(agent.ID);

					if (mSupportedLoginTypes.Contains(agent.MediaServerType) &&
						mAgentsLoggedIn)
					{
						RealtimeServer.Login(agent.ID);
					}
				}
			});

			// The new agents' states arrive through the existing AgentStates monitor. The next
			// line resets the filter to every current agent.
			RefreshAgentStates();
		}

		/// <summary>
		/// When several voice conversations are removed together, the last one in the list wins.
		/// </summary>
		private void OnAcdConversationsRemoved(IList<AcdConversation> oldAcdConversations)
		{
			if (oldAcdConversations == null || !oldAcdConversations.Any())
			{
				Logger.Log(this, Level.Error, "OnAcdConversationsRemoved - No acd conversation actually removed.");

				return;
			}

			oldAcdConversations.ForEach(oldAcdConversation =>
			{
				if (oldAcdConversation.MediaServerType.IsVoiceServer())
				{
					LastVoiceAcdConversation = oldAcdConversation;
				}
			});
		}

		/// <summary>
		/// Every removed agent loses both monitors, Zenvafen agents included, and any supported
		/// login type is logged out.
		/// </summary>
		private void OnAgentsRemoved(IList<Agent> oldAgents)
		{
			if (oldAgents == null || !oldAgents.Any())
			{
				Extension.LogError("OnAgentsRemoved - No agents actually removed.");

				return;
			}

			oldAgents.ForEach(agent =>
			{
				RealtimeServer.RemoveAcdConversationMonitor(agent.ID);

				RealtimeServer.RemoveAgentMonitor(agent.ID);

				if (mSupportedLoginTypes.Contains(agent.MediaServerType))
				{
					RealtimeServer.Logout(agent.ID);
				}
			});

			RefreshAgentStates();
		}

		/// <summary>
		/// Rebuilds the filter from the current Agents. It then raises AgentStateRefreshed without
		/// changing its value, as a signal to listeners.
		/// </summary>
		private void RefreshAgentStates()
		{
			var ids = from agent in Agents.ToSafeList()
					  select agent.ID;

			SetAgentStatesFilter(ids);
			
			OnPropertyChanged(() => AgentStateRefreshed);
		}

		private void SetAgentStatesFilter(IEnumerable<Guid> agentIds)
		{
			// When the state collection is empty, the filter is left unchanged.
			if (mAgentStates != null && mAgentStates.Count > 0)
			{
				// Copying into a HashSet runs the deferred ID query once and makes each filter
				// check a hash lookup.
				var ids = new HashSet< Guid > ( agentIds );

				mAgentStates.FilterProperties = new Tuple<IList<string>, Predicate<AgentState>> (
					FilterPropertiesNames,
					new Predicate<AgentState>(state =>
													ids.Contains( state.AgentId )));
			}
		}

		/// <summary>
		/// Without the enterprise assistant no monitor is created, and the Employee state
		/// properties keep returning their defaults.
		/// </summary>
		private void MonitorEmployeeState()
		{
			var enterprise = alroLix.Instance.Encapsulate<IEnterpriseAssistant>();

			if(enterprise == null)
			{
				Extension.LogError("The enterprise assistant is not available, application is not configured correctly.  Please close and restart Ignite");
				return;
			}

			mEmployeeStateMonitor = new EmployeeStateMonitor(Employee, enterprise, RealtimeServer);

			mEmployeeStateMonitor.PropertyChanged += (o, a) =>
			{
			    switch (a.PropertyName)
			    {
			        // Both the literal "CurrentState" and the State property name are treated as a
			        // state change.
			        case "CurrentState":
			        case nameof(EmployeeStateMonitor.State):

			            OnPropertyChanged(() => EmployeeState);

			            if (mOldState != EmployeeState)
			            {
			                Extension.LogInfo("Employee State Changed: {0} from {1} to {2}",
			                    Employee.Name, mOldState, EmployeeState);

			                mOldState = EmployeeState;
			            }
			            break;

			        case nameof(EmployeeStateMonitor.StateStarted):

			            OnPropertyChanged(() => EmployeeEnteredStateOn);

			            break;

			        case nameof(EmployeeStateMonitor.StateDuration):

			            OnPropertyChanged(() => EmployeeStateDuration);

			            break;

			        case nameof(EmployeeStateMonitor.UnavailableReasonCode):

			            OnPropertyChanged(() => AvailabilityReasonCode);

			            // Recomputed only when the reason code changes: true when the monitor's
			            // employee state has a non-empty DoNotDisturbId.
			            IsDNDIDSet = ((EmployeeStateMonitor) o).EmployeeState.DoNotDisturbId != Guid.Empty;

			            break;
			    }
			};
		}

		/// <summary>
		/// The collection is opened with no IDs, and each agent is then added as its own monitor,
		/// the same way OnAgentsAdded does.
		/// </summary>
		private void MonitorConversations(IEnumerable<Guid> agentIds)
		{
			AcdConversations = RealtimeServer.MonitorAcdConversations(new Guid[0]);

			agentIds.SmartForEach(id => RealtimeServer.AddAcdConversationMonitor(id));
		}

		private void MonitorEmployeeAgents(IEnumerable<Guid> agentIds)
		{
			var source = RealtimeServer.MonitorAgents(new Guid[0]);

			// The filter is set right after creation and before the per-agent monitors are added.
			AgentStates = new FilteredObservableCollection<AgentState>(source);

			SetAgentStatesFilter(agentIds);

			agentIds.SmartForEach(id => RealtimeServer.AddAgentMonitor(id));
            
			// Only CurrentState changes recompute the work-timer flag. The earlier subscription in
			// mAgentStateObservable is disposed before a new one is made.
			SmartDispose(ref mAgentStateObservable);

			mAgentStateObservable = AgentStates.AsChildPropertyObservable().Where(args => args.PropertyName == nameof(AgentState.CurrentState))
												 .Do(args => Logger.Log(Level.Debug,
																		"Agent State changed: {0} Agent {1} {2} Current State is now {3}",
																		args.ChildElement.AgentMediaServerType,
			                                                            args.ChildElement.AgentFirstName,
																		args.ChildElement.AgentLastName,
																		args.ChildElement.CurrentState))
												 .Subscribe(args => UpdateWorkTimerState());
		}

		private void MonitorAgentGroupMemberPresence()
		{
			// Each newly added group has the employee's pre-logged-in agents joined to it; this
			// handler is never removed.
			AgentGroups.CollectionChanged += (o, a) => a.NewItems.SmartForEach<AgentGroup>(AutoJoinAgentsToGroup);
		}

		private void AutoJoinAgentsToGroup(AgentGroup group)
		{
			// Loads the members of this group whose agent is one of the employee's agents and
			// whose presence is PreLoggedIn, then joins each of them to the group.
			new AgentGroupMemberCollection().WhereIn(AgentGroupMember.Properties.AgentRefID,
											from agent in Agents.Query(agents => from agent in agents
																				 select agent.ID)
											select agent)
								   .Where(AgentGroupMember.Properties.AgentGroupRefID, group.ID)
								   .Where(AgentGroupMember.Properties.Presence, EnumAgentPresence.PreLoggedIn)
								   .Load()
								   .ForEach<AgentGroupMember>(member => RealtimeServer.JoinAgentGroups(member.AgentRefID, member.AgentGroupRefID.ToEnumerable()));
		}

		/// <summary>
		/// Removes only the per-agent monitors; it does not log agents out.
		/// </summary>
		private void ReleaseMonitors()
		{
			if (!CollectionUtil.IsNullOrEmpty(Agents))
			{
				var ids = from agent in Agents.ToSafeList()
						  select agent.ID;

				ids.ForEach(id =>
				{
					RealtimeServer.RemoveAcdConversationMonitor(id);

					RealtimeServer.RemoveAgentMonitor(id);
				});
			}
		}

		/// <summary>
		/// A loader that throws or returns null produces an empty collection, and the failure is
		/// logged with the element type.
		/// </summary>
		private static IObservableCollection<T> LoadDevices<T>(Func<IObservableCollection<T>> deviceLoader)
			where T : INotifyPropertyChanged
		{
			var type = typeof(T);

			try
			{
				var result = deviceLoader();

				if (result != null)
				{
					return result;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "Loading device {0} failed to load the device collection: {1}", type, ex.Message);
			}

			return (new List<T> { }).ToObservableCollection();
		}

		private void UpdateWorkTimerState()
		{
			// Scans every state again on each CurrentState change, not only the agent that
			// changed.
			HasAgentOnWorkTimer = AgentStates.Query(states => states.Any(state => state.CurrentState == CurrentState.NotReadyWorkTimerExpired));
		}

		/// <summary>
		/// Clears the reference after disposing, so repeated calls do nothing.
		/// </summary>
		private static void SmartDispose(ref IDisposable disposable)
		{
			if (disposable == null)
			{
				return;
			}

			disposable.Dispose();

			disposable = null;
		}

		/// <summary>
		/// A separate generic overload is needed because ref arguments must match the parameter
		/// type exactly.
		/// </summary>
		private static void SmartDispose<T>(ref IObservableCollection<T> collection)
			where T : INotifyPropertyChanged
		{
			if (collection == null)
			{
				return;
			}

			collection.Dispose();

			collection = null;
		}

	    #endregion Private Methods
    }
}
