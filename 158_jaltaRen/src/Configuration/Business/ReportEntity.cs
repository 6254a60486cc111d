/*
 * Holds the settings of one report as plain mutable state. These settings are the report and
 * device keys, a date range with start and end times and an interval, the days to include, print
 * and chart flags, and email options naming a contact group, a contact or an address. Every
 * property reads or writes its backing field directly, with no checks, conversion or persistence.
 * Any order of StartDate and EndDate, or of StartTime and EndTime, is kept exactly as given.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;

namespace jaltaRen.Configuration.Business
{
    public class ReportEntity
    {
        #region Fields
        private Guid m_ReportPkey;
        private Guid m_DevicePkey;
        private Int32 m_DeviceType;
        private DateTime m_StartDate;
        private DateTime m_EndDate;
        private int m_Interval;
        private Int32 m_StartTime;
        private Int32 m_EndTime;
        /// <summary>
        /// Stays null until DaysToInclude is set. The property keeps the caller's list instance, so
        /// later changes to that list show through this object.
        /// </summary>
        private List<int> m_DaystoInclude;
        private bool m_PrintReport;
        private bool m_PrintChart;
        private bool m_EmailReport;
        /// <summary>
        /// ContactGroup, Contact and EmailAddress are stored side by side. Nothing here ties them
        /// to EmailReport or prefers one over the others.
        /// </summary>
        private Guid m_EmailContactGroup;
        private Guid m_EmailContact;
        private string m_EmailAddress;
        #endregion


        /// <summary>
        /// Leaves every field at its type default: Guid.Empty for keys, DateTime.MinValue for
        /// dates, zero, false, and null for the list and the address.
        /// </summary>
        public ReportEntity()
        {
        }

        #region Properties

        public Guid Report
        {
            get { return m_ReportPkey; }
            set { m_ReportPkey = value; }
        }

        public Guid Device
        {
            get { return m_DevicePkey; }
            set { m_DevicePkey = value; }
        }
        public Int32 DeviceType
        {
            get { return m_DeviceType; }
            set { m_DeviceType = value; }
        }
        public DateTime StartDate
        {
            get { return m_StartDate; }
            set { m_StartDate = value; }
        }
        public DateTime EndDate
        {
            get { return m_EndDate; }
            set { m_EndDate = value; }
        }
        public int StartTime
        {
            get { return m_StartTime; }
            set { m_StartTime = value; }
        }
        public int EndTime
        {
            get { return m_EndTime; }
            set { m_EndTime = value; }
        }
        public int Interval
        {
            get { return m_Interval; }
            set { m_Interval = value; }
        }

        public List<int> DaysToInclude
        {
            get { return m_DaystoInclude; }
            set { m_DaystoInclude = value; }
        }

        public bool PrintReport
        {
            get { return m_PrintReport; }
            set { m_PrintReport = value; }
        }

        public bool PrintChart
        {
            get { return m_PrintChart; }
            set { m_PrintChart = value; }
        }

        public bool EmailReport
        {
            get { return m_EmailReport; }
            set { m_EmailReport = value; }
        }
        public Guid ContactGroup
        {
            get { return m_EmailContactGroup; }
            set { m_EmailContactGroup = value; }
        }
        public Guid Contact
        {
            get { return m_EmailContact; }
            set { m_EmailContact = value; }
        }
        public string EmailAddress
        {
            get { return m_EmailAddress; }
            set { m_EmailAddress = value; }
        }
        #endregion

    }
}
