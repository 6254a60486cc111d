/*
 * Builds the per-interval AccountCodeByMCCAgentData objects for one account code and one agent
 * pair. The constructor rejects a null or non-account-code device. The base manager calls
 * CreateIntervalData to make each interval's data.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData
{
	public class AccountCodeByMCCAgentDataMgr : jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice.DeviceByDeviceIntervalMgr
	{
		public override jaltaRen.BAL.DataAnalysis.Interfaces.DataTypes Type
		{
			get
			{
				return jaltaRen.BAL.DataAnalysis.Interfaces.DataTypes.AccountCodeByAgent;
			}
		}
		public AccountCodeByMCCAgentDataMgr(jaltaRen.BAL.DataAnalysis.Devices.Device accCode, jaltaRen.BAL.DataAnalysis.Devices.Device agent) : base(accCode, agent)
		{
			// These checks run only after the base constructor has already received accCode.
			if (accCode == null)
			{
				throw new System.ArgumentNullException("accCode", "Account Code can not be null");
			}
			if (jaltaRen.BAL.DeviceTypes.AccountCode != accCode.Type)
			{
				throw new System.Exception("Account Code Device Passed in is not an account code");
			}
		}
		protected override jaltaRen.BAL.DataAnalysis.Interfaces.IDeviceByDeviceIntervalData CreateIntervalData(System.DateTime data)
		{
			// Passes the manager's Device and ParentDevice in the order the data constructor takes
			// them: account code, then agent.
			return new jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData.AccountCodeByMCCAgentData(data, base.Device, base.ParentDevice);
		}
	}
}
