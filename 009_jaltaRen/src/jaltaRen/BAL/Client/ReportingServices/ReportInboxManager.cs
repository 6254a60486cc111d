/*
 * Deletes one user's reports in a given state and date range through the enterprise reporting
 * service, and returns how many were removed. The constructor fixes the user and creates the
 * single proxy that every call then reuses.
 */
using System;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.Configuration.EnterpriseServices.Types;
using ClientServiceFactory = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory;


namespace jaltaRen.BAL.Client.ReportingServices
{
    /// <summary>
    /// Provide BAL architecture layer functionality for the reporting engine inbox management.
    /// </summary>
    public class ReportInboxManager
    {
        #region Variables
        /// <summary>
        /// Created once in the constructor and shared by all DeleteReports calls on this instance.
        /// </summary>
        private EnterpriseReportingService m_proxy;
        private Guid m_UserKey;
        #endregion

        #region Constructor
        public ReportInboxManager(Guid userKey)
        {
            m_UserKey = userKey;
            m_proxy = ClientServiceFactory.Reporting.CreateEnterpriseReportingService();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Deletes a range of given state based on start and end dates
        /// </summary>
        public int DeleteReports(States eState, DateTime startDate, DateTime endDate)
        {
            try
            {
                DeleteReportBaseForDateRangeByStateByUserRequest s = new DeleteReportBaseForDateRangeByStateByUserRequest();
                // This response object is replaced by the proxy's result before anything reads it.
                DeleteReportBaseForDateRangeByStateByUserResponse r = new DeleteReportBaseForDateRangeByStateByUserResponse();

                s.EndDate = endDate;
                s.StartDate = startDate;
                s.State = eState;
                s.UserID = m_UserKey;

                r = m_proxy.DeleteReportBaseForDateRangeByStateByUser(s);
                // An error response is turned into an exception by ESException.FromESException, so
                // the count is returned only on success.
                if (r.HasErrors)
                {
                    throw ESException.FromESException(r.Error);
                }
                return r.TotalReportsDeleted;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
