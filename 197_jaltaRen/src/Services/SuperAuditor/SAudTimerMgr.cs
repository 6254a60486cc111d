/*
 * Tracks the wall-clock time of the last site reload and, on each Pulse, asks the auditor service
 * to reload when the site configuration is dirty or during the midnight hour. A reload request
 * here only sets a flag on the service; the service's worker loop performs the actual load.
 */
using System;

namespace jaltaRen.Services.SuperAuditor
{
    public class SAudTimerMgr
    {
        DateTime m_dtLastStatsDump;
        DateTime m_dtLastYourSiteLoad;

        public SAudTimerMgr()
        {
            m_dtLastStatsDump = DateTime.Now;                  
            m_dtLastYourSiteLoad = DateTime.Now;
        }
        public void Pulse()
        {
            CheckReloadYourSiteTimer();
        }
        private void CheckReloadYourSiteTimer()
        {
            // keep at or greater and at or lesser than because we need to invoke this at midnight in case nobody changes the configuration
            if (SuperAuditorService.GetInstance().NeedToReloadYourSite || ((DateTime.Now.Hour == 0) && ((DateTime.Now - m_dtLastYourSiteLoad) > TimeSpan.FromHours(1))))
            {
                // The time is updated even when the service is not running, which suppresses the
                // midnight reload for the next hour.
                m_dtLastYourSiteLoad = DateTime.Now;

                if (SuperAuditorService.GetInstance().IsRunning)
                    SuperAuditorService.GetInstance().LoadYourSite();
            }
        }
        private void CheckDumpStatsTimer()
        {
            if ((DateTime.Now - m_dtLastStatsDump) > TimeSpan.FromMinutes(1))
            {
                m_dtLastStatsDump = DateTime.Now;

                if (SuperAuditorService.GetInstance().IsRunning)
                {
                    DateTime dt = DateTime.Now;
                    bool bLogAsInfo = true;
                    if (dt.Minute >= 0 && dt.Minute < 15)
                        bLogAsInfo = false;

                    SuperAuditorService.GetInstance().DumpState(bLogAsInfo);
                }
            }
        }
    }
}
