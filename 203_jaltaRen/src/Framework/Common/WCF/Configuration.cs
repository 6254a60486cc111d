/*
 * Builds preconfigured WCF bindings for client and host code. Callers either ask for a binding
 * type directly through GetBinding<T>, or pass an address whose scheme prefix picks the type. Each
 * typed request first stores the reliable-session flag in a thread-static field. A private builder
 * then creates a fresh binding with timeouts and buffer pool size taken from application settings,
 * the shared size ceiling for messages and reader quotas, and security turned off except for https
 * addresses. The WS HTTP and net.tcp builders read that flag rather than a parameter, so it must
 * be written before they run.
 */
namespace jaltaRen.Framework.Common.WCF
{
	using System;
	using System.Xml;
	using System.ServiceModel;
	using System.ServiceModel.Channels;
	using jaltaRen.Framework.Common.Properties; 
	using jaltaRen.Framework.Common.WCF.ServiceModelEx;
	using jaltaRen.Framework.Common.WCF.ServiceModelEx.Duplex;
	using jaltaRen.Framework.Common.MessageQueueing;
	
	public class Configuration
	{
		#region Members
		/// <summary>
		/// Shared ceiling used for received message size, buffer size and every reader quota that
		/// the builders set.
		/// </summary>
		private const int mMaxSize =  500000000;
		/// <summary>
		/// Written by every GetBinding&lt;T&gt; call and read afterwards by the WS HTTP and net.tcp
		/// builders on the same thread; being thread-static, a value set on one thread does not
		/// reach builders running on another.
		/// </summary>
		[ThreadStatic]
		private static bool mWcfBindingReliableSessionsEnabled = Settings.Default.WCFBindingReliableSessionsEnabled;
		#endregion
		
		
		public static T GetBinding<T>() where T : Binding
		{
			// Takes the reliable-session choice from settings, with no MSMQ client address and an
			// empty queue name.
			return GetBinding<T>(Settings.Default.WCFBindingReliableSessionsEnabled, null, string.Empty);      			
		}
		
		public static T GetBinding<T>(bool reliableMessagingEnabled) where T : Binding
		{
			return GetBinding<T>(reliableMessagingEnabled, null, string.Empty);      			
		}
		
		public static T GetBinding<T>(bool reliableMessagingEnabled, Uri baseClient, string messageQueueName) where T : Binding
		{
			// Must come before the builder calls below, because the builders read this field
			// instead of taking the flag as an argument.
			mWcfBindingReliableSessionsEnabled = reliableMessagingEnabled;
			
			// Matching is by exact type, so a subclass of a listed binding does not match any
			// branch and falls through to the default result.
			if(typeof(T) == typeof(NetTcpBinding))
			{
				return GetDefaultNetTcpBinding() as T;
			}
			else if (typeof(T) == typeof(NetNamedPipeBinding))
			{
				return GetDefaultNetNamedPipeBinding() as T;
			}
			else if (typeof(T) == typeof(NetMsmqBinding))
			{
				return GetDefaultNetMsmqBinding() as T;
			}
			else if (typeof(T) == typeof(BasicHttpBinding))
			{
				return GetDefaultBasicHttpBinding() as T;
			}
			else if (typeof(T) == typeof(WSHttpBinding))
			{
				return GetDefaultWsHttpBinding() as T;
			}
			else if (typeof(T) == typeof(WSDualHttpBinding))
			{
				return GetDefaultWsDualHttpBinding() as T;
			}
			else if (typeof(T) == typeof(CustomMsmqBinding))
			{
				// The queue is created before the binding is built, and the reliable flag reaches
				// this binding directly rather than through the field.
				MessageQueueUtilities.CreateQueue(messageQueueName, null, null, true);
				return new CustomMsmqBinding(baseClient, reliableMessagingEnabled) as T;
			}
			// Any other binding type, including a supported one's subclass, yields null rather
			// than an exception.
			return default(T);
		}
		
		public static Binding GetBinding(EndpointAddress address)
		{
			// Dispatch works on the textual form of the URI, so only the scheme prefix decides the
			// binding.
			return GetBinding(address.Uri.ToString());
		}
			
