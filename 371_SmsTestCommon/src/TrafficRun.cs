/*
 * Abstract base for open-ended traffic runs: subclasses loop until StopRun cancels the token taken
 * from the shared cancellation source.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Sms.TestCommon
{
    public abstract class TrafficRun
    {
        public EventHandler<string> TrafficProgress;
        public TimeSpan TimeBetweenConversations { get; set; }
        public int ConversationsPerHour { get; set; }
        public TimeSpan TrafficSegmentLength { get; set; }
        public int AgentLoginRangeStart { get; set; }
        public int AgentLoginRangeEnd { get; set; }

        protected CancellationToken mToken;
        /// <summary>
        /// Created once per instance and never replaced, so after StopRun every later run on the
        /// same instance sees cancellation at once.
        /// </summary>
        protected CancellationTokenSource mCts = new CancellationTokenSource();

        protected TrafficRun()
        {
            mToken = mCts.Token;
        }

        public abstract Task ExecuteRun();
        public abstract Task ExecuteRun(bool incrementDefaultFromTextMessage, string defaultFromTextMessage, bool incrementDefaultFromNumber, string defaultFromNumber);
        public void StopRun()
        {
            mCts.Cancel();
        }
    }
}
