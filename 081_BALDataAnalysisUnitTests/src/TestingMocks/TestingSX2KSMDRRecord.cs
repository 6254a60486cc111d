/*
 * Test double of SX2KSMDRRecord that lets tests force the transferred-call flag and directly set
 * the called agent, called party and outbound pulsed digits, so crediting logic can be exercised
 * against chosen values.
 */
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;

namespace BAL.DataAnalysis.UnitTests.TestingMocks
{
  class TestingSX2KSMDRRecord : SX2KSMDRRecord
  {
    private bool isTransferredCall;

    public TestingSX2KSMDRRecord(MediaServer mediaServer, StatisticMgr deviceMgr, ICallSequencer callSequencer, ISMDRParser parser, string lastProcessedRecord)
      : base(mediaServer, deviceMgr, callSequencer, parser, lastProcessedRecord)
    { }

    public void SetIsTransferredCall(bool transferred)
    {
      isTransferredCall = transferred;
    }

    /// <summary>
    /// Returns only the value stored by SetIsTransferredCall, which is false until that method is
    /// called.
    /// </summary>
    public override bool IsTransferedCall
    {
      get
      {
        return isTransferredCall;
      }
    }

    /// <summary>
    /// Assigns one agent to both properties so the called agent and the called party always name
    /// the same device.
    /// </summary>
    public void SetCalledAgentAndParty(VoiceAgent agent)
    {
      CalledAgent = agent;
      CalledParty = agent;
    }

    public void SetOutboundPulsedDigitsDialed(string digits)
    {
      m_OutboundPulsedDigitsDialed = digits;
    }
  }
}
