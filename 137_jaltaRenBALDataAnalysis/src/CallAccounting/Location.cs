/*
 * Models a location device whose inbound and outbound numbers are its ID wrapped in configurable
 * prefix and postfix strings.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.BAL.DataAnalysis.CallAccounting
{
    public class Location : Devices.Device
    {
        private String m_OutboundPre;
        private String m_OutboundPost;

        private String m_InboundPre;
        private String m_InboundPost;

        public String OutboundPrefix
        {
            get { return m_OutboundPre; }
            set { m_OutboundPre = value; }
        }

        public String OutboundPostfix
        {
            get { return m_OutboundPost; }
            set { m_OutboundPost = value; }
        }

        public String InboundPrefix
        {
            get { return m_InboundPre; }
            set { m_InboundPre = value; }
        }

        public String InboundPostfix
        {
            get { return m_InboundPost; }
            set { m_InboundPost = value; }
        }

        /// <summary>
        /// A null prefix or postfix adds nothing. With prefix "9", ID "100" and no postfix, this
        /// gives "9100".
        /// </summary>
        public String InboundNumber
        {
            get { return InboundPrefix + ID + InboundPostfix; }
        }

        public String OutboundNumber
        {
            get { return OutboundPrefix + ID + OutboundPostfix; }
        }

        public Location(Guid pKey, String iD, String name, Statistics.StatisticMgr deviceMgr)
            : base(BAL.DeviceTypes.Location, pKey, null, iD, name, deviceMgr)
        {
        }

        /// <summary>
        /// Returns three entries in order: the bare ID, the inbound form and the outbound form.
        /// Entries can repeat when prefixes and postfixes are empty.
        /// </summary>
        public List<String> GetAllNumbers()
        {
            return new List<String>()
            {
                ID,
                string.Format("{0}{1}{2}",InboundPrefix,ID,InboundPostfix),
                string.Format("{0}{1}{2}",OutboundPrefix,ID,OutboundPostfix)
            };
        }

        /// <summary>
        /// Reads no data and always returns false.
        /// </summary>
        public override bool Load()
        {
            return false;
        }
    }

}
