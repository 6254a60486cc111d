using System;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
	/// <summary>
	/// Records when a command finished executing and the MiTAI return code it produced.
	/// </summary>
	internal class MiTAICommandStamp
	{
		/// <summary>
		/// Only the return code can be changed after construction; the tag and completion time are
		/// fixed.
		/// </summary>
		public MiTAICommandStamp(Guid tag, DateTime exeComplTime, MITAI_RETURN_CODE sxReturn)
		{
			m_tag = tag;
			m_commandExecutionComplete = exeComplTime;
			m_returnCode = sxReturn;
		}

		public Guid Tag
		{
			get
			{
				return m_tag;
			}
		}

		public DateTime ExecutionCompleteTime
		{
			get
			{
				return m_commandExecutionComplete;
			}
		}

		/// <summary>
		/// Settable, so a code recorded at completion can later be replaced without creating a new
		/// stamp.
		/// </summary>
		public MITAI_RETURN_CODE MiTAIReturnCode
		{
			get
			{
				return m_returnCode;
			}
			set
			{
				m_returnCode = value;
			}
		}

		/// <summary>
		/// Identifies the command.
		/// </summary>
		private Guid m_tag;

		/// <summary>
		/// The time the command finished executing.
		/// </summary>
		private DateTime m_commandExecutionComplete;

		/// <summary>
		/// The MiTAI return code of the command.
		/// </summary>
		private MITAI_RETURN_CODE m_returnCode;
	}
}
