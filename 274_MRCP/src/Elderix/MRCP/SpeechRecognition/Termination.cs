/*
 * Binds a receive-only UniMRCP audio termination to a single StreamRx, which the framework gets
 * back from OnStreamOpenRx and reads frames from. Streaming and SetStreaming forward to that
 * stream, so the recognizer channel controls when audio flows. Dispose disposes the stream as
 * well.
 */
using System;
using System.IO;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.MRCP.SpeechRecognition
{
    public class Termination : UniMRCPAudioTermination
    {
        private StreamRx mStream;
        private Boolean _disposed = false;
        public Boolean Streaming
        {
            get
            {
                return mStream != null && mStream.Streaming;
            }
        }
        
        public Termination(UniMRCPClientSession sess)
            : base(sess)
        {
            // The stream starts with no source, so SetAudioStream has to provide one before
            // streaming is turned on with a flush.
            mStream = new StreamRx();

            // Set direction: Receive - only from the Proxy to the core, Send - only from the core to the Proxy or Both
            SetDirection(UniMRCPStreamDirection.RECEIVE);

            EnableDTMFGenerator();
            EnableDTMFDetector();
        }

        public void SetAudioStream(Stream audioStream)
        {
            if (mStream == null)
            {
                mStream = new StreamRx(audioStream);
            }
            else
            {
                mStream.SetAudioStream(audioStream);
            }
            // Replacing the source always stops streaming, so the new stream is not read until
            // streaming is turned on again.
            SetStreaming(false);
        }

        public void SetStreaming(Boolean streaming)
        {
            if (mStream != null)
            {
                mStream.SetStreaming(streaming);
            }
            else
            {
                Logger.Log(Level.Warning, "{0} - Cannot set Streaming to {1}. Stream is null", this, streaming);
            }
        }

        public override UniMRCPStreamRx OnStreamOpenRx(Boolean enabled, byte payload_type, String name, String format, byte channels, UInt32 freq)
        {
            try
            {
                // After disposal no stream is handed out, since mStream has been disposed along
                // with this termination.
                if (_disposed == true)
                {
                    Logger.Log(Level.Error, "{0} is already disposed!", this);
                    return null;
                }
                return mStream;
            }
            catch (Exception exp)
            {
                Logger.Log(exp);
            }

            return null;
        }

        protected override void Dispose(Boolean disposing)
        {
            try
            {
                if (mStream != null)
                    mStream.Dispose();
                base.Dispose(disposing);
            }
            finally { _disposed = true; }
        }
    }
}
