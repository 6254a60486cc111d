/*
 * Event data for a by-period change of an extension: the extension, one ExtnInterval of its
 * statistics and the time of the change. The constructor sets all three and the properties expose
 * them without setters.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;

namespace jaltaRen.BAL.DataAnalysis.Statistics.EventArguments
{
    public class ExtnByPeriodChangedEventArgs : EventArgs
    {
        private DateTime m_CurrentTime;
        public DateTime CurrentTime
        {
            get { return m_CurrentTime; }
        }

        private Extn m_Extn;
        public Extn Extn
        {
            get { return m_Extn; }
        }

        private ExtnInterval m_Data;
        public ExtnInterval Data
        {
            get { return m_Data; }
        }

        public ExtnByPeriodChangedEventArgs(DateTime currentTime, Extn extn, ExtnInterval data)
        {
            m_CurrentTime = currentTime;
            m_Extn = extn;
            m_Data = data;
        }
    }
}
