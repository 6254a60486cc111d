/*
 * Registers and binds a multi-instance set of Windows performance counters for the configuration
 * service. The Instance property lazily builds one shared object and fills in its category name
 * and description. Create must then be called with an instance name before any counter property is
 * usable. Create defines the category on the machine only when it is missing, then opens one
 * counter per definition. It exposes each counter through a property and also appends it to the
 * inherited mAllPerformanceCounters list. Create reports success or failure through
 * CreatedSuccessfully rather than by throwing.
 */
using System;
using System.Diagnostics;

using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.EnterpriseServices.Diagnostics
{
   /// <summary>
   /// The counter properties stay null until Create runs, because their setters are private and
   /// Create is the only code in this class that assigns them.
   /// </summary>
   public class EnterpriseConfigServicePerformanceCounters : PerformanceCounters
    {
        #region Singleton instance protected
        /// <summary>
        /// Lock object used only to serialize the first-time build of the shared instance.
        /// </summary>
        private static readonly object syncObject = new object();
        /// <summary>
        /// Marked volatile so the unlocked null check in Instance reads the latest published
        /// reference rather than a stale cached one.
        /// </summary>
        private static volatile EnterpriseConfigServicePerformanceCounters mInstance;

        /// <summary>
        /// Double-checked lookup: the outer test skips the lock once the object exists, and the
        /// inner test under the lock stops two threads that both saw null from each building their
        /// own copy.
        /// </summary>
        public static EnterpriseConfigServicePerformanceCounters Instance
        {
            get
            {
                if (mInstance == null)
                {
                    lock (syncObject)
                    {
                        if (mInstance == null)
                        {
                            // The category name and description are assigned before the field is
                            // published, so a thread passing the unlocked check never sees the
                            // instance before these are set.
                            EnterpriseConfigServicePerformanceCounters counters = new EnterpriseConfigServicePerformanceCounters();
                            counters.CategoryName = "ZENVAFEN Enterprise Services Config Service";
                            counters.CategoryDescription = "Performance counters for Enterprise Configuration Service";
                            mInstance = counters;
                        }
                    }
                }
                return mInstance;
            }
        }
        #endregion //singleton stuff



        /// <summary>
        /// Which system counter each property wraps is set only by the display-name string used for
        /// it in Create, so check that string before incrementing a property.
        /// </summary>
        public PerformanceCounter TotalSyncStampSetOps { get; private set; }
        public PerformanceCounter TotalFailedSyncStampOps { get; private set; }
        public PerformanceCounter NumberOfSyncGetChangesRequestsSinceLastSyncStampSet { get; private set; }


        public PerformanceCounter TotalSyncGetChangesRequestOps { get; private set; }
        public PerformanceCounter NumberOfSuccessfulGetFullConfigDataOpsSinceLastSyncStampSet { get; private set; }
        public PerformanceCounter TotalSuccessfulGetFullConfigDataOps { get; private set; }
        public PerformanceCounter TotalFailedGetFullConfigDataOps { get; private set; }
        
        //Client Side stuff...
        public PerformanceCounter TotalClientSyncYourSiteNonCompressedOps { get; private set; }
        /// <summary>
        /// The four SyncYourSite properties are bound to counters defined as NumberOfItems64, so
        /// their raw values are 64-bit. The seven earlier properties use NumberOfItems32
        /// definitions.
        /// </summary>
        public PerformanceCounter TotalClientSyncYourSiteCompressedOps { get; private set; }
        public PerformanceCounter TotalClientSyncYourSiteNonCompressedOpsSinceLastEntityDataChanged { get; private set; }
        public PerformanceCounter TotalClientSyncYourSiteCompressedOpsSinceLastEntityDataChanged { get; private set; }
        
        /// <summary>
        /// Takes the instance name under which this process's values appear in the multi-instance
        /// category. CategoryName and CategoryDescription must already be set, which the Instance
        /// property does. Any exception from category creation or counter binding is caught and
        /// logged, and it sets CreatedSuccessfully to false, so callers check that flag instead of
        /// catching.
        /// </summary>
        public override void Create(string instanceName)
        {
            try
            {
                // Stored first so every counter bound below is opened against this same instance
                // name.
                mInstanceName = instanceName;

                // The category is created only when it is absent, and an existing category is left
                // as it is. A definition added to the list below is therefore not registered on a
                // machine where the category was created earlier.
                if (!PerformanceCounterCategory.Exists(CategoryName))
                {
                    // Each definition name here must match, character for character, the name
                    // later passed to CreatePerformanceCounter, because that string is the only
                    // link between a definition and its property.
                    CounterCreationDataCollection CCDC = new CounterCreationDataCollection();

                    // There are eleven definitions in all: seven NumberOfItems32 counts followed
                    // by four NumberOfItems64 counts.
                    CCDC.Add(PerformanceCountersHelper.CreatePerfCounterData("Total set sync stamp operations executed", "Total number of times the sync stamp set operation executed", PerformanceCounterType.NumberOfItems32));
                    CCDC.Add(PerformanceCountersHelper.CreatePerfCounterData("Total FAILED set sync stamp operations", "Total number of times the sync stamp set operation failed due to an exception", PerformanceCounterType.NumberOfItems32));


                    CCDC.Add(PerformanceCountersHelper.CreatePerfCounterData("Total successful full configuration data operations", "Total number of successful times the a full configuration data operation executed", PerformanceCounterType.NumberOfItems32));
                    CCDC.Add(PerformanceCountersHelper.CreatePerfCounterData("Total successful full configuration data operations since last sync stamp change", "Total number of successful times the a full configuration data operation executed since the last time the sync stamp changed", PerformanceCounterType.NumberOfItems32));

                    CCDC.Add(PerformanceCountersHelper.CreatePerfCounterData("Total client GetChanges requests", "Total number of times a client requested a sync to get changes on server", PerformanceCounterType.NumberOfItems32));
                    CCDC.Add(PerformanceCountersHelper.CreatePerfCounterData("Total FAILED client GetChanges requests", "Total number of times a client requested a sync to get changes on server and it FAILED due to an exception", PerformanceCounterType.NumberOfItems32));
                    
                    CCDC.Add(PerformanceCountersHelper.CreatePerfCounterData("Number of client GetChanges requests since last sync stamp set", "Number of client GetChanges requests since the last time the sync stamp changed", PerformanceCounterType.NumberOfItems32));
                    
                    CCDC.Add(PerformanceCountersHelper.CreatePerfCounterData("Total Client SyncYourSite NON compressed requests", "Total number of times SyncYourSite was called that returns a NON compressed dataset", PerformanceCounterType.NumberOfItems64));
                    CCDC.Add(PerformanceCountersHelper.CreatePerfCounterData("Total Client SyncYourSite compressed requests", "Total number of times SyncYourSite was called that returns a compressed dataset", PerformanceCounterType.NumberOfItems64));
                    CCDC.Add(PerformanceCountersHelper.CreatePerfCounterData("Client SyncYourSite NON compressed requests since last entity changed event", "Total number of times SyncYourSite was called that returns a NON compressed dataset since last entity changed event", PerformanceCounterType.NumberOfItems64));
                    CCDC.Add(PerformanceCountersHelper.CreatePerfCounterData("Client SyncYourSite compressed requests since last entity changed event", "Total number of times SyncYourSite was called that returns a compressed dataset since last entity changed event", PerformanceCounterType.NumberOfItems64));

                    // MultiInstance lets several processes keep separate values under one
                    // category, each under the name given to Create.
                    PerformanceCounterCategory.Create(CategoryName, CategoryDescription, PerformanceCounterCategoryType.MultiInstance, CCDC);
                }

                // Each bound counter is appended to mAllPerformanceCounters in this order. If an
                // exception stops the sequence partway, the counters bound so far stay in that
                // list and keep their property values.
                TotalSyncStampSetOps = PerformanceCountersHelper.CreatePerformanceCounter("Total set sync stamp operations executed", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(TotalSyncStampSetOps);

                TotalFailedSyncStampOps = PerformanceCountersHelper.CreatePerformanceCounter("Total FAILED set sync stamp operations", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(TotalFailedSyncStampOps);
                
                
                TotalSuccessfulGetFullConfigDataOps = PerformanceCountersHelper.CreatePerformanceCounter("Total successful full configuration data operations", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(TotalSuccessfulGetFullConfigDataOps);
                
                NumberOfSuccessfulGetFullConfigDataOpsSinceLastSyncStampSet = PerformanceCountersHelper.CreatePerformanceCounter("Total successful full configuration data operations since last sync stamp change", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(NumberOfSuccessfulGetFullConfigDataOpsSinceLastSyncStampSet);
                
                TotalSyncGetChangesRequestOps = PerformanceCountersHelper.CreatePerformanceCounter("Total client GetChanges requests", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(TotalSyncGetChangesRequestOps);
                
                TotalFailedGetFullConfigDataOps = PerformanceCountersHelper.CreatePerformanceCounter("Total FAILED client GetChanges requests", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(TotalFailedGetFullConfigDataOps);
                
                NumberOfSyncGetChangesRequestsSinceLastSyncStampSet = PerformanceCountersHelper.CreatePerformanceCounter("Number of client GetChanges requests since last sync stamp set", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(NumberOfSyncGetChangesRequestsSinceLastSyncStampSet);

                TotalClientSyncYourSiteNonCompressedOps = PerformanceCountersHelper.CreatePerformanceCounter("Total Client SyncYourSite NON compressed requests", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(TotalClientSyncYourSiteNonCompressedOps);
                TotalClientSyncYourSiteCompressedOps = PerformanceCountersHelper.CreatePerformanceCounter("Total Client SyncYourSite compressed requests", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(TotalClientSyncYourSiteCompressedOps);
                TotalClientSyncYourSiteNonCompressedOpsSinceLastEntityDataChanged = PerformanceCountersHelper.CreatePerformanceCounter("Client SyncYourSite NON compressed requests since last entity changed event", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(TotalClientSyncYourSiteNonCompressedOpsSinceLastEntityDataChanged);
                TotalClientSyncYourSiteCompressedOpsSinceLastEntityDataChanged = PerformanceCountersHelper.CreatePerformanceCounter("Client SyncYourSite compressed requests since last entity changed event", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(TotalClientSyncYourSiteCompressedOpsSinceLastEntityDataChanged);
                
                // Reached only after all eleven counters were bound without an exception.
                CreatedSuccessfully = true;
            }
            catch(Exception e)
            {
                // The flag tells callers that the set of counters may be incomplete, even though
                // some properties may already hold counters.
                CreatedSuccessfully = false;
                Logger.Log(Level.Error, "Error creating performance counters for enterprise services {0}", e);
            }
        }
    }
}
