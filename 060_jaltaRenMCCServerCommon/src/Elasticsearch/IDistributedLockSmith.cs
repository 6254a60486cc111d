using System;

namespace jaltaRen.MCC.Server.Common.Elasticsearch
{
   /// <summary>
   /// Runs a periodic audit of distributed locks until stopped.
   /// </summary>
   public interface IDistributedLockSmith
   {
      /// <summary>
      /// Starts the Spy on an interval.
      /// </summary>
      /// <param name="auditInterval">Time interval to start auditing locks</param>
      void Start(TimeSpan auditInterval);  

      /// <summary>
      /// Stops the SpyService. If it is mid audit, it will stop after the audit has finished.
      /// </summary>
      void Stop();
   }
}
