using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// Raised when a csv file import fails: for one field (the message says why), or for the whole
    /// file, carrying each failed cell in Failures.
    /// </summary>
    [Serializable]
    public class ImportException : Exception
    {
        private readonly List<ImportFailure> m_failures = new List<ImportFailure>();

        public ImportException(string message) : base(message)
        {
        }

        public ImportException(List<ImportFailure> failures) : base(string.Empty)
        {
            m_failures = failures;
        }

        public ImportException(List<ImportFailure> failures, Exception innerException)
            : base(innerException.Message, innerException)
        {
            m_failures = failures;
        }

        protected ImportException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            m_failures = (List<ImportFailure>)info.GetValue("Failures", typeof(List<ImportFailure>));
        }

        /// <summary>
        /// The cells that failed, by line; empty when one field failed.
        /// </summary>
        public List<ImportFailure> Failures
        {
            get { return m_failures; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Failures", m_failures, typeof(List<ImportFailure>));
        }
    }
}
