/*
 * Carries an error code and message to handlers of the client's Error event; both are set once, at
 * construction.
 */
using System;

namespace jaltaRen.Net.Sockets
{
	public class ErrorEventArgs
		: EventArgs
	{
		protected ErrorCode m_errorCode;
		protected string m_msg;

		public ErrorCode ErrorCode
		{
			get { return m_errorCode; }
		}

		public string Message
		{
			get { return m_msg; }
		}

		public ErrorEventArgs( ErrorCode errorCode, string msg )
		{
			m_errorCode = errorCode;
			m_msg = msg;
		}
	}
}
