/*
 * Stores metadata about one report (file name, title, creator and report ids, RDL text) and tracks
 * whether it needs saving. The saved flag and a separate modified flag combine in ReportIsDirty,
 * and setting ReportSaved to true clears the modified flag.
 */
using System;

namespace jaltaRen.RDL
{
    public class ReportProperties
    {
        private string m_filename = String.Empty;
        private bool m_global = false;
        private string m_title = String.Empty;
        /// <summary>
        /// Guid.Empty marks the creator and report id as not yet assigned.
        /// </summary>
        private Guid m_creator = Guid.Empty;
        private Guid m_reportID = Guid.Empty;
        private string m_rdlContent = string.Empty;
        private bool m_reportSaved = false;
        private bool mReportIsDirty = false;

        #region Properties

        public string FileName
        {
            get { return m_filename; }
            set { m_filename = value; }
        }

        public bool Global
        {
            get { return m_global; }
            set { m_global = value; }
        }

        public Guid Creator
        {
            get { return m_creator; }
            set { m_creator = value; }
        }

        public Guid ReportID
        {
            get { return m_reportID; }
            set { m_reportID = value; }
        }

        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        public string RDLContent
        {
            get { return m_rdlContent; }
            set { m_rdlContent = value; }
        }

        public bool ReportSaved
        {
            get { return m_reportSaved; }
            set
            {
                m_reportSaved = value;
                // This clears only the separate flag; the getter also looks at ReportSaved.
                if (m_reportSaved)
                    ReportIsDirty = false;
            }
        }
        // Whether to save the report.  This value is set to true if the report
        // has been saved, or whether an object on the designer surface has been modified.
        public bool ReportIsDirty
        {
            // Unsaved always counts as dirty. A new instance reads true. After ReportSaved = true
            // it reads false. Setting ReportIsDirty = true then makes it true again, and
            // ReportSaved = false makes it true whatever the flag holds.
            get { return !(ReportSaved) || mReportIsDirty; }
            set { mReportIsDirty = value; }
        }

        #endregion

    }

}
