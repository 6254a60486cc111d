using jaltaRen.Framework.Common.Logging;
using System;
using System.Linq;
// DIAGNOSTICS NAMESPACE
using System.Diagnostics;

namespace jaltaRen.Configuration.EnterpriseServices.Diagnostics
{
    /// <summary>
    /// Windows performance counter for Enterprise Services Reporting
    /// </summary>
    public class EnterpriseReportingServicePerformanceCounters : PerformanceCounters
    {
        /// <summary>
        /// Shared lock guarding the one-time construction of the singleton below.
        /// </summary>
        private static readonly object syncObject = new object();

        /// <summary>
        /// Volatile so a thread that skips the lock still sees a fully published reference written
        /// by another thread.
        /// </summary>
        private static volatile EnterpriseReportingServicePerformanceCounters mInstance;

        /// <summary>
        /// Singleton object opf instance of this class
        /// </summary>
        public static EnterpriseReportingServicePerformanceCounters Instance
        {
            get
            {
                // Fast path: once the instance exists, readers never take the lock.
                if (mInstance == null)
                {
                    lock (syncObject)
                    {
                        // Re-checked inside the lock because another thread may have created the
                        // instance while this one waited.
                        if (mInstance == null)
                        {
                            // Built in a local and only assigned at the end, so no other thread
                            // can see the instance before CategoryName and CategoryDescription are
                            // set.
                            EnterpriseReportingServicePerformanceCounters counters = new EnterpriseReportingServicePerformanceCounters();
                            counters.CategoryName = "ZENVAFEN Enterprise Services Reporting";
                            counters.CategoryDescription = "Performance counters for Enterprise Services Reporting";
                            mInstance = counters;
                        }
                    }
                }

                return mInstance;
            }
        }

        #region Properties
        /// <summary>
        /// Counter for the number of times the report purge has run since start
        /// </summary>
        public PerformanceCounter TotalReportPurges { get; private set; }

        /// <summary>
        /// Counter for the total number of times that the purge service has run since start
        /// </summary>
        public PerformanceCounter TotalLifeCyclePurges { get; private set; }

        /// <summary>
        /// Counter for the average time it takes to purge reports in milliseconds
        /// </summary>
        public PerformanceCounter AvgTimeToPurgeReports { get; private set; }

        /// <summary>
        /// Base performance counters for calculating average time to get reports
        /// </summary>
        public PerformanceCounter AvgTimeToPurgeReportsBase { get; private set; }

        /// <summary>
        /// Counter to indicate the average time it takes to purge lifecycle data from the data tables
        /// </summary>
        public PerformanceCounter AvgTimeToPurgeLifeCycleDataTables { get; private set; }

        /// <summary>
        /// Base counter for calculation of avg time to purge lifecycle data
        /// </summary>
        public PerformanceCounter AvgTimeToPurgeLifeCycleDataTablesBase { get; private set; }

        /// <summary>
        /// Counter for the total number of orphaned reports deleted from the reporting areas since start of service
        /// </summary>
        public PerformanceCounter TotalOrphanedReportsDeleted { get; private set; }

        #endregion

