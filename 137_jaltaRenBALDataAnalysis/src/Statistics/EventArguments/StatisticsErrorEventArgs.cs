/*
 * Describes a statistics error on a device by error type; unlike the other argument classes here,
 * it does not derive from EventArgs. Its fields are protected so subclasses can set them.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Statistics.EventArguments
{
    public class StatisticsErrorEventArgs
    {
        protected Device m_Device;
        protected StatisticsErrorTypes m_ErrorType;
        protected Object m_ErrorInfo;

        public StatisticsErrorEventArgs(Device device, StatisticsErrorTypes errorType)
        {
            this.m_Device = device;
            this.m_ErrorType = errorType;
            // ErrorInfo starts as a new plain object, so it is not null unless a subclass replaces
            // it.
            this.m_ErrorInfo = new Object();
        }

        public Device Device
        {
            get
            {
                return this.m_Device;
            }
        }

        public StatisticsErrorTypes ErrorType
        {
            get
            {
                return this.m_ErrorType;
            }
        }

        public Object ErrorInfo
        {
            get
            {
                return this.m_ErrorInfo;
            }
        }
    }
}
