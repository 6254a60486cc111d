/*
 * Describes a queue: QueueID and Type can be read and written, while the key, name, node details,
 * DN and Active flag are read-only.
 */
using System;
using System.ServiceModel;

using jaltaRen.IQInterfaces;


namespace jaltaRen.Framework.Telephony
{
    public interface IQueue
    {
        string QueueID { get; set; }

        int Type { get; set; }

        Guid PKey { get; }
        string Name { get; }
        int NodeID { get; }
        string NodeName { get; }
        string NodeIP { get; }
        string DN { get; }
        bool Active { get; }

    }
}
