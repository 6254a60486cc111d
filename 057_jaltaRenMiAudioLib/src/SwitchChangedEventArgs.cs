/*
 * Carries a single on/off flag, set in the constructor and exposed read-only through SwitchOn.
 */
using System;

namespace jaltaRen.MiAudioLib
{
    public class SwitchChangedEventArgs : EventArgs
    {
        private bool m_bSwitchOn;
        public SwitchChangedEventArgs(bool bSwitchOn)
        {
            m_bSwitchOn = bSwitchOn;
        }

        public bool SwitchOn
        {
            get
            {
                return m_bSwitchOn;
            }
        }        
    }
}
