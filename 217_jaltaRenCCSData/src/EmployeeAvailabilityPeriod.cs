/*
 * Wraps one employee availability row, from either the request-period table or the configuration
 * availability table, behind typed properties. The row is held as a plain DataRow and read by
 * column name, so either row type must carry the EmployeeID, DayOfWeek, StartTimeOfDay and
 * EndTimeOfDay columns. Once the row is marked deleted, each getter reads the Original version,
 * because the current version of a deleted row cannot be read.
 */
using System;
using System.ComponentModel;
using System.Data;

namespace jaltaRen.CCS.Data
{
    public class EmployeeAvailabilityPeriod
    {
        /// <summary>
        /// Never null after construction, because both constructors reject null before storing the
        /// typed row here.
        /// </summary>
        protected DataRow m_employeeAvailabilityPeriod;

        public EmployeeAvailabilityPeriod(TimeEventData.tblEmployeeAvailabilityRequestPeriodsRow employeeAvailabilityRequestPeriods)
        {
            if (employeeAvailabilityRequestPeriods == null)
            {
                throw new ArgumentNullException("employeeAvailabilityRequestPeriods", "The EmployeeAvailabilityRequestPeriodsRow cannot be null");
            }
            m_employeeAvailabilityPeriod = employeeAvailabilityRequestPeriods;
        }
        public EmployeeAvailabilityPeriod(ConfigurationData.tblEmployeeAvailabilityRow employeeAvailability)
        {
            if (employeeAvailability == null)
            {
                throw new ArgumentNullException("employeeAvailability", "The EmployeeAvailabilityRow cannot be null");
            }
            m_employeeAvailabilityPeriod = employeeAvailability;
        }
        [Browsable(false)]
        public virtual Guid EmployeeID
        {
            get
            {
                if (m_employeeAvailabilityPeriod.RowState == DataRowState.Deleted)
                {
                    return (Guid)m_employeeAvailabilityPeriod["EmployeeID", DataRowVersion.Original];
                }
                else
                {
                    return (Guid)m_employeeAvailabilityPeriod["EmployeeID"];
                }
            }
            set
            {
                // Writes only when the value differs, so assigning the current ID makes no column
                // change on the row.
                if ((Guid)m_employeeAvailabilityPeriod["EmployeeID"] != value)
                {
                    m_employeeAvailabilityPeriod["EmployeeID"] = value;
                }
            }
        }

        [Browsable(true)]
        public virtual DayOfWeek DayOfWeek
        {
            get
            {
                if (m_employeeAvailabilityPeriod.RowState == DataRowState.Deleted)
                {
                    return (DayOfWeek)(byte)m_employeeAvailabilityPeriod["DayOfWeek", DataRowVersion.Original];
                }
                else
                {
                    // The column holds a byte that is cast to the enum, so a stored 3 reads as
                    // Wednesday.
                    return (DayOfWeek)(byte)m_employeeAvailabilityPeriod["DayOfWeek"];
                }
            }
            set
            {
                if ((byte)m_employeeAvailabilityPeriod["DayOfWeek"] != (byte)value)
                {
                    m_employeeAvailabilityPeriod["DayOfWeek"] = (byte)value;
                }
            }
        }

        [Browsable(true)]
        public virtual DateTime StartTimeOfDay
        {
            get
            {
                if (m_employeeAvailabilityPeriod.RowState == DataRowState.Deleted)
                {
                    return new DateTime().Add((TimeSpan)m_employeeAvailabilityPeriod["StartTimeOfDay", DataRowVersion.Original]);
                }
                else
                {
                    // new DateTime() is DateTime.MinValue at midnight, so a stored span of 9:30
                    // yields 9:30 on that day; only the time part carries meaning, and a span of a
                    // day or more spills into the next day.
                    return new DateTime().Add((TimeSpan)m_employeeAvailabilityPeriod["StartTimeOfDay"]);
                }
            }
        }

        [Browsable(true)]
        public virtual DateTime EndTimeOfDay
        {
            get
            {
                // Built the same way as StartTimeOfDay; neither property has a setter, so both
                // times change only through the underlying row.
                if (m_employeeAvailabilityPeriod.RowState == DataRowState.Deleted)
                {
                    return new DateTime().Add((TimeSpan)m_employeeAvailabilityPeriod["EndTimeOfDay", DataRowVersion.Original]);
                }
                else
                {
                    return new DateTime().Add((TimeSpan)m_employeeAvailabilityPeriod["EndTimeOfDay"]);
                }
            }
        }
    }
}
