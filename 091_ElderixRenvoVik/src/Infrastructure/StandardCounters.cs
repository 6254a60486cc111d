using System.Diagnostics;
using jaltaRen.Framework.Common.Diagnostics;

namespace Elderix.RenvoVik.Infrastructure
{
    /// <summary>
    /// The site's counters: the request rate, the rates of the statistics events it pushes to
    /// SignalR clients, and the last values of its processing cycles.
    /// </summary>
    [PerformanceCounterCategory("ZENVAFEN WebSDK", PerformanceCounterCategoryType.SingleInstance,
        "Counters to measure performance")]
    internal enum StandardCounters
    {
        [PerformanceCounter("RequestsPerSecond", "The number of http requests per second.", PerformanceCounterType.RateOfCountsPerSecond64)]
        RequestsPerSecond,
        [PerformanceCounter("AgentStateChangeSignalREventsPerSecond", "The number of agent state change SignalR events per second.", PerformanceCounterType.RateOfCountsPerSecond64)]
        AgentStateChangeSignalREventsPerSecond,
        [PerformanceCounter("EmployeeStateChangeSignalREventsPerSecond", "The number of employee state change SignalR events per second.", PerformanceCounterType.RateOfCountsPerSecond64)]
        EmployeeStateChangeSignalREventsPerSecond,
        [PerformanceCounter("ExtensionStateChangeSignalREventsPerSecond", "The number of extension state change SignalR events per second.", PerformanceCounterType.RateOfCountsPerSecond64)]
        ExtensionStateChangeSignalREventsPerSecond,
        [PerformanceCounter("QueueGroupStateChangeSignalREventsPerSecond", "The number of queue group state change SignalR events per second.", PerformanceCounterType.RateOfCountsPerSecond64)]
        QueueGroupStateChangeSignalREventsPerSecond,
        [PerformanceCounter("QueueStateChangeSignalREventsPerSecond", "The number of queue state change SignalR events per second.", PerformanceCounterType.RateOfCountsPerSecond64)]
        QueueStateChangeSignalREventsPerSecond,
        [PerformanceCounter("QueuedConversationChangedSignalREventsPerSecond", "The number of queued conversation changed SignalR events per second.", PerformanceCounterType.RateOfCountsPerSecond64)]
        QueuedConversationChangedSignalREventsPerSecond,
        [PerformanceCounter("QueuedConversationRemovedSignalREventsPerSecond", "The number of queued conversation removed SignalR events per second.", PerformanceCounterType.RateOfCountsPerSecond64)]
        QueuedConversationRemovedSignalREventsPerSecond,
        [PerformanceCounter("StatisticsServiceAddEventsPerSecond", "The number of events added to the statistics service per second.", PerformanceCounterType.RateOfCountsPerSecond64)]
        StatisticsServiceAddEventsPerSecond,
        [PerformanceCounter("ElasticsearchAcdAndQueuedConversationProcessedCount", "The number of ACD and queued conversations the last Elasticsearch processing cycle took.", PerformanceCounterType.NumberOfItems64)]
        ElasticsearchAcdAndQueuedConversationProcessedCount,
        [PerformanceCounter("ElasticsearchAcdAndQueuedConversationProcessorExecutionCycle", "The milliseconds the last Elasticsearch processing cycle of ACD and queued conversations took.", PerformanceCounterType.NumberOfItems64)]
        ElasticsearchAcdAndQueuedConversationProcessorExecutionCycle,
        [PerformanceCounter("EventsProcessedLastSecondCount", "The number of statistics events the SignalR event processor sent in its last cycle.", PerformanceCounterType.NumberOfItems64)]
        EventsProcessedLastSecondCount,
        [PerformanceCounter("SignalREventProcessorExecutionCycle", "The milliseconds the last cycle of the SignalR event processor took.", PerformanceCounterType.NumberOfItems64)]
        SignalREventProcessorExecutionCycle,
        [PerformanceCounter("UserAlarmEvaluationTime", "The milliseconds the last evaluation of the user alarms took.", PerformanceCounterType.NumberOfItems64)]
        UserAlarmEvaluationTime
    }
}
