/*
 * Holds a request to act on one device, keyed by a Guid, with its extension, code and action type.
 * Subclasses reuse these fields and overwrite the message type byte after this constructor has set
 * it.
 */
using System;

using jaltaRen.RTStream;

namespace jaltaRen.RTStream
{
    public class DeviceCtrlMsg : ClientMsg
    {
        protected Guid m_devicePkey;
        protected DeviceCtrlActionType m_action;
        /// <summary>
        /// Although this field starts empty, the constructor assigns caller directly, so Caller is
        /// null whenever the optional argument is left out.
        /// </summary>
        protected string m_caller = string.Empty;
        protected string m_code = string.Empty;
        protected string m_extension = string.Empty;
        protected string m_misc = string.Empty;
        /// <summary>
        /// Misc and Groups keep these empty defaults unless the notes-and-groups constructor is
        /// used.
        /// </summary>
        protected string[] m_groups = new string[0];

        public DeviceCtrlMsg(short seqNumber, Guid devicePkey, string extension, string code, 
            DeviceCtrlActionType action, string caller = null)
            : base(seqNumber)
        {
            m_type = (byte)ClientMsgType.DeviceCtrl;
            m_devicePkey = devicePkey;
            m_extension = extension;
            m_code = code;
            m_action = action;
            m_caller = caller;
        }

        public DeviceCtrlMsg(Guid guid, string extension, string code, 
            DeviceCtrlActionType action, string caller = null)
            : this(-1, guid, extension, code, action, caller) { }

        /// <summary>
        /// Chains to the main constructor first, so the device fields and type byte are set before
        /// notes and groups are stored; passing null groups replaces the empty-array default with
        /// null.
        /// </summary>
        public DeviceCtrlMsg(short seqNumber, Guid guid, string extension, string code,
            string notes, string[] groups, DeviceCtrlActionType action, string caller = null)
            : this(seqNumber, guid, extension, code, action, caller)
        {
            m_misc = notes;
            m_groups = groups;
        }

        public string Caller
        {
            get { return m_caller; }
        }

        public Guid DevicePkey
        {
            get { return m_devicePkey; }
        }

        public string Extn
        {
            get { return m_extension; }
        }

        public string Code
        {
            get { return m_code; }
        }

        public DeviceCtrlActionType ActionType
        {
            get { return m_action; }
        }

        public string[] Groups
        {
            get { return m_groups; }
        }

        public string Misc
        {
            get { return m_misc; }
        }

        /// <summary>
        /// Caller, Misc and Groups are left out of this text.
        /// </summary>
        public override string ToString()
        {
            return "DeviceCtrlMsg, DevicePkey: " + DevicePkey.ToString()
                + ", Extn: " + Extn
                + ", Code: " + Code
                + ", ActionType " + ActionType.ToString();
        }
    }
}
