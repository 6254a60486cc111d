/*
 * Extends MiAUDIOEventArgs with a phone status snapshot. Unlike the inherited values, Status has a
 * public setter, so it can be replaced after construction.
 */
namespace jaltaRen.MiAudioLib
{
    public class MiAUDIOPhoneStatusEventArgs : MiAUDIOEventArgs
    {
        private PF_MiAUDIO_STATUS mStatus;

        public PF_MiAUDIO_STATUS Status
        {
            get
            {
                return mStatus;
            }
            set
            {
                mStatus = value;
            }
        }

        public string PhoneDisplay
        {
            get
            {
                // Joins the two LCD lines with no separator; for example, "ABC" and "DEF" give
                // "ABCDEF". A null line is treated as empty by string concatenation.
                return mStatus.m_strLCDDisplayLine1 + mStatus.m_strLCDDisplayLine2;
            }
        }

        public MiAUDIOPhoneStatusEventArgs(PF_MiAUDIO_ID id, PF_MiAUDIO_STATUS status,PF_MiAUDIO_EVENT miaudioEvent) : base(id,miaudioEvent)
        {
            mStatus = status;
        }
    }
}
