using Elderix.Routing.Common;
using jaltaRen.Framework.Common.Diagnostics;
using System.Reflection;
namespace jaltaRen.Ivr.Common.Performance
{
    /// <summary>
    /// Wraps one per-application counter set and one single-instance counter set.
    /// </summary>
    public  class DriverPerformanceCounter
    {
        #region Variables
       private CounterHelper<GeneralCounters> mMultiInstanceCounter;
       private CounterHelper<GeneralSingleInstance> mSingleInstanceCounter;
        #endregion //Variables

        #region Constructors/Destructor
        public DriverPerformanceCounter()
        {
            Initialize();
        }
        #endregion //Constructors/Destructor

        #region Private methods
        /// <summary>
        /// Instantiates all Performance Counters.
        /// </summary>
        private void Initialize()
        {
            // The counter instance is named after the entry assembly; GetEntryAssembly is null
            // when called from unmanaged hosts, which throws here.
            string appName = Assembly.GetEntryAssembly().GetName().Name;
            mMultiInstanceCounter = PerformanceHelper.CreateCounterHelper<GeneralCounters>(appName);
            // Counters are reset at construction, so values from an earlier run of the same
            // application do not carry over.
            PerformanceHelper.ResetCounters<GeneralCounters>(appName);

            mSingleInstanceCounter = PerformanceHelper.CreateCounterHelper<GeneralSingleInstance>();
            // The single-instance counters are shared by all processes, so this reset also clears
            // values other processes have written.
            PerformanceHelper.ResetCounters<GeneralSingleInstance>();
        }
        #endregion //Private methods

        #region Public Method

        /// <summary>
        /// Add value to Specified Counter in Counter
        /// </summary>
        /// <param name="counter"></param>
        public void Increment(GeneralCounters counter)
        {
            mMultiInstanceCounter.Increment(counter);
        }

        /// <summary>
        /// Decerement the specified counter by 1
        /// </summary>
        /// <param name="counter"></param>
        public void Decrement(GeneralCounters counter)
        {
            mMultiInstanceCounter.Decrement(counter);
        }
        /// <summary>
        /// Returns the counter's current raw value.
        /// </summary>
        public long GetRawValue(GeneralCounters counter)
        {
                return (mMultiInstanceCounter.GetInstance(counter)).RawValue;
        }


        /// <summary>
        /// Add value to Specified Counter in Counter
        /// </summary>
        /// <param name="counter"></param>
        public void Increment(GeneralSingleInstance counter)
        {
            mSingleInstanceCounter.Increment(counter);
        }

        /// <summary>
        /// Decerement the specified counter by 1
        /// </summary>
        /// <param name="counter"></param>
        public void Decrement(GeneralSingleInstance counter)
        {
            mSingleInstanceCounter.Decrement(counter);
        }

        /// <summary>
        /// Returns the counter's current raw value.
        /// </summary>
        public long GetRawValue(GeneralSingleInstance counter)
        {
            // Reads the base instance, unlike the multi-instance GetRawValue, which uses
            // GetInstance.
            return (mSingleInstanceCounter.GetBaseInstance(counter)).RawValue;
        }
        #endregion //Public Method
    }
}
