/*
 * Builds a periodic executor that runs an action at a given period.
 */
using System;

namespace jaltaRen.Monitoring.Client
{
   public interface IPeriodicActionExecutorFactory
   {
      IPeriodicActionExecutor Create ( string aThreadName, TimeSpan aPeriod, string aErrorMessageHeader, Action aAction );
   }
}
