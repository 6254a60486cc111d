using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.Configuration.BusinessObjects.Notifications;

/// <summary>
/// Provides convenience methods for constructing <see cref="IObservableCollection{T}"/> objects from core entity collections.
/// </summary>
public static class ObservableEntityCollectionFactory
{
    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="QueueBase"/> objects within the collection that are members of the <see cref="QueueGroup"/>.
    /// </summary>
    /// <param name="queueGroup">The <see cref="QueueGroup"/> that should be used to filter the returned collection.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<QueueBase> ToQueueObservable(this QueueGroup queueGroup, SynchronizationContext context = null)
    {
        // Where(queueGroup, false) selects queues related to the given group; the false argument
        // is passed through unchanged.
        var baseSet = new QueueCollection();
        // Only this first collection is live. There is no cascade, so the result follows changes
        // to the matching queues themselves.
        return baseSet.Where(queueGroup, false)
                      .ToLiveObservable(context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="AgentGroup"/> objects that are members of the <see cref="QueueBase"/> objects within the specified <see cref="QueueGroup"/>.
    /// </summary>
    /// <param name="queueGroup">The <see cref="QueueGroup"/> that all retrieved <see cref="AgentGroup"/> objects are members of.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<AgentGroup> ToAgentGroupObservable(this QueueGroup queueGroup, SynchronizationContext context = null)
    {
        // Flattening MemberIds across every queue can repeat an ID. The list is passed to WhereIn
        // without Distinct.
        return queueGroup.ToQueueObservable(context)
                         .ToCascadeObservable<AgentGroupCollection, AgentGroup, QueueBase>(collection => new AgentGroupCollection().WhereIn(AgentGroup.Properties.ID, collection.SelectMany(member => member.MemberIds)), context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="Agent"/> objects that are members of the <see cref="AgentGroup"/> within the specified <see cref="QueueGroup"/>.
    /// </summary>
    /// <param name="queueGroup">The <see cref="QueueGroup"/> that all retrieved <see cref="Agent"/> objects are within.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<Agent> ToAgentObservable(this QueueGroup queueGroup, SynchronizationContext context = null)
    {
        // Agent IDs gathered from all the agent groups are not de-duplicated before the query.
        return queueGroup.ToAgentGroupObservable(context)
                         .ToCascadeObservable<AgentCollection, Agent, AgentGroup>(collection => new AgentCollection().WhereIn(Agent.Properties.ID, collection.SelectMany(member => member.MemberIds)), context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="Employee"/> objects that are associated with <see cref="Agent"/> objects within the specified <see cref="QueueGroup"/>.
    /// </summary>
    /// <param name="queueGroup">The <see cref="QueueGroup"/> that all retrieved <see cref="Employee"/> objects are associated with.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<Employee> ToEmployeeObservable(this QueueGroup queueGroup, SynchronizationContext context = null)
    {
        // Several agents can share an employee, so Distinct on EmployeeRefId is applied before the
        // query.
        return queueGroup.ToAgentObservable(context)
                         .ToCascadeObservable<EmployeeCollection, Employee, Agent>(collection => new EmployeeCollection().WhereIn(Employee.Properties.ID, collection.Select(item => item.EmployeeRefId).Distinct()), context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="Agent"/> objects that are members on the specified <see cref="AgentGroup"/>.
    /// </summary>
    /// <param name="agentGroup">The <see cref="AgentGroup"/> that all <see cref="Agent"/> objects in the returned collection are members of.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<Agent> ToAgentObservable(this AgentGroup agentGroup, SynchronizationContext context = null)
    {
        //We can't let the agentGroup passed be updated, since the membership can change, instead if the ID remains we just need to get all Agents of the given IDs.

        var memberIds = agentGroup.MemberIds;
        // The member IDs are read once, here. Later changes to the group's membership do not alter
        // this query, because only the listed agents are tracked live.
        var agentCollection = new AgentCollection().WhereIn(Agent.Properties.ID, memberIds);

        return agentCollection.ToLiveObservable(context);
    }


    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="QueueBase"/> objects that contain members of the specified <see cref="AgentGroup"/>.
    /// </summary>
    /// <param name="agentGroup">The <see cref="AgentGroup"/> that all <see cref="QueueBase"/> objects in the returned collection contain members of.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<QueueBase> ToQueueObservable(this AgentGroup agentGroup, SynchronizationContext context = null)
    {
        // The agent group is re-fetched by ID instead of wrapping the passed instance, so the
        // chain follows the stored record rather than a detached copy. Single wraps the ID as a
        // one-element sequence for WhereIn.
        return new AgentGroupCollection().WhereIn(AgentGroup.Properties.ID, Single(agentGroup.ID))
                                         .ToLiveObservable(context)
                                         .ToCascadeObservable<QueueMemberCollection, QueueMember, AgentGroup>(collection => new QueueMemberCollection().WhereIn(QueueMember.Properties.ID, collection.Select(member => member.ID)), context)
                                         .ToCascadeObservable<QueueCollection, QueueBase, QueueMember>(collection => new QueueCollection().WhereIn(QueueBase.Properties.ID, collection.Select(member => member.QueueRefId).Distinct()), context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="QueueGroup"/> objects that contain the specified <see cref="AgentGroup"/>.
    /// </summary>
    /// <param name="agentGroup">The <see cref="AgentGroup"/> that all <see cref="QueueGroup"/> objects in the returned collection contain.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<QueueGroup> ToQueueGroupObservable(this AgentGroup agentGroup, SynchronizationContext context = null)
    {
        //We can't let the agentGroup passed be updated, since the membership can change, instead if the ID remains we just need to get all QueueBases with the given Agent group.

        return agentGroup.ToQueueObservable(context)
                         .ToCascadeObservable<QueueGroupMemberCollection, QueueGroupMember, QueueBase>(collection => new QueueGroupMemberCollection().WhereIn(QueueGroupMember.Properties.QueueRefId, collection.Select(queue => queue.ID)), null)
                         .ToCascadeObservable<QueueGroupCollection, QueueGroup, QueueGroupMember>(collection => new QueueGroupCollection().WhereIn(QueueGroup.Properties.ID, collection.Select(member => member.QueueGroupRefId).Distinct()), context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="Employee"/> objects that are associated with <see cref="Agent"/> objects within the specified <see cref="AgentGroup"/>.
    /// </summary>
    /// <param name="agentGroup">The <see cref="AgentGroup"/> that all retrieved <see cref="Employee"/> objects are associated with.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<Employee> ToEmployeeObservable(this AgentGroup agentGroup, SynchronizationContext context = null)
    {
        // The agent list comes from the group's member IDs as they stand at call time, so this
        // cascade inherits that snapshot.
        return agentGroup.ToAgentObservable(context)
                         .ToCascadeObservable<EmployeeCollection, Employee, Agent>(collection => new EmployeeCollection().WhereIn(Employee.Properties.ID, collection.Select(item => item.EmployeeRefId).Distinct()), context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="AgentGroup"/> objects that contain members of the specified <see cref="QueueBase"/>.
    /// </summary>
    /// <param name="queue">The <see cref="QueueBase"/> that all <see cref="AgentGroup"/> objects in the returned collection contain members of.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<AgentGroup> ToAgentGroupObservable(this QueueBase queue, SynchronizationContext context = null)
    {
        //We can't let the queue passed be updated, since the membership can change, instead if the ID remains we just need to get all AgentGroups of the given IDs.
        var memberIds = queue.MemberIds;
        // As with the agent-group overload, the member IDs are captured at call time. The returned
        // collection follows changes to those agent groups, but not additions to or removals from
        // this queue's membership.
        var agentCollection = new AgentGroupCollection().WhereIn(AgentGroup.Properties.ID, memberIds);

        return agentCollection.ToLiveObservable(context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="Agent"/> objects that are members on any of the <see cref="AgentGroup"/> objects associated with the specified <see cref="QueueBase"/>.
    /// </summary>
    /// <param name="queue">The <see cref="QueueBase"/> that determines the <see cref="AgentGroup"/> objects that are used to filter the returned <see cref="Agent"/> objects.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<Agent> ToAgentObservable(this QueueBase queue, SynchronizationContext context = null)
    {
        //We can't let the agentGroup passed be updated, since the membership can change, instead if the ID remains we just need to get all Agents of the given agents groups.
        return queue.ToAgentGroupObservable(context)
                    .ToCascadeObservable<AgentCollection, Agent, AgentGroup>(collection => new AgentCollection().WhereIn(Agent.Properties.ID, collection.Select(group => group.MemberIds).SelectMany(id => id).Distinct()), context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="QueueGroup"/> objects that the specified <see cref="QueueBase"/> is a member of.
    /// </summary>
    /// <param name="queue">The <see cref="QueueBase"/> that is a member of all <see cref="QueueGroup"/> objects in the returned collection.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<QueueGroup> ToQueueGroupObservable(this QueueBase queue, SynchronizationContext context = null)
    {
        //We can't let the queue passed be updated, since the membership can change, instead if the ID remains we just need to get all QueueBases with the given Agent group.

        var fetchCriteria = new QueueCollection().Where(QueueBase.Properties.ID, queue.ID);
        // The queue is re-fetched by ID so the chain tracks the stored record. The rest of the
        // chain reuses the IObservableCollection<QueueBase> overload with no additional filtering.
        return fetchCriteria.ToLiveObservable(context)
                            .ToQueueGroupObservable(context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="Employee"/> objects that are associated with <see cref="Agent"/> objects within the <see cref="AgentGroup"/> objects that are associated with the specified <see cref="QueueBase"/>.
    /// </summary>
    /// <param name="queue">The <see cref="QueueBase"/> that all retrieved <see cref="Employee"/> objects are associated with.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<Employee> ToEmployeeObservable(this QueueBase queue, SynchronizationContext context = null)
    {
        return queue.ToAgentObservable(context)
                    .ToCascadeObservable<EmployeeCollection, Employee, Agent>(collection => new EmployeeCollection().WhereIn(Employee.Properties.ID, collection.Select(item => item.EmployeeRefId).Distinct()), context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="AgentGroup"/> objects that contain the specified <see cref="Agent"/> as a member.
    /// </summary>
    /// <param name="agent">The <see cref="Agent"/> that is a member of all <see cref="AgentGroup"/> objects in the returned collection.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<AgentGroup> ToAgentGroupObservable(this Agent agent, SynchronizationContext context = null)
    {
        // The same relational Where as in ToQueueObservable(QueueGroup), here selecting the agent
        // groups tied to this agent.
        var baseSet = new AgentGroupCollection();
        return baseSet.Where(agent, false)
                      .ToLiveObservable(context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="QueueBase"/> objects that contain the specified <see cref="Agent"/> as a member through an <see cref="AgentGroup"/> member.
    /// </summary>
    /// <param name="agent">The <see cref="Agent"/> that is a member of all <see cref="QueueBase"/> objects in the returned collection.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<QueueBase> ToQueueObservable(this Agent agent, SynchronizationContext context = null)
    {
        // The QueueMember link gets a null context, and the queues are reached through QueueRefId
        // with Distinct.
        return agent.ToAgentGroupObservable(context)
                    .ToCascadeObservable<QueueMemberCollection, QueueMember, AgentGroup>(collection => new QueueMemberCollection().WhereIn(QueueMember.Properties.ID, collection.Select(agentGroup => agentGroup.ID)), null)
                    .ToCascadeObservable<QueueCollection, QueueBase, QueueMember>(collection => new QueueCollection().WhereIn(QueueBase.Properties.ID, collection.Select(member => member.QueueRefId).Distinct()), context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="QueueGroup"/> objects that contain the specified <see cref="Agent"/> as a member through an <see cref="AgentGroup"/> member.
    /// </summary>
    /// <param name="agent">The <see cref="Agent"/> that is a member of all <see cref="QueueGroup"/> objects in the returned collection.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<QueueGroup> ToQueueGroupObservable(this Agent agent, SynchronizationContext context = null)
    {
        // The inner queue chain is built without the caller's context; only the final QueueGroup
        // link receives it.
        return agent.ToQueueObservable()
                    .ToCascadeObservable<QueueGroupMemberCollection, QueueGroupMember, QueueBase>(collection => new QueueGroupMemberCollection().WhereIn(QueueGroupMember.Properties.QueueRefId, collection.Select(queue => queue.ID)), null)
                    .ToCascadeObservable<QueueGroupCollection, QueueGroup, QueueGroupMember>(collection => new QueueGroupCollection().WhereIn(QueueGroup.Properties.ID, collection.Select(member => member.QueueGroupRefId).Distinct()), context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="Employee"/> objects that are associated with <see cref="Agent"/> objects within the specified <see cref="Agent"/>.
    /// </summary>
    /// <param name="agent">The <see cref="Agent"/> that all retrieved <see cref="Employee"/> objects are associated with.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<Employee> ToEmployeeObservable(this Agent agent, SynchronizationContext context = null)
    {
        var baseSet = new EmployeeCollection();
        // This returns the single employee referenced by EmployeeRefId, or an empty collection
        // when no employee has that ID.
        return baseSet.Where(Employee.Properties.ID, agent.EmployeeRefId)
                      .ToLiveObservable(context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="Agent"/> objects that are associated with <see cref="Employee"/> objects within the specified <see cref="EmployeeCollection"/>.
    /// </summary>
    /// <param name="employeeCollection">The <see cref="EmployeeCollection"/> that all retrieved <see cref="Agent"/> objects are associated with.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<Agent> ToAgentObservable(this EmployeeCollection employeeCollection, SynchronizationContext context = null)
    {
        // The employee base collection is wrapped live without the context; the Agent link matches
        // on EmployeeRefId.
        return employeeCollection.ToLiveObservable()
                                 .ToCascadeObservable<AgentCollection, Agent, Employee>(collection => new AgentCollection().WhereIn(Agent.Properties.EmployeeRefId, collection.Select(employee => employee.ID)), context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="Agent"/> objects that are associated with <see cref="Employee"/> objects within the specified <see cref="Employee"/>.
    /// </summary>
    /// <param name="employee">The <see cref="Employee"/> that all retrieved <see cref="Agent"/> objects are associated with.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<Agent> ToAgentObservable(this Employee employee, SynchronizationContext context = null)
    {
        // Each employee overload re-fetches the employee by ID as a one-record collection, then
        // delegates to the matching collection-level overload.
        return new EmployeeCollection().Where(Employee.Properties.ID, employee.ID)
                                       .ToAgentObservable(context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="AgentGroup"/> objects that contain members representing the <see cref="Employee"/> objects within the specified <see cref="Employee"/>.
    /// </summary>
    /// <param name="employee">The <see cref="Employee"/> that all <see cref="AgentGroup"/> objects in the returned collection contains a member representing.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<AgentGroup> ToAgentGroupObservable(this Employee employee, SynchronizationContext context = null)
    {
        // This delegates to the collection-level overload, whose agent step is created without a
        // context.
        return new EmployeeCollection().Where(Employee.Properties.ID, employee.ID)
                                       .ToAgentGroupObservable(context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="PreAnnounce"/> objects that are associated with the specified <see cref="Employee"/>.
    /// </summary>
    /// <param name="employee">The <see cref="Employee"/> that all retrieved <see cref="PreAnnounce"/> objects are associated with.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<PreAnnounce> ToPreAnnounceObservable(this Employee employee, SynchronizationContext context = null)
    {
        // Pre-announcements are matched on EmployeeId through the collection-level overload.
        return new EmployeeCollection().Where(Employee.Properties.ID, employee.ID)
                                       .ToPreAnnounceObservable(context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="QueueBase"/> objects that contain the specified <see cref="Employee"/> as a member through a linked <see cref="Agent"/> and <see cref="AgentGroup"/> member.
    /// </summary>
    /// <param name="employee">The <see cref="Employee"/> that is a member of all <see cref="QueueBase"/> objects in the returned collection.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<QueueBase> ToQueueObservable(this Employee employee, SynchronizationContext context = null)
    {
        // The resulting chain runs employee, agent, agent-group member, agent group, queue member,
        // and finally queue.
        return new EmployeeCollection().Where(Employee.Properties.ID, employee.ID)
                                       .ToQueueObservable(context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="QueueGroup"/> objects that contain the specified <see cref="Employee"/> as a member through a linked <see cref="Agent"/> and <see cref="AgentGroup"/> member.
    /// </summary>
    /// <param name="employee">The <see cref="Employee"/> that is a member of all <see cref="QueueGroup"/> objects in the returned collection.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<QueueGroup> ToQueueGroupObservable(this Employee employee, SynchronizationContext context = null)
    {
        // No additional filtering is passed, so every queue group reached is included.
        return new EmployeeCollection().Where(Employee.Properties.ID, employee.ID)
                                       .ToQueueGroupObservable(context);
    }


    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="AgentGroup"/> objects that contain members with a reference to the <see cref="Employee"/> of any <see cref="Agent"/> members of the specified <see cref="EmployeeCollection"/>.
    /// </summary>
    /// <param name="employeeCollection">The <see cref="EmployeeCollection"/> that all <see cref="AgentGroup"/> objects in the returned collection contain members with a reference to the <see cref="Employee"/> of any <see cref="Agent"/> member.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<AgentGroup> ToAgentGroupObservable(this EmployeeCollection employeeCollection, SynchronizationContext context = null)
    {
        // The intermediate agent collection is built without a context; only the final link gets
        // one.
        return employeeCollection.ToAgentObservable()
                                 .ToAgentGroupObservable(context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="PreAnnounce"/> objects that are associated with <see cref="Employee"/> objects within the specified <see cref="EmployeeCollection"/>.
    /// </summary>
    /// <param name="employeeCollection">The <see cref="EmployeeCollection"/> that all <see cref="PreAnnounce"/> objects retrieved are associated with.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<PreAnnounce> ToPreAnnounceObservable(this EmployeeCollection employeeCollection, SynchronizationContext context = null)
    {
        // Pre-announcements are matched by EmployeeId against the live employee IDs.
        return employeeCollection.ToLiveObservable()
                                 .ToCascadeObservable<PreAnnounceCollection, PreAnnounce, Employee>(collection => new PreAnnounceCollection().WhereIn(PreAnnounce.Properties.EmployeeId, collection.Select(employee => employee.ID)), context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="AgentGroup"/> objects that contain any of the given <see cref="Agent"/> objects as a member.
    /// </summary>
    /// <param name="agents">The collection of <see cref="Agent"/> objects to check for membership within the returned <see cref="AgentGroup"/> objects.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<AgentGroup> ToAgentGroupObservable(this IObservableCollection<Agent> agents, SynchronizationContext context = null)
    {
        // Agents are first mapped to AgentGroupMember rows by AgentRefID, then to their groups.
        // Distinct keeps a group shared by several agents from being requested twice.
        return agents.ToCascadeObservable<AgentGroupMemberCollection, AgentGroupMember, Agent>(collection => new AgentGroupMemberCollection().WhereIn(AgentGroupMember.Properties.AgentRefID, collection.Select(agent => agent.ID)), null)
                     .ToCascadeObservable<AgentGroupCollection, AgentGroup, AgentGroupMember>(collection => new AgentGroupCollection().WhereIn(AgentGroup.Properties.ID, collection.Select(member => member.AgentGroupRefID).Distinct()), context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="QueueBase"/> objects that are a member of at least 
    /// one <see cref="AgentGroup"/> that contains an <see cref="Agent"/> with an <see cref="Employee"/> reference for any <see cref="QueueBase"/> the given <see cref="EmployeeCollection"/> belong to.
    /// </summary>
    /// <param name="employeeCollection">The <see cref="EmployeeCollection"/> that all <see cref="QueueBase"/> objects retrieved are associated with.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<QueueBase> ToQueueObservable(this EmployeeCollection employeeCollection, SynchronizationContext context = null)
    {
        // The agent-group chain is created without a context; the caller's context is applied from
        // the queue step onward.
        return employeeCollection.ToAgentGroupObservable()
                                 .ToQueueObservable(context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="QueueBase"/> objects that are a member of at least 
    /// one <see cref="AgentGroup"/> that contains an <see cref="Agent"/> with an <see cref="Employee"/> reference for any <see cref="QueueBase"/> the given <see cref="EmployeeCollection"/> belong to.
    /// </summary>
    /// <param name="agentGroups">The <see cref="EmployeeCollection"/> that all <see cref="QueueBase"/> objects retrieved are associated with.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <param name="additionalFiltering">Any filtering rules that need to be applied to the final query.</param>
    /// <returns></returns>
    public static IObservableCollection<QueueBase> ToQueueObservable(this IObservableCollection<AgentGroup> agentGroups, SynchronizationContext context = null, params WhereInfo[] additionalFiltering)
    {
        // This is the same two-step hop as ToQueueObservable(AgentGroup). The middle QueueMember
        // link is given a null context.
        return agentGroups.ToCascadeObservable<QueueMemberCollection, QueueMember, AgentGroup>(collection => new QueueMemberCollection().WhereIn(QueueMember.Properties.ID, collection.Select(agentGroup => agentGroup.ID)), null)
                          .ToCascadeObservable<QueueCollection, QueueBase, QueueMember>(collection => new QueueCollection().WhereIn(QueueBase.Properties.ID, collection.Select(member => member.QueueRefId).Distinct())
                                                                                  .Where(additionalFiltering), context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="QueueGroup"/> objects that contain the specified <see cref="Employee"/> as a member through a linked <see cref="Agent"/> and <see cref="AgentGroup"/> member.
    /// </summary>
    /// <param name="employeeCollection">The <see cref="EmployeeCollection"/> that is a member of all <see cref="QueueGroup"/> objects in the returned collection.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <param name="additionalFiltering">Any filtering rules that need to be applied to the final query.</param>
    /// <returns></returns>
    public static IObservableCollection<QueueGroup> ToQueueGroupObservable(this EmployeeCollection employeeCollection, SynchronizationContext context = null, params WhereInfo[] additionalFiltering)
    {
        // The filters reach only the final QueueGroup query, not the queue lookup before it.
        return employeeCollection.ToQueueObservable()
                                 .ToQueueGroupObservable(context, additionalFiltering);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all unified <see cref="QueueGroup"/> objects that contain the specified <see cref="Employee"/> as a member through a linked <see cref="Agent"/> and <see cref="AgentGroup"/> member.
    /// </summary>
    /// <param name="employeeCollection">The <see cref="EmployeeCollection"/> that is a member of all unified <see cref="QueueGroup"/> objects in the returned collection.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<QueueGroup> ToUnifiedQueueGroupObservable(this EmployeeCollection employeeCollection, SynchronizationContext context = null)
    {
        // Only unified queue groups, those with IsUnified true, are kept, and the filter is
        // applied at the last step.
        return employeeCollection.ToQueueGroupObservable(context, new WhereInfo(QueueGroup.Properties.IsUnified, true));
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="QueueGroup"/> objects that contain any of the given <see cref="QueueBase"/> objects as a member..
    /// </summary>
    /// <param name="queues">The collection of <see cref="QueueBase"/> objects to check for inclusion within the returned <see cref="QueueGroup"/> objects.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <param name="additionalFiltering">Any filtering rules that need to be applied to the final query.</param>
    /// <returns></returns>
    public static IObservableCollection<QueueGroup> ToQueueGroupObservable(this IObservableCollection<QueueBase> queues, SynchronizationContext context = null, params WhereInfo[] additionalFiltering)
    {
        // Filters go on the final QueueGroup query only. QueueGroupMember rows are found by
        // QueueRefId, and Distinct on QueueGroupRefId keeps a group that holds several of the
        // queues from being requested more than once.
        return queues.ToCascadeObservable<QueueGroupMemberCollection, QueueGroupMember, QueueBase>(collection => new QueueGroupMemberCollection().WhereIn(QueueGroupMember.Properties.QueueRefId, collection.Select(queue => queue.ID)), null)
                     .ToCascadeObservable<QueueGroupCollection, QueueGroup, QueueGroupMember>(collection => new QueueGroupCollection().WhereIn(QueueGroup.Properties.ID, collection.Select(member => member.QueueGroupRefId).Distinct())
                                                                                  .Where(additionalFiltering), context);
    }

    /// <summary>
    /// Retrieves an <see cref="IObservableCollection{T}"/> containing all <see cref="SMTPServer"/> objects that are referenced within the given <see cref="MediaServerCollection"/> as part "IMailEnabledMediaServer"
    /// </summary>
    /// <param name="mediaServerCollection">The collection of <see cref="MediaServerBase"/> objects to check for smtp inclusion.</param>
    /// <param name="context">The <see cref="SynchronizationContext"/> that should be used when creating this object.</param>
    /// <returns></returns>
    public static IObservableCollection<SMTPServer> ToSmtpServerObservable(this MediaServerCollection mediaServerCollection, SynchronizationContext context = null)
    {
        // Only media servers that implement IMailEnabledMediaServer contribute. A null
        // ActiveMailServers list counts as empty. Each entry must be a GUID string, because
        // Guid.Parse throws a FormatException on any other text, so a single bad entry makes the
        // transformation fail.
        return mediaServerCollection.ToLiveObservable()
                                    .ToCascadeObservable<SMTPServerCollection, SMTPServer, MediaServerBase>(mediaServers => new SMTPServerCollection().WhereIn (SMTPServer.Properties.ID, mediaServers.OfType<IMailEnabledMediaServer>()
                                                                                                                                                    .SelectMany(emailMediaServer => emailMediaServer.ActiveMailServers ?? new List<string>())
                                                                                                                                                    .Select(Guid.Parse)
                                                                                                                                                    .Distinct()), context);
    }

    /// <summary>
    /// Creates an <see cref="IEnumerable{T}"/> with the single given item.
    /// </summary>
    /// <typeparam name="T">The type of item stored within the collection.</typeparam>
    /// <param name="item">The only item available through the collection.</param>
    /// <returns></returns>
    public static IEnumerable<T> Single<T>(this T item)
    {
        // The iterator defers execution, so item is yielded each time the sequence is enumerated
        // rather than being copied into a list.
        yield return item;
    }

    /// <summary>
    /// Every multi-step query here is built by chaining this helper. Each link re-runs its
    /// transformation on the current contents of the collection it came from, so a membership
    /// change upstream reshapes every collection downstream of it.
    /// </summary>
    private static IObservableCollection<TEntity> ToCascadeObservable<TCollection, TEntity, TBasis>(this IObservableCollection<TBasis> basisCollection, Func<IEnumerable<TBasis>, TCollection> transformation, SynchronizationContext context = null)
                  where TCollection : EntityCollection<TCollection, TEntity>, new()
                  where TEntity : Entity<TEntity>
                  where TBasis : IEntity, INotifyPropertyChanged
    {
        // Ownership of the basis collection passes to the cascading collection created here.
        // Callers keep only the returned end of the chain.
        return CascadingObservableEntityCollection<TCollection, TEntity, TBasis>.CreateFrom(basisCollection, transformation, context);
    }
}
