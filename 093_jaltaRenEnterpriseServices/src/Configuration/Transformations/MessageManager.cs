/*
 * Each Log method writes to the shared Logger at its own level and then replaces the stored status
 * text, and LogError also stores the exception's message and stack trace as the latest error. The
 * stored values are plain static strings, so each call overwrites the previous one and every
 * caller sees the same values.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using System.Windows.Forms;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Transformations
{
    /// <summary>
    /// Logs through the Logger and keeps the latest status and error text in static fields
    /// for display.
    /// </summary>
    public sealed class MessageManager
    {
        private static string m_MostRecentMessage = string.Empty;
        private static string m_LastError = string.Empty;

        /// <summary>
        /// A null ex throws when its Message is read, which happens after the log entry has been
        /// written.
        /// </summary>
        public static void LogError(Exception ex, string msg)
        {
            Logger.Log(Level.Error, "{0} - {1}", msg, ex);
            SetStatusMessage(msg);
            SetErrorMessage(ex.Message, ex.StackTrace);
        }

        public static void LogVerbose(string msg)
        {
            Logger.Log(Level.Verbose, "{0}", msg);
            SetStatusMessage(msg);
        }

        public static void LogWarning(string msg)
        {
            Logger.Log(Level.Warning, "{0}", msg);
            SetStatusMessage(msg);
        }

        public static void LogInformation(string msg)
        {
            Logger.Log(Level.Information, "{0}", msg);
            SetStatusMessage(msg);
        }

        public static void SetStatusMessage(string msg)
        {
            m_MostRecentMessage = msg;
        }

        public static void SetErrorMessage(string description, string stacktrace)
        {
            // Joins the two parts with a CRLF, so the description and the stack trace read back as
            // separate lines.
            m_LastError = description + "\r\n" + stacktrace;
        }

        public static string GetMostRecentErrorMessage()
        {
            return m_LastError;
        }

        public static string GetMostRecentStatusMessage()
        {
            return m_MostRecentMessage;
        }
    }
}
