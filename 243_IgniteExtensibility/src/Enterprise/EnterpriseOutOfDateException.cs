/*
 * Exception for a mismatch with the enterprise support assembly; its message embeds the accessed
 * type and the inner failure's text.
 */
namespace Ignite.Extensibility.Enterprise
{
    using System;

    public class EnterpriseOutOfDateException : Exception
    {
        /// <summary>
        /// The inner error is kept only as message text, not as InnerException.
        /// </summary>
        public EnterpriseOutOfDateException(Type attemptedAccessObjectType, string exceptionMessage)
            : base(string.Format("An attempt was made to access an enterprise object, but it appears the version of the support assembly does not match the version the application expects.\r\nObject type accessed: {0}\r\nInner Exception: {1}", attemptedAccessObjectType.ToString(), exceptionMessage))
        { }
    }
}
