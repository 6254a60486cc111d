/*
 * Wraps a directory agent, or a queue or endpoint dressed as one, as a bindable item that exposes
 * its contact details, its ACD availability and whether IM and call actions should be shown, and
 * starts chats and calls to it. The main constructor looks up the agent's state, its employee
 * record and the states of its voice agents, subscribes to the shared ACD conversation collection
 * and computes ShowCall once. MonitorStates then adds per-state PropertyChanged handlers that keep
 * ACDState and ShowCall current, and StopMonitoringStates removes them together with the
 * conversation handlers. StartChat and StartCall choose a route by communicator type and either
 * hand an HTML redirect page to the Observer view model or call the realtime server or a
 * communicator controller directly.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Models;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Utilities;
using MultimediaExtension.ViewModels;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.OCS;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.PropertyServices;
using jaltaRen.Lookup;

namespace MultimediaExtension.Models
{
  public class AgentWithACDState : ImplNotifyPropertyChanged
  {
    public Agent Agent { get; private set; }

    public AgentState AgentState { get; private set; }

    public Employee Employee { get; private set; }

    public string Name
    {
      get { return Agent == null ? String.Empty : Agent.Name; }
    }

    public string FirstName
    {
      get { return Agent == null ? String.Empty : Agent.FirstName; }
    }

    public string LastName
    {
      get { return Agent == null ? String.Empty : Agent.LastName; }
    }

    public string EmailAddress
    {
      get
      {
        if (Agent == null) return String.Empty;

        // Re-reads the employee through Agent.GetEmployee() on every access rather than using the
        // cached Employee property, and yields an empty string when either the agent or its
        // employee is missing.
        var employee = Agent.GetEmployee();

        return employee == null ? String.Empty : employee.EmailAddress;
      }
    }

    public string Dialable
    {
      get { return Agent == null ? String.Empty : Agent.Dialable; }
    }

    public string LineURI
    {
      get { return GetLineURI(); }
    }

    /// <summary>
    /// Prefers the employee's LineURI only for CommunicationsManagerVoice agents that have a
    /// non-null LineURI. For example, an agent on another media server type, or one whose employee
    /// record was not found, gets Agent.Dialable instead.
    /// </summary>
    private string GetLineURI()
    {
      if (Agent == null) return String.Empty;

      if (Employee != null && Employee.LineURI != null &&
          Agent.MediaServerType == NodeTypes.CommunicationsManagerVoice) {
        return Employee.LineURI;
      }

      return Agent.Dialable;
    }

    private SystemAgentState mState;

    public bool IsNotDND
    {
      // True for every state except DoNotDisturb, including Unknown.
      get { return !(mState == SystemAgentState.DoNotDisturb); }
    }

    private bool mIsCallEstablishing;

    public bool IsCallEstablishing
    {
      get { return mIsCallEstablishing; }
      set
      {
        // The combined flag is computed rather than stored, so it needs its own change
        // notification, or bindings to it would keep a stale value.
        SetPropertyValue(value, ref mIsCallEstablishing, "IsCallEstablishing");
        OnPropertyChanged("IsNotDNDANDIsNotCallEstablishing");
      }
    }

    public bool IsNotDNDANDIsNotCallEstablishing
    {
      // The non-short-circuit & evaluates both sides. The result is true only when the state is
      // not DoNotDisturb and no call is being established.
      get { return IsNotDND & IsCallEstablishing == false; }
    }

    public SystemAgentState ACDState
    {
      get { return mState; }
      set
      {
        // ACDState feeds both derived flags, so both are re-announced after the stored value
        // changes.
        SetPropertyValue(value, ref mState, "ACDState");
        OnPropertyChanged("IsNotDND");
        OnPropertyChanged("IsNotDNDANDIsNotCallEstablishing");
      }
    }

    public string UserId { get; set; }

    private bool mShowIM;

    public bool ShowIM
    {
      get { return mShowIM; }
      set { SetPropertyValue(value, ref mShowIM, "ShowIM"); }
    }

    private bool mShowCall;

    public bool ShowCall
    {
      get { return mShowCall; }
      set { SetPropertyValue(value, ref mShowCall, "ShowCall"); }
    }

    /// <summary>
    /// Built only by the four-argument constructor. It stays null for instances made through the
    /// parameterless, queue or endpoint constructors, which is why every use checks for null.
    /// </summary>
    private readonly List<AgentState> mVoiceAgentsStates;

    private readonly IConfigProvider mConfigProvider;

    public TransferViewModel Observer { get; private set; }

    public bool MonitorAgentStates { get; private set; }

    public AgentWithACDState()
    {
      // Every other constructor chains to this one, directly or through the four-argument
      // constructor, so mConfigProvider is always set.
      mConfigProvider = Extension.Instance.ExtensionHost.ServerDataFactory.Encapsulate<IConfigProvider>(null);
    }

    /// <summary>
    /// Passes no host view model and no voice agent list. Observer is therefore null and the voice
    /// state list is empty, so ShowHideCall can only set ShowCall to false.
    /// </summary>
    public AgentWithACDState(Agent agent)
      : this(agent, Extension.Instance.EnterpriseAssistant.AgentStates, null, null)
    {
    }

    public AgentWithACDState(QueueBase queue)
      : this()
    {
      // Builds a stand-alone entry from the queue's name, reporting and dialable values. There is
      // no state lookup and no conversation subscription, and because mVoiceAgentsStates stays
      // null, ShowCall always ends up false.
      Agent = Agent.EmptyAgent;
      Agent.FirstName = queue.Name;
      Agent.Reporting = queue.Reporting;
      Agent.Dialable = queue.Dialable;
      
      ACDState = SystemAgentState.Unknown;
    }

    public AgentWithACDState(Endpoint endpoint)
      : this()
    {
      // Same construction as for a queue, using the endpoint's values.
      Agent = Agent.EmptyAgent;
      Agent.FirstName = endpoint.Name;
      Agent.Reporting = endpoint.Reporting;
      Agent.Dialable = endpoint.Dialable;
      
      ACDState = SystemAgentState.Unknown;
    }
    
    public AgentWithACDState(Agent agent, IObservableCollection<AgentState> agentState, TransferViewModel hostViewModel, IEnumerable<Agent> voiceAgentsList)
      : this()
    {
      Agent = agent;
      // AgentState is null when no state matches this agent's ID, and the state then stays
      // Unknown.
      AgentState = agentState.Query(x => x.FirstOrDefault(s => s.AgentId == Agent.ID));
      // Null when no employee has the agent's EmployeeRefId. GetLineURI then falls back to
      // Dialable.
      Employee = Extension.Instance.EnterpriseAssistant.Employees.Query(x => x.FirstOrDefault(y => y.ID == Agent.EmployeeRefId));

      mVoiceAgentsStates = new List<AgentState>();
      if (voiceAgentsList != null)
      {
        // Collects the states of the listed agents that share this agent's EmployeeRefId and skips
        // those without a state. For example, if two of three listed agents share the id and only
        // one has a state, the list holds one entry.
        foreach (var agnt1 in voiceAgentsList.Where(x => x.EmployeeRefId == agent.EmployeeRefId))
        {
          var state = agentState.Query(x => x.FirstOrDefault(s => s.AgentId == agnt1.ID));
          if (state != null)
            mVoiceAgentsStates.Add(state);
        }
      }
      // Raises the notifications for IsCallEstablishing and the combined flag even though the
      // value starts false.
      IsCallEstablishing = false;

      // These handlers stay on the shared collection until StopMonitoringStates removes them.
      Extension.Instance.EmployeeAssistant.AcdConversations.CollectionChanged += AcdConversationsOnCollectionChanged;
      Extension.Instance.EmployeeAssistant.AcdConversations.ChildPropertyChanged += AcdConversationsOnChildPropertyChanged;

      Observer = hostViewModel;
      // Observer and ACDState are set first, and ShowHideCall runs last because it reads
      // mVoiceAgentsStates and the shared conversations.
      ACDState = AgentState == null ? SystemAgentState.Unknown : AgentState.CurrentState.ToAvailabilityState();
      ShowHideCall();
    }


    private void AcdConversationsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      // Move is the only collection action not listed, so a reorder does not re-evaluate call
      // visibility.
      if (e.Action == NotifyCollectionChangedAction.Add
        || e.Action == NotifyCollectionChangedAction.Remove
        || e.Action == NotifyCollectionChangedAction.Replace
        || e.Action == NotifyCollectionChangedAction.Reset)
      {
        ShowHideCall();
      }
    }

    private void AcdConversationsOnChildPropertyChanged(object o, ChildPropertyChangedEventArgs<AcdConversation> e)
    {
      // Reacts only when a voice-server conversation's ConversationState changes.
      if (e.ChildElement.MediaServerType.IsVoiceServer()
        && e.PropertyName == "ConversationState")
      {
        ShowHideCall();
      }
    }

    // Validation for Visibility
    private void ShowHideCall()
    {
      // with no voice media server there is no reason to show call satus
      try
      {
        // ShowCall is false when no agent state of the signed-in employee is on a voice server, or
        // when there is no conversation in context. Otherwise it is true if any voice state is
        // outside LoggedOut, Working and Disconnected. For example, the states LoggedOut and
        // Working give false.
        if (!Extension.Instance.EmployeeAssistant.AgentStates.Query(x => x.Any(state => state.AgentMediaServerType.IsVoiceServer()))
            || Extension.Instance.EmployeeAssistant.AcdConversationInContext == null)
        {
          ShowCall = false;
          
          return;
        }

        if (mVoiceAgentsStates != null)
          ShowCall = mVoiceAgentsStates.Any(voiceAgent => (voiceAgent.CurrentState != CurrentState.LoggedOut
                                                           && voiceAgent.CurrentState != CurrentState.Working
                                                           && voiceAgent.CurrentState != CurrentState.Disconnected));
        else
          ShowCall = false;

        // Even then, the call action is hidden while any voice conversation outside Worktimer
        // exists and the conversation in context is not a voice one.
        if (Extension.Instance.EmployeeAssistant.AcdConversations.Query(x => x.Any(conv => conv.MediaServerType.IsVoiceServer() && conv.ConversationState != ConversationState.Worktimer))
            && !Extension.Instance.EmployeeAssistant.AcdConversationInContext.MediaServerType.IsVoiceServer())
        {
          ShowCall = false;
        }
      }
      catch (Exception ex)
      {
        // The error is logged as a warning and swallowed, so ShowCall keeps whatever value it held
        // or was set to earlier in this call.
        Logger.Log(this, Level.Warning, "Error occured in ShowHideCall: {0}", ex);
      }
    }


    private void VoiceAgentOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "CurrentState")
      {
        ShowHideCall();
      }
    }


    private void AgentStateOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "CurrentState")
      {
        // This handler is attached only when AgentState is non-null, so the dereference here has
        // an object.
        ACDState = AgentState.CurrentState.ToAvailabilityState();
      }
    }


    public void OnPopUpLoad(object sender)
    {
      // IM is offered when the IM communicator is running, or when there is no IM controller but a
      // click-to-IM command template is configured.
      if (Extension.Instance.ExtensionHost.IMCommunicatorController != null
          && Extension.Instance.ExtensionHost.IMCommunicatorController.IsCommunicatorRunning)
      {
        ShowIM = true;
      }
      else if (Extension.Instance.ExtensionHost.IMCommunicatorController == null
               && !CollectionUtil.IsNullOrEmpty(Extension.Instance.ExtensionHost.ClickToIMCommandNoCollabTool))
      {
        ShowIM = true;
      }
      else
      {
        ShowIM = false;
      }

      // Without a running call communicator the call action is hidden outright, and the visibility
      // rules are skipped.
      if (Extension.Instance.ExtensionHost.CommunicatorController == null
          || (Extension.Instance.ExtensionHost.CommunicatorController.IsCommunicatorRunning == false))
      {
        ShowCall = false;

        return;
      }

      ShowHideCall();
    }


    public void MonitorStates()
    {
      // The flag keeps repeated calls from adding the handlers twice, until StopMonitoringStates
      // clears it.
      if (!MonitorAgentStates)
      {
        if (AgentState != null)
        {
          AgentState.PropertyChanged += AgentStateOnPropertyChanged;
        }

        if (mVoiceAgentsStates != null)
        {
          foreach (var state in mVoiceAgentsStates)
            state.PropertyChanged += VoiceAgentOnPropertyChanged;
        }

        MonitorAgentStates = true;
      }
    }


    public void StopMonitoringStates()
    {
      if (AgentState != null)
      {
        AgentState.PropertyChanged -= AgentStateOnPropertyChanged;
      }

      if (mVoiceAgentsStates != null)
      {
        foreach (var state in mVoiceAgentsStates)
          state.PropertyChanged -= VoiceAgentOnPropertyChanged;
      }
      // Also removes the conversation handlers added by the four-argument constructor, so after
      // this the item receives no more updates.
      Extension.Instance.EmployeeAssistant.AcdConversations.CollectionChanged -= AcdConversationsOnCollectionChanged;
      Extension.Instance.EmployeeAssistant.AcdConversations.ChildPropertyChanged -= AcdConversationsOnChildPropertyChanged;

      MonitorAgentStates = false;
    }


    public void StartChat()
    {
      // The page sets window.location to the target on load. The target is inserted with Replace
      // because the script's literal braces would make string.Format throw a FormatException.
      var sCommand = "<html><head><script type='text/javascript'> function doIt() { window.location = \"{0}\"}</script></head><body onload=\"doIt()\"></body></html>";
      if (Extension.Instance.ExtensionHost.IMCommunicatorController != null
          && Extension.Instance.ExtensionHost.IMCommunicatorController.Type == CommunicatorType.Lync)
      {
        if (Observer != null)
        {
          var sipAddress = Agent.GetEmployee().EmailAddress;
          // Adds the scheme only when it is absent. For example, "user" becomes "sip:user".
          if (!sipAddress.StartsWith("sip:"))
          {
            sipAddress = "sip:" + sipAddress;
          }
          Observer.StartIMorCall(sCommand.Replace("{0}", sipAddress));
        }
      }
      else if (Extension.Instance.ExtensionHost.IMCommunicatorController != null
        && Extension.Instance.ExtensionHost.IMCommunicatorController.Type == CommunicatorType.MiCollab)
      {
        if (Observer != null
            && Extension.Instance.ExtensionHost.AllowCommandLineParametersForMiCollab)
        {
          // With command-line parameters allowed, the SIP address comes from the config provider.
          // Otherwise the controller starts the chat on a background task, and no Observer is
          // needed.
          Observer.StartIMorCall(sCommand.Replace("{0}", mConfigProvider.GetSipAddress(Agent)));
        }
        else
        {
          Task.Factory.StartNew(() =>
            {
              Extension.Instance.ExtensionHost.IMCommunicatorController.InitiateChat(Agent, EmailAddress);
            });
        }
      }
      else
      {
        var sClickToIMCmdNoCollabTool = Extension.Instance.ExtensionHost.ClickToIMCommandNoCollabTool;
        // The template's own {0} is filled with Dialable first, and the result is then placed into
        // the page. Nothing happens when Observer is null or no template is set.
        if (Observer != null && !CollectionUtil.IsNullOrEmpty(sClickToIMCmdNoCollabTool))
          Observer.StartIMorCall(sCommand.Replace("{0}", sClickToIMCmdNoCollabTool.Replace("{0}", Agent.Dialable)));
      }
    }


    public void StartCall()
    {
      try
      {
        var sCommand = "<html><head><script type='text/javascript'> function doIt() { window.location = \"{0}\"}</script></head><body onload=\"doIt()\"></body></html>";
        // If any voice media server is CommunicationsManagerVoice, the realtime server places the
        // outbound call to the employee's LineURI, whatever communicator is configured.
        if (Extension.Instance.EnterpriseAssistant.GetVoiceMediaServers().Any(x => x.MediaServerType == NodeTypes.CommunicationsManagerVoice))
        {
          // The first SIP conversation in the inbox supplies the call id. The id is null when
          // there is none, and it is logged as "Null".
          var vm = Observer.HostViewModel.FolderContentViewModel.HostViewModel.HostViewModel.SelectInbox(false).SipConversations.FirstOrDefault();
          string callId = null;
          if (vm != null)
            callId = vm.Model.ConversationId;
          Logger.Log(this, Level.Info, "[ClickToCall] request with destination {0} - callId {1}", Agent.GetEmployee().LineURI, callId ?? "Null");
          Extension.Instance.EmployeeAssistant.RealtimeServer.AgentOutboundCall(Agent.GetEmployee().LineURI, callId);
        }
        else if (Extension.Instance.ExtensionHost.CommunicatorController != null
        && Extension.Instance.ExtensionHost.CommunicatorController.Type == CommunicatorType.Lync)
        {
          if (Observer != null)
          {
            var lineURI = mConfigProvider.GetEmployee(Agent).LineURI;
            // The prefix check ignores case. For example, "123" becomes "tel:+123", while
            // "TEL:+123" is kept as is.
            lineURI = lineURI.ToLower().Contains("tel:+") ? lineURI : "tel:+" + lineURI;
            Observer.StartIMorCall(sCommand.Replace("{0}", lineURI));
          }
        }
        else if (Extension.Instance.ExtensionHost.CommunicatorController != null
        && Extension.Instance.ExtensionHost.CommunicatorController.Type == CommunicatorType.MiCollab)
        {
          if (Observer != null
              && Extension.Instance.ExtensionHost.AllowCommandLineParametersForMiCollab)
          {
            Observer.StartIMorCall(sCommand.Replace("{0}", "tel:+" + Agent.Dialable));
          }
          else
          {
            // Without command-line parameters, an existing voice ACD conversation turns the
            // request into a consultation call to this agent's ID. Only when none exists is the
            // call started through IMCommunicatorController on a background task.
            var currentConv = Observer.HostViewModel.EmployeeAssistant.AcdConversations.Query(x => x.FirstOrDefault(conv => conv.MediaServerType.IsVoiceServer()));
            if (currentConv == null)
            {
              Logger.Log(this, Level.Info, "[ClickToCall] request with destination {0}", Agent.Dialable);
              Task.Factory.StartNew(() =>
                {
                  Extension.Instance.ExtensionHost.IMCommunicatorController.InitiateCall(Agent, EmailAddress);
                });
            }
            else
            {
              Logger.Log(this, Level.Info, "[ClickToCall] request with destination {0} - callId {1}", Agent.Dialable, currentConv.ConversationId);
              Extension.Instance.EmployeeAssistant.RealtimeServer.AgentConsultationCall(currentConv, Agent.ID);
            }
          }
        }
        else
        {
          // Falls back to the click-to-call template, with {0} replaced by Dialable, wrapped in
          // the redirect page.
          var sClickToCallCmdNoCollabTool = Extension.Instance.ExtensionHost.ClickToCallCommandNoCollabTool;
          if (!CollectionUtil.IsNullOrEmpty(sClickToCallCmdNoCollabTool))
            Observer.StartIMorCall(sCommand.Replace("{0}", sClickToCallCmdNoCollabTool.Replace("{0}", Agent.Dialable)));
        }
      }
      catch (Exception ex)
      {
        // Any failure is logged at Info level and swallowed, so the caller sees no error.
        Logger.Log(this, Level.Info, "Error occurred in ClickToCall: {0}", ex);
      }
    }

    public override string ToString()
    {
       string sSipAddress = EmailAddress;
       // The email part is appended only when it is non-blank. For example, first name "A", last
       // name "B" and no email give "A B", and with email "x" give "A B (x)".
       return string.Format("{0} {1}{2}", FirstName, LastName, string.IsNullOrWhiteSpace(sSipAddress) ? string.Empty : string.Format(" ({0})",sSipAddress));
    }
  }
}
