using System;

namespace jaltaRen.BAL
{
    /// <summary>
    /// A fault in the data that a data-analysis job read (300's SummarizeServer reports the days an
    /// inspector search found no data with it).
    /// </summary>
    [Serializable]
    public class DataException : Exception
    {
        public DataException(string message)
            : base(message)
        {
        }
    }
}
