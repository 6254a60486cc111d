using System;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// A CSV import that is refused as a whole, e.g. for a licence limit or a row that names
    /// nothing known; the message says why. Serializable, so it crosses the data portal.
    /// </summary>
    [Serializable]
    public class ImportException : Exception
    {
        public ImportException(string message)
            : base(message)
        { }

        protected ImportException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
