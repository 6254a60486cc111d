using System;

namespace SqlFunctions {
    internal class MessageCatalog {
        /// <summary>
        /// Changes the current locale.
        /// </summary>
        public static void SetLanguage(string language) {
            // The lock is taken on a dedicated object that is never replaced,
            // so all callers lock on the same object.
            lock (languageLock) {
                currentLanguage = language;
            }
        }

        private static string FormatMessage(string format, object[] args) {
            string result = "";
            if (!CoreHelpers.IsNullOrEmpty(format)) {
                result = string.Format(format, args);
            }

            return result;
        }

        /// <summary>
        /// Returns the localized message identified by id
        /// </summary>
        /// <param name="resources">Consumers can pass resources explicitly</param>
        /// <param name="id">Kind of message</param>
        /// <param name="args">Information to be put at the message</param>
        /// <returns>The localized and formatted message.</returns>
        public static string GetMessage(ConnectorBase resources, string id, object[] args) {
            string message = id;
            string language;
            lock (languageLock) {
                language = currentLanguage;
            }
            // Lookup only happens for a non-default language and when resources are given;
            // otherwise the id itself is the message.
            if (resources != null && !language.Equals(DefaultLanguage)) {
                message = resources.o(language, message);
            }

            // Args are required to be non-null; with none, the text is returned unformatted so
            // braces in it are not read as placeholders.
            if (args.Length > 0) {
                message = FormatMessage(message, args);
            }

            return message;
        }

        /// <summary>
        /// Creates a ScriptException by using resources, errId and messageDescriptionId
        /// </summary>
        /// <param name="resources">A lower level specified resources.</param>
        /// <param name="errId">An error code.</param>
        /// <param name="messageDescriptionId">An description message id.</param>
        /// <param name="objs">Arguments to fill message description out.</param>
        /// <returns>A ScriptException instance created.</returns>
        public static ScriptException CreateException(ConnectorBase resources, string errId, string messageDescriptionId, object[] objs) {
            return CreateExceptionWithCause(resources, errId, messageDescriptionId, null, objs);
        }

        /// <summary>
        /// Creates a ScriptException by using resources, errId, messageDescriptionId and description.
        /// </summary>
        /// <param name="resources">A lower level specified resources.</param>
        /// <param name="errId">An error code.</param>
        /// <param name="messageDescriptionId">An description message id.</param>
        /// <param name="baseException">A lower level exception.</param>
        /// <param name="objs">Arguments to fill message description out.</param>
        /// <returns>A ScriptException instance created.</returns>
        public static ScriptException CreateExceptionWithCause(ConnectorBase resources, string errId, string messageDescriptionId, Exception baseException, object[] objs) {
            string message = GetMessage(resources, messageDescriptionId, objs);
            ScriptException exception = new ScriptException(errId, message, baseException);
            // With a cause, the full message carries the cause's stack trace.
            if (baseException != null) {
                exception.SetFullMessage(CoreHelpers.GetExceptionStackTrace(baseException));
            }

            return exception;
        }
        /// <summary>
        /// The current language starts as this value.
        /// </summary>
        public static string DefaultLanguage = "en";

        /// <summary>
        /// Resource names
        /// </summary>
        public static string AlternateLanguage = "jp";
        private static string currentLanguage = DefaultLanguage;
        private static readonly object languageLock = new object();
    }
}
