/*
 * Pairs a phone id with one display string. The empty-string default is overwritten by whatever
 * the constructor receives, including null.
 */
namespace jaltaRen.MiAudioLib
{
    public class DisplayChangedArgs : MiAUDIOArgs
    {
        private string m_display = string.Empty;

        public string Display
        {
            get
            {
                return m_display;
            }            
        }

        public DisplayChangedArgs(PF_MiAUDIO_ID ID, string display) : base(ID)
        {
            m_display = display;
        }        
    }
}
