/*
 * Manages account-code-by-agent statistics for one account code and agent pair, producing an
 * AccountCodeByAgentInterval for each interval time it is asked for.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
	public class AccountCodeByAgentData : DeviceByDeviceIntervalMgr
	{
        public override DataTypes Type
        {
			get
			{
				return DataTypes.AccountCodeByAgent;
			}
		}

        /// <summary>
		/// A new instance of AccountCodeByAgentData
		/// </summary>
        public AccountCodeByAgentData(jaltaRen.BAL.DataAnalysis.Devices.Device accCode, jaltaRen.BAL.DataAnalysis.Devices.Device agent)
            : base(accCode, agent)
		{
            if (accCode == null) throw new ArgumentNullException("accCode", "Account Code can not be null");
		
			// Only account-code devices are accepted; any other type fails construction with a
			// plain Exception.
			if (DeviceTypes.AccountCode != accCode.Type)
				throw new Exception( "Account Code Device Passed in is not an account code");
		}

		protected override IDeviceByDeviceIntervalData CreateIntervalData(DateTime data)
		{
            // Device and ParentDevice are handed on as account code and agent, and the interval
            // repeats the account-code type check.
            return new AccountCodeByAgentInterval(data, Device, ParentDevice);
		}

    }
}
