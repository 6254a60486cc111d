/*
 * Builds exceptions whose messages come from a fixed table of numeric error codes. Callers either
 * pass a code alone or add detail text after a colon. Unknown codes get no text from the table.
 */
using System;

namespace SqlFunctions
{
	internal sealed class ErrorFactory2
	{
		#region Internal Methods

		internal static Exception CreateException(int code)
		{
			return new Exception(GetMessage(code));
		}

		/// <summary>
		/// The detail follows the table message after a colon with no space, so code 201 with
		/// detail "x" gives "Cannot execute a command on a closed connection.:x".
		/// </summary>
		internal static Exception CreateException(int code, string detail)
		{
			return new Exception(GetMessage(code) + ":" + detail);
		}

		/// <summary>
		/// Codes fall into groups: 1xx timeout, 2xx connection state, 3xx reader state, 4xx command
		/// and table definition rules. Code 450 covers offline execution.
		/// </summary>
		internal static string GetMessage(int code)
		{
			switch (code)
			{
				case 101:
					return "The command could not be executed within the specified timeout.";
				case 200:
					return "The connection is already open.";
				case 201:
					return "Cannot execute a command on a closed connection.";
				case 240:
					return "You must specify a connection object before executing the command.";
				case 300:
					return "Cannot read a closed data reader.";
				case 301:
					return "Cannot access values on result set without calling Read() at least once.";
				case 302:
					return "Cannot read past the last record in the result set.";
				case 401:
					return "Unable to resolve the function name.";
				case 402:
					return "Cannot execute the command. SQL join is not supported.";
				case 403:
					return "SQL Server requires OrderBy clause to be set when Limit is used.";
				case 404:
					return "The cache database selected does not support for renaming a table.";
				case 405:
					return "The primary key must be specified to make changes.";
				case 406:
					return "The auto-increment field must be a primary key.";
				case 407:
					return "The table can only have one auto-increment field.";
				case 408:
					return "The auto-increment field must be an integer.";
				case 409:
					return "The table can only have one primary key when there is a auto-increment field.";
				case 450:
					return "The specified command cannot be executed when offline.";
				default:
					return "";
			}
		}

		/// <summary>
		/// Returns the same exception object without wrapping it, so the original type and stack
		/// trace are kept.
		/// </summary>
		internal static Exception PassThrough(Exception exception)
		{
			return exception;
		}

		#endregion
	}
}
