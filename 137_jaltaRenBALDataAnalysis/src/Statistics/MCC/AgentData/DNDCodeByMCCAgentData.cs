/*
 * Holds per-interval do-not-disturb counts and durations for one DND reason code and one MCC
 * agent. This type does not override Credit, so DNDCount and DNDDuration change only when callers
 * use the setters, and each setter marks the data Dirty. Flush writes the data through the code
 * device's VoiceDeviceStatStream.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData
{
	public class DNDCodeByMCCAgentData : jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice.DeviceByDeviceIntervalData, jaltaRen.BAL.DataAnalysis.Interfaces.IDNDCodeByAgentInterval, jaltaRen.BAL.DataAnalysis.Interfaces.IDeviceByDeviceIntervalData, jaltaRen.BAL.DataAnalysis.Interfaces.IDeviceByDeviceData, jaltaRen.BAL.DataAnalysis.Interfaces.IData
	{
		private int m_iDNDCount;
		private int m_iDNDDuration;
		/// <summary>
		/// Set in the constructor from the agent argument and guaranteed non-null once construction
		/// succeeds.
		/// </summary>
		private jaltaRen.BAL.DataAnalysis.Statistics.Mcc.MCCAgent m_Agent;
		public int DNDCount
		{
			get
			{
				return this.m_iDNDCount;
			}
			set
			{
				this.m_iDNDCount = value;
				// Setting Dirty is what makes the next Flush write this interval.
				base.Dirty = true;
			}
		}
		public int DNDDuration
		{
			get
			{
				return this.m_iDNDDuration;
			}
			set
			{
				this.m_iDNDDuration = value;
				base.Dirty = true;
			}
		}
		public override jaltaRen.BAL.DataAnalysis.Interfaces.DataTypes Type
		{
			get
			{
				return jaltaRen.BAL.DataAnalysis.Interfaces.DataTypes.DNDCodeByAgent;
			}
		}
		public DNDCodeByMCCAgentData(System.DateTime time, jaltaRen.BAL.DataAnalysis.Devices.DNDCode dndCode, jaltaRen.BAL.DataAnalysis.Devices.Device agent) : base(time, dndCode, agent)
		{
			// The reason-code type is checked after the base constructor has run. A null dndCode
			// throws NullReferenceException here.
			if (jaltaRen.BAL.DeviceTypes.DNDReasonCode != dndCode.Type)
			{
				throw new System.Exception("DND Device passed in is not a DNDReasonCode Device");
			}
			// The as-cast gives null both for a null agent and for an agent that is not an
			// MCCAgent, so either case throws below.
			this.m_Agent = (agent as jaltaRen.BAL.DataAnalysis.Statistics.Mcc.MCCAgent);
			if (this.m_Agent == null)
			{
				throw new System.Exception("Cast for Agent failed");
			}
		}
		/// <summary>
		/// Dirty is cleared before writing and set again if the base flush or stream update fails,
		/// so the data is retried on a later flush.
		/// </summary>
		public override bool Flush(System.DateTime time)
		{
			base.Dirty = false;
			// The && short-circuits, so UpdateDNDCodeByAgent runs only after a successful base
			// flush.
			bool flushed = base.Flush(time) && base.Device.StatisticManager.VoiceDeviceStatStream.UpdateDNDCodeByAgent(this);
			if (!flushed)
			{
				base.Dirty = true;
			}
			return flushed;
		}
	}
}
