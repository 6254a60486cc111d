/*
 * A callback command for one device, sent through the asynchronous request base under the
 * LineControl controller name. The command, destination and call ID are fixed at construction and
 * exposed read-only. The three shorter constructors fill in missing pieces and all funnel into the
 * five-argument one, which hands the command ID and device ID to the base.
 */
using jaltaRen.IQInterfaces;
using System;

namespace jaltaRen.Ivr.Common.Messages
{
    [System.Runtime.Serialization.DataContract]
    [Serializable]
    public class TelephonyRequestCallbackCommand : TelephonyRequestAsync
    {
        #region Data Members

        [System.Runtime.Serialization.DataMember]
        private eCallbackCommand m_callbackCommand;

        [System.Runtime.Serialization.DataMember]
        private string m_destination;

        [System.Runtime.Serialization.DataMember]
        private int m_callID;

        #endregion Data Members
        #region Properties

        public override string ControllerID
        {
            get
            {
                return "LineControl";
            }
        }

        public eCallbackCommand CallbackCommand
        {
            get
            {
                return this.m_callbackCommand;
            }
        }

        public int CallID
        {
            get
            {
                return this.m_callID;
            }
        }

        public string Destination
        {
            get
            {
                return this.m_destination;
            }
        }

        #endregion Properties
        #region Constructor

        /// <summary>
        /// Chains through the string overload, so the destination becomes string.Empty and the call
        /// ID ends up 0.
        /// </summary>
        public TelephonyRequestCallbackCommand(Guid commandID, IDeviceID deviceID, eCallbackCommand commandLineType)
            : this(commandID, deviceID, commandLineType, string.Empty)
        {

        }

        /// <summary>
        /// Keeps the given call ID but sets the destination to string.Empty.
        /// </summary>
        public TelephonyRequestCallbackCommand(Guid commandID, IDeviceID deviceID, eCallbackCommand commandLineType, int callID)
            : this(commandID, deviceID, commandLineType, string.Empty, callID)
        {

        }

        /// <summary>
        /// When only a destination is given, the call ID defaults to 0.
        /// </summary>
        public TelephonyRequestCallbackCommand(Guid commandID, IDeviceID deviceID, eCallbackCommand commandLineType, string destination)
            : this(commandID, deviceID, commandLineType, destination, 0)
        {

        }

        public TelephonyRequestCallbackCommand(Guid commandID, IDeviceID deviceID, eCallbackCommand commandLineType, string destination, int callID)
            : base(commandID, deviceID)
        {
            this.m_callbackCommand = commandLineType;
            this.m_destination = destination;
            this.m_callID = callID;
        }

        #endregion Constructor

        #region Overrides

        /// <summary>
        /// Prints the command name and then the destination in parentheses. A command built without
        /// a destination ends in "()", and the call ID never appears.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} ({1})", this.m_callbackCommand.ToString(), this.m_destination);
        }

        #endregion
    }
}