		public static Binding GetBinding(string address)
		{
			if (address.StartsWith("net.tcp"))
			{
				return GetBinding<NetTcpBinding>();
			}
			else if (address.StartsWith("net.pipe"))
			{
				return GetBinding<NetNamedPipeBinding>();
			}
			else if (address.StartsWith("https"))
			{
				var binding = GetBinding<BasicHttpBinding>();
				binding.Security.Mode = BasicHttpSecurityMode.Transport;
				return binding;
			}
			else if (address.StartsWith("http"))
			{
				return GetBinding<BasicHttpBinding>();
			}
			else
			{
				// Any other scheme, net.msmq for example, throws, so queued endpoints cannot be
				// resolved through this overload.
				throw new Exception("Unknown binding for address : " + address);
			}
		}
		
		#region Default Bindings
	
		private static object GetDefaultWsDualHttpBinding()
		{
			// Reliable session settings here are applied regardless of the thread-static flag:
			// unordered delivery with a ten-minute inactivity timeout.
			var binding = new WSDualHttpBinding()
			{
				MaxReceivedMessageSize = mMaxSize,
				SendTimeout = Settings.Default.WCFBindingDefaultSendTimeout,
				ReceiveTimeout = Settings.Default.WCFBindingDefaultReceiveTimeout,
				MaxBufferPoolSize = Settings.Default.WcfMaxBufferPoolSize,
				Security = 
				{
					Mode = WSDualHttpSecurityMode.None
				},
				ReliableSession =
				{
					Ordered = false,
					InactivityTimeout = TimeSpan.FromMinutes(10)
				}
			};
			
			SetReaderQuotas(binding.ReaderQuotas);
			
			return binding;
		}
		
		/// <summary>
		/// Used by the dual HTTP and named pipe builders; the WS HTTP, basic HTTP and net.tcp
		/// builders set their quotas inline instead.
		/// </summary>
		private static void SetReaderQuotas(XmlDictionaryReaderQuotas readerQuota)
		{
			readerQuota.MaxStringContentLength = mMaxSize;
			readerQuota.MaxArrayLength = mMaxSize;
			readerQuota.MaxDepth = mMaxSize;
			readerQuota.MaxBytesPerRead = mMaxSize;
			readerQuota.MaxNameTableCharCount = mMaxSize;
		}
		
		private static object GetDefaultWsHttpBinding()
		{
			var binding = new WSHttpBinding
			{
				MaxReceivedMessageSize = mMaxSize,
				SendTimeout = Settings.Default.WCFBindingDefaultSendTimeout,
				ReceiveTimeout = Settings.Default.WCFBindingDefaultReceiveTimeout,
				MaxBufferPoolSize = Settings.Default.WcfMaxBufferPoolSize,
				Security = 
				{
					Mode = SecurityMode.None,
				},
				ReaderQuotas =  
				{
					MaxStringContentLength = mMaxSize,
					MaxArrayLength = mMaxSize,
					MaxDepth = mMaxSize,
					MaxNameTableCharCount = mMaxSize
				}
			};
			
			// Reliable sessions are switched on only when the latest GetBinding<T> call on this
			// thread passed true; otherwise the binding keeps its default session settings.
			if(mWcfBindingReliableSessionsEnabled)
			{
				binding.ReliableSession.Enabled = true;
				binding.ReliableSession.Ordered = false;
				binding.ReliableSession.InactivityTimeout = Settings.Default.WCFBindingReliableSessionInactivityTimeout;
			}
			
			return  binding;
		}
		
		private static object GetDefaultBasicHttpBinding()
		{
			// The only builder that also sets MaxBufferSize, and it keeps it equal to
			// MaxReceivedMessageSize, as buffered transfer requires.
			return new BasicHttpBinding
			{
				MaxReceivedMessageSize = mMaxSize,
				SendTimeout = Settings.Default.WCFBindingDefaultSendTimeout,
				ReceiveTimeout = Settings.Default.WCFBindingDefaultReceiveTimeout,
				MaxBufferSize = mMaxSize,
				MaxBufferPoolSize = Settings.Default.WcfMaxBufferPoolSize,
				Security = 
				{
					Mode = BasicHttpSecurityMode.None,
				},
				ReaderQuotas = 
				{
					MaxStringContentLength = mMaxSize,
					MaxArrayLength = mMaxSize,
					MaxDepth = mMaxSize,
					MaxBytesPerRead = mMaxSize,
					MaxNameTableCharCount = mMaxSize
				}		
				
			};
		}
		
