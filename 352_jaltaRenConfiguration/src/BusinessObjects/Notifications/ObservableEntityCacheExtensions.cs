/*
 * Extension queries over IObservableEntityCache that turn common lookups (by reporting value,
 * media server, server type, membership, dialable string) into predicates passed to GetDevices or
 * GetDevice. The file also builds an employee's SIP address from the first SIP contact-center
 * agent linked to that employee and the agent's media server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.Notifications
{
  public static class ObservableEntityCacheExtensions
  {
    public static IEnumerable<T> GetDevicesByReporting<T>(this IObservableEntityCache entityCache, string reporting)
      where T : IReportingEntity
    {
      return entityCache.GetDevices<T>(entity => entity.Reporting == reporting);
    }

    public static IEnumerable<T> GetDevicesByMediaServerId<T>(this IObservableEntityCache entityCache, Guid mediaServerId)
      where T : IMediaEntity
    {
      return entityCache.GetDevices<T>(entity => entity.MediaServerRefId == mediaServerId);
    }

    public static IEnumerable<T> GetDevicesByMediaServerTypes<T>(this IObservableEntityCache entityCache, IEnumerable<NodeTypes> mediaServerTypes)
      where T : IMediaEntity
    {
      // The server-type list is searched once for every cached entity, so a large list or a lazy
      // sequence is enumerated repeatedly.
      return entityCache.GetDevices<T>(entity => mediaServerTypes.Contains(entity.MediaServerType));
    }

    public static IEnumerable<TDevice> GetDevicesByMembership<TDevice, TGroup>(this IObservableEntityCache entityCache, Guid groupId)
      where TDevice : IEntity where TGroup : IEntityMembership
    {
      var group = entityCache.GetDevice<TGroup>(groupId);
      // An unknown group ID yields an empty sequence rather than null.
      return group == null
        ? Enumerable.Empty<TDevice>()
        : GetDevicesByMembership<TDevice, TGroup>(entityCache, group);
    }

    public static IEnumerable<TDevice> GetDevicesByMembership<TDevice, TGroup>(this IObservableEntityCache entityCache, TGroup group)
      where TDevice : IEntity where TGroup : IEntityMembership
    {
      // The group's MemberIds is read each time a device is tested, so the result follows the
      // group's membership at evaluation time.
      return entityCache.GetDevices<TDevice>(device => group.MemberIds.Contains(device.ID));
    }

    public static IEnumerable<T> GetDevicesByDialable<T>(this IObservableEntityCache entityCache, string dialable)
      where T : IMediaEntity
    {
      return entityCache.GetDevices<T>(entity => entity.Dialable == dialable);
    }

    public static bool Any<T>(this IObservableEntityCache entityCache, Predicate<T> predicate) where T : IEntity
    {
      // The predicate runs inside Query over the observable's current items and stops at the first
      // match.
      return entityCache.GetObservable<T>().Query(entites => entites.Any(entity => predicate.Invoke(entity)));
    }

    public static bool DeviceExists<T>(this IObservableEntityCache entityCache, Guid deviceId) where T : IEntity
    {
      return entityCache.GetDevice<T>(deviceId) != null;
    }

    public static string GetSipAddress(this IObservableEntityCache entityCache, Employee employee)
    {
      // GetDevices is passed as a method group with its type argument inferred as Agent, and
      // GetDevice is fixed to MediaServerBase, matching the two getter parameters.
      return GetSipAddress(employee, entityCache.GetDevices, entityCache.GetDevice<MediaServerBase>);
    }

    /// <summary>
    /// Returns null unless all of these hold: the SIPCC licence is present, a matching agent
    /// exists, the server's first address entry is non-empty, and LineURI is set.
    /// </summary>
    public static string GetSipAddress(this Employee employee, Func<Predicate<MediaEntities.Agent>, IEnumerable<MediaEntities.Agent>> agentGetter, Func<Guid, MediaServerBase> mediaServerGetter)
    {
      if (LicenseTracker.Get().GetLicenseInformation().IsLicensedForSIPCC)
      {
        var agents = agentGetter(agent =>
          agent.EmployeeRefId == employee.ID && agent.MediaServerType == NodeTypes.XtenSipCc);
        if (agents.Any())
        {
          // If the employee has several SIP agents, only the first is used.
          var agent = agents.First();
          // IPAddress may hold a comma-separated list, and only its first non-empty entry is used.
          var mediaServerIpAddress = mediaServerGetter(agent.MediaServerRefId).IPAddress
            .Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
          if (!string.IsNullOrEmpty(mediaServerIpAddress))
          {
            if (employee.LineURI == null)
            {
              Logger.Log(Level.Debug, $"GetSIPAddress LineURI return null employee [{employee.ID}]");
              return null;
            }
            // Lowercasing comes before the replace, so "TEL:100" becomes "100". With address
            // entries " host-a,host-b", the result is "sip:100@host-a".
            return $"sip:{employee.LineURI.ToLower().Replace("tel:", "")}@{mediaServerIpAddress.Trim()}";
          }
        }
      }
      return null;
    }
  }
}
