/*
 * A MemoryStream whose Read and Flush do not use the in-memory buffer but call
 * MiAudioInterface.ReadAudioBuffer for the stored phone id. Read fills one reused frame struct,
 * copies its bytes into the caller's array and returns the frame size, or zero on failure. Flush
 * sends a separate call with the final flag set and only logs the outcome. Failures in either
 * method are logged at WARN and are not thrown.
 */
using System;
using System.IO;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.MiAudioLib
{
    public class MiAudioBufferedStream : MemoryStream
    {
        /// <summary>
        /// Passed to every log call so that entries can be tied to this stream.
        /// </summary>
        private Token mToken;
        /// <summary>
        /// Passed by ref to the interface on every call, so any change made there is kept for later
        /// reads.
        /// </summary>
        private PF_MiAUDIO_ID mID;
        /// <summary>
        /// Created once in the constructor and reused by every Read; its m_BufferSize reflects only
        /// the most recent successful read.
        /// </summary>
        private PF_MiAUDIO_AUDIO_BUFFER mAudioBufferFrame;

        public MiAudioBufferedStream(Token token, PF_MiAUDIO_ID id, int capacity)
            : base(capacity)
        {
            this.mID = id;
            this.mToken = token;

            this.mAudioBufferFrame = PF_MiAUDIO_AUDIO_BUFFER.CreatePF_MiAUDIO_AUDIO_BUFFER();
        }

        /// <summary>
        /// The frame is copied into the caller's buffer starting at offset, and its size is
        /// returned.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            // The offset and count are also passed to the interface.
            PF_MiAUDIO_RC rc = MiAudioInterface.ReadAudioBuffer(ref this.mID, ref this.mAudioBufferFrame,offset, count, false);
            if (rc == PF_MiAUDIO_RC.SUCCESS)
            {
                // The frame's contents are copied out through CopyBufferTo into a right-sized
                // array before being placed in the caller's buffer.
                byte[] frame = new byte[this.mAudioBufferFrame.m_BufferSize];
                this.mAudioBufferFrame.CopyBufferTo(frame);
                // The caller's buffer must have room for the whole frame after offset; Array.Copy
                // throws ArgumentException if the frame is longer than buffer.Length minus offset.
                Array.Copy(frame, 0, buffer, offset, frame.Length);
                // BitConverter.ToString writes the bytes as dash-separated hex; for example, bytes
                // 0x01 and 0xAB appear as "01-AB".
                Logger.Log(
                    Level.DEBUG,
                    this.mToken,
                    "Read AudioBuffer - Size [{0}] - Buffer[{1}].",
                    this.mAudioBufferFrame.m_BufferSize,
                    BitConverter.ToString(frame));
            }
            else
            {
                Logger.Log(
                    Level.WARN,
                    this.mToken,
                    "Failed to read AudioBuffer - ReturnCode:[{0}]",
                    rc);
            }
            // The size from the frame is returned on success, and 0 on failure.
            return rc == PF_MiAUDIO_RC.SUCCESS ? this.mAudioBufferFrame.m_BufferSize : 0;
        }

        public override void Flush()
        {
            // Uses a fresh local buffer rather than mAudioBufferFrame, so flushing does not
            // overwrite the last frame read.
            PF_MiAUDIO_AUDIO_BUFFER buffer = PF_MiAUDIO_AUDIO_BUFFER.CreatePF_MiAUDIO_AUDIO_BUFFER();
            // Offset and count are zero and the final argument is true here, while Read passes
            // false. The base MemoryStream.Flush is not called.
            PF_MiAUDIO_RC rc = MiAudioInterface.ReadAudioBuffer(
                ref this.mID,
                ref buffer,
                0,
                0,
                true);
            if (rc == PF_MiAUDIO_RC.SUCCESS)
            {
                Logger.Log(
                    Level.INFO,
                    this.mToken,
                    "Successfully flushed AudioBuffer - Size [{0}]",
                    buffer.m_BufferSize);
            }
            else
            {
                Logger.Log(
                    Level.WARN,
                    this.mToken,
                    "Failed to flush AudioBuffer - ReturnCode:[{0}]",
                    rc);
            }
        }
    }
}
