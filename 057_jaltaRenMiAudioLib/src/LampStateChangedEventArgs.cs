/*
 * Reports a new lamp state together with the phone button it belongs to. Both values are set in
 * the constructor and read back unchanged through LampState and AssociatedButton.
 */
using System;

namespace jaltaRen.MiAudioLib
{
    public class LampStateChangedEventArgs : EventArgs
    {
        eLampState m_state;
        ePhoneButtons m_associatedButton;

        public LampStateChangedEventArgs(eLampState state, ePhoneButtons button)
        {
            m_state = state;
            m_associatedButton = button;
        }

        public eLampState LampState
        {
            get
            {
                return m_state;
            }
        }

        public ePhoneButtons AssociatedButton
        {
            get
            {
                return m_associatedButton;
            }
        }
    }
}
