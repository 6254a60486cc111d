/*
 * Drives an employee's contact-center agents through login and logout, busy and do-not-disturb,
 * agent-group membership, work timers and greetings. Configured agents and groups come from the
 * entity cache, while live employee and agent states and license availability come from the
 * statistics service. Actions go either to the ACD command controller or out as service-bus
 * messages. Login and Logout run on the thread pool and can block on a reset event that a state
 * subscription sets, with timeouts of 15 seconds and of two 5-second rounds. The per-agent
 * operations start one command per agent and combine them with Task.WhenAll, or return an already
 * completed task when there is no agent to act on.
 */
using EmployeeGreetingModel = AgentControlExtension.Models.EmployeeGreetingModel;
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using Agent = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent;
using Employee = jaltaRen.Configuration.BusinessObjects.Employee;
using AgentGroup = jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroup;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using Csla;

using Magnum.Extensions;

using MassTransit;

using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;

using jaltaRen.Application.Data.RealTime.Commands;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;

using WebGrease.Css.Extensions;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// Implements IEmployeeControl on top of the four injected services, keeping no state of its
    /// own beyond them.
    /// </summary>
    public class EmployeeControlService : IEmployeeControl
    {
        /// <summary>
        /// Receives per-agent ACD commands such as login, logout, make-busy, do-not-disturb, group
        /// changes and the work timer.
        /// </summary>
        private readonly ICommandController mAcdCommands;
        /// <summary>
        /// Configuration lookups for employees, agents and agent groups.
        /// </summary>
        private readonly IObservableEntityCache mEntityCache;
        /// <summary>
        /// Carries the message-based requests: multimedia login, ACD logout, blocked-login notices
        /// and greeting configuration.
        /// </summary>
        private readonly IServiceBus mServiceBus;
        /// <summary>
        /// Live employee and agent states, state change streams and voice and multimedia license
        /// checks.
        /// </summary>
        private readonly IStatistics mStatistics;

        public EmployeeControlService(ICommandController acdCommands, IObservableEntityCache entityCache, IServiceBus serviceBus, IStatistics statistics)
        {
            mAcdCommands = acdCommands;
            mEntityCache = entityCache;
            mServiceBus = serviceBus;
            mStatistics = statistics;
        }

        /// <summary>
        /// Starts the requested voice and/or multimedia logins and returns which of them were
        /// refused for lack of a license. It waits for the employee to leave Unavailable/CTIFailure
        /// only when neither kind of login is requested.
        /// </summary>
        public Task<LoginResult> Login(Guid employeeId, bool isSecondPartyDeviceControl, string hotDeskBaseExtension = null, bool isExternalHotDesk = false,
            string hotDeskAgentReporting = "", string pin = null, bool? isCloudlinkAuthenticated = null, bool loginVoiceAgent = false, bool loginMultimediaAgent = false)
        {
            return TaskParallelLibraryUtils.TraceErrors(Task.Run(() =>
            {
                // The subscription is made before any login request, so a state change that
                // arrives quickly still sets the event. Both the event and the subscription are
                // disposed when the block ends.
                using (var resetEvent = new ManualResetEvent(false))
                using (mStatistics.ObserveEmployeeState(employeeId).Where(state => (state.CurrentState != CurrentState.Unavailable && state.CurrentState != CurrentState.CTIFailure))
                    .Subscribe(state => resetEvent.Set()))
                {
                    var loginResult = new LoginResult();
                    // This query is lazy, so each Any() and FirstOrDefault() below reads the
                    // entity cache again. Only active agents on MCD count here.
                    var voiceAgent = GetAgents(employeeId).Where(a => a.MediaServerType == NodeTypes.MCD && a.IsActive);

                    // A voice login is tried when voice is requested and there is either a
                    // hot-desk base extension or an active MCD agent. An external hot-desk request
                    // tries it even when loginVoiceAgent is false.
                    if ((loginVoiceAgent && !string.IsNullOrEmpty(hotDeskBaseExtension) || (loginVoiceAgent && voiceAgent.Any())) || isExternalHotDesk)
                    {
                        // The logged type is MCD when an active MCD agent exists, and otherwise
                        // ElderixHDA, which is assumed to be a hot-desk login.
                        Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "Employee [{0}] is attempting to login voice agent. The media server type is [{1}]",
                            employeeId, voiceAgent.Any() ? NodeTypes.MCD : NodeTypes.ElderixHDA);
                        if (mStatistics.IsVoiceLicenseAvailable())
                        {
                            // LoginVoiceAgent may return without logging anything in, for example
                            // when it finds no voice agent or cannot choose among several.
                            // VoiceFailed stays false in that case.
                            LoginVoiceAgent(employeeId, hotDeskBaseExtension, isExternalHotDesk, hotDeskAgentReporting, pin);
                        }
                        else
                        {
                            loginResult.VoiceFailed = true;
                        }
                    }
                    if (loginMultimediaAgent)
                    {
                        if (mStatistics.IsMultimediaLicenseAvailable())
                        {
                            Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "Publishing multimedia EmployeeAcdLoginRequest message for EmployeeId[{0}], IsCloudlinkAuthenticated[{1}]", employeeId, isCloudlinkAuthenticated);
                            // Multimedia login is only requested over the bus. This method does
                            // not wait for it to take effect.
                            mServiceBus.Publish(new EmployeeAcdLoginRequest
                            {
                                EmployeeId = employeeId,
                                IsCloudlinkAuthenticated = isCloudlinkAuthenticated
                            });
                        }
                        else
                        {
                            loginResult.MultimediaFailed = true;
                        }
                    }
                    // The wait runs only when no media login was requested. It then just confirms
                    // that the employee is already, or soon becomes, available.
                    if (!loginVoiceAgent && !loginMultimediaAgent)
                    {
                        var employeeState = mStatistics.GetEmployeeState(employeeId);
                        Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "Current employee [{0}] state is [{1}]",
                        employeeState.EmployeeReporting, employeeState.CurrentState);
                        // If the employee is already out of Unavailable/CTIFailure, the event is
                        // set here so that WaitOne returns at once instead of waiting for a change
                        // that may never come.
                        if (employeeState.CurrentState != CurrentState.CTIFailure && employeeState.CurrentState != CurrentState.Unavailable)
                        {
                            resetEvent.Set();
                        }
                        // 15.Seconds() is a Magnum TimeSpan extension. WaitOne returns false only
                        // if neither the snapshot nor the subscription set the event within that
                        // time.
                        bool didNotTimeOut = resetEvent.WaitOne(15.Seconds());
                        if (didNotTimeOut)
                        {
                            Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "Final employee [{0}] state is [{1}]",
                                employeeState.EmployeeReporting, employeeState.CurrentState);
                        }
                        else
                        {
                            // The exception faults the returned task, and no EmployeeLoginBlocked
                            // message is published on this path.
                            throw new TimeoutException(String.Format("Unable to login [{0}] in a timely fashion", employeeId));
                        }
                    }

                    // The only changes this method makes to loginResult are the VoiceFailed and
                    // MultimediaFailed flags. Allowed is evaluated by LoginResult itself.
                    if (!loginResult.Allowed)
                    {
                        Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "Publishing EmployeeLoginBlocked message for employee [{0}]", employeeId);
                        // The reported agent is the first active MCD agent, and the hot-desk
                        // reporting number is used when there is none. The IsVoice and
                        // IsMultimedia flags show which license check failed.
                        mServiceBus.Publish(new EmployeeLoginBlocked { EmployeeId = employeeId, AgentId = voiceAgent.Any() ? voiceAgent.FirstOrDefault().Reporting : hotDeskAgentReporting, IsVoice = loginResult.VoiceFailed, IsMultimedia = loginResult.MultimediaFailed });
                    }
                    return loginResult;
                }
            }));
        }

        /// <summary>
        /// Returns true once the employee's state changes to something other than CTIFailure, or is
        /// already logged out. It throws LogoutException for an agent busy on a chat or call, and
        /// also when the logout times out.
        /// </summary>
        public Task<bool> Logout(Guid employeeId)
        {
            return TaskParallelLibraryUtils.TraceErrors(Task.Run(() =>
            {
                using (var resetEvent = new ManualResetEvent(false))
                {
                EmployeeState employeeState = null;

                // Any notified state except CTIFailure sets the event, including Unavailable, so
                // any reported change after the request counts as an answer.
                using (mStatistics.ObserveEmployeeState(employeeId).Where(s => s.CurrentState != CurrentState.CTIFailure)
                    .Subscribe(s =>
                    {
                        Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "Observable notified on employee [{0} - {1}] state change to [{2}], setting reset event",
                            employeeId, s.EmployeeReporting, s.CurrentState);
                        resetEvent.Set();
                    }))
                {
                    var waitAnotherLoop = true;
                    // A null state is not treated as logged out, so a logout is still attempted.
                    // Unavailable or CTIFailure skips the loop, and true is returned.
                    employeeState = mStatistics.GetEmployeeState(employeeId);
                    if (employeeState != null && (employeeState.CurrentState == CurrentState.Unavailable || employeeState.CurrentState == CurrentState.CTIFailure))
                    {
                        resetEvent.Set();
                        waitAnotherLoop = false;
                    }

                    // There are at most two rounds of request-and-wait of 5 seconds each, so the
                    // whole call gives up after about 10 seconds.
                    for (var index = 0; waitAnotherLoop && index < 2; ++index)
                    {
                        mServiceBus.Publish(new EmployeeAcdLogout { EmployeeId = employeeId });
                        // Wait(0) does not block. The hot-desk agent logouts proceed in the
                        // background, and their outcome is reported only through the state change.
                        LogoutElderixEmployeeForAcd(employeeId).Wait(0);

                        // These checks run after the logout has been published in each round. An
                        // agent that is engaged, alerting or, for voice, in ACW or a monitoring or
                        // coaching state makes the whole call throw instead of waiting again.
                        foreach (var agentState in mStatistics.GetAgentStatesForEmployee(employeeId))
                        {
                            if (agentState.AgentMediaServerType == NodeTypes.MediaServerChatSingleCampaignAgent)
                            {
                                if (agentState.CurrentState == CurrentState.Engaged || agentState.CurrentState == CurrentState.Alerting)
                                {
                                    Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warn, "Cannot logout chat agent[{0}] while on active chat", agentState.AgentReporting);
                                    // The reason travels as the enum name in the exception
                                    // message.
                                    throw new LogoutException(ErrorReason.ChatLogoutFailed.ToString());
                                }
                            }
                            if (agentState.AgentMediaServerType == NodeTypes.MediaServerVoiceSingleCampaignAgent
                                || agentState.AgentMediaServerType == NodeTypes.MCD || agentState.AgentMediaServerType == NodeTypes.ElderixHDA)
                            {
                                if (agentState.CurrentState == CurrentState.Engaged || agentState.CurrentState == CurrentState.Alerting || agentState.CurrentState == CurrentState.ACW
                                    || agentState.CurrentState == CurrentState.ConsultingSilentMonitor || agentState.CurrentState == CurrentState.SilentMonitoring
                                    || agentState.CurrentState == CurrentState.Whisper || agentState.CurrentState == CurrentState.BargeIn)
                                {
                                    Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warn, "Cannot logout voice agent[{0}] while on active chat", agentState.AgentReporting);
                                    throw new LogoutException(ErrorReason.VoiceLogoutFailed.ToString());
                                }
                            }
                        }
                        // If the event was set during this wait, the loop stops. Otherwise the
                        // logout is published again on the next round.
                        waitAnotherLoop = !resetEvent.WaitOne(5.Seconds());
                    }
                }

                // WaitOne(0) only tests the event, which tells whether any round, or the
                // pre-check, saw the employee change state.
                if (!resetEvent.WaitOne(0))
                {
                    employeeState = mStatistics.GetEmployeeState(employeeId);
                    var agentStates = new StringBuilder();
                    // Each agent adds "id type state - ". For example, two agents give "a1 MCD
                    // Idle - a2 X Y - ", and the Substring below trims this to "a1 MCD Idle - a2 X
                    // Y".
                    mStatistics.GetAgentStatesForEmployee(employeeId).ForEach(s => agentStates.Append(String.Format("{0} {1} {2} - ", s.AgentId, s.AgentMediaServerType, s.CurrentState)));
                    Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warn, "Logout request for employee [{0} - {1}] timed out - Employee State: [{2}] - Agent States: [{3}]",
                        employeeState != null ? (object)employeeState.EmployeeReporting : null, employeeId, employeeState != null ? (object)employeeState.CurrentState : null, agentStates.Length >= 3 ? agentStates.ToString().Substring(0, agentStates.ToString().Length - 3) : string.Empty);     // drop last " - " before writing to log
                    throw new LogoutException(ErrorReason.LogoutTimeout.ToString());
                }
                // Reached only when the event was set. Both the event and the subscription are
                // disposed on the way out.
                return true;
                }
            }));
        }

        public Task SetBusy(Guid employeeId, Guid reasonId, string caller)
        {
            // Only agents currently logged in, meaning neither Unavailable nor CTIFailure, get the
            // make-busy command.
            var employeeAgentIds = mStatistics.GetAgentStatesForEmployee(employeeId).Where(a => a.CurrentState != CurrentState.Unavailable && a.CurrentState != CurrentState.CTIFailure).ToList();
            if (employeeAgentIds.Any())
            {
                // WhenAll completes only after every agent's command completes. A failure in
                // any agent's command reaches the caller.
                return Task.WhenAll(employeeAgentIds.Select(a => mAcdCommands.SetAgentMakeBusy(a.AgentId, reasonId, caller)).ToList());
            }
            // A completed Task means no agent was logged in and nothing was sent.
            return Task.FromResult<object>(null);
        }

        public Task RemoveBusy(Guid employeeId, string caller)
        {
            // Unlike SetBusy, this targets every configured agent of the employee, whatever its
            // live state.
            var employeeAgentIds = GetAgents(employeeId).ToList();
            if (employeeAgentIds.Any())
            {
                return Task.WhenAll(employeeAgentIds.Select(a => mAcdCommands.RemoveAgentMakeBusy(a.ID, caller)).ToList());
            }
            return Task.FromResult<object>(null);
        }

        public Task SetDoNotDisturb(Guid employeeId, Guid reasonId, string dndNotes, string caller)
        {
            // As with SetBusy, only agents in a logged-in state get the command, and they all
            // share the same reason and notes.
            var employeeAgentIds = mStatistics.GetAgentStatesForEmployee(employeeId).Where(a => a.CurrentState != CurrentState.Unavailable && a.CurrentState != CurrentState.CTIFailure).ToList();
            if (employeeAgentIds.Any())
            {
                return Task.WhenAll(employeeAgentIds.Select(a => mAcdCommands.SetAgentDoNotDisturb(a.AgentId, reasonId, dndNotes, caller)).ToList());
            }
            return Task.FromResult<object>(null);
        }

        public Task RemoveDoNotDisturb(Guid employeeId, string caller)
        {
            // Every configured agent of the employee is targeted here, matching RemoveBusy rather
            // than SetDoNotDisturb.
            var employeeAgentIds = GetAgents(employeeId).ToList();
            if (employeeAgentIds.Any())
            {
                return Task.WhenAll(employeeAgentIds.Select(a => mAcdCommands.RemoveAgentDoNotDisturb(a.ID, caller)).ToList());
            }
            return Task.FromResult<object>(null);
        }

        public Task LeaveAllAgentGroups(Guid employeeId)
        {
            var employee = GetEmployee(employeeId);
            // Group membership is found by scanning cached agent groups for the agent's ID, and
            // this runs on the caller's thread before any command starts. An agent in no group
            // still produces an entry with an empty list.
            var employeeAgentGroupsIds = GetAgents(employee).Select(agent => agent.ID)
                .Select(agentId => new
                {
                    AgentId = agentId,
                    AgentGroupIds =
                        mEntityCache.GetDevices<AgentGroup>(agentGroup => agentGroup.MemberIds.Contains(agentId))
                            .Select(agentGroup => agentGroup.ID)
                            .ToList()
                }).ToList();

            // This tests whether the employee has agents, not groups. An agent with no groups
            // therefore still gets a LeaveAgentGroups call with an empty list.
            if (employeeAgentGroupsIds.Any())
            {
                // WhenAll, like the busy and do-not-disturb methods, so this completes only
                // after every agent has left its groups, and it surfaces any failure.
                return Task.WhenAll(employeeAgentGroupsIds
                    .Select(item => mAcdCommands.LeaveAgentGroups(item.AgentId, item.AgentGroupIds)).ToList());
            }
            return Task.FromResult<object>(null);
        }

        public async Task JoinAgentGroups(Guid agentId, IEnumerable<Guid> agentGroups)
        {
            await mAcdCommands.JoinAgentGroups(agentId, agentGroups);
        }

        public async Task LeaveAgentGroups(Guid agentId, IEnumerable<Guid> agentGroups)
        {
            await mAcdCommands.LeaveAgentGroups(agentId, agentGroups);
        }

        /// <summary>
        /// The employee ID is passed to the command unchanged.
        /// </summary>
        public async Task CancelWorkTimer(Guid employeeId)
        {
            await mAcdCommands.CancelWorkTimer(employeeId);
        }

        public async Task RequestAgentGreeting(Guid employeeId, AgentGreetingConfiguration message)
        {
            // The greeting configuration is published as given, on a thread-pool task, so a
            // publish exception surfaces through the awaited task.
            await Task.Factory.StartNew(() => mServiceBus.Publish(message));
        }

        /// <summary>
        /// Rebuilds the employee's complete greeting set from the model and hands it to one
        /// AgentGreetingUpdateDataCommand run synchronously through CSLA's DataPortal. fileToDelete
        /// is passed only when it is non-empty.
        /// </summary>
        public void UpdateAgentGreeting(Guid employeeId, EmployeeGreetingModel model, string actionName, string fileToDelete = "")
        {
            var newGreetings = new List<PreAnnounce>();

            if (model.Greetings != null)
            {
                model.Greetings.ForEach(g => {
                    var greeting = Entity<PreAnnounce>.New();
                    greeting.Name = g;
                    greeting.EmployeeId = employeeId;
                    // Guid.Empty marks a general greeting that is not tied to any queue.
                    greeting.QueueId = Guid.Empty;

                    newGreetings.Add(greeting);
                });
            }

            if (!string.IsNullOrEmpty(model.DefaultGreeting))
            {
                // Queue greetings are not yet in the list at this point, so only a general
                // greeting can become the default, and the first name that matches wins. For
                // example, Greetings ["a","b"] with DefaultGreeting "b" flags b. A default name
                // that matches none leaves every greeting non-default.
                var defaultGreeting = newGreetings.FirstOrDefault(n => n.Name == model.DefaultGreeting);
                if (defaultGreeting != null)
                {
                    defaultGreeting.IsDefault = true;
                }
            }

            if (model.QueueGreetings != null)
            {
                model.QueueGreetings.ForEach(g => {
                    var greeting = Entity<PreAnnounce>.New();
                    greeting.Name = g.Name;
                    greeting.EmployeeId = employeeId;
                    // Each queue greeting keeps its queue reference. With the example above plus a
                    // queue greeting "c" for queue q, three entities are sent: a, b as default,
                    // and c for q.
                    greeting.QueueId = g.QueueRefId;

                    newGreetings.Add(greeting);
                });

            }

            Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Trace, "Updating agent greetings for {0}", employeeId);

            foreach (var model1 in newGreetings)
            {
                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Trace, "Updated agent greeting model {0}", model1);
            }

            // The two constructor overloads differ only in whether a file to delete is passed
            // along.
            DataPortal.Execute(string.IsNullOrEmpty(fileToDelete) ? new AgentGreetingUpdateDataCommand(newGreetings, employeeId, actionName) : new AgentGreetingUpdateDataCommand(newGreetings, employeeId, actionName, fileToDelete));

            Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Trace, "Completed update agent greeting for {0}", employeeId);
        }

        /// <summary>
        /// Picks one voice agent, on either MCD or Elderix hot desk, and logs it in. Unlike the
        /// check in Login, inactive agents are included here.
        /// </summary>
        internal void LoginVoiceAgent(Guid employeeId, string baseExtension = null, bool isExternalHotDesk = false, string hotDeskAgentReporting = "", string pin = null)
        {
            var voiceAgents = GetAgents(employeeId).Where(a => a.MediaServerType == NodeTypes.MCD || a.MediaServerType == NodeTypes.ElderixHDA).ToList();
            Agent voiceAgent = null;
            // With no voice agent, nothing happens and no failure is reported back.
            if (!voiceAgents.Any())
            {
                return;
            }
            if (voiceAgents.Count > 1)
            {
                // With several voice agents, the hot-desk reporting number must match exactly. For
                // example, agents "2001" and "2002" with hotDeskAgentReporting "2002" choose the
                // second, and "" chooses neither.
                var hotDeskAgent = voiceAgents.FirstOrDefault(a => a.Reporting == hotDeskAgentReporting);
                if (hotDeskAgent != null)
                {
                    voiceAgent = hotDeskAgent;
                }
                else
                {
                    Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warn, "Employee [{0}] has multiple voice agents with no reporting # match, not logging any in", employeeId);
                    return;
                }
            }
            else
            {
                // A single voice agent is used even if its reporting number differs from
                // hotDeskAgentReporting.
                voiceAgent = voiceAgents.First();
            }

            if (voiceAgent.MediaServerType == NodeTypes.ElderixHDA)
            {
                LoginElderixHotDeskAgent(voiceAgent, baseExtension, isExternalHotDesk, pin);
            }
            else
            {
                // An MCD agent is logged in by ID alone. The base extension and PIN apply only to
                // hot-desk agents.
                mAcdCommands.Login(voiceAgent.ID);
            }
        }

        /// <summary>
        /// Logs a hot-desk agent in only if it is currently logged out and there is a base
        /// extension or an external request. Exceptions thrown by the command calls are logged here
        /// and do not reach Login.
        /// </summary>
        private void LoginElderixHotDeskAgent(Agent agent, string baseExtension = null, bool isExternalHotDesk = false, string pin = null)
        {
            try
            {
                if (IsVoiceAgentLoggedOut(agent.ID) && ((!string.IsNullOrEmpty(baseExtension) || isExternalHotDesk)))
                {
                    // External login also needs the agent to be enabled for external hot desking.
                    // Otherwise an external request falls back to an extension login, even with an
                    // empty extension.
                    if (isExternalHotDesk && agent.IsExternalHotDeskUserEnabled)
                    {
                        Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Trace, "Logging in EDHA [{0}] to external number [{1}]", agent.ID, agent.HotDeskUserExternalNumber);
                        mAcdCommands.LoginExternalAgent(agent.ID);
                    }
                    else
                    {
                        Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Trace, "Logging in HDA [{0}] to extension [{1}]", agent.ID, baseExtension);
                        mAcdCommands.Login(agent.ID, baseExtension, pin);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Error, "Failed to login {0}hot desk agent: {1}", isExternalHotDesk ? "external " : string.Empty, e);
            }
        }

        private Task LogoutElderixEmployeeForAcd(Guid employeeId)
        {
            // These are hot-desk agents that are not reported as logged out, and an agent with no
            // reported state is included.
            var voiceAgent = GetAgents(employeeId).Where(a => a.MediaServerType == NodeTypes.ElderixHDA && !IsVoiceAgentLoggedOut(a.ID)).ToList();
            if (voiceAgent.Any())
            {
                // Select is lazy, and the Logout commands are started while Task.WhenAll
                // enumerates it inside the try.
                var commandResults = voiceAgent.Select(item => mAcdCommands.Logout(item.ID));
                try
                {
                    return Task.WhenAll(commandResults);
                }
                catch (Exception e)
                {
                    // After logging, control falls through to the completed task below.
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warn, "Failed to logout agent ID {0}", e);
                }
            }
            return Task.FromResult<object>(null);
        }

        /// <summary>
        /// Logged out means a reported state of CTIFailure or Unavailable. A missing state returns
        /// false, so such an agent counts as logged in.
        /// </summary>
        private bool IsVoiceAgentLoggedOut(Guid agentId)
        {
            var state = mStatistics.GetAgentStates(new List<Guid> { agentId }).FirstOrDefault();
            return (state != null && (state.CurrentState == CurrentState.CTIFailure || state.CurrentState == CurrentState.Unavailable));
        }

        private Employee GetEmployee(Guid employeeId)
        {
            return mEntityCache.GetDevice<Employee>(employeeId);
        }

        private IEnumerable<Agent> GetAgents(Employee employee)
        {
            return GetAgents(employee.ID);
        }

        /// <summary>
        /// The agents linked to the employee in the entity cache, with no filter on media type or
        /// active flag.
        /// </summary>
        private IEnumerable<Agent> GetAgents(Guid employeeId)
        {
            return mEntityCache.GetAgentsByEmployeeId(employeeId);
        }
    }
}
