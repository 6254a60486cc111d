using System;
using System.IO;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.MiAudioLib
{
    /// <summary>
    /// Reads audio through MiAudioInterface instead of from the memory stream's own contents. The
    /// capacity passed in only sizes the base buffer.
    /// </summary>
    public class MiAudioBufferedStream : MemoryStream
    {
        private Token mToken;
        private PF_MiAUDIO_ID mID;
        private PF_MiAUDIO_AUDIO_BUFFER mAudioBufferFrame;

        public MiAudioBufferedStream(Token token, PF_MiAUDIO_ID id, int capacity)
            : base(capacity)
        {
            this.mID = id;
            this.mToken = token;

            this.mAudioBufferFrame = PF_MiAUDIO_AUDIO_BUFFER.CreatePF_MiAUDIO_AUDIO_BUFFER();
        }

        /// <summary>
        /// Array.Resize replaces the local copy of buffer, so the caller's array is never filled.
        /// The caller receives only the returned size.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            // The offset and count are passed to the interface instead of being used as positions
            // in buffer.
            PF_MiAUDIO_RC rc = MiAudioInterface.ReadAudioBuffer(ref this.mID, ref this.mAudioBufferFrame,offset, count, false);
            if (rc == PF_MiAUDIO_RC.SUCCESS)
            {
                Array.Resize<byte>(ref buffer, this.mAudioBufferFrame.m_BufferSize);
                this.mAudioBufferFrame.CopyBufferTo(buffer);
                Logger.Log(
                    Level.DEBUG,
                    this.mToken,
                    "Read AudioBuffer - Size [{0}] - Buffer[{1}].",
                    this.mAudioBufferFrame.m_BufferSize,
                    BitConverter.ToString(buffer));
            }
            else
            {
                Logger.Log(
                    Level.WARN,
                    this.mToken,
                    "Failed to read AudioBuffer - ReturnCode:[{0}]",
                    rc);
            }
            // The size from the frame is returned even on failure. This is the frame's leftover
            // size, which may come from an earlier read, rather than 0.
            return this.mAudioBufferFrame.m_BufferSize;
        }

        /// <summary>
        /// Clears the pending audio through a read call with the last argument set to true. A
        /// failure is only logged and never thrown.
        /// </summary>
        public override void Flush()
        {
            // Uses a fresh frame so flushing never overwrites the frame that Read uses.
            PF_MiAUDIO_AUDIO_BUFFER buffer = PF_MiAUDIO_AUDIO_BUFFER.CreatePF_MiAUDIO_AUDIO_BUFFER();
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
