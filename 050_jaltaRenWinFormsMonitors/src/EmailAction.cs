/*
 * Serializable alarm action that records where and what to email: a device ID, a contact group ID,
 * a contact ID, an address, a subject and a body. The main constructor, the deserialization
 * constructor and Clone each set all six values and start with an empty triggered list, which is
 * never serialized. GetObjectData writes the six values under fixed keys that the deserialization
 * constructor reads back in the same form.
 */
using System;
using System.Runtime;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Security.Permissions;
using System.Runtime.Serialization;
using jaltaRen.Alarms.Common;

namespace jaltaRen.WinForms.Monitors
{
    [Serializable()]
    public class EmailAction : BaseAction
    {        
        /// <summary>
        /// Serialization keys shared by GetObjectData and the deserialization constructor. Each
        /// must match exactly, or loading throws for a missing entry.
        /// </summary>
        private const string EMAIL_DEVICEID = "emailActionDeviceID";
        private const string EMAIL_CONTACTGROUP = "emailActionContactGroup";
        private const string EMAIL_CONTACT = "emailActionContact";
        private const string EMAIL_EMAILADDRESS = "emailActionEmailAddress";
        private const string EMAIL_SUBJECT = "emailActionSubject";
        private const string EMAIL_BODY = "emailActionBody";

        private Guid m_deviceID;
        /// <summary>
        /// Kept only in memory. GetObjectData never writes it, so every constructor, including
        /// deserialization and Clone, starts it as a new empty list.
        /// </summary>
        private List<object> m_alarmTriggered;

        private Guid m_contactGroup;
        private Guid m_contact;
        private string m_emailAddress;
        private string m_subject;
        private string m_body;

        public Guid DeviceID
        {
            get
            {
                return m_deviceID;
            }
            set
            {
                m_deviceID = value;
            }
        }

        public Guid ContactGroup
        {
            get
            {
                return m_contactGroup;
            }
            set
            {
                m_contactGroup = value;
            }
        }

        public Guid Contact
        {
            get
            {
                return m_contact;
            }
            set
            {
                m_contact = value;
            }
        }

        public string EmailAddress
        {
            get
            {
                return m_emailAddress;
            }
            set
            {
                m_emailAddress = value;
            }
        }

        public string Subject
        {
            get
            {
                return m_subject;
            }
            set
            {
                m_subject = value;
            }
        }

        public string Body
        {
            get
            {
                return m_body;
            }
            set
            {
                m_body = value;
            }
        }

        /// <summary>
        /// Always reports true, so the action is marked to be unperformed.
        /// </summary>
        public override bool AlwaysUnperform
        {
            get
            {
                return true;
            }
        }

        public EmailAction(Guid deviceID, Guid contactGroup, Guid contact, string emailAddress, string subject, string body)
        {
            m_deviceID = deviceID;
            m_contactGroup = contactGroup;
            m_contact = contact;
            m_emailAddress = emailAddress;
            m_subject = subject;
            m_body = body;
            m_alarmTriggered = new List<object>();
        }

        /// <summary>
        /// Reads every key with no fallback; any missing entry makes deserialization throw. The
        /// three Guids are unboxed directly, so each stored value must be a Guid.
        /// </summary>
        public EmailAction(SerializationInfo serializationInfo, StreamingContext context)
        {
            m_deviceID = (Guid)serializationInfo.GetValue(EMAIL_DEVICEID, typeof(Guid));
            m_contactGroup = (Guid)serializationInfo.GetValue(EMAIL_CONTACTGROUP, typeof(Guid));
            m_contact = (Guid)serializationInfo.GetValue(EMAIL_CONTACT, typeof(Guid));
            // GetString returns the stored string. A null address, subject or body saved by
            // GetObjectData comes back as null.
            m_emailAddress = (string)serializationInfo.GetString(EMAIL_EMAILADDRESS);
            m_subject = (string)serializationInfo.GetString(EMAIL_SUBJECT);
            m_body = (string)serializationInfo.GetString(EMAIL_BODY);
            m_alarmTriggered = new List<object>();
        }
       
        public override void Initialize(Hashtable actionTargets)
        {

        }

        public override void Perform()
        {               
        }

        public override void Perform(object actionTarget)
        {

        }
      
        public override void Unperform()
        {             
        }

        public override void Unperform(object actionTarget)
        {
            
        }
		
        /// <summary>
        /// Writes exactly the six values the deserialization constructor reads. The triggered list
        /// is left out.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {            
            info.AddValue(EMAIL_DEVICEID, m_deviceID);
            info.AddValue(EMAIL_CONTACTGROUP, m_contactGroup);
            info.AddValue(EMAIL_CONTACT, m_contact);
            info.AddValue(EMAIL_EMAILADDRESS, m_emailAddress);
            info.AddValue(EMAIL_SUBJECT, m_subject);
            info.AddValue(EMAIL_BODY, m_body);
        }

        /// <summary>
        /// The copy has the same six settings but a fresh, empty triggered list.
        /// </summary>
        public override object Clone()
        {
            return new EmailAction(m_deviceID, m_contactGroup, m_contact, m_emailAddress, m_subject, m_body);
        }
    }
}
