/*
 * Manages account-code-by-queue statistics for one account code and queue pair, creating an
 * AccountCodeByQueueInterval for each interval time.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;
using AccCodeDevice = jaltaRen.BAL.DataAnalysis.Statistics.AccountCode.VoiceAccCode;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
	public class AccountCodeByQueueData : DeviceByDeviceIntervalMgr
	{
        AccCodeDevice m_AccCode;

		#region properties
        public override DataTypes Type
        {
			get
			{
				return DataTypes.AccountCodeByQueue;
			}
		}
		#endregion

		#region constructor
        public AccountCodeByQueueData(jaltaRen.BAL.DataAnalysis.Devices.Device accCode, jaltaRen.BAL.DataAnalysis.Devices.Device queue)
            : base(accCode, queue)
		{
			// The type check runs before the cast, so a device reported as an account code that is
			// not a VoiceAccCode still fails, with the cast message.
			if (DeviceTypes.AccountCode != accCode.Type)
				throw new Exception( "Account Code Device passed in is not a Account Code");

            m_AccCode = accCode as AccCodeDevice;
            if (m_AccCode == null) throw new Exception("Cast to AccCode Device Failed");
		}
		#endregion
		
		protected override IDeviceByDeviceIntervalData CreateIntervalData(DateTime data)
		{
            return new AccountCodeByQueueInterval(data, Device, ParentDevice);
		}
    }
}
