using System;
using System.IO;
using Rebex;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Storage.Common.Helpers
{
    /// <summary>
    /// Rebex custom logger.
    /// </summary>
    public class RebexCustomLogger : LogWriterBase
    {
        private Token mLoggingToken;

        /// <summary>
        /// Initializes a new instance of the <see cref="RebexCustomLogger" /> class.
        /// </summary>
        /// <param name="loggingToken">Logging Token.</param>
        /// <param name="rebexLogLevel">Rebex Log Level.</param>
        public RebexCustomLogger(string loggingToken, LogLevel rebexLogLevel = LogLevel.Info)
        {
            // The level is set before the try block, so it applies even if setting up the redirect
            // fails.
            this.Level = rebexLogLevel;

            try
            {
                // Each token writes to its own file, named token.log, in the logs directory.
                var fileName = string.Format("{0}.log", loggingToken);

                var logFile = new FileInfo(Path.Combine(jaltaRen.BAL.Settings.Common.LogsDir, fileName));

                this.mLoggingToken = new Token(loggingToken);

                //// Remove out if existing rebex log redirect for current token.
                Logger.RuntimeRedirects.RemoveRedirects(this.mLoggingToken.RedirectToken);

                //// Set up runtime active log re-direct for current token.
                Logger.RuntimeRedirects.SetupRedirects(logFile, this.mLoggingToken.RedirectToken);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsClosed.
        /// </summary>
        protected override bool IsClosed => base.IsClosed;

        /// <summary>
        /// Method that closes the logger.
        /// </summary>
        public override void Close()
        {
            base.Close();
        }

        /// <summary>
        /// method that writes to the log.
        /// </summary>
        /// <param name="message">log message.</param>
        protected override void WriteMessage(string message)
        {
            // Every message from the mail library is written at Information, whatever its own
            // level.
            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Information, this.mLoggingToken, message);
        }
    }
}
