/*
 * Supplies audio frames to the UniMRCP receive stream by reading them from a source stream while
 * Streaming is on. The source is either given by the caller, who keeps ownership, or opened from a
 * file name, in which case Dispose closes it. With recording enabled, a file in the current
 * directory is opened in append mode and closed in OnClose or Dispose.
 */
using System;
using System.IO;

using jaltaRen.Framework.Common.Logging;

using Elderix.MRCP.Properties;

namespace Elderix.MRCP.SpeechRecognition
{
    public class StreamRx : UniMRCPStreamRx
    {
        private bool isLocalStream = false;
        String FileName = "buffer.raw";

        private byte[] buf;
        private Stream mRecordToAudioFile = Stream.Null;
        private Stream mAudioStream;

        private Boolean _disposed = false;
        #region Properties
        public Boolean Streaming { get; private set; }
        public Boolean Recording { get; private set; }
        #endregion

        #region Constructors
        public StreamRx(Boolean recording = false)
        {
            Streaming = false;
            Recording = recording;
            if (recording)
            {
                // FileMode.Append creates the file if it is missing and adds to its end otherwise.
                mRecordToAudioFile = new FileStream(Path.Combine(Environment.CurrentDirectory, FileName), FileMode.Append);
            }
        }

        public StreamRx(Stream bufferedAudioStream, Boolean recording = false) : this(recording)
        {
            mAudioStream = bufferedAudioStream;
        }

        /// <summary>
        /// Does not chain to the recording constructor, so Recording stays false and the opened
        /// file is the only stream owned here.
        /// </summary>
        public StreamRx(String filename)
        {
            mAudioStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
            isLocalStream = true;
        }
        #endregion
        public void SetAudioStream(Stream bufferedAudioStream)
        {
            mAudioStream = bufferedAudioStream;
        }

        /// <summary>
        /// Flushes only on the off-to-on transition when flush is true. mAudioStream must already
        /// be set for that call, since it is used without a null check.
        /// </summary>
        public void SetStreaming(Boolean streaming, Boolean flush = true)
        {
            if (streaming && !Streaming)
            {
                if (flush)
                {
                    mAudioStream.Flush();
                }
            }

            Streaming = streaming;
        }

        #region Helper Methods
        public override void OnClose()
        {
            try
            {
                if (Recording)
                {
                    mRecordToAudioFile.Close();
                }
                base.OnClose();
            }
            catch (Exception exp) { Logger.Log(exp); }
        }
        #endregion

        /// <summary>
        /// Returns true while streaming even when nothing could be read, and false when not
        /// streaming or after an exception. Each call allocates a buffer of GetDataSize bytes and
        /// passes on only the count actually read. With a 160-byte frame and 100 bytes left,
        /// SetData gets 100, and once the stream is used up Read returns 0 and no data is set.
        /// </summary>
        public override Boolean ReadFrame()
        {
            try
            {
                if (Streaming)
                {
                    if (mAudioStream != null && mAudioStream.CanRead)
                    {
                        UInt32 payloadSize = GetDataSize();

                        buf = new byte[payloadSize];
                        if (Streaming || mAudioStream.CanRead)
                        {
                            int recordSize = mAudioStream.Read(buf, 0, Convert.ToInt32(payloadSize));
                            if (recordSize > 0)
                            {
                                SetData(buf, (UInt32)recordSize);
                            }
                        }
                    }

                    return true;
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

            return false;
        }

        protected override void Dispose(Boolean disposing)
        {
            try
            {
                if (Recording && mRecordToAudioFile != null)
                {
                    mRecordToAudioFile.Dispose();
                }

                // Streams supplied by the caller are left open.
                if (isLocalStream && mAudioStream != null)
                {
                    mAudioStream.Dispose();
                }

                base.Dispose(disposing);
            }
            finally { _disposed = true; }
        }
    }
}
