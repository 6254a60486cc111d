/*
 * Tests VoiceMediaServer with Rhino Mocks stubs. One test sends a stubbed successful agent-login
 * ACD record into CreditACD, invoked by name, and checks that the ACD license login alarm reached
 * the handler. The other test checks VerifyVersion through a nested subclass. The handler sets
 * eventFired, and Setup clears it before each test.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Framework.Common.Reflection;
using Rhino.Mocks;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
	// ReSharper disable InconsistentNaming
	[TestFixture]
	// ReSharper restore InconsistentNaming
	public class VoiceMediaServerTests
	{
		[SetUp]
		public void Setup()
		{
			// Cleared before each test so a flag left set by an earlier test cannot make the alarm
			// assertion pass.
			eventFired = false;
		}

		[Test]
		public void SuccessfulAgentLoginShouldRaiseAlarmClearEvent()
		{
			var statMgr = MockRepository.GenerateStub<StatisticMgr>();

			var vms = new VoiceMediaServer(Guid.NewGuid(), "1", "VMS", statMgr);

			vms.ACDLicenseLoginAlarm += new ACDLicenseLoginAlarmEventHandler(MediaServerACDLicenseLoginAlarm);

			var acdRecord = MockRepository.GenerateStub<IACDRecord>();
			acdRecord.Stub(rec => rec.LastError).Return(ACDRecordReturnCodes.Success);

			var agent = MockRepository.GenerateStub<Agent>(Guid.Empty, vms, "1000", "1000", statMgr);
			agent.ID = "1000";

			acdRecord.Stub(rec => rec.Agent).Return(agent);

			var parser = MockRepository.GenerateStub<IACDParser>();
			parser.Stub(rec => rec.IsAgentLoginEvent).Return(true);

			acdRecord.Stub(rec => rec.Parser).Return(parser);

			// CreditACD is invoked by name through TypeUtil.Invoke rather than called directly.
			TypeUtil.Invoke(vms, "CreditACD", new object[] {acdRecord});

			Assert.IsTrue(eventFired);
		}

		[Test]
		public void PbxVersionVerification()
		{
			var statMgr = MockRepository.GenerateStub<StatisticMgr>();

			var vmServer = new VoiceMediaServerTest(Guid.NewGuid(), "1", "VMS", statMgr);

			// Passes when the leading major number is at least the minimum: "6.2.0" passes for 5
			// and 6 but fails for 7.
			Assert.IsFalse(vmServer.CheckVersion("6.2.0", 7));
			Assert.IsTrue(vmServer.CheckVersion("6.2.0", 6));
			Assert.IsTrue(vmServer.CheckVersion("6.2.0", 5));

			// A trailing suffix such as "_X" or "_2" still allows the major number to be read, and
			// two-digit majors like 10 compare correctly.
			Assert.IsTrue(vmServer.CheckVersion("6.2.0_X", 6));
			Assert.IsTrue(vmServer.CheckVersion("10.2.0.26_2", 10));
			Assert.IsFalse(vmServer.CheckVersion("10.2.0.26_2", 11));
		}

		private bool eventFired;

		private void MediaServerACDLicenseLoginAlarm(object sender, AgentLoginLicensedEventArgs e)
		{
			eventFired = true;
		}

		/// <summary>
		/// Derived type used only to call the static VerifyVersion through CheckVersion.
		/// </summary>
		internal class VoiceMediaServerTest : VoiceMediaServer
		{
			internal VoiceMediaServerTest(Guid pKey, string iD, string name, StatisticMgr deviceMgr) : base(pKey, iD, name, deviceMgr)
			{
			}

			internal bool CheckVersion(string pbxVersion, int minimumMajorVersion)
			{
				return VoiceMediaServer.VerifyVersion(pbxVersion, minimumMajorVersion);
			}
		}
	}
}