		/// <summary>
		/// Gets a default version of the net tcp binding
		/// </summary>
		private static NetTcpBinding GetDefaultNetTcpBinding()
		{
			NetTcpBinding netTcpBinding = new NetTcpBinding()
			{
				Name = "NetTcpBinding",
				SendTimeout = Settings.Default.WCFBindingDefaultSendTimeout,
				ReceiveTimeout = Settings.Default.WCFBindingDefaultReceiveTimeout,
				TransactionFlow = true,
				MaxReceivedMessageSize = mMaxSize,
				MaxConnections = 5000,
				ListenBacklog = Int32.MaxValue,
				MaxBufferPoolSize = Settings.Default.WcfMaxBufferPoolSize,
				Security = 
				{
					Mode = SecurityMode.None,
				},
				ReaderQuotas = 
				{
					MaxArrayLength = mMaxSize,
					MaxDepth = mMaxSize,
					MaxStringContentLength = mMaxSize,
					MaxNameTableCharCount = mMaxSize							
				}
			};
			
			// Same flag-driven reliable session treatment as the WS HTTP builder, with the
			// inactivity timeout taken from settings.
			if(mWcfBindingReliableSessionsEnabled)
			{
				netTcpBinding.ReliableSession.Enabled = true;
				netTcpBinding.ReliableSession.Ordered = false;
				netTcpBinding.ReliableSession.InactivityTimeout = Settings.Default.WCFBindingReliableSessionInactivityTimeout;
			}
			
			return netTcpBinding;
				
		}
		
		/// <summary>
		/// Gets a default version of the NetMsmqBinding
		/// </summary>
		private static NetMsmqBinding GetDefaultNetMsmqBinding()
		{
			// Dead-letter handling is off, and ReceiveErrorHandling.Fault faults the listener when
			// a message runs out of retries. That surfaces an MsmqPoisonMessageException to the
			// service's error handlers.
			return new NetMsmqBinding()
			{
				Name = "NetMsmqBinding",
				DeadLetterQueue = DeadLetterQueue.None,
				SendTimeout = Settings.Default.WCFBindingDefaultSendTimeout,
				ReceiveTimeout = Settings.Default.WCFBindingDefaultReceiveTimeout,
				MaxReceivedMessageSize = mMaxSize,
				MaxBufferPoolSize = Settings.Default.WcfMaxBufferPoolSize,
				ReceiveRetryCount = Settings.Default.ReceiveRetryCount,
				RetryCycleDelay = Settings.Default.RetryCycleDelay,
				ReceiveErrorHandling = ReceiveErrorHandling.Fault,
				ExactlyOnce = Settings.Default.ExactlyOnce,
				Security = 
				{
					Mode = NetMsmqSecurityMode.None,
					Transport = 
					{
						MsmqAuthenticationMode = MsmqAuthenticationMode.None,
						MsmqProtectionLevel = System.Net.Security.ProtectionLevel.None
					}
				}
			};
		}

		/// <summary>
		/// Gets the default version of the Net Named PipeBinding
		/// </summary>
		private static NetNamedPipeBinding GetDefaultNetNamedPipeBinding()
		{
			NetNamedPipeBinding netNamedPipeBinding = new NetNamedPipeBinding()
			{
				Name = "NetNamedPipeBinding",
				SendTimeout = Settings.Default.WCFBindingDefaultSendTimeout,
				ReceiveTimeout = Settings.Default.WCFBindingDefaultReceiveTimeout,
				MaxConnections = 5000,
				MaxReceivedMessageSize = mMaxSize,
				MaxBufferPoolSize = Settings.Default.WcfMaxBufferPoolSize,
				Security = 
				{
					Mode = NetNamedPipeSecurityMode.None,
				}
			};
			
			// Quotas come from the shared helper, so named pipes also get MaxBytesPerRead, which
			// the net.tcp builder leaves at its default.
			SetReaderQuotas(netNamedPipeBinding.ReaderQuotas);
			
			
			return netNamedPipeBinding;
		}
		#endregion	
	}
}
