/*
 * Asynchronous media request under the MediaControl controller name. The media command type is
 * fixed by the constructor and has a private setter. Prompt name, prompt members and the pre and
 * post delays are public settable properties that a caller fills in after construction. The delays
 * are backed by fields that are also marked as data members.
 */
using jaltaRen.IQInterfaces;
using System;
using System.Collections.Generic;

namespace jaltaRen.Ivr.Common.Messages
{
    [System.Runtime.Serialization.DataContract]
    [Serializable]
    public class TelephonyRequestMediaControl : TelephonyRequestAsync
    {
        #region Data Members

        /// <summary>
        /// Backs DelayPost. It is 0 until set, and the code shown applies no range check.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        private int m_delayPost;

        /// <summary>
        /// Backs DelayPre, with the same zero default and no validation.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        private int m_delayPre;

        #endregion Data Members

        #region Properties

        public override string ControllerID
        {
            get
            {
                return "MediaControl";
            }
        }

        /// <summary>
        /// Null until a caller assigns it. ToString uses that null to decide whether to mention the
        /// prompt.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public List<IPromptMemberRecording> PromptMembers
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public string PromptName
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public eMediaCommand MediaRequestType
        {
            get;
            private set;
        }

        [System.Runtime.Serialization.DataMember]
        public int DelayPost
        {
            get
            {
                return m_delayPost;
            }
            set
            {
                m_delayPost = value;
            }
        }

        [System.Runtime.Serialization.DataMember]
        public int DelayPre
        {
            get
            {
                return m_delayPre;
            }
            set
            {
                m_delayPre = value;
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Only sets the media command type. Prompt details and delays keep their defaults (null
        /// and 0) until assigned.
        /// </summary>
        public TelephonyRequestMediaControl(Guid commandID, IDeviceID deviceID, eMediaCommand controllerMediaRequestType)
            : base(commandID, deviceID)
        {
            this.MediaRequestType = controllerMediaRequestType;
        }

        #endregion Constructor

        #region Overrides

        /// <summary>
        /// Once a prompt member list is set, even an empty one, the output is "&lt;type&gt; (Prompt
        /// &lt;name&gt;)", and a null PromptName prints as empty text. Otherwise only the type name
        /// is shown.
        /// </summary>
        public override string ToString()
        {
            if (this.PromptMembers != null)
            {
                return string.Format("{0} (Prompt {1})", this.MediaRequestType.ToString(),
                    this.PromptName);
            }
            else
            {
                return this.MediaRequestType.ToString();
            }
        }

        #endregion
    }
}
