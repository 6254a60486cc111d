/*
 * Chooses a sync adapter by two keys: the media server type that an entity or server belongs to,
 * and the type argument T. It uses a map from node type to a map from entity type to adapter type.
 * Entities find their node type through their media server lookup value, while servers report it
 * directly. With no matching entry the caller gets a NullMediaSync; otherwise the adapter is built
 * through its public parameterless constructor.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml;
using jaltaRen.Configuration.BusinessObjects.MediaSync.SIP;
using jaltaRen.Configuration.BusinessObjects.SIP;
using NodeTypes = jaltaRen.Lookup.NodeTypes;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync
{
  public class MediaSyncFactory : IMediaSyncFactory
  {

    private readonly IDictionary<NodeTypes, IDictionary<Type, Type>> mSyncTypeMap;


    public MediaSyncFactory()
    {
      mSyncTypeMap = new Dictionary<NodeTypes, IDictionary<Type, Type>>();
      // Both Elderix 3300 node types share this same dictionary instance, so changing it affects
      // both.
      var lElderix3300MediaServerTypes1 = new Dictionary<Type, Type>
      {
        { typeof(Agent), typeof(MediaSync.Mixml.AgentAdapter) },
        { typeof(AgentGroup), typeof(MediaSync.Mixml.AgentGroupAdapter) },
        { typeof(VoiceQueue), typeof(MediaSync.Mixml.QueueAdapter) },
        { typeof(ICP3300MediaServer), typeof(MediaSync.Mixml.Elderix3300ServerAdapter) },
        { typeof(Extension), typeof(MediaSync.Mixml.ExtensionAdapter) },
        { typeof(HuntGroup), typeof(MediaSync.Mixml.HuntGroupAdapter) },
        {typeof(RingGroup), typeof(MediaSync.Mixml.RingGroupAdapter)}
      };

      mSyncTypeMap.Add(NodeTypes.Elderix3300MediaServer, lElderix3300MediaServerTypes1);
      mSyncTypeMap.Add(NodeTypes.Elderix3300MediaServer1, lElderix3300MediaServerTypes1);

      // Keys match exactly, so only a T of QueueBase itself finds the SIP queue adapter; a
      // subclass type argument does not.
      var lSipMediaServerTypes = new Dictionary<Type, Type>
      {
        { typeof(SIPMediaServer), typeof(SIPServerWriteBackAdapter) },
        {typeof(QueueBase), typeof (SipQueueWriteBackAdapter)},
        {typeof(Agent), typeof(SIPAgentWriteBackAdapter)}

      };
      mSyncTypeMap.Add(NodeTypes.SIPMediaServer, lSipMediaServerTypes);
    }

    /// <summary>
    /// Lookup uses typeof(T), not the runtime type, so an Agent passed as IMediaEntity finds no
    /// entry and gets NullMediaSync.
    /// </summary>
    public IMediaSync<T> CreateForMediaEntity<T>(T aMediaEntity) where T :IMediaEntity
    {
      var lMediaServerType = GetMediaServerType(aMediaEntity);
      return CreateMediaSyncFor<T>(lMediaServerType);
    }

    public IMediaSync<T> CreateForMediaServer<T>(T aMediaServer) where T : IMediaServer
    {
      return CreateMediaSyncFor<T>(aMediaServer.MediaServerType);
    }

    private IMediaSync<T> CreateMediaSyncFor<T>(NodeTypes aMediaType)
    {
      if (!HasSyncTypeFor<T>(aMediaType))
      {
        return new NullMediaSync<T>();
      }

      return CreateMediaSyncWith<T>(aMediaType);
    }

    private static NodeTypes GetMediaServerType(IMediaEntity aMediaServer)
    {
      var lMediaServer = aMediaServer.GetMediaServerLookupValue();
      if (lMediaServer == null)
      {
        // Unknown has no entry in the map, so an entity without a media server ends with
        // NullMediaSync.
        return NodeTypes.Unknown;
      }
      return lMediaServer.MediaServerType;
    }

    private IMediaSync<T> CreateMediaSyncWith<T>(NodeTypes lMediaType)
    {
      var lSyncType = mSyncTypeMap[lMediaType][typeof(T)];
      // An adapter without a public parameterless constructor makes GetConstructor return null and
      // the Invoke call throw; the cast needs the adapter to implement IMediaSync<T>.
      return (IMediaSync<T>) lSyncType.GetConstructor(Type.EmptyTypes).Invoke(null);
    }


    private bool HasSyncTypeFor<T>(NodeTypes lMediaType)
    {
      return mSyncTypeMap.ContainsKey(lMediaType) && mSyncTypeMap[lMediaType].ContainsKey(typeof(T));
    }
  }
}
