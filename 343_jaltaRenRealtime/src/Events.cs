/*
 * Declares the EVENT_TYPE values that benchmark counters are indexed by, plus delegate shapes for
 * batch-monitor completion and generic sender-and-arguments callbacks.
 */
using jaltaRen.RTClient;
using jaltaRen.Realtime;

#pragma warning disable 1591

namespace jaltaRen.Realtime
{
  public delegate void BatchMonitorCompletedHandler(short batchID);

  /// <summary>
  /// Values run from 0 in declaration order and serve directly as ClientStats array indices.
  /// </summary>
  public enum EVENT_TYPE
  {
    Connected,
    Disconnected,

    AgentStateChanged,
    AgentShiftChanged,
    OnAgentStateChanged,
    OnAgentShiftChanged,
    OnEmployeeStateChanged,
    OnExtensionStateChanged,
    OnMultiMediaEmployeeStateChanged,
    OnQueueNowStateChanged,
    OnQueueGroupNowStateChanged,
    OnQueueByPeriodStateChanged,
    OnQueueTotalsStateChanged,
    OnQueueGroupTotalsStateChanged,
    OnNodeTimeChanged,
    ONACDSMDRStreamEvent
  }

  public delegate void GenericEventHandler<S, A>(S sender, A args);
  public delegate void GenericEventHandler<S, A, O>(S sender, A args, O someObject);
}
