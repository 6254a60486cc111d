using System;
// DIAGNOSTICS NAMESPACE
using System.Diagnostics;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.EnterpriseServices.Diagnostics
{
    /// <summary>
    /// Windows performance counter for Enterprise Services Messaging
    /// </summary>
    public class MessagingServicePerformanceCounters : PerformanceCounters
    {
        /// <summary>
        /// Volatile so a thread that skips the lock still reads the most recently published
        /// reference.
        /// </summary>
        private static volatile MessagingServicePerformanceCounters mInstance;
        /// <summary>
        /// Lock object used only for the one-time construction of the singleton.
        /// </summary>
        private static readonly object syncObject = new object();

        /// <summary>
        /// Singleton object opf instance of this class
        /// </summary>
        public static MessagingServicePerformanceCounters Instance
        {
            get
            {
                // Fast path: after construction, callers return without locking.
                if (mInstance == null)
                {
                    lock (syncObject)
                    {
                        // Checked again under the lock because another thread may have created the
                        // instance while this one waited.
                        if (mInstance == null)
                        {
                            MessagingServicePerformanceCounters instance = new MessagingServicePerformanceCounters();
                            instance.CategoryName = "ZENVAFEN Enterprise Services Messaging Service";
                            instance.CategoryDescription = "Performance counters for Enterprise Messaging Service";
                            mInstance = instance;
                        }
                    }
                }

                return mInstance;
            }
        }

        #region Properties
        /// <summary>
        /// Counter for the number of total events that have been fired since start
        /// </summary>
        public PerformanceCounter TotalEventsFired { get; private set; }

        /// <summary>
        /// Counter for the number of events fired per second
        /// </summary>
        public PerformanceCounter TotalEventsPerSecond { get; private set; }

        /// <summary>
        /// Counter for the total number of messages that have been sent since start
        /// </summary>
        public PerformanceCounter TotalMessagesSent { get; private set; }

        /// <summary>
        /// Counter for the number of messages that are being sent per second
        /// </summary>
        public PerformanceCounter TotalMessagesPerSecond { get; private set; }

        /// <summary>
        /// Counter for the total number of messages that have failed to sent since start
        /// </summary>
        public PerformanceCounter TotalFailedMessages { get; private set; }

        /// <summary>
        /// Counter for the total number of mevents that have failed to fire since start
        /// </summary>
        public PerformanceCounter TotalFailedEvents { get; private set; }

        /// <summary>
        /// Counter for the total pings that have been sent since start
        /// </summary>
        public PerformanceCounter TotalPingsSent { get; private set; }

        /// <summary>
        /// Counter for the number of pings that are being sent per second
        /// </summary>
        public PerformanceCounter TotalPingsPerSecond { get; private set; }

        /// <summary>
        /// Counter for the total number of pings that have failed to be sent since start
        /// </summary>
        public PerformanceCounter TotalFailedPings { get; private set; }

        /// <summary>
        /// The total number of services that are currently registered
        /// </summary>
        public PerformanceCounter TotalRegisteredServices { get; private set; }

        /// <summary>
        /// Counter for the number of total entity data changed events that have been fired since start
        /// </summary>
        public PerformanceCounter TotalEntityDataChangedEventsFired { get; private set; }
        #endregion

        /// <summary>
        ///  Creates counter categories if they don't exist, has all performance couters and also adds them to instance for reuse
        /// </summary>
        /// <param name="instanceName">the name of the instance of the perfromance counter - this should be unique</param>
        public override void Create(string instanceName)
        {
            try
            {
                // Stored before the counters are opened, because each one is bound to this
                // instance name.
                this.mInstanceName = instanceName;
                
                //check to see if category exists, if not create it so that it can be managed
                if (!PerformanceCounterCategory.Exists(this.CategoryName))
                {
                    // Built only when the category is absent, so an existing category keeps its
                    // old counter set until DeleteCategory removes it.
                    CounterCreationDataCollection counterCollection = new CounterCreationDataCollection();

                    counterCollection.Add(PerformanceCountersHelper.CreatePerfCounterData("Total events fired",
                                                                                            "Total number of events that have been fired",
                                                                                            PerformanceCounterType.NumberOfItems32));
                    // A rate counter reports the change between two samples divided by the time
                    // between them; for example, 50 increments over a 5 second sample shows 10.
                    counterCollection.Add(PerformanceCountersHelper.CreatePerfCounterData("# events per second",
                                                                                            "Total number of events fired per second",
                                                                                            PerformanceCounterType.RateOfCountsPerSecond32));
                    counterCollection.Add(PerformanceCountersHelper.CreatePerfCounterData("Total messages sent",
                                                                                            "Total number of messages that have been sent",
                                                                                            PerformanceCounterType.NumberOfItems32));
                    counterCollection.Add(PerformanceCountersHelper.CreatePerfCounterData("# messages per second",
                                                                                            "Total number of messages sent per second",
                                                                                            PerformanceCounterType.RateOfCountsPerSecond32));
                    counterCollection.Add(PerformanceCountersHelper.CreatePerfCounterData("Total failed events",
                                                                                            "Total number of events that failed to fire",
                                                                                            PerformanceCounterType.NumberOfItems32));
                    counterCollection.Add(PerformanceCountersHelper.CreatePerfCounterData("Total failed messages",
                                                                                            "Total number of messages that failed to be sent",
                                                                                            PerformanceCounterType.NumberOfItems32));
                    counterCollection.Add(PerformanceCountersHelper.CreatePerfCounterData("Total pings fired",
                                                                                            "Total number of pings that have been sent",
                                                                                            PerformanceCounterType.NumberOfItems32));
                    counterCollection.Add(PerformanceCountersHelper.CreatePerfCounterData("# pings per second",
                                                                                            "Total number of pings sent per second",
                                                                                            PerformanceCounterType.RateOfCountsPerSecond32));
                    counterCollection.Add(PerformanceCountersHelper.CreatePerfCounterData("Total failed pings",
                                                                                            "Total number of pings that failed to be sent",
                                                                                            PerformanceCounterType.NumberOfItems32));
                    // A current count rather than a running total, so callers are expected to
                    // decrement it as well as increment it.
                    counterCollection.Add(PerformanceCountersHelper.CreatePerfCounterData("Total registered services",
                                                                                           "Total number of currently registered services",
                                                                                           PerformanceCounterType.NumberOfItems32));
                    counterCollection.Add(PerformanceCountersHelper.CreatePerfCounterData("Total Entity Data Changed events",
                                                                                            "Total number of entity data changed events fired",
                                                                                            PerformanceCounterType.NumberOfItems32));

                    // MultiInstance lets each service that calls Create with its own instance name
                    // report a separate row under the same category.
                    PerformanceCounterCategory.Create(this.CategoryName, this.CategoryDescription, PerformanceCounterCategoryType.MultiInstance, counterCollection);
                }


                // Event performance counters
                TotalEventsFired = PerformanceCountersHelper.CreatePerformanceCounter("Total events fired", CategoryName, mInstanceName);
                // Added to the shared list so Close can release it; a counter opened before a
                // later failure stays in the list.
                mAllPerformanceCounters.Add(TotalEventsFired);

                TotalEventsPerSecond = PerformanceCountersHelper.CreatePerformanceCounter("# events per second", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(TotalEventsPerSecond);

                // Message performance counters
                TotalMessagesSent = PerformanceCountersHelper.CreatePerformanceCounter("Total messages sent", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(TotalMessagesSent);

                TotalMessagesPerSecond = PerformanceCountersHelper.CreatePerformanceCounter("# messages per second", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(TotalMessagesPerSecond);

                // Failure performance counters
                TotalFailedEvents = PerformanceCountersHelper.CreatePerformanceCounter("Total failed events", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(TotalFailedEvents);

                TotalFailedMessages = PerformanceCountersHelper.CreatePerformanceCounter("Total failed messages", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(TotalFailedMessages);

                // Ping performance counters
                TotalPingsSent = PerformanceCountersHelper.CreatePerformanceCounter("Total pings fired", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(TotalPingsSent);

                TotalPingsPerSecond = PerformanceCountersHelper.CreatePerformanceCounter("# pings per second", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(TotalPingsPerSecond);

                TotalFailedPings = PerformanceCountersHelper.CreatePerformanceCounter("Total failed pings", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(TotalFailedPings);

                TotalRegisteredServices = PerformanceCountersHelper.CreatePerformanceCounter("Total registered services", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(TotalRegisteredServices);

                TotalEntityDataChangedEventsFired = PerformanceCountersHelper.CreatePerformanceCounter("Total Entity Data Changed events", CategoryName, mInstanceName);
                mAllPerformanceCounters.Add(TotalEntityDataChangedEventsFired);

                // Set only after every counter opened; Close skips all release work while this is
                // false.
                CreatedSuccessfully = true;
            }
            catch (Exception ex)
            {
                CreatedSuccessfully = false;
                // The whole exception is logged, including any inner exception and stack trace.
                Logger.Log(Level.Error, "Error creating performance counters for messaging service {0}", ex);
            }
        }
    }
}
