using System;
using System.Collections;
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
    /// Provides access to a user's generated reports in the report engine server inbox.
    /// </summary>
    public class ReportInbox
    {
        #region Variables
        private string m_LanguageCulture;
        private Guid m_UserKey;
        private ArrayList m_DeleteItems = new ArrayList();
        #endregion

        #region Constructor
        public ReportInbox(Guid userKey, string languageCulture)
        {
            m_LanguageCulture = languageCulture;
            m_UserKey = userKey;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Adds an existing report for deletion the next time delete method is called.
        /// </summary>
        /// <param name="reportUniqueID">The unique report idententifier you want to mark for deletion</param>
        public void AddReportUniqueIDForDeletion(System.Guid reportUniqueID)
        {
            m_DeleteItems.Add(reportUniqueID);
        }

        /// <summary>
        /// Bulk deletes report in the report engine server inbox.
        /// </summary>
        public int DeleteReports()
        {
            EnterpriseReportingService proxy = ClientServiceFactory.Reporting.CreateEnterpriseReportingService();
            DeleteReportsInBulkRequest request = new DeleteReportsInBulkRequest();

            try
            {
                request.ReportIDs = m_DeleteItems;
                DeleteReportsInBulkResponse response = proxy.DeleteReportsInBulk(request);

                if (response.HasErrors)
                {
                    throw ESException.FromESException(response.Error);
                }
                return response.TotalReportsDeleted;
            }
            catch
            {
                throw;
            }
            finally
            {
                m_DeleteItems.Clear();
            }
        }

        /// <summary>
        /// Retreives the generated report statistics for the user.
        /// </summary>
        public DSGeneratedReportStatistics GetReportStatistics()
        {
            EnterpriseReportingService proxy = ClientServiceFactory.Reporting.CreateEnterpriseReportingService();
            GetGeneratedReportStatisticsForUserRequest request = new GetGeneratedReportStatisticsForUserRequest();

            try
            {
                request.UserID = m_UserKey;
                GetGeneratedReportStatisticsForUserResponse response = proxy.GetGeneratedReportStatisticsForUser(request);

                if (response.HasErrors)
                {
                    throw ESException.FromESException(response.Error);
                }
                return response.GeneratedReportStatisticsDataSet;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
