/*
 * Adds the prime line state to the inherited phone id and event. PrimeLineState has a public
 * setter, so the stored value can be replaced after construction.
 */
namespace jaltaRen.MiAudioLib
{
    public class MiAUDIOPrimeLineStateEventArgs : MiAUDIOEventArgs
    {
        private PF_MiAUDIO_LINE_STATE mPrimeLineState;

        public PF_MiAUDIO_LINE_STATE PrimeLineState
        {
            get
            {
                return mPrimeLineState;
            }
            set
            {
                mPrimeLineState = value;
            }
        }

        public MiAUDIOPrimeLineStateEventArgs(PF_MiAUDIO_ID id, PF_MiAUDIO_LINE_STATE lineState, PF_MiAUDIO_EVENT miaudioEvent)
            : base(id, miaudioEvent)
        {
            mPrimeLineState = lineState;
        }
    }
}
