using System;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Telephony.Utils;
using Xunit;

namespace jaltaRen.Tests.Ivr
{
    /// <summary>
    /// 240's queue branch rule (the WF3 queue condition's expression): the statistics named in the
    /// expression are replaced by the queue's values, then the expression decides the branch.
    /// </summary>
    public class IvrQueueConditionTests
    {
        private class QueueStats : QueueStatsBase
        {
            public QueueStats(int callsWaiting, bool pathDnd)
            {
                m_callsWaiting = callsWaiting;
                m_pathDND = pathDnd;
            }

            public override Guid PKey { get { return Guid.Empty; } }
            public override string Name { get { return "Sales"; } }
            public override int NodeID { get { return 1; } }
            public override string NodeName { get { return string.Empty; } }
            public override string NodeIP { get { return string.Empty; } }
            public override string DN { get { return "5000"; } }
        }

        [Fact]
        public void The_queue_condition_holds_only_when_the_queues_statistics_satisfy_it()
        {
            var diagnosis = string.Empty;

            Assert.True(new QueueExpression("NUMBER_CALLS_WAITING > 5 AND PATH_DND = FALSE", Guid.NewGuid()).Evaluate(ref diagnosis, new QueueStats(7, false)));
            Assert.Contains("7 > 5", diagnosis);
            Assert.False(new QueueExpression("NUMBER_CALLS_WAITING > 5 AND PATH_DND = FALSE", Guid.NewGuid()).Evaluate(ref diagnosis, new QueueStats(7, true)));
            Assert.False(new QueueExpression("NUMBER_CALLS_WAITING > 5 AND PATH_DND = FALSE", Guid.NewGuid()).Evaluate(ref diagnosis, new QueueStats(2, false)));
            Assert.Throws<ArgumentException>(() => new QueueExpression("NUMBER_CALLS_WAITING > 5", Guid.NewGuid()).Evaluate(ref diagnosis, (IQueueStats)null));
        }
    }
}
