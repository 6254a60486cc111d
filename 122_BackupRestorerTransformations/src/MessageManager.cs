/*
 * Static helpers send a message to the framework logger at a given level and also remember it, so
 * callers can later read the most recent status text and error detail.
 */
using System;
using jaltaRen.Framework.Common.Logging;

namespace BackupRestorer.Transformations
{
	public sealed class MessageManager
	{
		private static string	m_MostRecentMessage	= string.Empty;
		private static string	m_LastError			= string.Empty;

		#region Helper Functions
		#region Error Messages Helper Functions
		// error messages
		public static void LogError( Exception ex, string msg )
		{
			// The exception is dereferenced below for its message and stack trace, so ex must not
			// be null.
			jaltaRen.Framework.Common.Logging.Logger.Log( Level.Error, "{0} {1}", msg, ex );
			SetStatusMessage( msg );
			SetErrorMessage( ex.Message, ex.StackTrace);
		}

		// verbose messages
		public static void LogVerbose( string msg )
		{
			jaltaRen.Framework.Common.Logging.Logger.Log( Level.Verbose, msg );
			SetStatusMessage( msg );
		}

		// warning messages
		public static void LogWarning( string msg )
		{
			jaltaRen.Framework.Common.Logging.Logger.Log( Level.Warning, msg );
			SetStatusMessage( msg );
		}

		// data messages
		public static void LogInformation( string msg )
		{
			jaltaRen.Framework.Common.Logging.Logger.Log( Level.Information, msg );
			SetStatusMessage( msg );
		}
		#endregion

		#region Message Utilities Helper Functions

		/// <summary>
		/// Only LogError sets the error text; the other log methods replace the status message but
		/// keep the last error.
		/// </summary>
		public static void SetStatusMessage( string msg )
		{
			m_MostRecentMessage	= msg;
		}

		public static void SetErrorMessage( string description, string stacktrace )
		{
			// The description and stack trace are joined by CRLF into one string.
			m_LastError			= description + "\r\n" + stacktrace;
		}

		public static string GetMostRecentErrorMessage()
		{
			return m_LastError;
		}

		public static string GetMostRecentStatusMessage()
		{
			return m_MostRecentMessage;
		}
		#endregion
		#endregion
	}
}
