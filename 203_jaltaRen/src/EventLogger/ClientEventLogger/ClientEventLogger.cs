/*
 * Provides a logger whose members do nothing: GetInstance returns null, both LogEvent overloads
 * return false, and LogComment and LogError return without effect.
 */
using System;
using System.Web;

using jaltaRen.Framework.Common.EventLogger;
using jaltaRen.Framework.Common.Logging.Core;
using Newtonsoft.Json;
using jaltaRen.Framework.Common.Configuration;

namespace jaltaRen.EventLogger.ClientEventLogger
{
    [Obsolete("Not used anymore")]
    public class ClientEventLogger
    {
        /// <summary>
        /// Callers get null here, so any instance call on the result throws NullReferenceException.
        /// </summary>
        public static ClientEventLogger GetInstance()
        {
            return null;
        }

        private bool LogEvent(EEventLevel eventLevel, Event eventToLog)
        {
            return false;
        }

        public bool LogEvent(Exception ex)
        {
            return false;
        }

        public void LogComment(string eventHeader, string eventMessage)
        { 
        }
        
        public void LogError(string eventHeader, string eventMessage)
        {
        }

    }
}
