using System;

namespace jaltaRen.CCS.Data
{
    /// <summary>
    /// A failed connection to the CCS database; the SqlException that caused it is the inner
    /// exception (the client's login tells a database it cannot open from other failures by it).
    /// </summary>
    public class CCS_SQLConnectionException : Exception
    {
        public CCS_SQLConnectionException(Exception innerException)
            : base(innerException.Message, innerException)
        {
        }
    }
}
