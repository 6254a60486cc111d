/*
 * Manages account-code-by-extension statistics for one account code and extension pair, creating
 * an AccountCodeByExtnInterval for each interval time.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
	public class AccountCodeByExtnData : DeviceByDeviceIntervalMgr
	{
		#region properties
        public override DataTypes Type
        {
			get
			{
				return DataTypes.AccountCodeByExtn;
			}
		}
		#endregion

        #region constructor
        public AccountCodeByExtnData(jaltaRen.BAL.DataAnalysis.Devices.Device accCode, jaltaRen.BAL.DataAnalysis.Devices.Device extn)
            : base(accCode, extn)
		{
			// Only account-code devices are accepted; any other type fails with a plain Exception.
			if (DeviceTypes.AccountCode != accCode.Type)
				throw new Exception("Account Code Device Passed in is not an account code");
		}
		#endregion
		
		protected override IDeviceByDeviceIntervalData CreateIntervalData(DateTime data)
		{
            // Device and ParentDevice are handed on as account code and extension.
            return new AccountCodeByExtnInterval(data, Device, ParentDevice);
		}
	}
}
