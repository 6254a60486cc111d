using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
	/// <summary>
	/// vw_AgentViaDevice Manager for one particular Agent through a Queue
	/// Holds the intervals for one Agent by Device combination  
	/// </summary>
    public class AgentByDeviceDataMgr : DeviceByDeviceIntervalMgr
    {
        #region Constructors
        /// <summary>
        /// DB Constructor
        /// </summary>
        /// <param name="device">Device</param>
        /// <param name="agent">Agent</param>
        public AgentByDeviceDataMgr(jaltaRen.BAL.DataAnalysis.Devices.Device device, jaltaRen.BAL.DataAnalysis.Devices.Device agent)
            : base(device, agent)
		{
            // Checked after base construction, which has already received the device.
            if (device == null)
                throw new ArgumentNullException("device", "Device cannot be null");
						
			if (DeviceTypes.Queue != device.Type)
				throw new Exception("Device Passed in is not a queue");
	    }
        #endregion

        #region Properties
        /// <summary>
        /// Each interval is built with the queue as Device and the agent as ParentDevice.
        /// </summary>
        protected override IDeviceByDeviceIntervalData CreateIntervalData( DateTime time)
		{
			return new AgentByDeviceIntervalData(time, Device, ParentDevice);
		}

		/// <summary>
		/// Get interval data for a given datetime.  It will create the interval data 
		/// if it doesn't exists.
		/// </summary>
		/// <param name="time">datetime</param>
        /// <returns>IDeviceByDeviceIntervalData</returns>
        
        public IDeviceByDeviceIntervalData GetCreateIntervalData(DateTime time)
		{
			// The as cast yields null if the manager holds an interval of another type.
			return GetCreateInterval(time) as AgentByDeviceIntervalData;
		}
		

        public override DataTypes Type
        {
            get
            {
                return DataTypes.AgentByDevice;
            }
        }
        #endregion
        
        #region VWM
        /// <summary>
		/// Credit VWM to the Interval
		/// </summary>
		/// <param name="request"><see cref="VWMAgent"/>request</param>
		/// <returns>true: credited / false: not credited</returns>
        public bool CreditVWM(VWMAgent request)
		{
            DateTime intervalTime = request.GetDateTime();

            // A request without a time falls back to the media server's current ACD time; with no
            // media server the minimum time is used as is.
            if (intervalTime == DateTime.MinValue && null != Device.MediaServer)
            {
                intervalTime = Device.MediaServer.PBXTimeData.ACDTime;

                if (Logger.ShouldLog(Level.Info))
                {
                    Logger.Log(Level.Info, "CreditVWM: request time is equal to the minimum value for the record with GlobalContactID:{0}. " + 
                        "Replace the minimum time value with the current MediaServer ACD time: {1}.",
                        request.GlobalContactID,  
                        intervalTime);
                }
            }

			AgentByDeviceIntervalData interval = (GetCreateInterval(intervalTime)) as AgentByDeviceIntervalData;

			if(interval != null)
			{
				interval.CreditVWM(request);
                // Marks the manager dirty only when an interval was found or created.
                Dirty = true;
				return true;
			}
			return false;
		}
		#endregion
        #region Agent Shift
        /// <summary>
		/// Credit Agent Shift interval data to the AgentDataByDeviceLevel_IntervalData
		/// </summary>
		/// <param name="intervalArgs"><see cref="AgentShiftIntervalChangedEventArgs"/>intervalArgs</param>
		/// <returns>true/false</returns>
		public bool CreditAgentShift(AgentShiftIntervalChangedEventArgs intervalArgs)
		{
			// The interval is chosen by the event's interval time, creating it when missing.
			AgentByDeviceIntervalData interval = (this.GetCreateInterval(intervalArgs.Interval.IntervalTime)) as AgentByDeviceIntervalData;
			if(interval != null)
			{
				bool returnValue =  interval.CreditAgentShift(intervalArgs);
				// Dirty is set only if the interval accepted the shift data.
				if (returnValue)
				{
					this.Dirty = true;
				}
				return returnValue;
			}
			return false;
		}
        #endregion
    }
}
