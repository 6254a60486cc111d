/*
 * Extends MiAUDIOEventArgs with whether the transmit and receive audio channels are open. A
 * handler gets the phone id, the raw event and both flags in one object, and the flags cannot
 * change after construction.
 */
namespace jaltaRen.MiAudioLib
{
    public class AudioStatusChangedArgs : MiAUDIOEventArgs
    {
        private bool m_txOpened;
        public bool TXOpened
        {
            get
            {
                return m_txOpened;
            }
        }

        private bool m_rxOpened;
        public bool RXOpened
        {
            get
            {
                return m_rxOpened;
            }
        }

        public AudioStatusChangedArgs(PF_MiAUDIO_ID ID,
           PF_MiAUDIO_EVENT eventMiAudio, bool txOpened, bool rxOpened) : base(ID,eventMiAudio)
        {
            m_txOpened = txOpened;
            m_rxOpened = rxOpened;
        }
        
    }
}
