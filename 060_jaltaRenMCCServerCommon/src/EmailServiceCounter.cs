using jaltaRen.Framework.Common.Diagnostics;
using System.Diagnostics;

namespace jaltaRen.MCC.Server.Common
{
   /// <summary>
   /// Each enum member below becomes a counter in this multi-instance category, so one process can
   /// publish separate values per connection instance.
   /// </summary>
   [
      PerformanceCounterCategory(
         "ZENVAFEN Storage Service Email",
         PerformanceCounterCategoryType.MultiInstance,
         "ZENVAFEN Storage Service Email counters"
      )
   ]
   public enum EmailServiceCounter
   {
      /// <summary>
      /// Declared as a 32-bit item count, so the published value is a plain snapshot and not a
      /// computed rate.
      /// </summary>
      [PerformanceCounter("Messages downloaded last pulse", "", PerformanceCounterType.NumberOfItems32)]
      MccMessagesDownloadedLastPulse,

      [PerformanceCounter("Messages downloaded today", "", PerformanceCounterType.NumberOfItems32)]
      MccMessagesDownloadedToday,

      [PerformanceCounter("Messages downloaded last minute", "", PerformanceCounterType.NumberOfItems32)]
      MccMessagesDownloadedLastMinute,
   }
}
