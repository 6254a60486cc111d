/*
 * Subclass of CallInfo that exposes two base methods as public wrappers, so tests can call them
 * directly on a call.
 */
using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.CallLifeCycle;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
	public class TestingCallInfo : CallInfo
	{
		public TestingCallInfo(CallInfoMgr callInfoManager) : base(callInfoManager)
		{
		}

		public void FlushClassificationCodes()
		{
			base.FlushClassificationCodes();
		}

		public void EnforceClassificationCodeRequirements()
		{
			base.EnforceClassificationCodeRequirements();
		}
	}
}
