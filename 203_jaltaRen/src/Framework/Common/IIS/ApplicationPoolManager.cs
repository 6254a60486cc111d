/*
 * Starts and stops IIS application pools and sets their auto-start flag, finding each pool by name
 * without regard to case. It works through one ServerManager held for the manager's lifetime. The
 * factory returns a new manager on each call, and the caller disposes it.
 */
using System;
using System.Linq;
using Microsoft.Web.Administration;

namespace jaltaRen.Framework.Common.IIS
{
    internal class ApplicationPoolManager : IApplicationPoolManager, IDisposable
    {
        #region IApplicationPoolManager Members

        readonly ServerManager mManager = new ServerManager();

        public void SetAutoStart(bool autoStart, string appPoolName)
        {
            // If no pool has that name, appPool is null and the next line throws a
            // NullReferenceException; Start and Stop behave the same way.
            ApplicationPool appPool = mManager.ApplicationPools.FirstOrDefault(ap => ap.Name.Equals(appPoolName, StringComparison.InvariantCultureIgnoreCase));
            appPool.AutoStart = autoStart;
            mManager.CommitChanges();
        }

        public void Start(string appPoolName)
        {
            ApplicationPool appPool = mManager.ApplicationPools.FirstOrDefault(ap => ap.Name.Equals(appPoolName, StringComparison.InvariantCultureIgnoreCase));
            // Pools that are already starting or started are skipped, so repeated calls do
            // nothing; Stop applies the same rule to stopping and stopped pools.
            if (appPool.State != ObjectState.Starting && appPool.State != ObjectState.Started)
            {
                appPool.Start();
            }
        }

        public void Stop(string appPoolName)
        {
            ApplicationPool appPool = mManager.ApplicationPools.FirstOrDefault(ap => ap.Name.Equals(appPoolName, StringComparison.InvariantCultureIgnoreCase));
            if (appPool.State != ObjectState.Stopping && appPool.State != ObjectState.Stopped)
            {
                appPool.Stop();
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            mManager.Dispose();
        }
        #endregion
    }

    public class ApplicationPoolManagerFactory: IApplicationPoolManagerFactory
    {
        #region IApplicationPoolManagerFactory

        public IApplicationPoolManager Create()
        {
            return new ApplicationPoolManager();
        }

        #endregion
    }
}
