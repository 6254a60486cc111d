/*
 * Logs each unhandled Web API exception at Critical level as one line holding the request URL,
 * when there is one, and the exception message.
 */
using jaltaRen.Framework.Common.Logging;
using System;
using System.Web;
using System.Web.Http.ExceptionHandling;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// Allow unhandled exceptions to be logged instead of just disappearing.
    /// </summary>
    public class GlobalErrorLogger : ExceptionLogger
    {
        internal class ExceptionMessage
        {
            public string SenderUri;
            public string Message;
        }

        public override void Log(ExceptionLoggerContext context)
        {
            Exception exception = context.Exception;

            ExceptionMessage message = new ExceptionMessage
            {
                SenderUri = context.Request.RequestUri != null ? "Request URL: " + context.Request.RequestUri.ToString() : "",
                Message = context.Exception.Message != null ? context.Exception.Message.ToString() : ""
            };

            Logger.Log(this, Level.Critical, "Unhandled Global Exception: Uri= {0}, Error Message={1}", message.SenderUri, message.Message);
        }
    }
}
