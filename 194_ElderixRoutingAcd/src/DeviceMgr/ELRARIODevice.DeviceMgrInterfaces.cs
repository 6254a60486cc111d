/*
 * Declares the contracts the device layer is built on: a keyed-collectable contract, the device
 * manager that nodes and devices call back into for global lookup and registration, and the
 * device-type enumeration. ELRARIONode switches on the device type to pick a per-type collection,
 * and it asks the manager for existing devices before creating new ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Lookup;

namespace Elderix.Routing.Acd.DeviceMgr
{
    public interface IPFCollectable
    {
        string GetKey();
    }

    public interface IPFDeviceMgr
    {
        TimeSpan ConfigChangeBuffer { get; set; }

        void Load();

        void AddDeviceToGlobalList(ELRARIODevice device);

        ELRARIOQueueDevice GetQueueByPKey(Guid PKey);
        ELRARIOEmployeeDevice GetEmployeeByPKey(Guid PKey);
        ELRARIOAgentDevice GetAgentByPKey(Guid PKey);
        /// <summary>
        /// Unlike the other lookups, agent groups are found by site and node type as well as key,
        /// so a group moved between sites must be looked up under its old site.
        /// </summary>
        ELRARIOAgentGrpDevice GetAgentGrpByPKey(Guid siteId, NodeTypes type, Guid pkey);

        IList<ELRARIODevice> GetAllAgents();

        IList<ELRARIODevice> GetAllQueues();

        bool IsAgentGroupHasAssosiatedQueues(Guid AgentGroup);

        int GetTotalNumberOfAgentsInAgentGroup(Guid pKey);

        ELRARIONode GetMedia(int nodeId);
        ELRARIONode GetMedia(Guid mediaId);

        IEnumerable<ELRARIONode> Nodes { get; }

        MassTransit.IServiceBus ServiceBus { get; }

        /// <summary>
        /// ELRARIONode calls this when a reloaded node has a PreviousSite, so the manager re-files
        /// the group under the new site.
        /// </summary>
        void UpdateAgentGrpSiteId(ELRARIOAgentGrpDevice agentGrp, Guid oldSiteId, Guid newSiteId);
    }

    public enum PFDeviceType
    {
        /// <summary>
        /// MinDeviceType and MaxDeviceType share values with Trunk and Unknown and mark the bounds
        /// of the range, from 0 to Unknown.
        /// </summary>
        MinDeviceType = 0,
        Trunk = MinDeviceType,
        TrunkGrp,
        Agent,
        AgentGrp,
        Employee,
        EmployeeGrp,
        Queue,
        QueueGrp,
        Extn,
        ExtnGrp,

        AccountCode,
        ANI,
        DNIS,
        DNISGrp,
        MkBusyCode,
        CallId,
        Unknown,
        MaxDeviceType = Unknown,
    }
}
