using System;
using System.Text;
using ReplayClasses;

namespace ReplayClasses 
{
	public class CVolumeEffects
	{
		private const short MAXSHORT = 32767;
		
		/// <summary>
		/// The buffer holds 16-bit little-endian samples and is changed in place.
		/// </summary>
		public void ApplyEffect(byte[] byAudioBuffer, double dGainLeft, double dGainRight, bool bMono, bool bIsSpokenTime)
		{
            // We need to convert this to double in order to avoid overflowing 
            // and the need to max out the return value.
            // Apply the volume change to the audio samples
			int start, end;
			double dLeft, dRight;

			
			if(bIsSpokenTime == false)
			{
				start	= 0;
				end		= 2;
				// Stereo frames are 4 bytes, left then right; the buffer length should be a
				// multiple of 4 or the right-channel read runs past the end.
				for(int x=0; x < byAudioBuffer.Length; x+=4)
				{
					dLeft	= System.BitConverter.ToInt16(byAudioBuffer, start) * dGainLeft;
					// The limit is symmetric at ±32767, so -32768 is never written back.
					if(dLeft < -MAXSHORT)
					{
						dLeft = -MAXSHORT;
					}
					else if(dLeft > MAXSHORT)
					{
						dLeft = MAXSHORT;
					}

					dRight	= System.BitConverter.ToInt16(byAudioBuffer, end) * dGainRight;
					if(dRight < -MAXSHORT)
					{
						dRight = -MAXSHORT;
					}
					else if( dRight > MAXSHORT )
					{
						dRight = MAXSHORT;
					}

					// Mix both channels into one if mono output is wanted.
					if(bMono)
					{
						// In mono output both channels get the average, for example (1000 + 3000)
						// / 2 = 2000.
						byte[] byLeft = System.BitConverter.GetBytes((short)(((short)dLeft + (short)dRight)/2));
						Array.Copy(byLeft, 0, byAudioBuffer, start, byLeft.Length);
						Array.Copy(byLeft, 0, byAudioBuffer, end, byLeft.Length);
					}
					else
					{
						byte[] byLeft = System.BitConverter.GetBytes((short)dLeft);
						byte[] byRight = System.BitConverter.GetBytes((short)dRight);
						Array.Copy(byLeft, 0, byAudioBuffer, start, byLeft.Length);
						Array.Copy(byRight, 0, byAudioBuffer, end, byRight.Length);
					}

					start += 4;
					end += 4;
				}
			}
			else // Spoken time we need to have both channels set to the same value
			{
				int start_index	= 0;
                double dleft;
				// In spoken time each 2-byte sample is treated on its own, and only the left gain
				// is applied.
				for(int x=0; x < byAudioBuffer.Length; x+=2)
				{
					dleft = System.BitConverter.ToInt16(byAudioBuffer, start_index) * dGainLeft;
					if(dleft < -MAXSHORT)
					{
						dleft = -MAXSHORT;
					}
					if(dleft > MAXSHORT)
					{
						dleft = MAXSHORT;
					}

					byte[] byLeft = System.BitConverter.GetBytes((short)dleft);
					Array.Copy(byLeft, 0, byAudioBuffer, start_index, byLeft.Length);
		
					start_index += 2;
				}
			}
		}
	}
}
