using System;
using System.Threading;
namespace jaltaRen.CallControl.Softphone
{
	/// <summary>
	/// Class that represents pending work item for Softphone device management
	/// </summary>
	internal class PendingWorkItem<TReturn>
	{
		#region Fields
		/// <summary>
		/// Written by SetComplete and read by waiters without a lock.
		/// </summary>
		private bool m_isComplete;
		private DateTime m_startTime;
		/// <summary>
		/// AutoResetEvent releases a single waiter per Set, so only one thread should wait on an
		/// item.
		/// </summary>
		private AutoResetEvent m_completionSignal;
		private TReturn m_returnValue;
		private SoftphoneClientProxy m_callingDevice;
		private short m_clientMessageTag;
		private string m_dn;
		#endregion
		#region Properties
		/// <summary>
		/// Gets a value indicating whether this instance is complete.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is complete; otherwise, <c>false</c>.
		/// </value>
		public bool IsComplete
		{
			get{return(m_isComplete);}
		}

		/// <summary>
		/// Gets the start time.
		/// </summary>
		/// <value>The start time.</value>
		public DateTime StartTime
		{
			get{return(m_startTime);}
		}

		/// <summary>
		/// Gets or sets the return value.
		/// </summary>
		/// <value>The return value.</value>
		public TReturn ReturnValue
		{
			get{return(m_returnValue);}
			set{m_returnValue = value;}
		}

		/// <summary>
		/// Gets or sets the calling device.
		/// </summary>
		/// <value>The calling device.</value>
		public SoftphoneClientProxy CallingDevice
		{
			get{return(m_callingDevice);}
			set{m_callingDevice = value;}
		}

		/// <summary>
		/// Gets or sets the DN that the request pertains to
		/// </summary>
		/// <value>The DN.</value>
		public string DN
		{
			get{return(m_dn);}
			set{m_dn = value;}
		}

		/// <summary>
		/// Gets the client message tag that originated this pending item.
		/// </summary>
		/// <value>The client message tag.</value>
		public short ClientMessageTag
		{
			get{return(m_clientMessageTag);}
		}
		#endregion
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="PendingWorkItem{TReturn}"/> class.
		/// </summary>
		/// <param name="clientMessageTag">The client message tag.</param>
		public PendingWorkItem(short clientMessageTag)
		{
			// Local time taken at construction.
			m_startTime = DateTime.Now;
			m_completionSignal = new AutoResetEvent(false);
			m_clientMessageTag = clientMessageTag;
		}
		#endregion
		#region Methods
		/// <summary>
		/// Sets the work item complete.
		/// </summary>
		public void SetComplete()
		{
			// Flag is set before signalling so a released waiter already sees IsComplete as true.
			m_isComplete = true;
			m_completionSignal.Set();
		}

		/// <summary>
		/// Wait one
		/// </summary>
		public void WaitOne()
		{
			// Any negative value means wait without a timeout.
			WaitOne(-1);
		}

		/// <summary>
		/// Wait one
		/// </summary>
		/// <param name="timeoutSeconds">Timeout in seconds</param>
		public void WaitOne(int timeoutSeconds)
		{
			if(timeoutSeconds < 0)
			{
				m_completionSignal.WaitOne();	
			}
			else
			{
				// Widened to long before multiplying so large second counts clamp to int.MaxValue
				// ms instead of overflowing; e.g. 3,000,000 s would be 3e9 ms, which is clamped to
				// 2,147,483,647.
				int timeoutMilliseconds = (int)System.Math.Min((long)timeoutSeconds * 1000, int.MaxValue);
				// Zero seconds polls once and throws at once if not yet signalled.
				if(!m_completionSignal.WaitOne(timeoutMilliseconds,true))
				{					
					throw new ApplicationException(string.Format("Mitai server did not respond after {0} seconds",timeoutSeconds));
				}
			}
		}
		#endregion
	}
}
