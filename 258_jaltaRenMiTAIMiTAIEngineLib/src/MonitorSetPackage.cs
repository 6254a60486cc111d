/*
 * Declares event delegate types that each take a sender and an args object, plus a monitor type
 * enum. A return type enum is placed in the interfaces namespace rather than the engine one, so
 * the file spans two namespaces.
 */
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    public delegate void MitaiThreadStateChanged(object sender, ThreadStateEventArgs args);

    public delegate void MonitorSet(object sender, MonitorSetEventArgs args);

    public delegate void MonitorsFlushed(object sender, MonitorsFlushedEventArgs args);

    public delegate void MitaiHotRestartTriggeredEvent(object sender, MitaiHotRestartEventArgs args);

    public delegate void MitaiCommandQueued(object sender, MitaiCommandQueuedEventArgs args);

    public enum MonitorType
    {
        /// <summary>
        /// Unknown is first, so it is the value 0 of an unassigned MonitorType.
        /// </summary>
        Unknown,
        Trunk,
        Path,
        Agent,
        Extension,
        Line
    }
}

namespace jaltaRen.Interfaces.MiTAI
{
    public enum MitaiReturnType
    {
        General,
        DeviceFeatureState,
        ExtensionFeatureState,
        SyncQueue,
        ForwardFeatureState,
        PhoneMonitorReturn,
        RemoveLineMonitorReturn,
        QueueMonitorReturn,
        SnapShotInfoDeviceReturn
    }
}
