using System;

namespace jaltaRen.Alarms.Client
{
    /// <summary>
    /// Tells a listener whether a control should be enabled: ThresholdsGrid fires it with false when
    /// the chosen enumeration value is already on another row.
    /// </summary>
    public class EnableEventArgs : EventArgs
    {
        public EnableEventArgs(bool enable)
        {
            Enable = enable;
        }

        public bool Enable { get; private set; }
    }
}
