using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.CallRecording;

namespace jaltaRen.Configuration.EnterpriseServices.Client.CallRecording
{
	/// <summary>
	/// MediaRecordingServiceFactory -  Singleton factory class used to 
	///		generate instances of the desired instance of IMediaRecordingService
	///		to callers on the client or server.  Factory caches the service instances
	///		and regenerates them as needed.
	/// </summary>
	public class MediaRecordingServiceFactory
	{
		#region Singleton Lifecycle

		// thread safe singleton object
		private static object syncObject = new object();
		/// <summary>
		/// volatile ensures that a thread reading outside the lock sees a fully constructed
		/// instance and not a partially published reference.
		/// </summary>
		private static volatile MediaRecordingServiceFactory instance = null;
		
		/// <summary>
		/// The double-checked lock takes the lock only on first use; the second null check stops
		/// two racing threads from each creating an instance.
		/// </summary>
		internal static MediaRecordingServiceFactory Instance
		{
			get
			{
				// thread safe way to enforce singleton pattern
				if (instance == null)
				{
					lock (syncObject)
					{
						// don't blast an existing instance
						if (instance == null)
						{
							instance = new MediaRecordingServiceFactory();
						}
					}
				}
				return instance;
			}
		}

		#endregion

		#region Proxy Create methods

		/// <summary>
		/// This overload uses whatever transport ProxyHelper reports as current at the moment of
		/// the call.
		/// </summary>
		public RemoteRecorderController CreateMediaRecordingService()
		{
			return CreateMediaRecordingService(ProxyHelper.GetCurrentTransport());
		}

		/// <summary>
		/// The cache is static, so proxies are shared across all factory users, and ProxyHelper
		/// updates the dictionary under its own locking.
		/// </summary>
		public RemoteRecorderController CreateMediaRecordingService(ProxyTransport transport)
		{
			return ProxyHelper.LockGetUpdateProxyCache<IRemoteRecorderController, RemoteRecorderController>(transport, ref mMediaRecordingServiceCache);
		}


		#endregion

		#region Private Members

		// cache of RemoteRecorderController instances that have already
		// been instantiated once per the current transport.
		private static Dictionary<string, RemoteRecorderController> mMediaRecordingServiceCache = new Dictionary<string, RemoteRecorderController>();

		#endregion
	}
}
