/*
 * Holds one SummarizeCompletedReturnCodes value, which is set once in the constructor and read
 * through ReturnCode.
 */
namespace jaltaRen.BAL.DataAnalysis
{
	public class SummarizeProcessingCompletedEventArgs
	{
		public SummarizeProcessingCompletedEventArgs(SummarizeCompletedReturnCodes returnCode)
		{
			this.m_RetCode = returnCode;
		}

		public SummarizeCompletedReturnCodes ReturnCode
		{
			get { return this.m_RetCode; }
		}
		private SummarizeCompletedReturnCodes m_RetCode;
	}
}
