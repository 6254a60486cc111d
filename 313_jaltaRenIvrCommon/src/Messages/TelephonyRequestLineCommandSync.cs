/*
 * Synchronous twin of the asynchronous line command, with the same fields, properties and
 * constructor chain, but derived from TelephonyRequestSync. Like the other line requests it uses
 * the LineControl controller name. Fields are set once through the five-argument constructor and
 * exposed read-only.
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
    public class TelephonyRequestLineCommandSync : TelephonyRequestSync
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
        /// Reaches the five-argument constructor through the string overload, giving an empty
        /// destination and call ID 0.
        /// </summary>
        public TelephonyRequestLineCommandSync(Guid commandID, IDeviceID deviceID, eLineCommand commandLineType)
            : this(commandID, deviceID, commandLineType, string.Empty)
        {

        }

        /// <summary>
        /// Supplies string.Empty for the destination and keeps the caller's call ID.
        /// </summary>
        public TelephonyRequestLineCommandSync(Guid commandID, IDeviceID deviceID, eLineCommand commandLineType, int callID)
            : this (commandID, deviceID, commandLineType, string.Empty, callID)
        {

        }

        /// <summary>
        /// Supplies 0 for the call ID and keeps the caller's destination.
        /// </summary>
        public TelephonyRequestLineCommandSync(Guid commandID, IDeviceID deviceID, eLineCommand commandLineType, string destination)
            : this(commandID, deviceID, commandLineType, destination, 0)
        {

        }

        /// <summary>
        /// Sole place where the fields are assigned. Command ID and device ID go straight to the
        /// synchronous base.
        /// </summary>
        public TelephonyRequestLineCommandSync(Guid commandID, IDeviceID deviceID, eLineCommand commandLineType, string destination, int callID)
            : base(commandID, deviceID)
        {
            this.m_lineCommand = commandLineType;
            this.m_destination = destination;
            this.m_callID = callID;
        }

        #endregion Constructor
        #region Overrides

        /// <summary>
        /// Formats as the command name followed by the destination in parentheses; the call ID is
        /// not part of the text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} ({1})", this.m_lineCommand.ToString(), this.m_destination);
        }

        #endregion
    }
}
