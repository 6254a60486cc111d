using System;

namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
	/// <summary>
	/// Phone presence values relayed through PhoneIMStateSyncProvider.
	/// </summary>
	public enum PhoneState
	{
		Unknown,
		Idle,
		MakeBusy,
		DND,
		OnACall
	}

	/// <summary>
	/// Chat presence values. DND shares its name with PhoneState.DND but is a separate enum.
	/// </summary>
	public enum IMState
	{
		Unknown,
		Online,
		Busy,
		DND
	}

	public class PhoneStateChangedEventArgs : EventArgs
	{
		private PhoneState m_newState;
		public PhoneStateChangedEventArgs(PhoneState newState)
		{
			m_newState = newState;
		}

		public PhoneState NewState
		{
			get { return m_newState; }
		}
	}

	public class IMStateChangedEventArgs : EventArgs
	{
		private IMState m_newState;
		public IMStateChangedEventArgs(IMState newState)
		{
			m_newState = newState;
		}

		public IMState NewState
		{
			get { return m_newState; }
		}
	}

    /// <summary>
    /// Facilitates a shared Phone/IM state throughout the user interface
    /// </summary>
    public class PhoneIMStateSyncProvider
    {
		/// <summary>
		/// Lazily created in GetInstance. Nothing guards creation against concurrent first calls.
		/// </summary>
		private static PhoneIMStateSyncProvider s_instance;
		private bool m_bDoSync; //A property to enable/disable syncing

        private PhoneIMStateSyncProvider()
        {
			m_bDoSync = true;
        }


		/// <summary>
		/// When false, both Fire methods drop the notification entirely instead of queuing it.
		/// </summary>
		public bool SyncEnabled
		{
			get{ return m_bDoSync; }
			set{ m_bDoSync=value; }
		}

		//Calls containing Phone State classes will register for and fire this event.
		public event EventHandler<PhoneStateChangedEventArgs> PhoneStateChanged;
		/// <summary>
		/// Handlers run synchronously on the caller's thread.
		/// </summary>
		public void FirePhoneStateChanged(PhoneState newState)
		{
			if (m_bDoSync == true)
			{
				if (PhoneStateChanged != null)
				{
					PhoneStateChanged(this, new PhoneStateChangedEventArgs(newState));
				}
			}
		}

		//Calls containing IM State classes will register for and fire this event.
		public event EventHandler<IMStateChangedEventArgs> IMStateChanged;
		public void FireIMStateChanged(IMState newState)
		{
			if (m_bDoSync == true)
			{
				if (IMStateChanged != null)
				{
					IMStateChanged(this, new IMStateChangedEventArgs(newState));
				}
			}
		}

		/// <summary>
		/// Provides a Singleton instance of the PhoneIMStateSync
		/// </summary>
		/// <returns></returns>
        public static PhoneIMStateSyncProvider GetInstance()
        {
			if (s_instance == null)
			{
				s_instance = new PhoneIMStateSyncProvider();
			}

			return s_instance;
        }
    }
}
