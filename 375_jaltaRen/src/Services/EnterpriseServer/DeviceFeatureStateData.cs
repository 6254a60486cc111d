using System;

namespace jaltaRen.Services.EnterpriseServer
{
    /// <summary>
    /// An extension's feature state that a collector relays (CollectorDeviceFeatureStateMsg.DeviceFeatureStateInfo):
    /// the text of the MiTAI extension feature state reply, comma-separated as device ID, agent logged in,
    /// hot-desk user, registration DN, DND and make busy (True or False).
    /// </summary>
    public class DeviceFeatureStateData
    {
        public DeviceFeatureStateData(string featureStateInfo, int nodeId)
        {
            string[] fields = featureStateInfo.Split(',');
            if (fields.Length != 6)
                throw new FormatException("Invalid device feature state: " + featureStateInfo);

            NodeId = nodeId;
            DeviceID = fields[0];
            AgentLoggedIn = fields[1];
            HotdeskingUser = fields[2];
            RegistrationDN = fields[3];
            IsDND = bool.Parse(fields[4]);
            IsMKB = bool.Parse(fields[5]);
        }

        public int NodeId { get; private set; }
        public string DeviceID { get; private set; }
        public string AgentLoggedIn { get; private set; }
        public string HotdeskingUser { get; private set; }
        public string RegistrationDN { get; private set; }
        public bool IsDND { get; private set; }
        public bool IsMKB { get; private set; }

        public override string ToString()
        {
            return string.Format("Node [{0}] DeviceID [{1}] AgentLoggedIn [{2}] HotdeskingUser [{3}] RegistrationDN [{4}] DND [{5}] MKB [{6}]",
                NodeId, DeviceID, AgentLoggedIn, HotdeskingUser, RegistrationDN, IsDND, IsMKB);
        }
    }
}