        /// <summary>
        ///  Creates counter categories if they don't exist, has all performance couters and also adds them to instance for reuse
        /// </summary>
        /// <param name="instanceName">the name of the instance of the perfromance counter - this should be unique</param>
        public override void Create(string instanceName)
        {
            // Any failure while registering or opening counters is caught here and reported
            // through CreatedSuccessfully rather than thrown to the service.
            try
            {
                // Stored first because every counter opened below is bound to this instance name.
                this.mInstanceName = instanceName;

                //check to see if category exists, if not create it so that it can be managed
                if (!PerformanceCounterCategory.Exists(this.CategoryName))
                {
                    // The category is only built when it is absent, so changes to this list have
                    // no effect on a machine where the category already exists until
                    // DeleteCategory removes it.
                    CounterCreationDataCollection counterCollection = new CounterCreationDataCollection()
                    {
                        PerformanceCountersHelper.CreatePerfCounterData("TotalReportPurgesRunSinceServiceStarted",
                            "Total number of times the report purge operation has run since the service started",
                            PerformanceCounterType.NumberOfItems32),
                        PerformanceCountersHelper.CreatePerfCounterData("AverageTimeToPurgeReports",
                            "Average time it takes to purge old reports from the sql tables and persisted reports directory",
                            PerformanceCounterType.AverageTimer32),
                        PerformanceCountersHelper.CreatePerfCounterData("AverageTimeToPurgeReportsBase",
                            "Counter used to calculate average time to purge reports",
                            PerformanceCounterType.AverageBase),
                        PerformanceCountersHelper.CreatePerfCounterData("TotalLifecyclePurges",
                            "Total number of times Lifecycle data has been purged from the data tables",
                            PerformanceCounterType.NumberOfItems32),
                        PerformanceCountersHelper.CreatePerfCounterData("AverageTimetoPurgeLifecycleTables",
                            "The average amount of time it takes to purge data from the Lifecycle data tables",
                            PerformanceCounterType.AverageTimer32),
                        PerformanceCountersHelper.CreatePerfCounterData("AverageTimeToPurgeLifeCycleDataTablesBase",
                            "Base counter used to calculate average time to complete lifecycle data purge",
                            PerformanceCounterType.AverageBase),
                        PerformanceCountersHelper.CreatePerfCounterData("TotalOrphanedReportsDeleted",
                            "Total number of orphaned reports deleted from the reporting tables",
                            PerformanceCounterType.NumberOfItems32)
                    };

                    // Registering a category writes machine-wide settings and usually needs
                    // administrative rights; without them this throws and the catch below marks
                    // creation as failed.
                    PerformanceCounterCategory.Create(this.CategoryName, this.CategoryDescription, PerformanceCounterCategoryType.MultiInstance, counterCollection);
                }

                // Each opened counter is also added to the shared list so Close can release it
                // later.
                TotalReportPurges = PerformanceCountersHelper.CreatePerformanceCounter("TotalReportPurgesRunSinceServiceStarted", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(TotalReportPurges);

                TotalLifeCyclePurges = PerformanceCountersHelper.CreatePerformanceCounter("TotalLifecyclePurges", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(TotalLifeCyclePurges);

                AvgTimeToPurgeLifeCycleDataTables = PerformanceCountersHelper.CreatePerformanceCounter("AverageTimetoPurgeLifecycleTables", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(AvgTimeToPurgeLifeCycleDataTables);

                AvgTimeToPurgeLifeCycleDataTablesBase = PerformanceCountersHelper.CreatePerformanceCounter("AverageTimeToPurgeLifeCycleDataTablesBase", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(AvgTimeToPurgeLifeCycleDataTablesBase);

                AvgTimeToPurgeReportsBase = PerformanceCountersHelper.CreatePerformanceCounter("AverageTimeToPurgeReportsBase", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(AvgTimeToPurgeReportsBase);

                AvgTimeToPurgeReports = PerformanceCountersHelper.CreatePerformanceCounter("AverageTimeToPurgeReports", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(AvgTimeToPurgeReports);

                TotalOrphanedReportsDeleted = PerformanceCountersHelper.CreatePerformanceCounter("TotalOrphanedReportsDeleted", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(TotalOrphanedReportsDeleted);

                // Only reached when every counter opened; Close relies on this flag.
                CreatedSuccessfully = true;
            }
            catch (Exception ex)
            {
                CreatedSuccessfully = false;
                // Logs the inner exception when there is one, since it usually carries the
                // underlying cause, and otherwise the exception itself.
                Logger.Log(Level.Error, "Error creating performance counters for enterprise services reporting {0}", (ex.InnerException ?? ex).ToString());
            }
        }

    }
}
