/*
 * Describes one request for an agent-group report over a date range and queues it in a class-wide
 * collection. A caller sets StartDate, EndDate and AgentGroup, then passes the report to the
 * static Add. Add stamps the request date and runs Validate before appending, so an invalid report
 * throws and is never queued. The same file defines a typed collection of ReportStartEndDate items
 * with its own index-based enumerator.
 */
using System;
using System.Data;
using System.Collections;

using jaltaRen.Interfaces;
using jaltaRen.ResourceManagerNS;

using ESClient = jaltaRen.Configuration.EnterpriseServices.Client;
using ESMsgs = jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using ESTypes = jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using BOB = jaltaRen.Configuration.BusinessObjects;
using RES = jaltaRen.Configuration.EnterpriseServices.Types;

namespace jaltaRen.BAL.Client.ReportingServices
{
    public class ReportCustomBRIRERAAgentGroupDataReport : ReportBase, IValidate
    {
        #region private variables for class

        private DateTime m_StartDate;
        private DateTime m_EndDate;
        /// <summary>
        /// Must be greater than zero; ValidateDeviceID rejects 0 and negative values.
        /// </summary>
        private int m_AgentGroup;
        /// <summary>
        /// Per-instance lookup of localized exception messages by key.
        /// </summary>
        private PFResourceManager rm = new PFResourceManager();

        #endregion

        #region public properties

        public DateTime StartDate
        {
            get { return this.m_StartDate; }
            set { this.m_StartDate = value; }
        }

        public DateTime EndDate
        {
            get { return this.m_EndDate; }
            set { this.m_EndDate = value; }
        }

        public int AgentGroup
        {
            get { return this.m_AgentGroup; }
            set { this.m_AgentGroup = value; }
        }

        #endregion

        #region Construtor

        public ReportCustomBRIRERAAgentGroupDataReport()
            : base()
        {
        }

        #endregion

        #region public methods

        public static void Add(ReportCustomBRIRERAAgentGroupDataReport report)
        {
            report.RequestDate = DateTime.Now;
            // FlatRequestDate keeps only the day, so a request made at 14:35 gets 00:00 of that
            // same day.
            report.FlatRequestDate = report.RequestDate.Date;

            report.Validate();
            // m_Reports is static, so every report added from any caller lands in one shared list.
            m_Reports.Add(report);
        }

        public static void Update()
        {
        }

        #endregion

        #region Class-level report collection

        private static ReportCustomBRIRERAAgentGroupDataReportCollection m_Reports = new ReportCustomBRIRERAAgentGroupDataReportCollection();

        #endregion

        #region private validation methods

        private void ValidateDateRange()
        {
            // Equal dates pass; only a start strictly later than the end throws.
            if (DateTime.Compare(this.m_StartDate, this.m_EndDate) > 0)
            {
                throw new InvalidDateRangeException(rm.GetString("InvalidDateRangeException"));
            }
        }

        #endregion

        #region IValidate Members
        private void ValidateUserID()
        {
            if (this.m_UserKey == Guid.Empty)
            {
                throw new InvalidUserIDException(rm.GetString("InvalidUserIDException"));
            }
        }

        private void ValidateDeviceID()
        {
            // The agent group is checked with the device-ID rule and exception.
            if (this.m_AgentGroup <= 0)
            {
                throw new InvalidDeviceIDException(rm.GetString("InvalidDeviceIDException"));
            }
        }


        public void Validate()
        {
            // The order decides which error a report with several faults gets: date range first,
            // then agent group, then user key.
            ValidateDateRange();
            ValidateDeviceID();
            ValidateUserID();
        }

        #endregion

    }


    /// <summary>
    /// Typed wrapper over CollectionBase; each member forwards to the untyped List, which does the
    /// storage and index checks.
    /// </summary>
    internal class ReportStartEndDateCollection : System.Collections.CollectionBase
    {
        #region Constructor

        public ReportStartEndDateCollection()
        {
        }

        #endregion

        #region Indexer property

        public ReportStartEndDate this[int index]
        {
            get { return (ReportStartEndDate)List[index]; }
            set { List[index] = value; }
        }
        #endregion

        #region Interface methods

        public int Add(ReportStartEndDate value)
        {
            return List.Add(value);
        }

        public bool Contains(ReportStartEndDate value)
        {
            return List.Contains(value);
        }

        public int IndexOf(ReportStartEndDate value)
        {
            return List.IndexOf(value);
        }

        public void Remove(ReportStartEndDate value)
        {
            List.Remove(value);
        }

        public ReportStartEndDateCollectionEnumerator GetEnumerator()
        {
            return new ReportStartEndDateCollectionEnumerator(this);
        }

        public void Insert(int index, ReportStartEndDate value)
        {
            List.Insert(index, value);
        }

        #endregion

        #region Nested enumerator class

        /// <summary>
        /// Walks the collection by index and reads the item at each MoveNext, so it sees the list
        /// as it is at that moment.
        /// </summary>
        public class ReportStartEndDateCollectionEnumerator : System.Collections.IEnumerator
        {
            private int _index;
            private ReportStartEndDate _currentElement;
            private ReportStartEndDateCollection _collection;

            internal ReportStartEndDateCollectionEnumerator(ReportStartEndDateCollection collection)
            {
                _index = -1;
                _collection = collection;
            }

            public ReportStartEndDate Current
            {
                get
                {
                    // Before the first MoveNext, and after the last one has returned false,
                    // Current throws instead of returning a stale element.
                    if (_index == -1 || _index >= _collection.Count)
                    {
                        throw (new System.IndexOutOfRangeException("Enumerator not started."));
                    }
                    return _currentElement;
                }
            }

            object System.Collections.IEnumerator.Current
            {
                get
                {
                    if (_index == -1 || _index >= _collection.Count)
                    {
                        throw (new System.IndexOutOfRangeException("Enumerator not started."));
                    }
                    return _currentElement;
                }
            }

            public void Reset()
            {
                _index = -1;
                _currentElement = null;
            }

            /// <summary>
            /// With two items, _index goes from -1 to 0 and then to 1, returning true each time.
            /// The next call sets _index to 2 and returns false, and further calls keep returning
            /// false.
            /// </summary>
            public bool MoveNext()
            {
                if (_index < _collection.Count - 1)
                {
                    _index++;
                    _currentElement = _collection[_index];
                    return true;
                }
                _index = _collection.Count;
                return false;
            }
        }

        #endregion

    }
}
