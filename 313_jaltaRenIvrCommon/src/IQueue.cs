using System;
using System.Linq;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// Basic declaration describing an IQueueInfo object.  All properties of the queue
    /// itself (e.g. servicelevel, expected wait, etc.) is derived from the specific
    /// object below (e.g. queue, queuegroup etc).  We have separated the controlling
    /// of the queue information itself from the statistics class in order to better
    /// facilitate the ability to request statistics in a lazy manner and not maintain
    /// that information.  In addition to this, specialized functions are defined for
    /// doing such things as marshalling between datasets and sql and maintaining details
    /// regarding the individual elements and their placement order within each of the
    /// groupings.
    /// </summary>
    public interface IQueue
    {
        /// <summary>
        /// The User defined index number of the queue. May represent static members
        /// of the switch or just members that we use more unique numbering conventions.
        /// </summary>
        string  QueueID { get; set; }

        /// <summary>
        /// The generic class that we are intended to represent.
        /// </summary>
        int     Type { get; set; }

        /// <summary>
        /// The database unique of this IQueue Record
        /// </summary>
        Guid PKey { get; }

        /// <summary>
        /// The simple name of the queue as defined in the underlying switch or
        /// generic instance of the IQueue object.
        /// </summary>
        string  Name { get; }

        /// <summary>
        /// The NodeId of the Switch that the queue represents.
        /// </summary>
        int     NodeID { get; }

        /// <summary>
        /// The Name of the Node that the queue represents
        /// </summary>
        string NodeName { get; }

        /// <summary>
        /// The IP Address of the Node that the queue represents
        /// </summary>
        string NodeIP { get; }

        /// <summary>
        /// The DN of the queue.
        /// </summary>
        string DN { get; }

        /// <summary>
        /// The status of the queue, ie active or inactive.
        /// </summary>
        bool Active { get; }
    }
}
