using System;

namespace ReplayClasses
{
    /// <summary>
    /// Automatic gain control for interleaved 16-bit two-channel audio, where each 4-byte frame
    /// holds the local sample in bytes 0-1 and the remote sample in bytes 2-3. Gain and holdoff
    /// persist between calls, so one instance should serve one stream.
    /// </summary>
    public class CAGCEffect
    {
        /// <summary>
        /// Holdoff counts quiet samples before gain may rise; at 8000 samples per channel that is
        /// one second at an 8 kHz rate.
        /// </summary>
        private int m_iHoldoffLeft = HOLDOFF;
        private int m_iHoldoffRight = HOLDOFF;
        private double m_fGainLeft = 1.0;
        private double m_fGainRight = 1.0;

        /// <summary>
        /// A 1.0002 step per sample roughly doubles the gain after about 3466 quiet samples, since
        /// 1.0002^3466 is about 2.
        /// </summary>
        private const double GAIN_STEP = 1.0002;
        private const ushort HOLDOFF = 8000;
        private const ushort MAX_THRESHOLD = 32767;
        private const ushort MIN_THRESHOLD = 10000;
        private const ushort MAX_GAIN = 10;

        /// <summary>
        /// Clamps to the 16-bit range before negating, so -32768 becomes 32767 and never wraps back
        /// to a negative short.
        /// </summary>
        private int Abs(int value)
        {
            if (value <= -32768)
            {
                value = -32767;
            }
            else if (value >= 32767)
            {
                value = 32767;
            }

            if (value < 0)
            {
                value = (short) -value;
            }

            return value;
        }

        /// <summary>
        /// Processes the buffer in place. The length is assumed to be a multiple of 4; a trailing
        /// partial frame makes ToInt16 read past the end and throw.
        /// </summary>
        public void AddEffect(byte[] byAudioBuffer, bool bMono, bool bLocalMuted, bool bRemoteMuted)
        {
            int iStart = 0;
            int iStart1 = 2;
            // These reads throw if the buffer is shorter than 4 bytes. They also seed the outputs
            // used when a channel is muted, but muted channels are zeroed before writing anyway.
            short wSample = BitConverter.ToInt16(byAudioBuffer, iStart);
            short wSample1 = BitConverter.ToInt16(byAudioBuffer, iStart1);

            for (long b = 0; b < byAudioBuffer.Length; b += 4)
            {
                if (!bLocalMuted)
                {
                    int iSample = 0;
                    iSample = BitConverter.ToInt16(byAudioBuffer, iStart);

                    iSample = Abs(iSample);

                    // A zero sample never reaches this division, because 0 times the gain cannot
                    // exceed the threshold.
                    if (iSample*m_fGainLeft > MAX_THRESHOLD)
                    {
                        // This is floating-point division, so the new gain keeps its fraction.
                        // For example, 32767 / 20000 gives 1.64, not 1.
                        m_fGainLeft = (double)MAX_THRESHOLD/iSample;
                    }
                        // We have clipped so set gain to max amplitude / largest value and reset holdoff
                    else if (iSample*m_fGainLeft > MIN_THRESHOLD)
                    {
                        m_iHoldoffLeft = HOLDOFF;
                    }
                        // We are within safe range but are close to clipping so reset holdoff
                    else
                    {
                        // We are within safe range so reduce holdoff and then attempt increment
                        m_iHoldoffLeft--;
                        if (m_iHoldoffLeft <= 0)
                        {
                            m_iHoldoffLeft = 0;
                            if (m_fGainLeft < MAX_GAIN)
                            {
                                m_fGainLeft *= GAIN_STEP;
                            }
                        }
                    }

                    // The gain can make the product exceed the short range before the cast.
                    wSample = (short)(BitConverter.ToInt16(byAudioBuffer, iStart) * m_fGainLeft);
                }

                if (!bRemoteMuted)
                {
                    int iSample1 = 0;
                    iSample1 = BitConverter.ToInt16(byAudioBuffer, iStart1);

                    iSample1 = Abs(iSample1);

                    if (iSample1*m_fGainRight > MAX_THRESHOLD)
                    {
                        m_fGainRight = (double)MAX_THRESHOLD/iSample1;
                    }
                        // We have clipped so set gain to max amplitude / largest value and reset holdoff
                    else if (iSample1*m_fGainRight > MIN_THRESHOLD)
                    {
                        m_iHoldoffRight = HOLDOFF;
                    }
                        // We are within safe range but are close to clipping so reset holdoff
                    else
                    {
                        // We are within safe range so reduce holdoff and then attempt increment
                        m_iHoldoffRight--;
                        if (m_iHoldoffRight <= 0)
                        {
                            m_iHoldoffRight = 0;
                            if (m_fGainRight < MAX_GAIN)
                            {
                                m_fGainRight *= GAIN_STEP;
                            }
                        }
                    }

                    // Apply effect to audio
                    wSample1 = (short)(BitConverter.ToInt16(byAudioBuffer, iStart1) * m_fGainRight);
                }

                // Mono mode averages the two parties and writes the same value to both slots. A
                // muted party therefore halves the other party's level, for example (1000 + 0) / 2
                // = 500.
                if (bMono)
                {
                    // Make a single mono channel
                    wSample = (short)(!bLocalMuted ? wSample : 0);
                    wSample1 = (short)(!bRemoteMuted ? wSample1 : 0);
                    // The sum is computed as an int, so two full-scale samples do not overflow
                    // before the division.
                    var bBytes = BitConverter.GetBytes((short) ((wSample + wSample1)/2));
                    Array.Copy(bBytes, 0, byAudioBuffer, iStart, bBytes.Length);
                    Array.Copy(bBytes, 0, byAudioBuffer, iStart1, bBytes.Length);
                }
                else
                {
                    wSample = (short)(!bLocalMuted ? wSample : 0);
                    wSample1 = (short)(!bRemoteMuted ? wSample1 : 0);

                    var bParty1 = BitConverter.GetBytes(wSample);
                    var bParty2 = BitConverter.GetBytes(wSample1);

                    Array.Copy(bParty1, 0, byAudioBuffer, iStart, bParty1.Length);
                    Array.Copy(bParty2, 0, byAudioBuffer, iStart1, bParty2.Length);
                }

                //Next sample
                iStart += 4;
                iStart1 += 4;
            }
        }
    }
}
