using System;
using System.Net.Sockets;

namespace SqlFunctions {
	/// <summary>
	/// The Exception Handler class.
	/// </summary>
	internal sealed class CodedException : Exception {
		/// <summary>
		/// Returns the error message of the exception.
		/// </summary>
		/// <param name="e">the <c>Exception</c> instance.</param>
		/// <returns>the immediate message.</returns>
		/// <remarks>
		/// This message only applies to the current Exception instace. 
		/// Any nested Exception is not included in the result.
		/// </remarks>
		public static string MessageOf (Exception e) { 
			string s = e.Message;
			return s;
		}

		/// <summary>
		/// Returns the error ID of the Exception.
		/// </summary>
		/// <param name="e">The <c>Exception</c> instance.</param>
		/// <returns>the error ID.</returns>
		public static int CodeOf (Exception e) {
			int i = ResolveCode (e);
			return i;
		}

		private static int ResolveCode (Exception e) { 
			int i;
			// Codes from coded exceptions are kept, socket errors use their OS code, anything else
			// gets 700.
			if (e is CodedException) {
				i = ((CodedException)e).GetErrorCode ();
			} else if (e is SocketException) {
				i = ((SocketException)e).ErrorCode;
			} else {
				i = 700;
			}
			return i;
		}

		private static string ResolveMessage (Exception e) { 
			string s;
			if (e is CodedException) {
				s = ((CodedException)e).GetMessageText ();
			} else {
				// Wrapped system errors get a prefix and their own message only, without inner
				// exceptions.
				s = "System error: " + MessageOf (e);
			}
			return s;
		}

		private int id = 0;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="e">If not null, this is the previous exception in the try-catch chain.</param>
		/// <param name="id">The error id.</param>
		/// <param name="message">The error message.</param>
		public CodedException (Exception e, int id, string message) : base (message, e) {
			this.id = id;
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="id">The error id.</param>
		/// <param name="message">The error message.</param>
		public CodedException (int id, string message) : this (null, id, message) { }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="e">If not null, this is the previous exception in the try-catch chain.</param>
		/// <param name="message">The error message.</param>
		public CodedException (Exception e, string message) : this (e, ResolveCode (e), message) { }
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="e">If not null, this is the previous exception in the try-catch chain.</param>
		public CodedException (Exception e) : this (e, ResolveMessage (e)) { }

		/// <summary>
		/// Retrieves the ID of the Exception.
		/// </summary>
		/// <returns>the ID of the Exception.</returns>
		public int GetErrorCode () {
			int i = this.id;
			return i;
		}

		/// <summary>
		/// Retrieves the message associated to the Exception.
		/// </summary>
		/// <returns>the message of the Exception.</returns>
		public string GetMessageText () {
			string s = this.Message;
			return s;
		}
	}
}
