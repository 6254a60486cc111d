/*
 * Web endpoint served by one shared instance that handles calls concurrently. It returns the
 * current alarm feed as RSS 2.0 and accepts comma-separated alarm ids to clear. Parsed ids go to
 * ClearAlarms subscribers on a thread-pool thread, so the request returns before the clearing
 * runs.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Syndication;
using System.Threading;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.MaintenanceAlarmDispatcher.Alarms
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    class WebAlarmService : IWebAlarmService
    {
        public event Action<List<Guid>> ClearAlarms;

        public WebAlarmService(IRssFeed rssFeed)
        {
            mRssFeed = rssFeed;
        }

        public SyndicationFeedFormatter GetActiveAlarms()
        {
            return mRssFeed.GetFeed().GetRss20Formatter();
        }

        public void RaiseClearAlarms(string aAlarmIds)
        {
            List<Guid> lAlarmIds;
            try
            {
                Logger.Log(this, Level.Debug, "Received clear alarms request for {0}", aAlarmIds);
                lAlarmIds = new List<Guid>();
                // Empty entries are dropped and unparseable ones are logged and skipped; for
                // example "<guid>,,x" yields one id and one log line for x.
                foreach (var lAlarmId in aAlarmIds.Split(new[] { ",", }, StringSplitOptions.RemoveEmptyEntries))
                {
                    Guid i;
                    if (Guid.TryParse(lAlarmId, out i))
                    {
                        lAlarmIds.Add(i);
                    }
                    else
                    {
                        Logger.Log(this, Level.Debug, "Unable to parse alarm id {0}", lAlarmId);
                    }
                }
                // The work item is queued even when no id was parsed. Exceptions thrown inside it
                // are outside this try block.
                System.Threading.ThreadPool.QueueUserWorkItem((aState =>
                    {
                        if (ClearAlarms != null)
                        {
                            ClearAlarms(lAlarmIds);
                        }
                    }));
            }
            catch (Exception lEx)
            {
                Logger.Log(this, Level.Error, "Error occurred clearing alarms:  {0}", lEx);
            }
        }

        private readonly IRssFeed mRssFeed;
    }
}
