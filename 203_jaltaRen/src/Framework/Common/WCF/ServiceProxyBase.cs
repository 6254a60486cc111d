namespace jaltaRen.Framework.Common.WCF
{
	using System;
	using System.Linq;
	using System.Reflection;
	using System.ServiceModel;
	using System.ServiceModel.Channels;
	using System.ServiceModel.Description;

	/// <summary>
	/// A WCF client for contract T that calls operations by name. The channel is opened on first
	/// use; when it faults or closes it is dropped (OnFaulted/OnClosed, the Faulted/Closed events)
	/// and the next call opens a new one. RecreateProxy points it at another address.
	/// </summary>
	public class ServiceProxyBase<T> : IDisposable where T : class
	{
		private readonly object mLock = new object();
		private ChannelFactory<T> mFactory;
		private Binding mBinding;
		private EndpointAddress mAddress;
		private T mChannel;

		public event EventHandler Faulted;
		public event EventHandler Closed;

		public ServiceProxyBase(Binding aBinding, EndpointAddress aAddress)
		{
			mBinding = aBinding;
			mAddress = aAddress;
		}

		/// <summary>
		/// The endpoint the proxy calls.
		/// </summary>
		public ServiceEndpoint Endpoint
		{
			get { return Factory.Endpoint; }
		}

		private ChannelFactory<T> Factory
		{
			get
			{
				lock (mLock)
				{
					return mFactory ?? (mFactory = CreateFactory(mBinding, mAddress));
				}
			}
		}

		/// <summary>
		/// Makes the factory on first use, so that a derived proxy's fields are set by then.
		/// </summary>
		protected virtual ChannelFactory<T> CreateFactory(Binding aBinding, EndpointAddress aAddress)
		{
			return new ChannelFactory<T>(aBinding, aAddress);
		}

		/// <summary>
		/// The open channel, made on first use.
		/// </summary>
		protected T Channel
		{
			get
			{
				lock (mLock)
				{
					if (mChannel == null)
					{
						var channel = Factory.CreateChannel();
						var communication = (ICommunicationObject)channel;
						communication.Faulted += OnChannelFaulted;
						communication.Closed += OnChannelClosed;
						mChannel = channel;
					}
					return mChannel;
				}
			}
		}

		/// <summary>
		/// Opens the channel now rather than on the first call.
		/// </summary>
		public void Open()
		{
			((ICommunicationObject)Channel).Open();
		}

		protected virtual void Invoke(string operationName, params object[] parameters)
		{
			Call(operationName, parameters);
		}

		protected virtual TResult Invoke<TResult>(string operationName, params object[] parameters)
		{
			return (TResult)Call(operationName, parameters);
		}

		private object Call(string operationName, object[] parameters)
		{
			parameters = parameters ?? new object[0];
			MethodInfo method = new[] { typeof(T) }.Concat(typeof(T).GetInterfaces())
				.SelectMany(i => i.GetMethods())
				.FirstOrDefault(m => m.Name == operationName && m.GetParameters().Length == parameters.Length);
			if (method == null)
			{
				throw new MissingMethodException(typeof(T).FullName, operationName);
			}
			try
			{
				return method.Invoke(Channel, parameters);
			}
			catch (TargetInvocationException ex)
			{
				if (ex.InnerException is CommunicationException || ex.InnerException is TimeoutException)
				{
					DropChannel(true);
				}
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
				throw;
			}
		}

		/// <summary>
		/// Points the proxy at another address with the given binding; the next call opens a channel
		/// there.
		/// </summary>
		protected void RecreateProxy(Binding aBinding, string aAddress)
		{
			lock (mLock)
			{
				DropChannel(true);
				CloseFactory();
				mBinding = aBinding;
				mAddress = new EndpointAddress(aAddress);
			}
		}

		private void OnChannelFaulted(object sender, EventArgs e)
		{
			DropChannel(true);
			OnFaulted();
		}

		private void OnChannelClosed(object sender, EventArgs e)
		{
			DropChannel(false);
			OnClosed();
		}

		protected virtual void OnFaulted()
		{
			var handler = Faulted;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		protected virtual void OnClosed()
		{
			var handler = Closed;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		private void DropChannel(bool abort)
		{
			ICommunicationObject communication;
			lock (mLock)
			{
				communication = mChannel as ICommunicationObject;
				mChannel = null;
			}
			if (communication == null)
			{
				return;
			}
			communication.Faulted -= OnChannelFaulted;
			communication.Closed -= OnChannelClosed;
			if (abort || communication.State != CommunicationState.Opened)
			{
				communication.Abort();
			}
			else
			{
				try
				{
					communication.Close();
				}
				catch (Exception)
				{
					communication.Abort();
				}
			}
		}

		private void CloseFactory()
		{
			ChannelFactory<T> factory;
			lock (mLock)
			{
				factory = mFactory;
				mFactory = null;
			}
			if (factory == null)
			{
				return;
			}
			try
			{
				if (factory.State == CommunicationState.Opened)
				{
					factory.Close();
				}
				else
				{
					factory.Abort();
				}
			}
			catch (Exception)
			{
				factory.Abort();
			}
		}

		/// <summary>
		/// Closes the channel and the factory.
		/// </summary>
		protected virtual void Cleanup()
		{
			DropChannel(false);
			CloseFactory();
		}

		public void Dispose()
		{
			Cleanup();
			GC.SuppressFinalize(this);
		}
	}
}
