/*
 * Receives outgoing audio frames from the UniMRCP base stream. Each frame goes to an optional
 * playback callback and to a writable stream. Frames are accepted only while Streaming is true,
 * which SetStreaming switches. A stream created by the parameterless constructor is owned and
 * disposed here, while a stream passed in by the caller is left open.
 */
using System;
using System.IO;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.MRCP.Methods
{
    public class StreamTx : UniMRCPStreamTx
    {
        private Boolean _disposed = false;
        private Stream mAudioStream;
        private bool isLocalStream = false;
        public Boolean Streaming { get; private set; }
        private Action<byte[]> playbackAction;
        /// <summary>
        /// Returns the MemoryStream's whole internal array, which GetBuffer returns with its unused
        /// capacity, so it can be longer than the bytes written.
        /// </summary>
        public byte[] Buffer { get { return (mAudioStream as MemoryStream).GetBuffer(); } }

        public StreamTx()
        {
            mAudioStream = new MemoryStream();
            isLocalStream = true;
        }

        public StreamTx(Stream stream)
        {
            mAudioStream = stream;
        }

        public void SetAudioStream(Stream bufferedAudioStream)
        {
            mAudioStream = bufferedAudioStream;
            // A stream set here belongs to the caller, so Dispose will not close it.
            isLocalStream = false;
        }

        public void SetPlayer(Action<byte[]> playback)
        {
            playbackAction = playback;
        }

        public void SetStreaming(Boolean streaming, Boolean flush = true)
        {
            // Flushes only on the off-to-on transition when flush is true, so calling it again
            // while already streaming leaves the stream untouched.
            if (streaming && !Streaming)
            {
                if (flush)
                {
                    if (mAudioStream != null)
                    {
                        mAudioStream.Flush();
                    }
                }
            }

            Streaming = streaming;
        }

        protected override void Dispose(Boolean disposing)
        {
            try
            {
                if (Streaming == true)
                {
                    SetStreaming(false);
                }
                if (mAudioStream != null && isLocalStream == true)
                {
                    mAudioStream.Dispose();
                }
                base.Dispose(disposing);
            }
            finally { _disposed = true; }
        }

        public override Boolean WriteFrame()
        {
            try
            {
                if (!Streaming)
                {
                    return false;
                }

                UInt32 size = GetDataSize();
                // GetDataSize is unsigned, so this only catches zero: an empty frame counts as
                // handled without calling the callback or writing.
                if (size <= 0)
                {
                    return true;
                }

                byte[] buf = new byte[size];
                GetData(buf, size);
                if(playbackAction != null)
                {
                    playbackAction(buf);
                }
                if (mAudioStream != null && mAudioStream.CanWrite == true)
                {
                    mAudioStream.Write(buf, 0, buf.Length);
                }
            }
            catch (Exception err)
            {
                if (_disposed == true)
                {
                    Logger.Log(Level.Warning, "{0} is already disposed!", this);
                }
                Logger.Log(err);
            }

            // Exceptions are logged rather than propagated, and the frame is still reported as
            // handled.
            return true;
        }
    }
}
