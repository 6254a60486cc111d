/*
 * An agent shift that holds no agent of its own: the agent, validity, and the MKB and DND codes
 * are all read through the owning AgnAgentShifts. IsDeviceValid covers a null agent, but MKBCode
 * and DNDCode dereference it directly, so they require one.
 */
using System;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
	public class AgnAgentShift : AgentShift
    {		
        #region Properties
		
        public ConvAgent AssocAgent { get { return MyAgnAgentShifts.Agent; } }

        public override bool IsDeviceValid { get { return AssocAgent != null; } }

        public override Devices.MKBCode MKBCode { get { return AssocAgent.MKBCode; } }

        public override Devices.DNDCode DNDCode { get { return AssocAgent.DNDCode; } }

        public AgnAgentShifts MyAgnAgentShifts { get; set; }

		#endregion Properties

        #region Constructor

        public AgnAgentShift(DateTime time, AgnAgentShifts agentShifts)
			: base (time, agentShifts)
		{
            MyAgnAgentShifts = agentShifts;
		}

        #endregion Constructor

    }
}
