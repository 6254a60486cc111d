/*
 * An abstract base for a telephony port. Subclasses supply ID, Start, Stop and ExecuteCommand.
 * This class holds the device identity, a logging token derived from it, a per-port CallRecord,
 * and a line state read and written under a lock. Ownership is exclusive through certificates:
 * Acquire grants only while none is held, and Release drops the one whose owner matches. Ports
 * compare equal by DeviceID.
 */
using System;
using System.Timers;
using System.Threading;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Security;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.Realtime;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Ivr.Common
{
	[Serializable]
	public abstract class Port : IPort, ICommandProcessor, IOwnable
	{
		public abstract Guid ID { get; }

		public abstract void Start();
		public abstract void Stop();
		public abstract TelephonyResponse ExecuteCommand(TelephonyRequest request);

		public IDeviceID DeviceID { get; private set; }
		public Token LoggingToken { get; private set; }

		public static string NO_DN = "NO_DN";
		public static string NO_IP = "0.0.0.0";

		private CallRecord m_callrecord;
		public CallRecord CallRecord
		{
			get { return m_callrecord; }
			private set { m_callrecord = value; }
		}

		public bool IsInitialized
		{
			get
			{
				return true;
			}
		}

		public bool Idle
		{
			get
			{
				return TelephonyHelper.IsIdle(m_lineState);
			}
		}

	
		/// <summary>
		/// Guards m_lineState inside the LineState getter and setter.
		/// </summary>
		private object m_syncStateLock = new object();
	
		private bool m_enabled = true;
		public bool Enabled
		{
			get { return m_enabled; }
			set { m_enabled = value; }
		}

		private eLineState m_lineState = eLineState.UNKNOWN;
		public eLineState LineState
		{
			get
			{
				// The value is copied while the lock is held and returned after it is released.
				// UNKNOWN is returned only if the read itself fails.
				eLineState tempLineState = eLineState.UNKNOWN;
				try
				{
					Monitor.Enter(m_syncStateLock);  // Acquire the lock
					tempLineState = m_lineState;
				}		    
				finally
				{
					Monitor.Exit(m_syncStateLock);  // Release the lock
				}
				return tempLineState;
			}
			protected set
			{
				try
				{
					Monitor.Enter(m_syncStateLock);  // Acquire the lock
					m_lineState = value;
				}
				finally
				{
					Monitor.Exit(m_syncStateLock);  // Release the lock
				}
			}
		}

		/// <summary>
		/// A port starts with exclusive full control, matching the single-certificate rule in
		/// Acquire.
		/// </summary>
		private eOwnershipRights m_rights = eOwnershipRights.FullControlExclusive;
		public eOwnershipRights Rights
		{
			get { return m_rights; }
			protected set { m_rights = value; }
		}

		List<ICertificate> m_certificates = new List<ICertificate>();
		public List<ICertificate> Certificates
		{
			get { return m_certificates; }
			protected set { m_certificates = value; }
		}

		public Port()
			: this(new DeviceID())
		{
		}

		/// <summary>
		/// A null deviceID is rejected, because DeviceID, the logging token, ToString and
		/// GetHashCode all depend on it.
		/// </summary>
		public Port(IDeviceID deviceID)
		{
			if(deviceID == null)
			{
				throw new ArgumentNullException("deviceID", "deviceID cannot be a null value. Use the empty contructor if you wish this class to create an empty deviceID.");
			}
			if (CallRecord == null) CallRecord = new CallRecord();

			DeviceID = deviceID;
			// The logging token is derived from the device's redirect token, so log entries for
			// this port carry its device identity.
			LoggingToken = new Token(deviceID.ToRedirectToken());
		}



		/// <summary>
		/// Ownership is granted only while no certificate is held; the granted certificate is kept
		/// in m_certificates, so a second caller is blocked until it is released.
		/// </summary>
		public ICertificate Acquire(ICertificate certificate)
		{
			// The same certificate is returned whether it was granted or blocked. Callers learn
			// the outcome from the state set by SetOwnership or BlockOwnership.
			if(m_certificates.Count == 0)
			{
				certificate.SetOwnership(this);
				m_certificates.Add(certificate);
			}
			else
			{
				certificate.BlockOwnership("Ports have exclusive acquisition. Port already in use.");
			}
			return certificate;
		}

		public ICertificate Release(ICertificate certificate)
		{
			ICertificate releaseThis = null;
			// Certificates are matched by Owner, not by reference, and only the first match is
			// released. The break leaves the loop before the list is changed, and removal waits
			// until after the loop, since changing a list during foreach throws
			// InvalidOperationException. If nothing matches, nothing changes.
			foreach(ICertificate c in m_certificates)
			{
				if(c.Owner == certificate.Owner)
				{
					c.ReleaseOwnership();
					releaseThis = c;
					break;
				}
			}
			if(releaseThis != null)
			{
				m_certificates.Remove(releaseThis);
			}
			return certificate;
		}

		public override bool Equals(object m1)
		{
			bool retVal = false;
			try
			{
				// Any Port with an equal DeviceID counts as equal; null or non-Port arguments give
				// false. Exceptions are logged and also give false.
				if((m1 is Port) && (((Port)m1).DeviceID.Equals(this.DeviceID)))
				{
					retVal = true;
				}
			}
			catch(Exception ex)
			{
				Logger.Log(ex);
			}
			return retVal;
		}

		public override int GetHashCode()
		{ 
			// Starts from the DeviceID hash, then each step adds 33 times the running total plus
			// the next hash. For example, a DeviceID hash of 1 with Enabled true (hash 1) gives 1
			// + 33 + 1 = 35. A LineState hash of 2 then gives 35 + 1155 + 2 = 1192.
			int totalHash = DeviceID.GetHashCode();
			totalHash += 33 * totalHash + Enabled.GetHashCode();
			totalHash += 33 * totalHash + LineState.GetHashCode();
			return totalHash;
		}

		public override string ToString()
		{
			string tokenString = "NO DEVICEID";
			if(DeviceID != null) {
				// Renders as "[DN-HostAddress]", or "NO DEVICEID" when no identity is set.
				tokenString = String.Format("[{0}-{1}]", DeviceID.DN, DeviceID.HostAddress);
			}
			return tokenString;
		}
	
	}

	



}
