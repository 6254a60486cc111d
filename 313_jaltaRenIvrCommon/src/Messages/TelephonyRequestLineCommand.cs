/*
 * Asynchronous line command request, routed under LineControl like the callback command. It stores
 * an eLineCommand together with an optional destination and call ID. Every constructor ends in the
 * five-argument one, which passes the caller's command ID and device ID to the async base and
 * leaves the three fields read-only.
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
    public class TelephonyRequestLineCommand : TelephonyRequestAsync
    {
        #region Data Members

        [System.Runtime.Serialization.DataMember]
        private eLineCommand m_lineCommand;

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

        public eLineCommand LineCommand
        {
            get
            {
                return this.m_lineCommand;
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
        /// With neither destination nor call ID, this goes through the string overload: the
        /// destination is string.Empty and the call ID is 0.
        /// </summary>
        public TelephonyRequestLineCommand(Guid commandID, IDeviceID deviceID, eLineCommand commandLineType)
            : this(commandID, deviceID, commandLineType, string.Empty)
        {

        }

        /// <summary>
        /// Used when a call ID is known but no destination applies; the destination is set to
        /// string.Empty.
        /// </summary>
        public TelephonyRequestLineCommand(Guid commandID, IDeviceID deviceID, eLineCommand commandLineType, int callID)
            : this(commandID, deviceID, commandLineType, string.Empty, callID)
        {

        }

        /// <summary>
        /// Used when a destination is given; the call ID falls back to 0.
        /// </summary>
        public TelephonyRequestLineCommand(Guid commandID, IDeviceID deviceID, eLineCommand commandLineType, string destination)
            : this(commandID, deviceID, commandLineType, destination, 0)
        {

        }

        /// <summary>
        /// The only constructor that assigns fields. The others reach it with string.Empty or 0 for
        /// whatever they omit, so Destination is non-null unless a caller passes null explicitly.
        /// </summary>
        public TelephonyRequestLineCommand(Guid commandID, IDeviceID deviceID, eLineCommand commandLineType, string destination, int callID)
            : base(commandID, deviceID)
        {
            this.m_lineCommand = commandLineType;
            this.m_destination = destination;
            this.m_callID = callID;
        }

        #endregion Constructor

        #region Overrides

        /// <summary>
        /// Shows the line command and the destination, for example "&lt;command&gt; ()" when no
        /// destination was given. The call ID is left out.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} ({1})", this.m_lineCommand.ToString(), this.m_destination);
        }

        #endregion
    }
}
