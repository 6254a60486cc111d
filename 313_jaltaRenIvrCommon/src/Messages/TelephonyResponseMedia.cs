/*
 * Media responses under the MediaControl controller name. A generic base supplies the controller
 * name and constructors. One subclass reports an eMediaEvent with an optional filename and defines
 * equality by that event. Another reports the playback and recording states. Constructors that
 * omit the device pass null for it rather than creating a new DeviceID.
 */
using jaltaRen.IQInterfaces;
using System;

namespace jaltaRen.Ivr.Common.Messages
{
    [System.Runtime.Serialization.DataContract]
    [Serializable]
    public class TelephonyResponseMediaGeneric : TelephonyResponse
    {
        #region Properties

        public override string ControllerID
        {
            get
            {
                return "MediaControl";
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Passes a null device ID to the two-argument form, so the TelephonyResponse default of a
        /// new DeviceID does not apply here.
        /// </summary>
        public TelephonyResponseMediaGeneric(Guid commandID)
            : this(commandID, null)
        {

        }

        public TelephonyResponseMediaGeneric(Guid commandID, IDeviceID deviceID)
            : base(commandID, deviceID)
        {
        }

        #endregion Constructors
    }

    /// <summary>
    /// Media event response. Identity for Equals and GetHashCode is the eMediaEvent alone; Filename
    /// is carried but ignored in comparisons.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    [Serializable]
    public class TelephonyResponseMedia : TelephonyResponseMediaGeneric
    {
        #region Data Members

        [System.Runtime.Serialization.DataMember]
        private string m_filename;

        [System.Runtime.Serialization.DataMember]
        private eMediaEvent m_mediaRequest;

        /// <summary>
        /// An instance field rather than a constant, but nothing here changes it, so GetHashCode
        /// uses 7.
        /// </summary>
        private int hashValue = 7;

        #endregion Data Members
        #region Properties

        public string Filename
        {
            get
            {
                return this.m_filename;
            }
        }

        public eMediaEvent MediaRequest
        {
            get
            {
                return m_mediaRequest;
            }
        }

        #endregion Properties
        #region Constructors

        /// <summary>
        /// Filename defaults to string.Empty when not given.
        /// </summary>
        public TelephonyResponseMedia(Guid commandID, IDeviceID deviceID, eMediaEvent mediaRequest)
            : this(commandID, deviceID, mediaRequest, string.Empty)
        {

        }

        public TelephonyResponseMedia(Guid commandID, IDeviceID deviceID, eMediaEvent mediaRequest, string filename)
            : base(commandID, deviceID)
        {
            this.m_mediaRequest = mediaRequest;
            this.m_filename = filename;
        }

        /// <summary>
        /// No device form: through the filename overload and the generic base, the device ID ends
        /// up null.
        /// </summary>
        public TelephonyResponseMedia(Guid commandID, eMediaEvent mediaRequest)
            : this(commandID, mediaRequest, string.Empty)
        {
        }

        /// <summary>
        /// Goes through the generic single-guid constructor, which supplies a null device.
        /// </summary>
        public TelephonyResponseMedia(Guid commandID, eMediaEvent mediaRequest, string filename)
            : base(commandID)
        {
            this.m_mediaRequest = mediaRequest;
            this.m_filename = filename;
        }

        #endregion Constructors
        #region Overrides

        /// <summary>
        /// Matches any other TelephonyResponseMedia with the same media event, whatever the
        /// filename, device or IDs. Null, other types or an exception during the check give false.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool ret = false;

            try
            {
                if (obj is TelephonyResponseMedia)
                {
                    TelephonyResponseMedia otherMedia = (TelephonyResponseMedia)obj;

                    if (otherMedia.MediaRequest == this.MediaRequest)
                    {
                        ret = true;
                    }
                }
            }
            catch
            {
                // irrelevant
            }
            return ret;
        }

        /// <summary>
        /// 53 * 7 is 371, so an event whose enum value is 4 hashes to 375. Only the event is used,
        /// in line with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return 53 * hashValue + (int)this.m_mediaRequest;
        }

        /// <summary>
        /// Shows only the event name, for example "TelEventMedia(&lt;event&gt;)".
        /// </summary>
        public override string ToString()
        {
            return string.Format("TelEventMedia({0})", this.MediaRequest.ToString());
        }

        #endregion Overrides
    }

    /// <summary>
    /// Media state response pairing a playback state with a recording state. It inherits the
    /// MediaControl controller name and keeps the default reference equality.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    [Serializable]
    public class TelephonyResponseMediaState : TelephonyResponseMediaGeneric
    {
        #region Data Members

        [System.Runtime.Serialization.DataMember]
        private ePlaybackState m_mediaPlaybackState;

        [System.Runtime.Serialization.DataMember]
        private eRecordState m_mediaRecordState;

        #endregion Data Members

        #region Properties

        public ePlaybackState PlaybackState
        {
            get
            {
                return this.m_mediaPlaybackState;
            }
        }


        public eRecordState RecordingState
        {
            get
            {
                return this.m_mediaRecordState;
            }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Omits the device, so the generic base stores a null device ID.
        /// </summary>
        public TelephonyResponseMediaState(Guid commandID, ePlaybackState playbackState, eRecordState recordingState)
            : this (commandID, null, playbackState, recordingState)
        {

        }

        public TelephonyResponseMediaState(Guid commandID, IDeviceID deviceID,  ePlaybackState playbackState, eRecordState recordingState)
            : base (commandID, deviceID)
        {
            this.m_mediaPlaybackState = playbackState;
            this.m_mediaRecordState = recordingState;
        }

        #endregion Constructor
    }
}
