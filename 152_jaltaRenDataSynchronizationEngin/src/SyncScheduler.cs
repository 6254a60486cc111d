/*
 * Runs the Active Directory sync on a repeating timer whose period follows the site configuration.
 * The constructor applies an initial interval and subscribes to SyncUtil.ConfigChanged, so every
 * new configuration is passed through SetInterval. A zero or negative period disables the timer.
 * Dispose removes that subscription because the static event would otherwise keep the scheduler
 * referenced.
 */
using System;
using System.Linq;
using System.Timers;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.SyncMessages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.DataSynchronizationEngine
{
    public class SyncScheduler : IDisposable
    {
        private readonly Timer mTimer;

        public SyncScheduler(TimeSpan aInterval)
        {
            mTimer = new Timer
            {
                AutoReset = true
            };
            mTimer.Elapsed += OnTimerElapsed;

            SyncUtil.ConfigChanged += ConfigChanged;
            SetInterval(aInterval);
        }

        public void Dispose()
        {
            SyncUtil.ConfigChanged -= ConfigChanged;
            mTimer.Elapsed -= OnTimerElapsed;
            mTimer.Dispose();
        }

        private static void OnTimerElapsed(object aSender, ElapsedEventArgs aArgs)
        {
            MisyncUtil.SyncActiveDirectory();
        }

        private void SetInterval(TimeSpan aFrequency)
        {
            if (!FrequencyChanged(aFrequency))
            {
                return;
            }

            mTimer.Enabled = aFrequency > TimeSpan.Zero;
            if (mTimer.Enabled)
            {
                mTimer.Interval = aFrequency.TotalMilliseconds;
                Logger.Log(this, Level.INFO, "Setting sync schedule to every {0}", aFrequency);
            }
            else
            {
                Logger.Log(this, Level.INFO, "Disabling scheduled sync");
            }
        }

        /// <summary>
        /// Reports a change only if the timer should move to a new state. For example, if it is
        /// enabled at 10 minutes, then 10 minutes returns false and nothing is logged. If it is
        /// disabled, any positive value returns true and zero returns false.
        /// </summary>
        private bool FrequencyChanged(TimeSpan aFrequency)
        {
            return mTimer.Enabled ? aFrequency != TimeSpan.FromMilliseconds(mTimer.Interval) : aFrequency > TimeSpan.Zero;
        }

        private void ConfigChanged(DSYourSite aYourSite)
        {
            var lEnterprise = aYourSite.Enterprise;
            // With no Active Directory sync paths configured, zero is passed, which turns
            // scheduled sync off.
            SetInterval(lEnterprise.GetActiveDirectorySyncPaths().Any()
                            ? lEnterprise.GetScheduleSyncFrequency()
                            : TimeSpan.Zero);
        }
    }
}
