/*
 * Wraps a flat array of lamp states and reads it by phone button. The indexer maps LineAppereance1
 * through LineAppereance14 to slots 0 through 13, Microphone to slot 14 and Ringer to slot 15. Any
 * other button yields eLampState.Unknown without reading the array. The array is stored as given,
 * so whoever fills it must use this same slot order.
 */
using System;

namespace jaltaRen.MiAudioLib
{
    [Serializable]
    public class LampStateCollection
    {
        /// <summary>
        /// The array needs at least 16 entries for every mapped button to be readable. With a
        /// 14-entry array, the line appearances work but Microphone and Ringer throw
        /// IndexOutOfRangeException. With a null array, every mapped button throws
        /// NullReferenceException.
        /// </summary>
        eLampState[] m_lampStates;

        public LampStateCollection(eLampState[] lampStates)
        {
            m_lampStates = lampStates;
        }

        public eLampState this[ePhoneButtons index]
        {
            get
            {
                // This is the result for any unmapped button. Because the array is not touched in
                // that case, it comes back even when the array is null or empty.
                eLampState state = eLampState.Unknown;

                switch (
                        index)
                {
                    // The slot is the button number minus one; for example, LineAppereance3 reads
                    // m_lampStates[2].
                    case ePhoneButtons.LineAppereance1:
                        {
                            state = m_lampStates[0];
                        }
                        break;
                    case ePhoneButtons.LineAppereance2:
                        {
                            state = m_lampStates[1];
                        }
                        break;
                    case ePhoneButtons.LineAppereance3:
                        {
                            state = m_lampStates[2];
                        }
                        break;
                    case ePhoneButtons.LineAppereance4:
                        {
                            state = m_lampStates[3];
                        }
                        break;
                    case ePhoneButtons.LineAppereance5:
                        {
                            state = m_lampStates[4];
                        }
                        break;
                    case ePhoneButtons.LineAppereance6:
                        {
                            state = m_lampStates[5];
                        }
                        break;
                    case ePhoneButtons.LineAppereance7:
                        {
                            state = m_lampStates[6];
                        }
                        break;
                    case ePhoneButtons.LineAppereance8:
                        {
                            state = m_lampStates[7];
                        }
                        break;
                    case ePhoneButtons.LineAppereance9:
                        {
                            state = m_lampStates[8];
                        }
                        break;
                    case ePhoneButtons.LineAppereance10:
                        {
                            state = m_lampStates[9];
                        }
                        break;
                    case ePhoneButtons.LineAppereance11:
                        {
                            state = m_lampStates[10];
                        }
                        break;
                    case ePhoneButtons.LineAppereance12:
                        {
                            state = m_lampStates[11];
                        }
                        break;
                    case ePhoneButtons.LineAppereance13:
                        {
                            state = m_lampStates[12];
                        }
                        break;
                    case ePhoneButtons.LineAppereance14:
                        {
                            state = m_lampStates[13];
                        }
                        break;                    
                    // Microphone and Ringer follow directly after the fourteen line slots.
                    case ePhoneButtons.Microphone:
                        {
                            state = m_lampStates[14];
                        }
                        break;
                    case ePhoneButtons.Ringer:
                        {
                            state = m_lampStates[15];
                        }
                        break;
                }

                // A single exit returns whichever slot the switch picked, or Unknown if no case
                // matched.
                return state;
            }

            set
            {
            }
        }
        
    }
}
