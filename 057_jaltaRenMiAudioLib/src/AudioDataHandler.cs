/*
 * Collects received audio bytes for one phone id in an in-memory stream and hands them out in
 * chunks. HandleAudioRX turns each wave-received event's payload string into bytes and appends
 * them under m_syncInputAudio. Once the stream grows past 256 KB, FireEventIfBufferFilled takes
 * the whole contents through GetAudioData and raises OnAudioBufferFilled with them. GetAudioStream
 * hands the current stream to its caller and leaves a new empty one in place, so bytes taken once
 * are not returned again.
 */
using System;
using System.Collections.Generic;
using jaltaRen.IQFramework;
using System.IO;

namespace jaltaRen.MiAudioLib
{
    public class AudioDataHandler : IDisposable
    {
        // The max buffer size we allow for the input stream. If it crosses this, we fire a new buffer was filled event.
        private const long cMaxInputStreamLength = 262144; // 256 KB

        /// <summary>
        /// Set once in the constructor; HandleAudioRX checks incoming events against its
        /// m_iPhoneID, and raised buffers are tagged with it.
        /// </summary>
        public PF_MiAUDIO_ID Id { get; private set; }
        public event EventHandler<MiAUDIORxBufferEventArgs> OnAudioBufferFilled;
        /// <summary>
        /// Replaced by a new empty MemoryStream after every handoff in GetAudioStream and on
        /// Dispose.
        /// </summary>
        private MemoryStream m_inputAudioStream;
        private object m_syncInputAudio = new object();

        public AudioDataHandler(PF_MiAUDIO_ID id)
        {
            Id = id;
            ResetAudioStream();
        }
        ~AudioDataHandler()
        {
            ResetAudioStream();
        }

        public byte[] GetAudioData()
        {
            // MemoryStream.ToArray copies the detached stream's contents, so the caller gets every
            // byte appended since the last handoff.
            return GetAudioStream().ToArray();
        }

        // Has the caller assume ownership of the MemoryStream instance.
        // AudioDataHandler will reset state so that the next audio stream it creates is a new instance.
        public MemoryStream GetAudioStream()
        {
            MemoryStream returnValue = null;

            try
            {
                lock (m_syncInputAudio)
                {
                    returnValue = m_inputAudioStream;
                    // The field is cleared before ResetAudioStream runs so that the reset finds
                    // null and does not close the stream now owned by the caller.
                    m_inputAudioStream = null;
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(ex);
            }
            finally
            {
                // Runs even when the handoff fails, so a fresh stream is created before the next
                // append.
                ResetAudioStream();
            }

            return returnValue;
        }

        internal void HandleAudioRX(PF_MiAUDIO_EVENT nextEvent)
        {
            if (nextEvent.m_MSG == PF_MiAUDIO_MSG.MIAUDIO_WAVE_RX_RECEIVED)
            {
                // A mismatched phone id throws before any bytes are written. Events with any other
                // message are ignored.
                if (nextEvent.m_iPhoneID != this.Id.m_iPhoneID)
                {
                    throw new InvalidOperationException(string.Format(
                        "Event is meant for another phone id. Expected PhoneId {0}, Recieved PhoneId {1}", 
                        Id.m_iPhoneID, nextEvent.m_iPhoneID));
                }
                
                byte[] rxData = ConvertToBytes(nextEvent.payLoad);

                lock (m_syncInputAudio)
                {
                    m_inputAudioStream.Write(rxData, 0, rxData.Length);
                    // Example: if the stream holds 262,100 bytes and a 160-character payload
                    // arrives, the length becomes 262,260, which is above 262,144. All 262,260
                    // bytes are then raised in one event and the stream starts again empty.
                    FireEventIfBufferFilled();
                }
            }
        }

        private void FireEventIfBufferFilled()
        {
            // Fire the event if the buffer is full.
            if (m_inputAudioStream.Length > cMaxInputStreamLength)
            {
                byte [] rxBuffer = GetAudioData();

                if (OnAudioBufferFilled != null)
                {
                    // Handlers run while m_syncInputAudio is still held, so they block other
                    // appends until they return.
                    EventHelper.FireEvent(OnAudioBufferFilled, new MiAUDIORxBufferEventArgs(
                        Id, rxBuffer));
                }
            }
        }
                
        private void ResetAudioStream()
        {
            lock (m_syncInputAudio)
            {
                if (m_inputAudioStream != null)
                {
                    // Only the stream still held by this handler is closed; a stream already
                    // handed out is never touched here.
                    m_inputAudioStream.Flush();
                    m_inputAudioStream.Close();
                    m_inputAudioStream.Dispose();
                }

                m_inputAudioStream = new MemoryStream();
            }
        }

        /// <summary>
        /// Each character becomes one byte through Convert.ToByte, which throws OverflowException
        /// for any character above 255. An empty string gives an empty array.
        /// </summary>
        private static byte[] ConvertToBytes(string p)
        {
            List<byte> bytes = new List<byte>();

            char[] charArray = p.ToCharArray();
            foreach (char c in charArray)
                bytes.Add(Convert.ToByte(c));

            return bytes.ToArray();
        }

        #region IDisposable Members

        public void Dispose()
        {
            ResetAudioStream();
        }

        #endregion
    }
}
