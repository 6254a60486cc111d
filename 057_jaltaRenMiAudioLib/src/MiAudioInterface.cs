/*
 * Wraps two native audio back ends behind one static facade, plus a descriptor for audio held in
 * unmanaged memory. MiAudioInterface keeps one static appType that Init sets and that every later
 * call reads. Each call is passed either to MiAudioMonitorInterface or to MiAudioAppInterface. If
 * the chosen back end throws DllNotFoundException during Init, appType switches to the other back
 * end, so all later calls follow that switch. PF_MiAUDIO_AUDIO_BUFFER carries a pointer and a byte
 * count across those calls and copies the bytes into managed arrays on request.
 */
using System;
using System.Linq;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.MiAudioLib
{
    /// <summary>
    /// Describes a block of unmanaged audio bytes by its start pointer and length. It is a value
    /// type, so each copy carries the same pointer and does not copy the bytes it points to.
    /// </summary>
    public struct PF_MiAUDIO_AUDIO_BUFFER
    {
        /// <summary>
        /// Address of the first audio byte in unmanaged memory. No code in this struct allocates or
        /// frees it.
        /// </summary>
        public IntPtr m_BufferPtr;
        /// <summary>
        /// Number of bytes to read from m_BufferPtr. Both copy methods use it as their exact copy
        /// length.
        /// </summary>
        public int m_BufferSize;

        /// <summary>
        /// Returns a new managed array exactly m_BufferSize long, filled by CopyBufferTo. For
        /// example, a size of 320 gives a 320-byte array holding the first 320 bytes at the
        /// pointer.
        /// </summary>
        public byte[] GetBuffer()
        {
            byte[] buf = new byte[this.m_BufferSize];
            CopyBufferTo(buf);
            return buf;
        }

        /// <summary>
        /// Copies m_BufferSize bytes into the target array, starting at index 0. The target must be
        /// at least m_BufferSize long, or Marshal.Copy throws ArgumentOutOfRangeException. Any
        /// bytes past that length are left unchanged.
        /// </summary>
        public void CopyBufferTo(byte[] ToBuffer)
        {
            // The source is read from the pointer as it stands, so it must still point to
            // m_BufferSize readable bytes when this runs.
            System.Runtime.InteropServices.Marshal.Copy(m_BufferPtr, ToBuffer, 0, m_BufferSize);
        }

        /// <summary>
        /// Builds an empty descriptor with a zero pointer and zero length, which callers can pass
        /// by ref to StartAudioBuffer or ReadAudioBuffer.
        /// </summary>
        public static PF_MiAUDIO_AUDIO_BUFFER CreatePF_MiAUDIO_AUDIO_BUFFER()
        {
            PF_MiAUDIO_AUDIO_BUFFER buf = new PF_MiAUDIO_AUDIO_BUFFER();
            // new IntPtr() is IntPtr.Zero, so GetBuffer should not be called on this descriptor
            // until the pointer and size are filled in.
            buf.m_BufferPtr = new IntPtr();
            buf.m_BufferSize = 0;
            return buf;
        }
    }


    /// <summary>
    /// Every public method here is static and reads the shared appType field, so one process uses
    /// one back end at a time. Calls made before Init route by whatever value appType already
    /// holds.
    /// </summary>
    class MiAudioInterface
    {
        /// <summary>
        /// Selects the back end for every call. Init, the Init fallbacks and the AppType setter
        /// write it; the other methods only read it.
        /// </summary>
        private static PF_MiAUDIO_APP_TYPE appType;

        /// <summary>
        /// Writing AppType changes routing for all later calls but does not run any back end's
        /// Init.
        /// </summary>
        public static PF_MiAUDIO_APP_TYPE AppType
        {
            set
            {
                appType = value;
            }

            get
            {
                return appType;
            }

        }



        /// <summary>
        /// Only the two Intelli app types forward the parameters, and they go to
        /// MiAudioAppInterface. Every other type returns SUCCESS without doing anything, so the
        /// call must come after appType is set to take effect.
        /// </summary>
        public static PF_MiAUDIO_RC InitTrustedAppParam(PF_MiAUDIO_TRUSTEDAPP_PARAMS trustedAppParams)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_INTELLIPHONE_APP:
                case PF_MiAUDIO_APP_TYPE.PF_INTELLISOFTPHONE_APP:
                    return MiAudioAppInterface.InitTrustedAppParam(trustedAppParams);
            }
            return PF_MiAUDIO_RC.SUCCESS;
        }

        /// <summary>
        /// Initialises the app back end as a desktop app without writing appType and without the
        /// DllNotFoundException fallback. Later calls still route by appType's earlier value.
        /// </summary>
        public static PF_MiAUDIO_RC Init()
        {
            return MiAudioAppInterface.Init(PF_MiAUDIO_APP_TYPE.PF_DESKTOP_APP);
        }

        public static PF_MiAUDIO_RC Init(PF_MiAUDIO_APP_TYPE TYPE)
        {
            // appType is stored before the back end is tried, so the switch and every later call
            // use the requested type unless a fallback below replaces it.
            appType = TYPE;

            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    // A monitor request is tried on the monitor back end first.
                    try
                    {
                        return MiAudioMonitorInterface.Init(appType);
                    }
                    catch (DllNotFoundException) 
                    {
                        // If the monitor library cannot be loaded, the code falls back to desktop
                        // mode. appType is rewritten so every later call also goes to the app back
                        // end. The fallback call is not guarded, so a second load failure
                        // propagates.
                        appType = PF_MiAUDIO_APP_TYPE.PF_DESKTOP_APP;
                        return MiAudioAppInterface.Init(appType);
                    }                    
                default:
                    // Every non-monitor type, including the Intelli types, is tried on the app
                    // back end first.
                    try
                    {
                        return MiAudioAppInterface.Init(appType);
                    }
                    catch (DllNotFoundException)
                    {
                        // If the app library cannot be loaded, the code switches to monitor mode.
                        // The caller's original type is lost, so a desktop request ends up served
                        // by MiAudioMonitorInterface. A failure here is not caught.
                        appType = PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP;
                        return MiAudioMonitorInterface.Init(appType);
                    }                    
            }
        }

        /// <summary>
        /// Shuts down whichever back end appType selects. After an Init fallback, this is the back
        /// end that was actually initialised, not the one first requested.
        /// </summary>
        public static PF_MiAUDIO_RC Destroy()
        {
            // This is the routing used by the methods below: only PF_MONITOR_APP goes to the
            // monitor back end, and every other value, including unknown ones, goes to the app
            // back end.
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.Destroy();
                default:
                    return MiAudioAppInterface.Destroy();
            }
        }

        /// <summary>
        /// The ID is passed by ref, so anything the back end writes into it reaches the caller. The
        /// same ID is then passed to the per-port calls below.
        /// </summary>
        public static PF_MiAUDIO_RC RegisterIPPhone(int iPhoneID, ref PF_MiAUDIO_ID ID)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.RegisterIPPhone(iPhoneID, ref ID);
                default:
                    return MiAudioAppInterface.RegisterIPPhone(iPhoneID, ref ID);
            }
        }

        public static PF_MiAUDIO_RC GetIPPhoneInfo(int iPhoneID, ref PF_MiAUDIO_ID ID)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.GetIPPhoneInfo(iPhoneID, ref ID);
                default:
                    return MiAudioAppInterface.GetIPPhoneInfo(iPhoneID, ref ID);
            }
        }

        /// <summary>
        /// The event handle is passed through as a plain int. This layer does not check or convert
        /// it.
        /// </summary>
        public static PF_MiAUDIO_RC Open(ref PF_MiAUDIO_ID ID, int hNewEvent)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.Open(ref ID, hNewEvent);
                default:
                    return MiAudioAppInterface.Open(ref ID, hNewEvent);
            }
        }

        public static PF_MiAUDIO_RC Close(ref PF_MiAUDIO_ID ID)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.Close(ref ID);
                default:
                    return MiAudioAppInterface.Close(ref ID);
            }
        }

        public static PF_MiAUDIO_RC Hide_5220_Display(ref PF_MiAUDIO_ID ID)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.Hide_5220_Display(ref ID);
                default:
                    return MiAudioAppInterface.Hide_5220_Display(ref ID);
            }
        }

        /// <summary>
        /// Same routing as the one-argument overload, with the forcePhoneClose flag passed on
        /// unchanged.
        /// </summary>
        public static PF_MiAUDIO_RC Hide_5220_Display(ref PF_MiAUDIO_ID ID, bool forcePhoneClose)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.Hide_5220_Display(ref ID, forcePhoneClose);
                default:
                    return MiAudioAppInterface.Hide_5220_Display(ref ID, forcePhoneClose);
            }
        }

        public static PF_MiAUDIO_RC Show_5220_Display(ref PF_MiAUDIO_ID ID)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.Show_5220_Display(ref ID);
                default:
                    return MiAudioAppInterface.Show_5220_Display(ref ID);
            }
        }

        /// <summary>
        /// The event is filled by the back end through the ref parameter. The returned code is the
        /// only signal of whether an event was read.
        /// </summary>
        public static PF_MiAUDIO_RC GetEvent(ref PF_MiAUDIO_ID ID, ref PF_MiAUDIO_EVENT EVT)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.GetEvent(ref ID, ref EVT);
                default:
                    return MiAudioAppInterface.GetEvent(ref ID, ref EVT);
            }
        }
        
        public static PF_MiAUDIO_RC GetStatus(ref PF_MiAUDIO_ID ID, ref PF_MiAUDIO_STATUS STATUS)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.GetStatus(ref ID, ref STATUS);
                default:
                    return MiAudioAppInterface.GetStatus(ref ID, ref STATUS);
            }
        }

        public static PF_MiAUDIO_RC PlayPrompt(ref PF_MiAUDIO_ID ID, ref PF_MiAUDIO_FILENAME FILE)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.PlayPrompt(ref ID, ref FILE);
                default:
                    return MiAudioAppInterface.PlayPrompt(ref ID, ref FILE);
            }
        }

        public static PF_MiAUDIO_RC StopPlayPrompt(ref PF_MiAUDIO_ID ID)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.StopPlayPrompt(ref ID);
                default:
                    return MiAudioAppInterface.StopPlayPrompt(ref ID);
            }
        }

        /// <summary>
        /// The buffer descriptor is passed by ref, so a pointer and size set by the back end come
        /// back in the caller's struct for use with GetBuffer or CopyBufferTo.
        /// </summary>
        public static PF_MiAUDIO_RC StartAudioBuffer(ref PF_MiAUDIO_ID ID, ref PF_MiAUDIO_AUDIO_BUFFER AUDIO_BUFFER)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.StartAudioBuffer(ref ID, ref AUDIO_BUFFER);
                default:
                    return MiAudioAppInterface.StartAudioBuffer(ref ID, ref AUDIO_BUFFER);
            }
        }
       
        public static PF_MiAUDIO_RC StopAudioBuffer(ref PF_MiAUDIO_ID ID)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.StopAudioBuffer(ref ID);
                default:
                    return MiAudioAppInterface.StopAudioBuffer(ref ID);
            }
        }

        /// <summary>
        /// offset, count and flush go to the back end unchanged. This layer does no range checking
        /// against the descriptor's m_BufferSize.
        /// </summary>
        public static PF_MiAUDIO_RC ReadAudioBuffer(ref PF_MiAUDIO_ID ID, ref PF_MiAUDIO_AUDIO_BUFFER buffer, int offset, int count, bool flush)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.ReadAudioBuffer(ref ID, ref buffer, offset, count, flush);
                default:
                    return MiAudioAppInterface.ReadAudioBuffer(ref ID, ref buffer, offset, count, flush);
            }
}

        public static PF_MiAUDIO_RC RecordConversation(ref PF_MiAUDIO_ID ID, ref PF_MiAUDIO_FILENAME FILE)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.RecordConversation(ref ID, ref FILE);
                default:
                    return MiAudioAppInterface.RecordConversation(ref ID, ref FILE);
            }
        }

        public static PF_MiAUDIO_RC StopRecord(ref PF_MiAUDIO_ID ID)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.StopRecord(ref ID);
                default:
                    return MiAudioAppInterface.StopRecord(ref ID);
            }
        }

        public static PF_MiAUDIO_RC GoOffHook(ref PF_MiAUDIO_ID ID)
        {
            // The log line is written before the back end runs, so it appears even if the call
            // then fails or throws.
            Logger.Log(Level.INFO, string.Format("Port [{0}] going OffHook.", ID.m_strDN));

            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.GoOffHook(ref ID);
                default:
                    return MiAudioAppInterface.GoOffHook(ref ID);
            }
        }

        public static PF_MiAUDIO_RC GoOnHook(ref PF_MiAUDIO_ID ID)
        {
            // As in GoOffHook, the log comes first and records the directory number from the ID,
            // whatever the result.
            Logger.Log(Level.INFO, string.Format("Port [{0}] going OnHook.", ID.m_strDN));

            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.GoOnHook(ref ID);
                default:
                    return MiAudioAppInterface.GoOnHook(ref ID);
            }
        }

        public static PF_MiAUDIO_RC PressPrimeLineButton(ref PF_MiAUDIO_ID ID)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.PressPrimeLineButton(ref ID);
                default:
                    return MiAudioAppInterface.PressPrimeLineButton(ref ID);
            }
        }

        public static PF_MiAUDIO_RC PressCancelButton(ref PF_MiAUDIO_ID ID)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.PressCancelButton(ref ID);
                default:
                    return MiAudioAppInterface.PressCancelButton(ref ID);
            }
        }

        public static PF_MiAUDIO_RC PressTransConfButton(ref PF_MiAUDIO_ID ID)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.PressTransConfButton(ref ID);
                default:
                    return MiAudioAppInterface.PressTransConfButton(ref ID);
            }
        }

        /// <summary>
        /// The digit is passed on as given. Neither this method nor PressDTMF checks that it is a
        /// valid keypad character.
        /// </summary>
        public static PF_MiAUDIO_RC PressDialButton(ref PF_MiAUDIO_ID ID, char cDigit)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.PressDialButton(ref ID, cDigit);
                default:
                    return MiAudioAppInterface.PressDialButton(ref ID, cDigit);
            }
        }

        /// <summary>
        /// The soft-button value is passed on unchanged. Its meaning is up to the selected back
        /// end.
        /// </summary>
        public static PF_MiAUDIO_RC PressSoftButton(ref PF_MiAUDIO_ID ID, PF_5220_SOFTBUTTON ButtonType)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.PressSoftButton(ref ID, ButtonType);
                default:
                    return MiAudioAppInterface.PressSoftButton(ref ID, ButtonType);
            }
        }

        /// <summary>
        /// The line key enum is passed on unchanged, like the soft-button call above.
        /// </summary>
        public static PF_MiAUDIO_RC PressLineButton(ref PF_MiAUDIO_ID ID, PF_5220_KEYS KEY)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.PressLineButton(ref ID, KEY);
                default:
                    return MiAudioAppInterface.PressLineButton(ref ID, KEY);
            }


        }

        public static PF_MiAUDIO_RC PressMicrophoneButton(ref PF_MiAUDIO_ID ID)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.PressMicrophoneButton(ref ID);
                default:
                    return MiAudioAppInterface.PressMicrophoneButton(ref ID);
            }
        }

        public static PF_MiAUDIO_RC PressSpeakerButton(ref PF_MiAUDIO_ID ID)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.PressSpeakerButton(ref ID);
                default:
                    return MiAudioAppInterface.PressSpeakerButton(ref ID);                    
            }
        }

        public static PF_MiAUDIO_RC PressRedialButton(ref PF_MiAUDIO_ID ID)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.PressRedialButton(ref ID);
                default:
                    return MiAudioAppInterface.PressRedialButton(ref ID);
            }
        }

        public static PF_MiAUDIO_RC PressHoldButton(ref PF_MiAUDIO_ID ID)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.PressHoldButton(ref ID);
                default:
                    return MiAudioAppInterface.PressHoldButton(ref ID);                    
            }
        }

        public static PF_MiAUDIO_RC PressMessageButton(ref PF_MiAUDIO_ID ID)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.PressMessageButton(ref ID);
                default:
                    return MiAudioAppInterface.PressMessageButton(ref ID);
            }
        }

        public static PF_MiAUDIO_RC PressSuperkeyButton(ref PF_MiAUDIO_ID ID)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.PressSuperkeyButton(ref ID);
                default:
                    return MiAudioAppInterface.PressSuperkeyButton(ref ID);                    
            }
        }

        /// <summary>
        /// Uses the same char pass-through as PressDialButton but calls a separate back-end entry
        /// point.
        /// </summary>
        public static PF_MiAUDIO_RC PressDTMF(ref PF_MiAUDIO_ID ID, char cDigit)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.PressDTMF(ref ID, cDigit);
                default:
                    return MiAudioAppInterface.PressDTMF(ref ID, cDigit);
            }
        }

        /// <summary>
        /// Both wave device IDs are passed on unchanged. Which physical devices they name depends
        /// on the caller's enumeration.
        /// </summary>
        public static PF_MiAUDIO_RC ConnectToSpeakerAndMicrophone(ref PF_MiAUDIO_ID ID, int speakerWaveID,int microphoneWaveID)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.ConnectToSpeakerAndMicrophone(ref ID, speakerWaveID, microphoneWaveID);
                default:
                    return MiAudioAppInterface.ConnectToSpeakerAndMicrophone(ref ID, speakerWaveID, microphoneWaveID);
            }
        }

        /// <summary>
        /// Routes like the other port calls. ReconnectToMicrophone below relies on this having run
        /// just before it.
        /// </summary>
        public static PF_MiAUDIO_RC DisconnectFromSpeakerAndMicrophone(ref PF_MiAUDIO_ID ID)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.DisconnectFromSpeakerAndMicrophone(ref ID);
                default:
                    return MiAudioAppInterface.DisconnectFromSpeakerAndMicrophone(ref ID);
            }
        }

        /// <summary>
        /// This API when called immediately after a call to DisconnectFromSpeakerAndMicrophone
        /// reconnects the microphone to the converts port so that the agent may speak to the
        /// caller without hearing the caller.
        /// </summary>
        public static PF_MiAUDIO_RC ReconnectToMicrophone(ref PF_MiAUDIO_ID ID)
        {
            // Selects the back end by appType, so the reconnect goes to the same back end as the
            // preceding disconnect only if appType has not changed in between.
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.ReconnectToMicrophone(ref ID);
                default:
                    return MiAudioAppInterface.ReconnectToMicrophone(ref ID);
            }
        }

        /// <summary>
        /// This API disconnects the microphone from the converts port to prevent the agent from speaking
        /// to the caller
        /// </summary>
        public static PF_MiAUDIO_RC DisconnectFromMicrophone(ref PF_MiAUDIO_ID ID)
        {
            // Routes by appType like the others, with no check that the microphone is currently
            // connected.
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.DisconnectFromMicrophone(ref ID);
                default:
                    return MiAudioAppInterface.DisconnectFromMicrophone(ref ID);
            }
        }        

        /// <summary>
        /// The file name struct is passed by ref, as with PlayPrompt and RecordConversation.
        /// </summary>
        public static PF_MiAUDIO_RC PlayPreAnnounce(ref PF_MiAUDIO_ID ID, ref PF_MiAUDIO_FILENAME FILE)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.PlayPreAnnounce(ref ID, ref FILE);
                default:
                    return MiAudioAppInterface.PlayPreAnnounce(ref ID, ref FILE);
            }
        }

        public static PF_MiAUDIO_RC StopPlayPreAnnounce(ref PF_MiAUDIO_ID ID)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.StopPlayPreAnnounce(ref ID);
                default:
                    return MiAudioAppInterface.StopPlayPreAnnounce(ref ID);
            }
        }

        /// <summary>
        /// Routes by appType like the other calls. Called before Init, it goes to whichever back
        /// end the current appType selects, which may differ from the one Init later picks.
        /// </summary>
        public static PF_MiAUDIO_RC InitializeLogging(ref PF_MiAUDIO_FILENAME FILENAME)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.InitializeLogging(ref FILENAME);
                default:
                    return MiAudioAppInterface.InitializeLogging(ref FILENAME);
            }
        }

        /// <summary>
        /// Has the same ordering rule as InitializeLogging: the level is applied to the back end
        /// selected by appType at the time of the call.
        /// </summary>
        public static PF_MiAUDIO_RC InitLoggingLevel(PF_MiAUDIO_LOGGING_LEVEL loggingLevel)
        {
            switch (appType)
            {
                case PF_MiAUDIO_APP_TYPE.PF_MONITOR_APP:
                    return MiAudioMonitorInterface.InitLoggingLevel(loggingLevel);
                default:
                    return MiAudioAppInterface.InitLoggingLevel(loggingLevel);
            }
        }

        /// <summary>
        /// Unlike every other port call, this ignores appType and always calls MiAudioAppInterface,
        /// even after a fallback to monitor mode.
        /// </summary>
        public static PF_MiAUDIO_RC EnableSilentPacketDetector(ref PF_MiAUDIO_ID ID, int secs)
        {
            return MiAudioAppInterface.EnableSilentPacketDetector(ref ID, secs);
        }

    }
}
