using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Application.Data.Configuration;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// The device control helpers' queue lists: the queues that a queue group's do-not-disturb
    /// commands act on are its members that have a queue configuration row (as the queue group
    /// monitor expands a group).
    /// </summary>
    public static partial class DeviceControl
    {
        public static IList<Guid> GetQueueIdsForGroup(ApplicationData.tblConfig_QueueGroupRow aQueueGroup)
        {
            return aQueueGroup.GettblConfig_QueueGroupMembersRows()
                              .Where(aMember => aMember.tblConfig_QueueRow != null)
                              .Select(aMember => aMember.FKQueue)
                              .ToList();
        }
    }
}
