using System;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
	/// <summary>
	/// A generic exception thrown by <see cref="MiTAIEngine"/> and its internals. Different <see cref="MiTAIEngine"/> 
	/// methods may throw more specific or derived exceptions, as appropriate.
	/// </summary>
	public class MitaiException : Exception
	{
		/// <summary>
		/// Initializes a new instance of <see cref="MitaiException"/>.
		/// </summary>
		/// <param name="message">An informational message describing the error or exception condition encountered.</param>
		/// <param name="mitaiError">The MiTAI error code received when the exception occurred.</param>
		public MitaiException(string message, MITAI_RETURN_CODE mitaiError) : base(message)
		{
			// This replaces the field's default of SXERR_FAIL, so the code that was passed in is
			// the one callers always read.
			m_mitaiError = mitaiError;
		}

		// Accessor for the MiTAI error code involved with creating the exception condition.
		public MITAI_RETURN_CODE MitaiReturnCode
		{
			get
			{
				return m_mitaiError;
			}
		}

		// Stores the MiTAI error code.
		private MITAI_RETURN_CODE m_mitaiError = MITAI_RETURN_CODE.SXERR_FAIL;
	}
}
