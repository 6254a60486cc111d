/*
 * Provides numeric alarm inputs keyed by classifier. ExternalDataSource reads the value, metadata
 * and timestamp that other code pushed into the shared ExternalDataStore for one alarm id.
 * PerformanceCounterSource turns each classifier into a performance counter path by filling its
 * Path format string. It opens one read-only counter per classifier on first use, caches it until
 * Dispose, and stops reading counters that keep failing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Monitoring.ServerAgent.ServiceMonitoring;

namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    internal class ExternalDataSource : IDataSource<double>
    {
        private readonly Guid mAlarmId;

        public ExternalDataSource(Guid aAlarmId, string aPath)
        {
            mAlarmId = aAlarmId;
            Path = aPath;
        }

        public string Path
        {
            get; private set;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Each of the three getters does its own store lookup, so values read in separate calls
        /// can come from different SetValue updates.
        /// </summary>
        public double GetData(string aClassifier)
        {
            return ExternalDataStore.GetValue(mAlarmId, aClassifier).Item1;
        }

        public string GetMetaData(string aClassifier)
        {
            return ExternalDataStore.GetValue(mAlarmId, aClassifier).Item2;
        }

        public DateTime GetTimeCreated(string aClassifier)
        {
            return ExternalDataStore.GetValue(mAlarmId, aClassifier).Item3;
        }

        public IEnumerable<string> GetKnownClassifiers()
        {
            return ExternalDataStore.GetKnownClassifiers(mAlarmId);
        }
    }

    // generic counter
    internal class PerformanceCounterSource : IDataSource<double>
    {
        private readonly IClassifierSource mClassifierSource;
        private readonly IDictionary<string, PerformanceCounter> mCounterMap = new Dictionary<string, PerformanceCounter>();
        /// <summary>
        /// Counts failed reads per counter path rather than per classifier; the thresholds in
        /// GetData decide when a counter is given up.
        /// </summary>
        private readonly IDictionary<string, int> mCounterNotFoundCountMap = new Dictionary<string, int>();

        public PerformanceCounterSource(string path, IClassifierSource classifierSource)
        {
            mClassifierSource = classifierSource;
            Path = path;
        }

        public string Path
        {
            get; private set;
        }

        /// <summary>
        /// Works under the lock that also guards Dispose. Trace for one path: the first and second
        /// failures raise the count to 1 and 2. The third call logs the skip message once and sets
        /// the count to 3, and every later call returns 0 without touching the counter. A
        /// successful read does not reset the count.
        /// </summary>
        public double GetData(string classifier)
        {
            lock (mCounterMap)
            {
                string counterPath = GetCounterPath(classifier);
                if (!mCounterNotFoundCountMap.ContainsKey(counterPath))
                {
                    mCounterNotFoundCountMap.Add(counterPath, 0);
                }

                if (mCounterNotFoundCountMap[counterPath] > 2)
                {
                    return 0;
                }
                if (mCounterNotFoundCountMap[counterPath] == 2)
                {
                    Logger.Log(this, Level.Debug,
                               "Unable to read value from counter {0}.  This performance counter might not exist on this server and will be skipped until the Server Monitoring Agent has been restarted.",
                               counterPath);
                    mCounterNotFoundCountMap[counterPath]++;
                    return 0;
                }
                try
                {
                    return GetCounterFor(classifier).NextValue();
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Debug,
                               "Unable to read value from counter {0}.  Received error:  {1}:  {2}",
                               counterPath, ex.GetType(), ex.Message);
                    mCounterNotFoundCountMap[counterPath]++;
                }
            }

            // Reached only after a failed read, so callers cannot tell this 0 from a genuine zero
            // reading.
            return 0;
        }

        public string GetMetaData(string classifier)
        {
            return null;
        }

        public IEnumerable<string> GetKnownClassifiers()
        {
            return mClassifierSource.GetKnownClassifiers();
        }

        public void Dispose()
        {
            lock (mCounterMap)
            {
                mCounterMap.Values.ForEach(counter =>
                                           counter.Dispose());
                mCounterMap.Clear();
            }
        }

        private PerformanceCounter GetCounterFor(string classifier)
        {
            PerformanceCounter counter;
            if (!mCounterMap.TryGetValue(classifier, out counter))
            {
                string counterPath = GetCounterPath(classifier);
                // Segments are category, counter and optional instance. Empty segments are
                // dropped, so a doubled slash still yields two parts, while one part or more than
                // three throw, which GetData counts as a failure.
                string[] items = counterPath.Split(new[] {'/'}, StringSplitOptions.RemoveEmptyEntries);
                if (items.Length == 2 || items.Length == 3)
                {
                    // The last argument opens the counter read-only; a two-part path uses an empty
                    // instance name.
                    counter = new PerformanceCounter(items[0], items[1], items.Length == 3 ? items[2] : string.Empty, true);
                    mCounterMap.Add(classifier, counter);
                }
                else
                {
                    throw new ArgumentException(string.Format("Bad counter format {0}",
                                                              counterPath));
                }
            }
            return counter;
        }

        private string GetCounterPath(string classifier)
        {
            // Path is a format string whose placeholders receive the classifier's parts after the
            // first, each passed through ServiceUtil.GetProcessNameFrom. With
            // RegisteredServicesClassifierSource the first part is the machine name, so {0} gets
            // the value derived from the service name. A placeholder beyond the available parts
            // makes string.Format throw.
            return string.Format(Path, AlarmUtil.SplitClassifier(classifier).Skip(1).Select(ServiceUtil.GetProcessNameFrom).Cast<object>().ToArray());
        }
    }
}
