using System.Collections.Generic;
using System.Diagnostics;

namespace jaltaRen.Configuration.EnterpriseServices.Diagnostics
{
    /// <summary>
    /// PerformanceCounter abstract class that handles opening and closing performance counters.
    /// </summary>
    public abstract class PerformanceCounters : IPerformanceCounters
    {
        #region Variables

        /// <summary>
        /// generic list that contains the list of created performance counters</summary>
        protected List<PerformanceCounter> mAllPerformanceCounters = new List<PerformanceCounter>();

        /// <summary>
        /// Store the name of the service using the instance so that its performance counters are instantiable - created in Create
        /// </summary>
        protected string mInstanceName;

        #endregion

        #region Properties

        /// <summary>
        /// Field for the category descriptor of the PerformanceCounter category object
        /// </summary>
        public string CategoryName { get; protected set; }

        /// <summary>
        /// Field for the category decritor of the counter.
        /// </summary>
        public string CategoryDescription { get; protected set; }

        /// <summary>
        /// Was the counter created successfully?
        /// </summary>
        public bool CreatedSuccessfully { get; protected set; }

        #endregion

        /// <summary>
        /// Delete the category for the performance counter - used mostly for unit test
        /// </summary>
        public virtual void DeleteCategory()
        {
            //delete the category
            if (PerformanceCounterCategory.Exists(CategoryName))
                PerformanceCounterCategory.Delete(CategoryName);
        }

        /// <summary>
        /// Closes the performance counters
        /// </summary>
        public virtual void Close()
        {
            //close the performance counters
            if (PerformanceCounterCategory.Exists(CategoryName) && CreatedSuccessfully)
            {
                //walk through perf counters and delete each one
                foreach (PerformanceCounter p in mAllPerformanceCounters)
                {
                    // Skips empty entries so one missing counter does not stop the rest from being
                    // released.
                    if (p != null)
                    {
                        // Release happens in this order: close the handle, remove this process's
                        // instance from the shared counter data, then dispose.
                        p.Close();
                        p.RemoveInstance();
                        p.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// Each derived class registers its own category and opens its counters under the given
        /// instance name.
        /// </summary>
        public abstract void Create(string instanceName);
    }
}
