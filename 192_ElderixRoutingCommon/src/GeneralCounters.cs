/*
 * Declares the general service counters as attributed enum members. The category is
 * multi-instance, so each instance keeps its own values, and all thirteen members use the raw
 * 32-bit count type.
 */
using jaltaRen.Framework.Common.Diagnostics;
using System.Diagnostics;

namespace Elderix.Routing.Common
{
    [PerformanceCounterCategory("ZENVAFEN VWM General", PerformanceCounterCategoryType.MultiInstance, "Counters to measure performance of the VWM services.")]
    public enum GeneralCounters
    {
        /// <summary>
        /// NumberOfItems32 shows the last written value as is, so a running total only grows if
        /// writers only increment it; a 32-bit counter holds at most 2,147,483,647.
        /// </summary>
        [PerformanceCounter("Audits Count", "A running total of all Audits that required intervention", PerformanceCounterType.NumberOfItems32)]
        AuditsCount,
        [PerformanceCounter("Ring No Answers Detected Count", "A running total of all ring no answers detected.", PerformanceCounterType.NumberOfItems32)]
        RingNoAnswerCount,
        [PerformanceCounter("PBX Link Disconnected Count", "A running total of all PBX links being down detected.", PerformanceCounterType.NumberOfItems32)]
        PBXDisconnectedCount,
        [PerformanceCounter("MiTAI Monitor Reset Count", "A running total of all MiTAI Monitors Reset in the Process.", PerformanceCounterType.NumberOfItems32)]
        MonitorResetCount,
        [PerformanceCounter("DND Reset Count", "A running total of all DND Resets in the Process.", PerformanceCounterType.NumberOfItems32)]
        DNDResetCount,
        [PerformanceCounter("Audio Channel Errors Count", "A running total of all audio channel errors ", PerformanceCounterType.NumberOfItems32)]
        AudioChannelErrorsCount,
        [PerformanceCounter("Audio File Errors Count", "A running total of all audio file errors (bad codecs or a missing file).", PerformanceCounterType.NumberOfItems32)]
        AudioFileErrorCount,
        [PerformanceCounter("Dtmf Received Count", "A running total of all DTMF received", PerformanceCounterType.NumberOfItems32)]
        DtmfReceivedCount,
        /// <summary>
        /// Successful and failed taps are separate counters, so a tap success ratio needs both: 90
        /// successful and 10 failed give 90 percent.
        /// </summary>
        [PerformanceCounter("Calls successfully tapped", "A running total of all calls tapped successfully", PerformanceCounterType.NumberOfItems32)]
        TapCallSuccessful,
        [PerformanceCounter("Calls failed tap", "A running total of all calls which were not successfully tapped", PerformanceCounterType.NumberOfItems32)]
        TapCallFailed,
        /// <summary>
        /// These last three describe current levels rather than totals, so writers have to
        /// decrement them when a call or port ends for the value to stay accurate.
        /// </summary>
        [PerformanceCounter("Number of Active Calls In Callflows", "The number of currently active calls being handled by a callflow in a single IVR Services (Inbound, Outbound or Upiq).", PerformanceCounterType.NumberOfItems32)]
        ActiveCallflowCalls,
        [PerformanceCounter("Number of Ports In Service", "The number of currently active ports in service handled by IVR Services (Inbound, Outbound or Upiq).",PerformanceCounterType.NumberOfItems32)]
        PortsInService,
        [PerformanceCounter("Number of Active Ports", "Total number of ports currently on a call. Taking into account all IVR Services (Inbound, Outbound or Upiq).", PerformanceCounterType.NumberOfItems32)]
        TotalActivePorts
    }
}
