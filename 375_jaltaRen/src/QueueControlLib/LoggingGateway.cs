/*
 * Writes log entries tagged with the caller's declaring type. Each helper builds a Token from that
 * type's full name and puts the same name in front of the message; the helpers differ only in
 * level and extra detail. Callers pass MethodBase.GetCurrentMethod(), so each entry names the
 * declaring type, not the method.
 */
using System;
using System.Reflection;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.QueueControlLib
{
    /// <summary>
    /// Funnels internal logging through a common interface so we don't have to dupliate
    /// code to back up our logging levels, messages, and sources.
    /// </summary>
    internal class LoggingGateway
    {
        public static void LogError(MethodBase mb, string message)
        {
            Logger.Log(Level.Error, new Token(mb.DeclaringType.FullName), "{0} -  {1}", mb.DeclaringType.FullName, message);
        }

        public static void LogError(MethodBase mb, string message, Exception ex)
        {
            // Only the exception's stack trace is added, on its own lines after the message.
            string messageToLog = string.Format("{0}\r\nStack Trace:\r\n{1}", message, ex.StackTrace);
            Logger.Log(Level.Error, new Token(mb.DeclaringType.FullName), "{0} -  {1}", mb.DeclaringType.FullName, messageToLog);
        }

        public static void LogWarning(MethodBase mb, string message)
        {
            Logger.Log(Level.Warning, new Token(mb.DeclaringType.FullName), "{0} -  {1}", mb.DeclaringType.FullName, message);
        }

        public static void LogEvent(MethodBase mb, string message)
        {
            Logger.Log(Level.Info, new Token(mb.DeclaringType.FullName), "{0} -  {1}", mb.DeclaringType.FullName, message);
        }
        /// <summary>
        /// Logs at Info level exactly as LogEvent does.
        /// </summary>
        public static void LogEventEx(MethodBase mb, string message)
        {
            Logger.Log(Level.Info, new Token(mb.DeclaringType.FullName), "{0} -  {1}", mb.DeclaringType.FullName, message);
        }

        public static void LogComment(MethodBase mb, string message)
        {
            // Checked first so nothing is written when the Comment level is switched off.
            if (Logger.ShouldLog(Level.Comment))
            {
                Logger.Log(Level.Comment, new Token(mb.DeclaringType.FullName), "{0} -  {1}", mb.DeclaringType.FullName, message);
            }
        }

    }
}
