using System;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
	/// <summary>
	/// Provides details of a large enough MiTAI failure condition warranting its being reported.
	/// </summary>
	/// <remarks>
	/// This class is used by <see cref="MiTAIEngine"/>.
	/// </remarks>
	public class MiTAIErrorEventArgs : EventArgs
	{
		/// <summary>
		/// The failure rate is passed in rather than derived from the counts; for example, 3
		/// failures in 20 commands would be 0.15.
		/// </summary>
		public MiTAIErrorEventArgs(int mediaID, string hostIPAddress, int commandCount, int commandFailures, float currentFailureRate, float failureThreshold, TimeSpan failureSpan)
		{
			// The media ID identifies which PBX raised the event.
			m_mediaID = mediaID;
			m_ipGateway = hostIPAddress;
			m_commandCount = commandCount;
			m_commandFailures = commandFailures;
			m_currentFailureRate = currentFailureRate;
			m_failureRateThreshold = failureThreshold;
			// Sliding window over which the count and failure figures were gathered.
			m_slidingWindowLength = failureSpan;
		}

		public int MediaID
		{
			get
			{
				return m_mediaID;
			}
		}

		public string GatewayIP
		{
			get
			{
				return m_ipGateway;
			}
		}

		public int CommandCount
		{
			get
			{
				return m_commandCount;
			}
		}

		public int CommandFailures
		{
			get
			{
				return m_commandFailures;
			}
		}

		public float CurrentFailureRate
		{
			get
			{
				return m_currentFailureRate;
			}
		}

		public float FailureRateThreshold
		{
			get
			{
				return m_failureRateThreshold;
			}
		}

		public TimeSpan FailureSpan
		{
			get
			{
				return m_slidingWindowLength;
			}
		}

		/// <summary>
		/// Starts false. The event's originator may set it to suggest that the gateway is impaired;
		/// the flag itself causes no action.
		/// </summary>
		public bool FatalError
		{
			get
			{
				return m_fatalError;
			}
			set
			{
				m_fatalError = value;
			}
		}

		/// <summary>
		/// Identifies which PBX emitted the event.
		/// </summary>
		private int m_mediaID;

		/// <summary>
		/// IP address of the gateway experiencing the errors.
		/// </summary>
		private string m_ipGateway;

		/// <summary>
		/// Number of command attempts made in the sliding "recent" window of time we use to determine
		/// failure rates.
		/// </summary>
		private int m_commandCount;

		/// <summary>
		/// Number of commands that failed to complete in our "recent" sliding window of time, used to determine
		/// current failure rate.
		/// </summary>
		private int m_commandFailures;

		/// <summary>
		/// Calculated fraction of commands that failed, m_commandFailures/m_commandCount,
		/// at the time of the event.
		/// </summary>
		private float m_currentFailureRate;

		/// <summary>
		/// Fraction of commands that need to fail before we send the message.
		/// </summary>
		private float m_failureRateThreshold;

		/// <summary>
		/// The sliding time window during which we measure command failure rate.
		/// </summary>
		private TimeSpan m_slidingWindowLength;

		/// <summary>
		/// Used to suggest or indicate that the MiTAIEngine might consider the gateway experiencing
		/// the failures to be "fatally impaired" and should not be trusted for operations.
		/// No meaning or action arises inherently from this setting; its just a suggestion from the originator of the event.
		/// </summary>
		private bool m_fatalError;
	}
}
