/*
 * Pairs a Report with its ReportProperties so that both can be passed around as one object.
 */
namespace jaltaRen.RDL
{
    public class ReportSettings
    {
        private Report m_report;
        private ReportProperties m_rptProp;
        /// <summary>
        /// Leaves both references null; they must be set through the properties before use.
        /// </summary>
        public ReportSettings()
        {
        }
        public ReportSettings(Report rpt, ReportProperties prop)
        {
            m_report = rpt;
            m_rptProp = prop;
        }
        
        public Report Report
        {
            get { return m_report; }
            set { m_report = value; }
        }

        public ReportProperties ReportProperty
        {
            get { return m_rptProp; }
            set { m_rptProp = value; }
        }

    }
}
