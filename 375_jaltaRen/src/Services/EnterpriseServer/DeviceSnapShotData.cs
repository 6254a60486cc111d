using System;

namespace jaltaRen.Services.EnterpriseServer
{
    /// <summary>
    /// A device snapshot that a collector relays (CollectorDeviceSnapShotMsg.SnapShotInfo): the text of
    /// the MiTAI snapshot reply, comma-separated as DN, call reference, call state, work timer (0 or 1),
    /// other device ID, other device name, global call ID, primary and secondary global call IDs.
    /// The other device's name may itself hold commas: the fields around it are counted from both ends.
    /// </summary>
    public class DeviceSnapShotData
    {
        public DeviceSnapShotData(string snapShotInfo, int nodeId)
        {
            string[] fields = snapShotInfo.Split(',');
            if (fields.Length < 9)
                throw new FormatException("Invalid device snapshot: " + snapShotInfo);

            int last = fields.Length - 1;
            NodeId = nodeId;
            DeviceID = fields[0];
            CallRefID = int.Parse(fields[1]);
            CallState = int.Parse(fields[2]);
            IsWorkTimerActive = int.Parse(fields[3]) != 0;
            OtherDeviceID = fields[4];
            OtherDeviceName = string.Join(",", fields, 5, fields.Length - 8);
            GlobalCallID = fields[last - 2];
            PrimGlobalCallID = fields[last - 1];
            SecGlobalCallID = fields[last];
            CallStateLogInfo = CallState.ToString();
        }

        public int NodeId { get; private set; }
        public string DeviceID { get; private set; }
        public int CallRefID { get; private set; }
        public int CallState { get; private set; }
        public bool IsWorkTimerActive { get; private set; }
        public string OtherDeviceID { get; private set; }
        public string OtherDeviceName { get; private set; }
        public string GlobalCallID { get; private set; }
        public string PrimGlobalCallID { get; private set; }
        public string SecGlobalCallID { get; private set; }

        /// <summary>
        /// The call state as logged; the recovery sets it to the state's name.
        /// </summary>
        public string CallStateLogInfo { get; set; }

        public override string ToString()
        {
            return string.Format("Node [{0}] DeviceID [{1}] CallRefID [{2}] CallState [{3}] WorkTimer [{4}] OtherDevice [{5}] [{6}] GlobalCallID [{7}] Primary [{8}] Secondary [{9}]",
                NodeId, DeviceID, CallRefID, CallStateLogInfo, IsWorkTimerActive, OtherDeviceID, OtherDeviceName, GlobalCallID, PrimGlobalCallID, SecGlobalCallID);
        }
    }
}
