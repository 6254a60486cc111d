using System;
using System.Text;

using jaltaRen.Framework.Common.Logging;
using Logger = jaltaRen.Framework.Common.Logging.Logger;

namespace jaltaRen.CCS.Client
{
    /// <summary>
    /// A static class to support properly logging messages from SQL and CCS forms
    /// as well as properly logging exception resulting from programming problems.
    /// </summary>
    public static class LoggerWrapper
    {
        #region Public Methods

        /// <summary>
        /// Takes an exception and logs it along with its inner exceptions into a
        /// .log file. Uses Resource string for formatting prior to sending to the
        /// logger.
        /// </summary>
        /// <param name="exception">exception to be logged</param>
        public static void LogException(Exception exception, string message)
        {
            // Any failure while building or writing the entry is swallowed so that logging from an
            // exception handler cannot raise a second exception.
            try
            {
                StringBuilder exceptionString = new StringBuilder();

                Exception curException = exception;
                // Walks the InnerException chain outermost first, so the root cause is logged
                // last; a null exception yields an empty chain and the null dereference below is
                // swallowed.
                while (curException != null)
                {
                    exceptionString.Append(curException.Message).Append(Environment.NewLine);
                    exceptionString.Append(curException.StackTrace).Append(Environment.NewLine);
                    exceptionString.Append(Environment.NewLine);

                    curException = curException.InnerException;
                }

                // Arguments fill message's {0} with the outermost message and {1} with the whole
                // chain; the messages passed in here take exactly those two placeholders.
                Logger.Log(Level.Normal, message, exception.Message, exceptionString);
            }
            catch (Exception)
            {

            }
        }

        #endregion
    }
}
