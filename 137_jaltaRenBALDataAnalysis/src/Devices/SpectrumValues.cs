/*
 * Holds nine integer thresholds for one device and spectrum type, and maps measured values to
 * numbered buckets between them. Load fills the thresholds from the first matching row of the
 * cached queue spectrum table. Credit turns a value into a bucket from 1 to 10, and ValueAtBucket
 * gives the upper bound of a bucket.
 */
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    /// <summary>
    ///  Queue Performance Bar Valuations
    /// </summary>
    public class SpectrumValues
    {
        #region Variables
        private Device m_Device;
        private SpectrumTypes m_Type;

        public const int THRESHOLD_COUNT = 9;
        private int[] m_Thresholds;

        #endregion

        #region Properties
        public int MaxBuckets
        {
            get { return THRESHOLD_COUNT; }
        }
        #endregion

        #region Constructors
        public SpectrumValues(SpectrumTypes type, Device device)
        {
            m_Device = device;
            m_Type = type;
            Clear();
        }
        #endregion

        #region Methods
        public void Load()
        {
            Clear();
            DSYourSite.tblConfig_QueueSpectrumsRow[] rows =
                Global.YoursiteDS.tblConfig_QueueSpectrums.Select(
                    string.Format("FKQueue = '{0}' AND FKSpectrumType = '{1}'",
                    m_Device.PKey, m_Type.GetHashCode())) as DSYourSite.tblConfig_QueueSpectrumsRow[];

            // With no matching row, the thresholds stay at the zeros set by Clear. A column that
            // cannot be read as int is logged and its threshold stays zero, while the other
            // columns still load.
            if ((rows != null) && (rows.Length > 0))
            {
                DSYourSite.tblConfig_QueueSpectrumsRow qsr = rows[0];
                for (int i = 0; i < THRESHOLD_COUNT; i++)
                {
                    try
                    {
                        m_Thresholds[i] = (int)qsr[string.Format("ThreshHold{0}", i + 1)];
                    }
                    catch
                    {
                        Logger.Log(Level.Warning, new Token(typeof(SpectrumValues)),
                            "Can't Load Column: ThreshHold{0}", i + 1);
                    }
                }
            }
        }

        public void Clear()
        {
            m_Thresholds = null;
            // A fresh array drops any values left from an earlier Load.
            m_Thresholds = new int[THRESHOLD_COUNT];
        }

        /// <summary>
        /// Returns the 1-based index of the first threshold that is not below actualValue, scanning
        /// in order. With thresholds 10,20,...,90, the value 15 fails 10, passes 20 and gives 2,
        /// while 95 passes none and gives 10. After Clear every threshold is 0, so any value up to
        /// 0 gives 1 and any positive value gives 10.
        /// </summary>
        public int Credit(int actualValue)
        {
            for (int i = 0; i < MaxBuckets; i++)
            {
                int threshold = m_Thresholds[i];
                if (actualValue <= threshold)
                {
                    return i + 1;
                }
            }
            return MaxBuckets + 1;
        }

        /// <summary>
        /// Buckets 1 to 9 return their threshold, so bucket 2 gives the second one. Bucket 10 or
        /// more gives int.MaxValue and 0 or less gives int.MinValue, so the overflow bucket from
        /// Credit has no upper limit.
        /// </summary>
        public int ValueAtBucket(int bucket)
        {
            int index = bucket - 1;
            if (index >= MaxBuckets)
            {
                return int.MaxValue;
            }

            if (index < 0)
            {
                return int.MinValue;
            }
            return m_Thresholds[index];
        }
        #endregion
    }
}
