/*
 * Declares the contract for a device registry tied to a PBX connection. It covers lookups and bulk
 * listings by DN string for agents, extensions, line appearances, queues, trunks and ring groups,
 * and a mapping between devices and unsigned monitor handles. It also covers monitor counts,
 * limits and pending restores, plus two events that report monitor changes. Results come back as
 * single devices, arrays or a list.
 */
using System.Collections.Generic;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    public interface IMitaiDeviceManager
    {
        MitaiPbxConnection Pbx { get; set; }

        int Count { get; }

        MitaiAgentDevice GetCreateAgent(string dn);
        MitaiAgentDevice[] GetAllAgents();

        MitaiExtnDevice GetCreateExtn(string dn);
        MitaiExtnDevice[] GetAllExtensions();

        /// <summary>
        /// The constraint limits T to MitaiDevice and its subtypes, so one call can return any
        /// single device kind as a typed array.
        /// </summary>
        T[] GetAllOfType<T>() where T : MitaiDevice;

        /// <summary>
        /// A line appearance is keyed by two DNs, unlike the other lookups, which take one.
        /// </summary>
        MitaiLineAppearanceDevice GetLineAppearance(string primeDN, string lineDN);
        MitaiLineAppearanceDevice[] GetAllLineAppearances();
        void AddLineAppearance(MitaiLineAppearanceDevice lineAppearance);

        MitaiDevice GetCallControlDevice(string dn);

        MitaiDevice GetMonitorableDevice(string dn);
        MitaiDevice[] GetAllMonitorableDevices();

        MitaiQueueDevice GetCreateQueue(string dn);
        MitaiQueueDevice[] GetAllQueues();

        MitaiTrunkDevice GetCreateTrunk(string dn);
        MitaiTrunkDevice[] GetAllTrunks();

        MitaiRingGroupDevice GetCreateRingGroup(string dn);
        MitaiRingGroupDevice[] GetAllRingGroups();

        void RemoveDevice(MitaiDevice device);

        void Clear();

        MitaiDevice GetDeviceForMonitorHandle(uint monitorHandle);
        void SetMonitorHandle(MitaiDevice monitor);
        void RemoveMonitorHandle(uint handle);

        int MaxNumberOfMonitors { get; set; }
        int ActiveMonitorCount { get; }
        bool MonitorCountLimitReached { get; }
        uint GlobalMonitor { get; set; }
        int PendingRestoreCount { get; }

        /// <summary>
        /// The event struct is passed and returned by value, so the caller receives a separate copy
        /// rather than the argument it passed in.
        /// </summary>
        PF_MiTAI_EVENT NotifyOfEvent(PF_MiTAI_EVENT MiTAIEvent);
        bool IsHandleRecognised(uint monitorHandle);
        bool IsDeviceMonitored(string dn);

        void InvalidateAllActiveMonitors();

        List<MitaiDevice> GetAllMonitorsPendingRestore();
        void ClearPendingList();

        void CloseAllActiveMonitors(MitaiCommandResultHandler mitaiCommandResultHandler);

        event MonitorSet OnMonitorStateChanged;
        event MonitorsFlushed OnMonitorsFlushed;
    }
}
