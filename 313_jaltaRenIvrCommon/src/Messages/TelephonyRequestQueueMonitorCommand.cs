/*
 * Asynchronous queue monitor command for one device under LineControl. Unlike the other requests,
 * its constructor takes a concrete DeviceID rather than IDeviceID. It stores a queue ID string and
 * a QueueMonitorCommand; the command type stays publicly settable after construction.
 */
using jaltaRen.IQInterfaces;
using System;

namespace jaltaRen.Ivr.Common.Messages
{
    /// <summary>
    /// Telephony request object used to command the telephony driver to change line state for a particular device.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    [Serializable]
    public class TelephonyRequestQueueMonitorCommand : TelephonyRequestAsync
    {
        #region Data Members

        [System.Runtime.Serialization.DataMember]
        private string m_queueID = null;

        [System.Runtime.Serialization.DataMember]
        public QueueMonitorCommand CommandType
        {
            get;
            set;
        }

        #endregion Data Members


        #region Properties

        public override string ControllerID
        {
            get
            {
                return "LineControl";
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Passes the command ID and device to the async base, then records the queue ID and
        /// command type as given, with no null checks.
        /// </summary>
        public TelephonyRequestQueueMonitorCommand(Guid commandID, DeviceID deviceID, string queueID, 
            QueueMonitorCommand commandType)
            : base(commandID, deviceID)
        {
            m_queueID = queueID;
            CommandType = commandType;
        }
        #endregion Constructors

    }

}
