/*
 * Holds per-interval make-busy counts and durations for one make-busy reason code and one MCC
 * agent. There is no Credit override here, so the values change only through the setters, and each
 * setter marks the data Dirty. Flush sends the data to the code device's VoiceDeviceStatStream and
 * keeps it Dirty when that fails.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData
{
	public class MakeBusyCodeByMCCAgentData : jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice.DeviceByDeviceIntervalData, jaltaRen.BAL.DataAnalysis.Interfaces.IMakeBusyCodeByAgentInterval, jaltaRen.BAL.DataAnalysis.Interfaces.IDeviceByDeviceIntervalData, jaltaRen.BAL.DataAnalysis.Interfaces.IDeviceByDeviceData, jaltaRen.BAL.DataAnalysis.Interfaces.IData
	{
		private int m_iMkBCount;
		private int m_iMkBDuration;
		/// <summary>
		/// Assigned only in the constructor and never null once construction succeeds.
		/// </summary>
		private jaltaRen.BAL.DataAnalysis.Statistics.Mcc.MCCAgent m_Agent;
		public int MkBCount
		{
			get
			{
				return this.m_iMkBCount;
			}
			set
			{
				this.m_iMkBCount = value;
				// Marks the interval for writing on the next Flush.
				base.Dirty = true;
			}
		}
		public int MkBDuration
		{
			get
			{
				return this.m_iMkBDuration;
			}
			set
			{
				this.m_iMkBDuration = value;
				base.Dirty = true;
			}
		}
		public override jaltaRen.BAL.DataAnalysis.Interfaces.DataTypes Type
		{
			get
			{
				return jaltaRen.BAL.DataAnalysis.Interfaces.DataTypes.MakeBusyCodeByAgent;
			}
		}
		public MakeBusyCodeByMCCAgentData(System.DateTime time, jaltaRen.BAL.DataAnalysis.Devices.MKBCode mkBCode, jaltaRen.BAL.DataAnalysis.Devices.Device agent) : base(time, mkBCode, agent)
		{
			// A null mkBCode throws NullReferenceException here, after the base constructor has
			// already run.
			if (jaltaRen.BAL.DeviceTypes.MakeBusyReasonCode != mkBCode.Type)
			{
				throw new System.Exception("MakeBusy Device passed in is not a MakeBusyCode Device");
			}
			// Both a null agent and an agent that is not an MCCAgent produce null here and fail
			// the check below.
			this.m_Agent = (agent as jaltaRen.BAL.DataAnalysis.Statistics.Mcc.MCCAgent);
			if (this.m_Agent == null)
			{
				throw new System.Exception("Cast for Agent failed");
			}
		}
		/// <summary>
		/// Dirty is cleared before writing and set again if the base flush or stream update fails.
		/// </summary>
		public override bool Flush(System.DateTime time)
		{
			base.Dirty = false;
			// The && short-circuits, so the stream is called only after the base flush returns
			// true.
			bool result = base.Flush(time) && base.Device.StatisticManager.VoiceDeviceStatStream.UpdateMakeBusyCodeByAgent(this);
			if (!result)
			{
				base.Dirty = true;
			}
			return result;
		}
	}
}
