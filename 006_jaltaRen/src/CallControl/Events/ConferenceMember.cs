/*
 * Holds one conference party's data: its device type, call reference, number and device name, the
 * remote end's extension, name and network extension, a member identifier and the party-list
 * total. It has no logic, and callers fill it through the setters. Unlike the device classes it
 * has no Clone, so the CallReferenceID set on it is the caller's own object.
 */
namespace jaltaRen.CallControl.Events
{
    public class ConferenceMember
    {
        /// <summary>
        /// The members carry explicit numeric values, so a raw number cast to this type keeps its
        /// value, and only 9212, 9206 and 9213 match a named member.
        /// </summary>
        public enum CONFERENCE_DEVICE_TYPE
        {
            VoiceSet = 9212,
            PrivateTrunk = 9206,
            CO = 9213
        }

        #region "data members"
        /// <summary>
        /// The constructor sets nothing, so this starts at 0, which is none of the named members,
        /// and the strings and call reference start null.
        /// </summary>
        protected CONFERENCE_DEVICE_TYPE m_deviceType;
        protected CallReferenceID m_callReferenceID;
        protected string m_DN;
        protected string m_deviceName;
        protected string m_remoteDeviceExtension;
        protected string m_remoteDeviceName;
        protected string m_remoteNetworkExtension;
        protected string mMemberId;
        protected string mTotalMemberOnPartyList;
        #endregion

        #region Properties
        public CONFERENCE_DEVICE_TYPE DeviceType
        {
            get { return m_deviceType; }
            set { m_deviceType = value; }
        }

        public CallReferenceID CallReferenceID
        {
            get { return m_callReferenceID; }
            set { m_callReferenceID = value; }
        }

        public string DN
        {
            get { return m_DN; }
            set { m_DN = value; }
        }

        public string DeviceName
        {
            get { return m_deviceName; }
            set { m_deviceName = value; }
        }

        public string RemoteDeviceExtension
        {
            get { return m_remoteDeviceExtension; }
            set { m_remoteDeviceExtension = value; }
        }

        public string RemoteDeviceName
        {
            get { return m_remoteDeviceName; }
            set { m_remoteDeviceName = value; }
        }

        public string RemoteNetworkExtension
        {
            get { return m_remoteNetworkExtension; }
            set { m_remoteNetworkExtension = value; }
        }

        /// <summary>
        /// The total is kept as text and is never parsed or compared with any actual member count.
        /// </summary>
        public string TotalMemberOnPartyList
        {
            get
            {
                return mTotalMemberOnPartyList;
            }
            set
            {
                mTotalMemberOnPartyList = value;
            }
        }

        public string MemberID
        {
            get
            {
                return mMemberId;
            }
            set
            {
                mMemberId = value;
            }
        }
        #endregion

        public ConferenceMember()
        {
        }
    }
}
