using System.Data;
using System.Xml.Serialization;
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.RDL;
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/", TypeName = "LoadReportDataRequest")]
    public class LoadReportDataRequest : Request
    {
        #region Private Members
        /// <summary>
        /// One entry per RDL data set in the report being loaded. Null unless the caller assigns a
        /// list.
        /// </summary>
        private List<DataSets> ds;
        private Parameters reportParams;
        private List<ReportItem> reportItems;
        /// <summary>
        /// An int that is never set stays 0. What 0 means as a timeout is left to the code that
        /// reads this request.
        /// </summary>
        private int sqlCommandTimeout;
        #endregion

        #region Constructors
        public LoadReportDataRequest()
        {
        }
        #endregion

        #region Public Properties
        public Parameters ReportParameters
        {
            get { return reportParams; }
            set { reportParams = value; }
        }

        public List<DataSets> RDLDataSets
        {
            get { return ds; }
            set { ds = value; }
        }

        public List<ReportItem> ReportItems
        {
            get { return reportItems; }
            set { reportItems = value; }
        }

        /// <summary>
        /// The name ends in "TimeOut", while PurgeLifeCycleReportsRequest uses "SqlCommandTimeout".
        /// The property name is the XML element name, so neither spelling can change without
        /// changing the wire format.
        /// </summary>
        public int SqlCommandTimeOut
        {
            get { return sqlCommandTimeout; }
            set { sqlCommandTimeout = value; }
        }
        #endregion
    }
}
