/*
 * Base event data that keeps a PF_MiAUDIO_ID and exposes its fields read-only as DN, IPGateway,
 * IPGateway2, PFID and MiNETID. Each property reads the stored id when called. Derived argument
 * types supply the id through this constructor.
 */
using System;

namespace jaltaRen.MiAudioLib
{
    public class MiAUDIOArgs : EventArgs
    {
        private PF_MiAUDIO_ID m_ID;

        public string DN
        {
            get
            {
                return m_ID.m_strDN;
            }
        }

        public string IPGateway
        {
            get
            {
                return m_ID.m_strSwitchIP;
            }
        }

        public string IPGateway2
        {
            get
            {
                return m_ID.m_strSwitchIP2;
            }
        }

        public int PFID
        {
            get
            {
                return m_ID.m_iPhoneID;
            }
        }

        public int MiNETID
        {
            get
            {
                return m_ID.m_iMinetID;
            }
        }

        public MiAUDIOArgs(PF_MiAUDIO_ID id)
        {
           // The id is only stored; no field of it is checked here, so empty or null strings pass
           // straight through to the properties.
           m_ID = id;
        }
    }
}
