using System.Threading;
using System;
using System.Text;
using System.Windows.Forms;

using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.Client.Properties;

using Syncfusion.Windows.Forms.Tools;
using jaltaRen.Framework.Common.Logging;
using Logger = jaltaRen.Framework.Common.Logging.Logger;

namespace jaltaRen.CCS.Client
{
    public partial class CCSClientForm : RibbonForm
    {
        #region Classes

        /// <summary>
        /// A list entry that shows Name through ToString while keeping ID for selection handling.
        /// </summary>
        private struct InsertListItem
        {
            private Guid m_id;
            private string m_name;

            public InsertListItem(Guid id, string name)
            {
                this.m_id = id;
                this.m_name = name;
            }

            public Guid ID
            {
                get { return m_id; }
            }

            public string Name
            {
                get { return m_name; }
            }

            public override string ToString()
            {
                return m_name;
            }
        }

        /// <summary>
        /// Same pattern as InsertListItem, pairing an InsertType value with its display name.
        /// </summary>
        private struct InsertTypeListItem
        {
            private InsertType m_insertType;
            private string m_name;

            public InsertTypeListItem(InsertType insertType, string name)
            {
                this.m_insertType = insertType;
                this.m_name = name;
            }

            public InsertType InsertType
            {
                get { return m_insertType; }
            }

            public string Name
            {
                get { return m_name; }
            }

            public override string ToString()
            {
                return m_name;
            }
        }

        #endregion
    }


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
