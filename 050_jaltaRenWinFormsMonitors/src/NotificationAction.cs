/*
 * Serializable alarm action that carries notification settings: a message definition, a duration,
 * a stay-open-on-mouse-over flag, a device ID, an interval and an owning form. The settings
 * round-trip through GetObjectData and the SerializationInfo constructor, which use the same
 * private key strings. Equality rests on the message, the duration and the flag alone, and
 * AlwaysUnperform is fixed at true.
 */
namespace jaltaRen.WinForms.Monitors
{
	using System;
	using System.Collections;
    using System.Windows.Forms;
	using System.Runtime.Serialization;
	using jaltaRen.Alarms.Common;
	
	[Serializable]
	public class NotificationAction : BaseAction
	{
		#region Private Data Members		

		private const string NOTIFICATION_MESSAGE = "notificationMessage";
		private const string NOTIFICATION_DURATION = "notificationDuration";
		private const string NOTIFICATION_STAYOPENONMOUSEOVER = "notificationStayOpenOnMouseOver";
		private const string NOTIFICATION_DEVICEID = "notificationDeviceID";
		private const string NOTIFICATION_INTERVAL = "notificationInterval";
        public const string NOTIFICATION_OWNER = "notificationOwner";
		public const string NOTIFICATION_VARIABLES = "notificationVariables";


        /// <summary>
        /// The owner form is not among the values GetObjectData writes, so an action rebuilt from a
        /// stream has a null owner until one is assigned.
        /// </summary>
        private Form m_notificationOwner;
        private jaltaRen.WinForms.Controls.MessageConfiguration.MessageDefinition m_notificationMessage;
		private int m_notificationDuration;
		private bool m_notificationStayOpenOnMouseOver;
		private Guid m_deviceID;
		private int m_interval;
		private Hashtable m_alarmTriggered;

		#endregion Private Data Members

		#region Properties

        public Form NotificationOwner
        {
            get
            {
                return m_notificationOwner;
            }
            set
            {
                m_notificationOwner = value;
            }
        }

        public jaltaRen.WinForms.Controls.MessageConfiguration.MessageDefinition NotificationMessage
		{
			get
			{ 
				return m_notificationMessage;
			}
			set
			{
				m_notificationMessage = value;
			}
		}

		public int NotificationDuration
		{
			get
			{
				return m_notificationDuration;
			}
			set
			{
				m_notificationDuration = value;
			}
		}

		public bool NotificationStayOpenOnMouseOver
		{
			get
			{
				return m_notificationStayOpenOnMouseOver;
			}
			set
			{
				m_notificationStayOpenOnMouseOver = value;
			}
		}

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


		public int Interval
		{
			get
			{
				return m_interval;
			}
			set
			{
				m_interval = value;
			}
		}

		public override bool AlwaysUnperform
		{
			get
			{
				return true;
			}
		}
		#endregion Properties 

		#region ISerializable Members
		/// <summary>
		/// Rebuilds the action from the five entries that GetObjectData writes. The duration, flag
		/// and device ID entries must exist, since SerializationInfo.GetValue throws when a name is
		/// missing.
		/// </summary>
		public NotificationAction(SerializationInfo serializationInfo, StreamingContext context)
		{
			m_alarmTriggered = new Hashtable();

			// The stored message must be a non-null MessageDefinition. The as-cast yields null for
			// anything else, and the next line dereferences the result before any other field is
			// read.
			m_notificationMessage = serializationInfo.GetValue(NOTIFICATION_MESSAGE, typeof(jaltaRen.WinForms.Controls.MessageConfiguration.MessageDefinition)) as jaltaRen.WinForms.Controls.MessageConfiguration.MessageDefinition;
			m_notificationMessage.MsgDefinition.Initialize();

			m_notificationDuration = (int)serializationInfo.GetValue(NOTIFICATION_DURATION, typeof(int));
			m_notificationStayOpenOnMouseOver = (bool)serializationInfo.GetValue(NOTIFICATION_STAYOPENONMOUSEOVER, typeof(bool));
			m_deviceID = (Guid) serializationInfo.GetValue(NOTIFICATION_DEVICEID, typeof(Guid));
			
			// Only the interval tolerates absence: a stream without that entry makes GetValue
			// throw, and the catch puts -1 in its place.
			try
			{
				m_interval = (int)serializationInfo.GetValue(NOTIFICATION_INTERVAL, typeof(int));
			}
			catch
			{
				m_interval = -1;
			}
		}

		#region IAction Implementation

		public override void Initialize(Hashtable actionTargets)
		{}

		public override void Perform()
		{}

		public override void Perform(object actionTarget)
		{}

		public override void Unperform()
		{}

		public override void Unperform(object actionTarget)
		{}

		#endregion IAction Implementation

		#endregion ISerializable Members

		#region MemberFunctions
		/// <summary>
		/// Writes the values under the keys the deserializing constructor reads. Renaming a key or
		/// dropping an entry stops previously saved data from being read back.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue(NOTIFICATION_MESSAGE, m_notificationMessage);
			info.AddValue(NOTIFICATION_DURATION, m_notificationDuration);
			info.AddValue(NOTIFICATION_STAYOPENONMOUSEOVER, m_notificationStayOpenOnMouseOver);
			info.AddValue(NOTIFICATION_DEVICEID, m_deviceID);
			info.AddValue(NOTIFICATION_INTERVAL, m_interval);
		}

		public override object Clone()
		{
			return null;
		}

		public override bool Equals(object obj)
		{
			bool retVal = false;

			if(obj is NotificationAction)
			{
				NotificationAction action = obj as NotificationAction;
				// Device ID, interval and owner take no part, so two actions for different devices
				// with the same message, duration and flag compare equal.
				retVal = (NotificationMessage.Equals(action.NotificationMessage)
					 && NotificationDuration.Equals(action.NotificationDuration)
					 && NotificationStayOpenOnMouseOver == action.NotificationStayOpenOnMouseOver);
			}
			return retVal;
		}

		/// <summary>
		/// Hash code comes from the duration and stay-open flag, which Equals also compares.
		/// </summary>
		public override int GetHashCode()
		{
			return NotificationDuration.GetHashCode() ^ NotificationStayOpenOnMouseOver.GetHashCode();
		}

		#endregion MemberFunctions
	}
}
