/*
 * Delivers a chunk of received audio bytes tagged with a phone id. AudioDataHandler raises it with
 * the bytes it took from its stream once that stream grew past its size limit.
 */
namespace jaltaRen.MiAudioLib
{
    public class MiAUDIORxBufferEventArgs : MiAUDIOArgs
    {
        #region Properties

        public byte[] AudioBuffer
        {
            get;
            private set;
        }

        #endregion

        #region Constructors

        public MiAUDIORxBufferEventArgs(PF_MiAUDIO_ID id, byte[] buffer)
            : base(id)
        {
            AudioBuffer = buffer;
        }

        #endregion
    }
}
