using System;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Workflow.ZENVAFEN.Realtime
{
    /// <summary>
    /// The IVR's queue statistics, as the call flows ask for them (CallControlHelper: the virtual
    /// queue's least busy member). The live statistics feed is the IVR host's and is not in the
    /// tree, so there are no queue states to compare: the group's first voice queue is taken, as
    /// 192's RealtimeProvider does when it has no queue states.
    /// </summary>
    public sealed class QueueStatsProviderSingleton
    {
        private static readonly Lazy<QueueStatsProviderSingleton> mInstance = new Lazy<QueueStatsProviderSingleton>(() => new QueueStatsProviderSingleton());

        private QueueStatsProviderSingleton()
        {
        }

        public static QueueStatsProviderSingleton Instance
        {
            get { return mInstance.Value; }
        }

        /// <summary>
        /// The live statistics of a queue (its agents' states, calls waiting); null when none are
        /// held, which is always so here: the feed that fills them is the IVR host's.
        /// </summary>
        public jaltaRen.Ivr.Common.IQueueStats GetQueueStats(Guid queueId)
        {
            Logger.Log(Level.Debug, new Token(typeof(QueueStatsProviderSingleton)), "No live statistics held for queue {0}", queueId);
            return null;
        }

        /// <summary>
        /// The voice queue of the group that a call should go to; null when the group has none or
        /// its members can't be read.
        /// </summary>
        public VoiceQueue GetLeastBusiestQueue(QueueGroup queueGroup)
        {
            try
            {
                queueGroup.LoadMembers();
                return queueGroup.Members.OfType<VoiceQueue>().FirstOrDefault();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(typeof(QueueStatsProviderSingleton)), "Members of queue group {0} could not be read: {1}", queueGroup.ID, ex.Message);
                return null;
            }
        }
    }
}
