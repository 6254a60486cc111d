/*
 * Hands out observable collections for given ids: queued and ACD conversations, and queue, queue
 * group, agent, extension, employee, agent group and IVR endpoint states. Each kind has a params
 * array overload and an IEnumerable overload.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.Application.Data.RealTime.Statistics
{
    public interface IRealTimeStateProvider
    {
        /// <summary>
        /// A List&lt;Guid&gt; argument binds to the IEnumerable overload. Separate Guids or a
        /// Guid[] bind to the params overload, and a call with no ids binds to the params overload
        /// with an empty array.
        /// </summary>
        IObservableCollection<QueuedConversation> QueuedConversationsFor(params Guid[] queueIds);
        IObservableCollection<QueuedConversation> QueuedConversationsFor(IEnumerable<Guid> queueIds);
        IObservableCollection<AcdConversation> AcdConversationsFor(params Guid[] agentIds);
        IObservableCollection<AcdConversation> AcdConversationsFor(IEnumerable<Guid> agentIds);
        IObservableCollection<QueueState> QueueStatesFor(params Guid[] queueIds);
        IObservableCollection<QueueState> QueueStatesFor(IEnumerable<Guid> queueIds);
        IObservableCollection<QueueGroupState> QueueGroupStatesFor(params Guid[] queueGroupIds);
        IObservableCollection<QueueGroupState> QueueGroupStatesFor(IEnumerable<Guid> queueGroupIds);
        IObservableCollection<AgentState> AgentStatesFor(params Guid[] agentIds);
        IObservableCollection<AgentState> AgentStatesFor(IEnumerable<Guid> agentIds);
        IObservableCollection<ExtensionState> ExtensionStatesFor(params Guid[] extensionIds);
        IObservableCollection<ExtensionState> ExtensionStatesFor(IEnumerable<Guid> extensionIds);
        IObservableCollection<EmployeeState> EmployeeStatesFor(params Guid[] employeeIds);
        IObservableCollection<EmployeeState> EmployeeStatesFor(IEnumerable<Guid> employeeIds);
        IObservableCollection<AgentGroupState> AgentGroupStatesFor(params Guid[] agentGroupIds);
        IObservableCollection<AgentGroupState> AgentGroupStatesFor(IEnumerable<Guid> agentGroupIds);
        /// <summary>
        /// Unlike the other members, this one is keyed by media server ids.
        /// </summary>
        IObservableCollection<IvrEndpointState> IvrEndpointStateFor(params Guid[] mediaServerIds);
        IObservableCollection<IvrEndpointState> IvrEndpointStateFor(IEnumerable<Guid> mediaServerIds);
    }
}
