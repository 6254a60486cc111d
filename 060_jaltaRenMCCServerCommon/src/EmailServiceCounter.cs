/*
 * Defines the performance counters of an email storage service as an enum. The attributes on each
 * member give that counter's display name and type, and the category attribute marks the set as
 * multi-instance, so the counters can be reported per instance.
 */
using jaltaRen.Framework.Common.Diagnostics;
using System.Diagnostics;

namespace jaltaRen.MCC.Server.Common
{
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
      /// Every counter here uses NumberOfItems32, a raw 32-bit value, so each figure shows exactly
      /// as written, not as a rate.
      /// </summary>
      [PerformanceCounter("Messages downloaded last pulse", "", PerformanceCounterType.NumberOfItems32)]
      MccMessagesDownloadedLastPulse,

      [PerformanceCounter("Messages downloaded today", "", PerformanceCounterType.NumberOfItems32)]
      MccMessagesDownloadedToday,

      [PerformanceCounter("Messages downloaded last minute", "", PerformanceCounterType.NumberOfItems32)]
      MccMessagesDownloadedLastMinute,

      // named by 141's mail connections
      [PerformanceCounter("Emails processed last pulse", "", PerformanceCounterType.NumberOfItems32)]
      EmailsProcessedLastPulse,

      [PerformanceCounter("Emails processed today", "", PerformanceCounterType.NumberOfItems32)]
      EmailsProcessedToday,

      [PerformanceCounter("Emails processed last minute", "", PerformanceCounterType.NumberOfItems32)]
      EmailsProcessedLastMinute,

      /// <summary>
      /// The member name and the display name differ here: MessagesReceived is shown as the
      /// last-pulse count.
      /// </summary>
      [PerformanceCounter("Messages received last pulse", "", PerformanceCounterType.NumberOfItems32)]
      MessagesReceived,

      [PerformanceCounter("Messages received total", "", PerformanceCounterType.NumberOfItems32)]
      MessagesReceivedTotal,

      [PerformanceCounter("Messages received today", "", PerformanceCounterType.NumberOfItems32)]
      MessagesReceivedToday,

      [PerformanceCounter("Messages received last minute", "", PerformanceCounterType.NumberOfItems32)]
      MessagesReceivedLastMinute,

      /// <summary>
      /// In the header counters the period comes first in the member names, the reverse of the
      /// message counters above.
      /// </summary>
      [PerformanceCounter("Headers received total", "", PerformanceCounterType.NumberOfItems32)]
      TotalHeadersReceived,

      [PerformanceCounter("Headers received today", "", PerformanceCounterType.NumberOfItems32)]
      TodayHeadersReceived,

      [PerformanceCounter("Headers received last minute", "", PerformanceCounterType.NumberOfItems32)]
      LastMinuteHeadersReceived,
   }
}
