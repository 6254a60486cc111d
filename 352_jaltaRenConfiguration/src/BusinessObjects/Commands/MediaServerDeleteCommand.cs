/*
 * Deletes media servers through the generic DeleteCommand, and uses OnBeforeDelete to clean up
 * everything that depends on the servers being deleted. That cleanup runs in order. It removes
 * Cloudlink configuration for chat servers, then detaches agent groups that serve more than voice
 * from SIP-only offboard voice servers. Next it deletes each kind of child record keyed to the
 * servers. Last, it clears failover and clocking references to those servers held by other
 * records. All the private generic helpers go through LoadCollection, which loads a collection of
 * type T whose given Guid property is one of the server IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
  [Serializable]
  internal class MediaServerDeleteCommand : DeleteCommand<MediaServerCollection, MediaServerBase>
  {
    internal MediaServerDeleteCommand(IEnumerable<Entity<MediaServerBase>.EntityCriteria> aCriterias, IEnumerable<MediaServerBase> aEntities, IEnumerable<WhereInfo> aWhereInfos) : base(aCriterias, aEntities, aWhereInfos)
    {
    }

    protected override void OnBeforeDelete()
    {
      // Execute some First that requires the media server type & storing the MediaServerId
      var lMediaServerIds = GetEntityIds().ToList();

      // Among the servers being deleted, only ACDChat servers with Cloudlink enabled have their
      // Cloudlink configuration removed.
      LookUpManager.ChatMediaServerOnly.Where(ms => lMediaServerIds.Contains(ms.ID)).ForEach(ms =>
      {
        if(ms.MediaServerType == NodeTypes.ACDChat &&
          ms.CloudlinkEnabled)
        {
          CloudlinkConfigurationHelper.DeleteMediaServer(ms.ID);
        }
      });

      LookUpManager.MediaServerOffboardVoiceOnly.WhereIsSIPOnly().Where(ms => lMediaServerIds.Contains(ms.ID)).ForEach(ms =>
      {
        // Loads every agent group on this SIP-only offboard voice server.
        var groups = new AgentGroupCollection().Where(AgentGroup.Properties.MediaServerRefId, ms.ID).Load();

        groups
          .OfType<AgentGroup>()
          .ForEach(ag =>
          {
            if(ag.IsEnabledForVoice)
            {
              // A group that also handles chat, email, open media or SMS is kept. It loses voice
              // and its server link and is saved, so the DeleteAll below, which matches on
              // MediaServerRefId, no longer finds it. For example, a voice-and-chat group
              // survives, while a voice-only group is deleted.
              if((ag.IsEnabledForChat) || (ag.IsEnabledForEmail) || (ag.IsEnabledForOpenMedia) || (ag.IsEnabledForSMS))
              {
                ag.IsEnabledForVoice = false;
                ag.MediaServerRefId = Guid.Empty;
                ag.Save();
              }
            }
          });
      });

      // Delete associated media server objects
      DeleteAll<AgentGroupCollection, AgentGroup>(AgentGroup.Properties.MediaServerRefId, lMediaServerIds);
      // The child records are deleted before the links are cleared, so SetLinkEmpty only touches
      // records that remain after these deletions.
      DeleteAll<AgentCollection, Agent>(Agent.Properties.MediaServerRefId, lMediaServerIds);
      DeleteAll<HuntGroupCollection, HuntGroup>(HuntGroup.Properties.MediaServerRefId, lMediaServerIds);
      DeleteAll<ExtensionCollection, Extension>(Extension.Properties.MediaServerRefId, lMediaServerIds);
      DeleteAll<QueueCollection, QueueBase>(QueueBase.Properties.MediaServerRefId, lMediaServerIds);
      DeleteAll<TrunkGroupCollection, TrunkGroup>(TrunkGroup.Properties.MediaServerRefId, lMediaServerIds);
      DeleteAll<TrunkCollection, Trunk>(Trunk.Properties.MediaServerRefId, lMediaServerIds);
      DeleteAll<DNISCollection, DNIS>(DNIS.Properties.MediaServerRefId, lMediaServerIds);
      DeleteAll<SystemOptionCollection, SystemOption>(SystemOption.Properties.MediaServerRefId, lMediaServerIds);
      DeleteAll<SMDROptionsCollection, SMDROptions>(SMDROptions.Properties.MediaServerRefId, lMediaServerIds);
      // COR and COS records are matched through their FKNode column, not a MediaServerRefId
      // property.
      DeleteAll<CORCollection, COR>(COR.Properties.FKNode, lMediaServerIds);
      DeleteAll<COSCollection, COS>(COS.Properties.FKNode, lMediaServerIds);

      // Set linked objects to null
      SetLinkEmpty<AgentGroupCollection, AgentGroup>(AgentGroup.Properties.FailOverMediaServerRefId, lMediaServerIds);
      SetLinkEmpty<AgentCollection, Agent>(Agent.Properties.FailOverMediaServerRefId, lMediaServerIds);
      SetLinkEmpty<ExtensionCollection, Extension>(Extension.Properties.FailOverMediaServerRefId, lMediaServerIds);
      SetLinkEmpty<SiteCollection, Sites>(Sites.Properties.ClockingMediaServerRefId, lMediaServerIds);
      // Clears the failover reference on any media server that points at one of the servers being
      // deleted, including servers in the deleted set itself.
      SetLinkEmpty<MediaServerCollection, MediaServerBase>(MediaServerBase.Properties.FailOverMediaServerRefId, lMediaServerIds);
    }

    /// <summary>
    /// Loads every C whose aProperty is one of the server IDs and deletes them through the
    /// collection's DeleteAll.
    /// </summary>
    private static void DeleteAll<T, C>(Csla.PropertyInfo<Guid> aProperty, IEnumerable<Guid> aMediaServerIds) where T : EntityCollection<T, C>, new()
                                                                                          where C : Entity<C>
    {
      LoadCollection<T, C>(aProperty, aMediaServerIds).DeleteAll();
    }

    /// <summary>
    /// Applies aAction to each loaded entity. The Cast to Entity&lt;C&gt; and back to C gives the
    /// action the concrete type.
    /// </summary>
    private static void OperateOn<T, C>(Csla.PropertyInfo<Guid> aProperty, IEnumerable<Guid> aMediaServerIds, Action<C> aAction) where T : EntityCollection<T, C>, new() where C : Entity<C>
    {
      LoadCollection<T, C>(aProperty, aMediaServerIds).Cast<Entity<C>>().ForEach(aEntity => aAction((C)aEntity));
    }

    private static void SetLinkEmpty<T, C>(Csla.PropertyInfo<Guid> aProperty, IEnumerable<Guid> aMediaServerIds) where T : EntityCollection<T, C>, new() where C : Entity<C>
    {
      OperateOn<T, C>(aProperty, aMediaServerIds, aEntity =>
      {
        // Sets the link to Guid.Empty and force-saves each entity on its own, so each one is
        // written separately.
        aEntity.SetPropertyValue(aProperty, Guid.Empty);
        aEntity.ForceSave();
      });
    }

    private static T LoadCollection<T, C>(Csla.PropertyInfo<Guid> aProperty, IEnumerable<Guid> aMediaServerIds) where T : EntityCollection<T, C>, new() where C : Entity<C>
    {
      // Builds a new T, filters it with WhereIn on aProperty against the IDs, and returns it
      // loaded.
      return new T().WhereIn(aProperty, aMediaServerIds).Load();
    }
  }
}
