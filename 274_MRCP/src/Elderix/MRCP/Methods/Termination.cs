/*
 * Supplies the send-only audio termination for an MRCP session and owns the StreamTx that carries
 * synthesized audio. The constructor creates the stream and fixes the direction to SEND.
 * OnStreamOpenTx hands that same stream to UniMRCP, while PrepareOutputStream and
 * RemoveOutputStream attach or detach the audio source and playback callback. SynthesizerChannel
 * reaches the same stream to switch streaming on and off as SPEAK starts and ends.
 */
using System;
using System.IO;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.MRCP.Methods
{
    public class Termination : UniMRCPAudioTermination
    {
        private bool _disposed;
        public StreamTx mStream;
        #region Constructor

        public Termination(UniMRCPClientSession sess) : base(sess)
        {
            mStream = new StreamTx();
            SetDirection(UniMRCPStreamDirection.SEND);
        }

        #endregion

        #region UniMRCPAudioTermination Overrides

        /// <summary>
        /// Returns the shared mStream whatever codec, payload type or rate is offered; after
        /// Dispose it returns null instead.
        /// </summary>
        public override UniMRCPStreamTx OnStreamOpenTx(bool enabled, byte payload_type, string name, string format, byte channels, uint freq)
        {
            try
            {
                if (_disposed)
                {
                    Logger.Log(Level.ERROR, "{0} is already disposed!", this);
                    return null;
                }

                return mStream;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Reuses the existing StreamTx when there is one, swapping in the new source and player,
        /// and always leaves streaming off until a SPEAK goes in progress.
        /// </summary>
        public void PrepareOutputStream(Stream audioStream, Action<byte[]> playback)
        {
            if (mStream == null)
            {
                mStream = new StreamTx(audioStream);
                mStream.SetPlayer(playback);
            }
            else
            {
                mStream.SetAudioStream(audioStream);
                mStream.SetPlayer(playback);
            }
            
            SetStreaming(false);
        }

        public void RemoveOutputStream()
        {
            if (mStream != null)
            {
                mStream.SetAudioStream(null);
                mStream.SetPlayer(null);
                SetStreaming(false);
            }
        }

        public void SetStreaming(bool streaming)
        {
            if (mStream != null)
            {
                mStream.SetStreaming(streaming);
            }
        }
        /// <summary>
        /// _disposed is set in finally, so OnStreamOpenTx refuses to hand out the stream even if
        /// disposing the stream or the base throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if(mStream != null)
                {
                    mStream.Dispose();
                }
                base.Dispose(disposing);
            }
            finally
            {
                _disposed = true;
            }

             
        }
    }
}
