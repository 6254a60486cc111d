/*
 * Disposable executor that can be started and stopped.
 */
using System;

namespace jaltaRen.Monitoring.Client
{
   public interface IPeriodicActionExecutor : IDisposable
   {
      void Start();

      void Stop ();
   }
}
