/*
 * Wraps the native waveform-audio calls exposed by WaveInterop so that a failing return code
 * becomes an exception instead of a value the caller must check. Each wrapper passes its arguments
 * on unchanged and compares the returned code with MidiManager.MMSYSERR_NOERROR. When the two
 * differ, it throws a WaveException carrying that code. The playback (waveOut) wrappers also catch
 * any exception, log it with their arguments through LoggerUtil and rethrow it. The recording
 * (waveIn) wrappers let the exception propagate without logging. The outer class has no fields and
 * only static methods.
 */
namespace jaltaRen.Common.WaveLib
{
	using System;
	
	/// <summary>
	/// WaveInteropSafe - Helper class to wrap our WaveInterop static extern methods in
	///	try/catch blocks, as well as to throw exceptions deemed neccessary for error handling.
	/// </summary>
	internal class WaveInteropSafe
	{
		#region WaveException Class
		/// <summary>
		/// WaveException - special exception for our static extern API calls
		/// </summary>
		public class WaveException : ApplicationException
		{
			#region Properties
			/// <summary>
			/// Expose the API return code that may be embedded in this Exception object
			/// </summary>
			public uint WaveReturnCode
			{
				// Zero after the parameterless, message-only and message-plus-inner constructors,
				// since none of them passes a code.
				get { return m_apiReturnCode; }
			}
			/// <summary>
			/// Expose the API return message that may be embedded in this Exception object
			/// </summary>
			public string WaveMessage
			{
				// Holds the ALL_ERRORS enum name of the code, or the empty string after the
				// parameterless constructor; a code with no named member shows as its decimal
				// digits, as enum ToString does.
				get { return m_apiMessage; }
			}
			#endregion
			
			#region Class Members
			// member to hold the return code of our API call
			protected uint m_apiReturnCode = 0;
			// member to hold the return message for this error
			protected string m_apiMessage = "";
			#endregion

			#region Class Constructors
			/// <summary>
			/// Construct with simple message
			/// </summary>
			/// <param name="message"></param>
			public WaveException() : base() {}
			/// <summary>
			/// Every message-based constructor funnels into the four-argument one below; only the
			/// parameterless one bypasses it.
			/// </summary>
			public WaveException(String message)
				: this(message, null, 0, "") {}
			/// <summary>
			/// Construct with simple message and another exception
			/// </summary>
			/// <param name="message"></param>
			/// <param name="innerException"></param>
			public WaveException(String message, System.Exception innerException)
				: this(message, innerException, 0, "") {}
			/// <summary>
			/// Construct with simple message and API return code
			/// </summary>
			/// <param name="message"></param>
			/// <param name="apiReturnCode"></param>
			public WaveException(String message, uint apiReturnCode) 
                : this(message, null, apiReturnCode, "") {}
			/// <summary>
			/// Construct with simple message, API return code, and API message
			/// </summary>
			/// <param name="message"></param>
			/// <param name="apiReturnCode"></param>
			/// <param name="apiMessage"></param>
			public WaveException(String message, uint apiReturnCode, String apiMessage)
				: this(message, null, apiReturnCode, apiMessage) {}
			/// <summary>
			/// Construct with simple message, another exception, and an API return code
			/// </summary>
			/// <param name="message"></param>
			/// <param name="innerException"></param>
			/// <param name="apiReturnCode"></param>
			public WaveException(String message, System.Exception innerException, uint apiReturnCode)
				: this (message, innerException, apiReturnCode, ((WaveInterop.ALL_ERRORS)apiReturnCode).ToString()) {}
			/// <summary>
			/// Construct with simple message, another exception, an API return code, and an API message
			/// </summary>
			/// <param name="message"></param>
			/// <param name="apiReturnCode"></param>
			/// <param name="apiMessage"></param>
			public WaveException(String message, System.Exception innerException, uint apiReturnCode, String apiMessage) 
				: base (String.Format("{0} - {1}", message, apiReturnCode), innerException)
			{
				// The base message becomes the message plus the numeric code, so ("waveOutWrite
				// FAILURE - Non-zero return", 5) yields "waveOutWrite FAILURE - Non-zero return -
				// 5".
				m_apiReturnCode = apiReturnCode;
				// The text is taken from the code's ALL_ERRORS name rather than from the
				// apiMessage argument, so every constructor that reaches here gives the same
				// WaveMessage for a given code.
				m_apiMessage = ((WaveInterop.ALL_ERRORS)apiReturnCode).ToString();
			}
			#endregion
			
