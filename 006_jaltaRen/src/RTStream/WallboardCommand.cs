/*
 * Carries a wallboard command as a server message: a command kind, a Guid key and a string
 * payload. All three are fixed at construction and exposed read-only. The shorter constructor uses
 * sequence number -1.
 */
using System;

namespace jaltaRen.RTStream
{
    public class WallboardCommand : SrvrMsg
    {
        private WallboardCmdTypes m_cmdType;
        private Guid m_pkey;
        private string m_data;


        public WallboardCmdTypes CommandType
        {
            get { return m_cmdType; }
        }

        public Guid Pkey
        {
            get { return m_pkey; }
        }

        public string Data
        {
            get { return m_data; }
        }


        public WallboardCommand(Int16 seqNumber, WallboardCmdTypes cmdType, Guid pkey, string data)
            : base(seqNumber)
        {
            // A fixed type code that this class writes into the base message.
            m_type = 20;
            m_cmdType = cmdType;
            m_pkey = pkey;
            m_data = data;
        }

        public WallboardCommand(WallboardCmdTypes cmdType, Guid pkey, string data)
            : this(-1, cmdType, pkey, data)
        {
        }

    } 
}
