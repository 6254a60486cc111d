/*
 * Accumulates per-interval account-code statistics for one account code and one agent, fed by MCC
 * records. The base Credit runs first. When the record is an MCC record, CreditSMDR asks the
 * record how much to add to this pair's count and duration, and uses that answer as the result.
 * Each setter marks the data Dirty. Flush writes the data through the account code's
 * VoiceDeviceStatStream and keeps it Dirty when the write fails.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData
{
	public class AccountCodeByMCCAgentData : jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice.DeviceByDeviceIntervalData, jaltaRen.BAL.DataAnalysis.Interfaces.IAccountCodeByAgentInterval, jaltaRen.BAL.DataAnalysis.Interfaces.IDeviceByDeviceIntervalData, jaltaRen.BAL.DataAnalysis.Interfaces.IDeviceByDeviceData, jaltaRen.BAL.DataAnalysis.Interfaces.IData
	{
		/// <summary>
		/// Both counters change only through the public setters, so every change sets Dirty.
		/// </summary>
		private int m_iACDCount;
		private int m_iACDDuration;
		public int ACDCount
		{
			get
			{
				return this.m_iACDCount;
			}
			set
			{
				this.m_iACDCount = value;
				base.Dirty = true;
			}
		}
		public int ACDDuration
		{
			get
			{
				return this.m_iACDDuration;
			}
			set
			{
				this.m_iACDDuration = value;
				base.Dirty = true;
			}
		}
		public override jaltaRen.BAL.DataAnalysis.Interfaces.DataTypes Type
		{
			get
			{
				return jaltaRen.BAL.DataAnalysis.Interfaces.DataTypes.AccountCodeByAgent;
			}
		}
		public AccountCodeByMCCAgentData(System.DateTime time, jaltaRen.BAL.DataAnalysis.Devices.Device accCode, jaltaRen.BAL.DataAnalysis.Devices.Device agent) : base(time, accCode, agent)
		{
			// This check runs after the base constructor. A null accCode fails here with
			// NullReferenceException when Type is read.
			if (jaltaRen.BAL.DeviceTypes.AccountCode != accCode.Type)
			{
				throw new System.Exception("Account Code Device passed in is not an Account Code");
			}
		}
		public override bool Credit(jaltaRen.BAL.DataAnalysis.Interfaces.IRecord record)
		{
			// The base credit always runs. For MCC records its result is discarded and replaced by
			// CreditSMDR's result.
			bool result = base.Credit(record);
			if (jaltaRen.BAL.DataAnalysis.Interfaces.RecordHelper.IsMCC(record))
			{
				result = this.CreditSMDR(record);
			}
			return result;
		}
		public override bool Flush(System.DateTime time)
		{
			// Dirty is cleared before writing and set again if the write fails.
			base.Dirty = false;
			// The && short-circuits, so the stream update is attempted only when the base flush
			// succeeds.
			bool result = base.Flush(time) && base.Device.StatisticManager.VoiceDeviceStatStream.UpdateAccountCodeByAgent(this);
			if (!result)
			{
				base.Dirty = true;
			}
			return result;
		}
		private bool CreditSMDR(jaltaRen.BAL.DataAnalysis.Interfaces.IRecord record)
		{
			if (base.Device == null)
			{
				return false;
			}
			// This is a direct cast. A null record reaches the check below, but a record of
			// another type throws InvalidCastException.
			jaltaRen.BAL.DataAnalysis.Engine.ALVOTORecord mccRecord = (jaltaRen.BAL.DataAnalysis.Engine.ALVOTORecord)record;
			if (mccRecord == null)
			{
				return false;
			}
			bool incrementCount = false;
			int duration = 0;
			bool result = false;
			// CreditAccountCode fills incrementCount and duration by ref for the parent device.
			// For example, true and 30 add one to ACDCount and 30 to ACDDuration. When it returns
			// false, nothing changes and the method returns false.
			if (mccRecord.CreditAccountCode(base.ParentDevice, ref incrementCount, ref duration))
			{
				if (incrementCount)
				{
					// The update goes through the setters instead of the fields so that Dirty is
					// set.
					int count = this.ACDCount + 1;
					this.ACDCount = count;
				}
				this.ACDDuration += duration;
				result = true;
			}
			return result;
		}
	}
}