			#region Class Methods
			/// <summary>
			/// override ToString to include some extra information
			/// </summary>
			/// <returns></returns>
			public override string ToString()
			{
				// Adds the code and its enum name after the standard exception text, which already
				// carries the type, message, inner exception and stack trace.
				string retStr = String.Format("BASE EXCEPTION:\r\n{0}" +
										"\r\n\r\nReturn Code:[{1}]" +
										"\r\nMessage:[{2}]", 
										base.ToString(),
										m_apiReturnCode,
										m_apiMessage);
				return retStr;
			}
			#endregion
		} // end WaveException class
		#endregion
		
		#region Define our safetly net...
		/// <summary>
		/// Closes a playback device handle; a nonzero code throws, and the catch below logs the
		/// handle before rethrowing.
		/// </summary>
		public static void waveOutClose(IntPtr hwo)
		{
			try
			{
				uint apiRetcode = WaveInterop.waveOutClose(hwo);

				// Any value other than the no-error constant counts as failure, and the code
				// travels in the exception so callers can read WaveReturnCode.
				if (apiRetcode != jaltaRen.Common.WaveLib.MidiManager.MMSYSERR_NOERROR)
				{
					throw new WaveException("waveOutClose() - FAILURE - Non-zero return", apiRetcode);
				}
			}
			catch (Exception ex)
			{
				// This catch also receives the WaveException thrown just above, so native failures
				// and managed exceptions alike are logged once here.
				LoggerUtil.LogError("WaveInteropSafe::waveOutClose", String.Format("[WAVE-INTEROP] ERROR - hwo:[{0}]\r\n{1}", hwo, ex.ToString()));
				// A bare throw rethrows the same exception object with its original stack trace
				// instead of wrapping it.
				throw;
			}
		}
		/// <summary>
		/// pwic is passed by ref so the native call fills the caller's struct; cbwic is the byte
		/// size the caller declares for that struct.
		/// </summary>
		public static void waveOutGetDevCaps(int uDeviceID, ref WaveInterop.WAVEOUTCAPS pwic, uint cbwic)
		{
			try
			{
				uint apiRetcode = WaveInterop.waveOutGetDevCaps(uDeviceID, ref pwic, cbwic);

				if (apiRetcode != jaltaRen.Common.WaveLib.MidiManager.MMSYSERR_NOERROR)
				{
					throw new WaveException("waveOutGetDevCaps() - FAILURE - Non-zero return", apiRetcode);
				}
			}
			catch (Exception ex)
			{
				LoggerUtil.LogError("WaveInteropSafe::waveOutGetDevCaps", String.Format("[WAVE-INTEROP] ERROR - uDeviceID:[{0}] pwic:[{1}] cbwic:[{2}]\r\n{3}", uDeviceID, pwic.ToString(), cbwic, ex.ToString()));
				throw;
			}
		}
		/// <summary>
		/// The device count is returned as is, because this call has no return code to compare;
		/// only an exception from the call itself is logged.
		/// </summary>
		public static uint waveOutGetNumDevs()
		{
			try
			{
				return WaveInterop.waveOutGetNumDevs();
			}
			catch (Exception ex)
			{
				LoggerUtil.LogError("WaveInteropSafe::waveOutGetNumDevs", String.Format("[WAVE-INTEROP] ERROR\r\n{0}", ex.ToString()));
				throw;
			}
		}
		/// <summary>
		/// phwo is passed by ref and receives the opened device handle; on failure the log shows
		/// whatever value phwo holds after the call.
		/// </summary>
		public static void waveOutOpen(ref IntPtr phwo, int uDeviceID, ref WaveInterop.WAVEFORMATEX pwfx, WaveInterop.WaveOutCallbackHandler dwCallback, uint dwInstance, uint fdwOpen)
		{
			try
			{
				uint apiRetcode = WaveInterop.waveOutOpen(ref phwo, uDeviceID, ref pwfx, dwCallback, dwInstance, fdwOpen);
				
				if (apiRetcode != jaltaRen.Common.WaveLib.MidiManager.MMSYSERR_NOERROR)
				{
					throw new WaveException("waveOutOpen() - FAILURE - Non-zero return", apiRetcode);
				}
			}
			catch (Exception ex)
			{
				LoggerUtil.LogError("WaveInteropSafe::waveOutOpen", String.Format("[WAVE-INTEROP] ERROR - phwo:[{0}] uDeviceID:[{1}] pfwx:[{2}], dwCallback:[{3}], dwInstance:[{4}] fdwOpen:[{5}]\r\n{6}", phwo.ToInt32(), uDeviceID, pwfx.ToString(), dwCallback.ToString(), dwInstance, fdwOpen, ex.ToString()));

				throw;
			}
		}
		/// <summary>
		/// pwh is passed straight through; WaveBuffer pins its WAVEHDR with a GCHandle in
		/// AllocMemory so the header stays at one address while the device uses it.
		/// </summary>
		public static void waveOutPrepareHeader(IntPtr hwo, WaveInterop.WAVEHDR pwh, uint cbwh)
		{
			try
			{
				uint apiRetcode = WaveInterop.waveOutPrepareHeader(hwo, pwh, cbwh);

				if (apiRetcode != jaltaRen.Common.WaveLib.MidiManager.MMSYSERR_NOERROR)
				{
					throw new WaveException("waveOutPrepareHeader - FAILURE - Non-zero return", apiRetcode);
				}
			}
			catch (Exception ex)
			{
				LoggerUtil.LogError("WaveInteropSafe::waveOutPrepareHeader", String.Format("[WAVE-INTEROP] ERROR - hwo:[{0}] pwh:[{1}] cbwh:[{2}]\r\n{3}", hwo.ToInt32(), pwh.ToString(), cbwh, ex.ToString()));
				throw;
			}
		}
		/// <summary>
		/// Resets the playback device; failures are logged with the handle and rethrown like the
		/// other waveOut wrappers.
		/// </summary>
		public static void waveOutReset(IntPtr hwo)
		{
			try
			{
				uint apiRetcode = WaveInterop.waveOutReset(hwo);

				if (apiRetcode != jaltaRen.Common.WaveLib.MidiManager.MMSYSERR_NOERROR)
				{
					throw new WaveException("waveOutReset() - FAILURE - Non-zero return", apiRetcode);
				}
			}
			catch (Exception ex)
			{
				LoggerUtil.LogError("WaveInteropSafe::waveOutReset", String.Format("[WAVE-INTEROP] ERROR - hwo:[{0}]\r\n{1}", hwo.ToInt32(), ex.ToString()));
				throw;
			}
		}
		/// <summary>
		/// Releases a header prepared with waveOutPrepareHeader; a nonzero code throws and is
		/// logged with the handle and header text.
		/// </summary>
		public static void waveOutUnprepareHeader(IntPtr hwo, WaveInterop.WAVEHDR pwh, uint cbwh)
		{
			try
			{
				uint apiRetcode = WaveInterop.waveOutUnprepareHeader(hwo, pwh, cbwh);

				if (apiRetcode != jaltaRen.Common.WaveLib.MidiManager.MMSYSERR_NOERROR)
				{
					throw new WaveException("waveOutUnprepareHeader FAILURE - Non-zero return", apiRetcode);
				}
			}
			catch (Exception ex)
			{
				LoggerUtil.LogError("WaveInteropSafe::waveOutUnprepareHeader", String.Format("[WAVE-INTEROP] ERROR - hwo:[{0}] pwh:[{1}] cbwh:[{2}]\r\n{3}", hwo.ToInt32(), pwh.ToString(), cbwh, ex.ToString()));
				throw;
			}
		}
		/// <summary>
		/// Queues the header's buffer on the playback device; failures follow the same throw, log
		/// and rethrow path.
		/// </summary>
		public static void waveOutWrite(IntPtr hwo, WaveInterop.WAVEHDR pwh, uint cbwh)
		{
			try
			{
				uint apiRetcode = WaveInterop.waveOutWrite(hwo, pwh, cbwh);

				if (apiRetcode != jaltaRen.Common.WaveLib.MidiManager.MMSYSERR_NOERROR)
				{
					throw new WaveException("waveOutWrite FAILURE - Non-zero return", apiRetcode);
				}
			}
			catch (Exception ex)
			{
				LoggerUtil.LogError("WaveInteropSafe::waveOutWrite", String.Format("[WAVE-INTEROP] ERROR - hwo:[{0}] pwh:[{1}] cbwh:[{2}]\r\n{3}", hwo.ToInt32(), pwh.ToString(), cbwh, ex.ToString()));
				throw;
			}
		}
		/// <summary>
		/// Unlike the waveOut wrappers, the waveIn ones have no try/catch, so a nonzero code throws
		/// WaveException without any logging here.
		/// </summary>
		public static void waveInAddBuffer(IntPtr hwi, WaveInterop.WAVEHDR pwh, uint cbwh)
		{
			uint apiRetcode = WaveInterop.waveInAddBuffer(hwi, pwh, cbwh);

			if (apiRetcode != jaltaRen.Common.WaveLib.MidiManager.MMSYSERR_NOERROR)
			{
				throw new WaveException("waveInAddBuffer() - FAILURE - Non-zero return", apiRetcode);
			}
		}
		public static void waveInClose(IntPtr hwi)
		{
			uint apiRetcode = WaveInterop.waveInClose(hwi);
			
			if (apiRetcode != jaltaRen.Common.WaveLib.MidiManager.MMSYSERR_NOERROR)
			{
				throw new WaveException("waveinClose() - FAILURE - Non-zero return", apiRetcode);
			}
		}
		public static void waveInGetDevCaps(int uDeviceID, ref WaveInterop.WAVEINCAPS pwic, uint cbwic)
		{
			uint apiRetcode = WaveInterop.waveInGetDevCaps(uDeviceID, ref pwic, cbwic);
			
			if (apiRetcode != jaltaRen.Common.WaveLib.MidiManager.MMSYSERR_NOERROR)
			{
				throw new WaveException("waveInGetDevCaps() - FAILURE - Non-zero return", apiRetcode);
			}
		}
		/// <summary>
		/// Returns the raw count unchecked, since the call has no return code.
		/// </summary>
		public static uint waveInGetNumDevs()
		{
			return WaveInterop.waveInGetNumDevs();
		}
		/// <summary>
		/// phwi receives the opened handle through ref; the callback delegate is handed to native
		/// code, so it must stay referenced for as long as the device can call it.
		/// </summary>
		public static void waveInOpen(ref IntPtr phwi, int uDeviceID, ref WaveInterop.WAVEFORMATEX pwfx, WaveInterop.WaveInCallbackHandler dwCallback, uint dwInstance, uint fdwOpen)
		{
			uint apiRetcode = WaveInterop.waveInOpen(ref phwi, uDeviceID, ref pwfx, dwCallback, dwInstance, fdwOpen);
			
			if (apiRetcode != jaltaRen.Common.WaveLib.MidiManager.MMSYSERR_NOERROR)
			{
				throw new WaveException("waveInOpen() - FAILURE - Non-zero return", apiRetcode);
			}
		}
		public static void waveInPrepareHeader(IntPtr hwi, WaveInterop.WAVEHDR pwh, uint cbwh)
		{
			uint apiRetcode = WaveInterop.waveInPrepareHeader(hwi, pwh, cbwh);
			
			if (apiRetcode != jaltaRen.Common.WaveLib.MidiManager.MMSYSERR_NOERROR)
			{
				throw new WaveException("waveInPrepareHeader - FAILURE - Non-zero return", apiRetcode);
			}
		}
		public static void waveInReset(IntPtr hwi)
		{
			uint apiRetcode = WaveInterop.waveInReset(hwi);
			
			if (apiRetcode != jaltaRen.Common.WaveLib.MidiManager.MMSYSERR_NOERROR)
			{
				throw new WaveException("waveInReset() - FAILURE - Non-zero return", apiRetcode);
			}
		}
		/// <summary>
		/// Starts capture on an opened input device; a nonzero code throws.
		/// </summary>
		public static void waveInStart(IntPtr hwi)
		{
			uint apiRetcode = WaveInterop.waveInStart(hwi);
			
			if (apiRetcode != jaltaRen.Common.WaveLib.MidiManager.MMSYSERR_NOERROR)
			{
				throw new WaveException("waveInStart() - FAILURE - Non-zero return", apiRetcode);
			}
		}
		/// <summary>
		/// Stops capture; a nonzero code throws WaveException with that code.
		/// </summary>
		public static void waveInStop(IntPtr hwi)
		{
			uint apiRetcode = WaveInterop.waveInStop(hwi);
			
			if (apiRetcode != jaltaRen.Common.WaveLib.MidiManager.MMSYSERR_NOERROR)
			{
				throw new WaveException("waveInStop() - FAILURE - Non-zero return", apiRetcode);
			}
		}
		/// <summary>
		/// Releases a prepared input header; failures throw without logging.
		/// </summary>
		public static void waveInUnprepareHeader(IntPtr hwi, WaveInterop.WAVEHDR pwh, uint cbwh)
		{
			uint apiRetcode = WaveInterop.waveInUnprepareHeader(hwi, pwh, cbwh);
			
			if (apiRetcode != jaltaRen.Common.WaveLib.MidiManager.MMSYSERR_NOERROR)
			{
				throw new WaveException("waveInUnprepareHeader FAILURE - Non-zero return", apiRetcode);
			}
		}
		#endregion
	} // end WaveInteropSafe class
} // end namespace jaltaRen.Common.WaveLib
