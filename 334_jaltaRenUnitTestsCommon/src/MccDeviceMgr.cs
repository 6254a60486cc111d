using System;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    /// <summary>
    /// Statistics manager of the MCC fixtures: on load it adds the MCC make-busy and DND codes
    /// that the MCC records name by key, when the site does not hold them, the way DeviceMgr
    /// adds its default codes.
    /// </summary>
    public class MccDeviceMgr : StatisticMgr
    {
        // No file shows these codes' values: each is one that no other MKB or DND code uses.
        public const string AGENT_ENABLED_CODE = "-7";
        public const string STATE_IDLE = "-8";
        public const string MAKE_BUSY_CODE = "-9";
        public const string SYS_MAKE_BUSY_CODE_1 = "-10";
        public const string AGENT_NOT_ENABLED_CODE = "-2";

        public override bool Load()
        {
            bool loaded = base.Load();
            if (loaded)
            {
                AddMissingMKBCode(AGENT_ENABLED_CODE, "Agent Enabled");
                AddMissingMKBCode(STATE_IDLE, "Idle");
                AddMissingMKBCode(MAKE_BUSY_CODE, "Make Busy");
                AddMissingMKBCode(SYS_MAKE_BUSY_CODE_1, "System Make Busy 1");
                if (GetDNDCode(AGENT_NOT_ENABLED_CODE, Guid.Empty) == null)
                {
                    AddDNDCode(Guid.NewGuid(), Guid.Empty, AGENT_NOT_ENABLED_CODE, "Agent Not Enabled");
                }
            }
            return loaded;
        }

        private void AddMissingMKBCode(string code, string name)
        {
            if (GetMKBCode(code, Guid.Empty) == null)
            {
                AddMKBCode(Guid.NewGuid(), Guid.Empty, code, name);
            }
        }
    }
}
