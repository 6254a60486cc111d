/*
 * Represents a DNIS device whose short-abandon and service-level thresholds come from the DNIS
 * config row matching its key. Until Load succeeds, ServiceLevel stays at 120 and the other two
 * values stay at zero.
 */
using System;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    public class DNISDigits : Device
    {
        #region Member variables
        int m_ShortACDTalk;
        int m_ShortAbdn;
        int m_ServiceLevel;
        #endregion Member variables

        #region Properties
        public int ShortACDTalk { get { return m_ShortACDTalk; } }
        public int ShortAbdn { get { return m_ShortAbdn; } }
        public int ServiceLevel { get { return m_ServiceLevel; } }

        #endregion Properties

        public DNISDigits(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            : base(DeviceTypes.DNIS, pKey, mediaServer, iD, name, deviceMgr)
        {
            // This default holds until Load finds a row. A missing row or an exception leaves it
            // at 120.
            m_ServiceLevel = 120;
        }

        public override bool Load()
        {
            bool rtn = false;

            try
            {
                DSYourSite.tblConfig_DNISRow row = Global.YoursiteDS.tblConfig_DNIS.FindByPkey(this.PKey);
                if (row != null)
                {
                    // Set to zero on every successful load, since it is not read from the row.
                    m_ShortACDTalk = 0;
                    m_ShortAbdn = row.Short_Abd;
                    m_ServiceLevel = row.Service_Level;
                    rtn = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers see only a false return.
                Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
            }

            return rtn;
        }
    }
}
