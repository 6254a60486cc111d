/*
 * Holds shared logging tokens for reporting and performance output and looks up a per-call
 * redirect token stored on a media record.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.Workflow.Common
{
    public class LoggingTokens
    {
        private const string mReporting = "Reporting";
        private const string mPerformance = "Performance";

        #region Tokens
        /// <summary>
        /// jaltaRen.Framework.Common.Logging.Token Performance
        /// </summary>
        public static Token Performance { get; private set; }

        /// <summary>
        /// jaltaRen.Framework.Common.Logging.Token Reporting
        /// </summary>
        public static Token Reporting { get; private set; }

        public static Token ACDRouter { get; private set; }

        #endregion

        #region Token utils
        /// <summary>
        /// Runs once before first use of any static member, so Reporting and Performance are set
        /// before callers read them.
        /// </summary>
        static LoggingTokens()
        {
            Reporting = new Token(mReporting);
            Performance = new Token(mPerformance);
        }

        /// <summary>
        /// Returns the token stored under the "&lt;&lt;TokenId&gt;&gt;" variable of the record; a
        /// null record, a missing value or an exception all yield a token with an empty name, and
        /// exceptions are logged rather than thrown.
        /// </summary>
        public static Token GetRedirectToken(IMediaRecord mediaRecord)
        {
            Token retToken = new Token("");
            try
            {
                if (mediaRecord != null)
                {
                    Token tmpToken = mediaRecord.GetVariableData<Token>("<<TokenId>>");
                    if (tmpToken != null)
                    {
                        retToken = tmpToken;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return retToken;
        }

        #endregion
    }
}
