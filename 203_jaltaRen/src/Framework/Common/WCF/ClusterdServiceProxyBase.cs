namespace jaltaRen.Framework.Common.WCF
{
	using System;
	using System.Linq;
	using System.ComponentModel;
	using System.ServiceModel;
	using System.ServiceModel.Channels;
	using jaltaRen.Framework.Common.Logging;
	
	public class ClusterdServiceProxyBase<T>  : ServiceProxyBase<T> where T : class
	{
		private int m_failOverCount = 0;
		private bool m_inInvoke = false;
		
		
		public bool InFailOver { get; private set; }
				
				
		public EndpointAddress[] AvailableAddresses { get; private set; }
		
		
		public ClusterdServiceProxyBase(string[] aServiceAddresses) 
			: this(aServiceAddresses.Select(a => new EndpointAddress(a)).ToArray())
		{
		}
		
		
		public ClusterdServiceProxyBase(EndpointAddress[] aServiceAddresses)
			: this(Configuration.GetBinding(aServiceAddresses[0]), aServiceAddresses[0])
		{
			AvailableAddresses = aServiceAddresses;
		}
		
		
		public ClusterdServiceProxyBase(Binding aBinding, EndpointAddress aAddresses) 
			: base(aBinding, aAddresses)
		{
		}
		
		
		#region WCF Interface Invoke's And Failover Management
		/// <summary>
		/// Invokes the specified operation with the supplied parameters.
		/// </summary>
		/// <returns>The operation's return values.</returns>
		/// <param name="operationName">The name of the operation.</param>
		/// <param name="parameters">Parameters passed to the operation.</param>
		protected override void Invoke(string operationName, params object[] parameters)
		{
			m_inInvoke = true;
			try
			{
				base.Invoke(operationName, parameters);
			}
			catch (EndpointNotFoundException)
			{
				//we are not able to connect to the end point failover
				if (AvailableAddresses != null && m_failOverCount >= AvailableAddresses.Count())
				{
					throw new MaximumFailOverAttemptException();
				}
				
				if (!AttemptFailOver(operationName, parameters))
				{
					throw;
				}
			}
			finally
			{
				m_inInvoke = false;
			}
		}
		
		/// <summary>
		/// Invokes the specified operation with the supplied parameters.
		/// </summary>
		/// <typeparam name="TResult">Return type.</typeparam>
		/// <returns>The operation's return values.</returns>
		/// <param name="operationName">The name of the operation.</param>
		/// <param name="parameters">Parameters passed to the operation.</param>
		protected override TResult Invoke<TResult>(string operationName, params object[] parameters)
		{
			m_inInvoke = true;
			TResult results = default(TResult);
			try
			{
				results = base.Invoke<TResult>(operationName, parameters);
			}
			catch (EndpointNotFoundException)
			{
				//we are not able to connect to the end point failover
				if (AvailableAddresses != null && m_failOverCount >= AvailableAddresses.Count())
				{
					throw new MaximumFailOverAttemptException();
				}
				
				if (!AttemptFailOver(operationName, out results, parameters))
				{
					throw;
				}
			}
			finally
			{
				m_inInvoke = false;
			}
			
			return results;
		}
		
		
		/// <summary>
		/// Allows the failover to be cancelled
		/// </summary>
		protected virtual void OnBeforeFailOver(CancelEventArgs e)
		{
			InFailOver = true;
			m_failOverCount++;
		}
		
		protected virtual void OnAfterFailOver(EventArgs e)
		{
			InFailOver = false;
			m_failOverCount = 0;
		}
		
		protected override void OnClosed()
		{
			base.OnClosed();
			Logger.Log(Level.Verbose, "{0} OnClosed", Endpoint.Address);
		}
		
	
		protected override void OnFaulted()
		{
			base.OnFaulted();
			Logger.Log(Level.Verbose, "{0} OnFaulted", Endpoint.Address);
			if (!m_inInvoke && !InFailOver)
			{
				OnPulse(this, new System.ComponentModel.CancelEventArgs());
			}
		}
		
		protected virtual void OnPulse(object sender, CancelEventArgs e)
		{
			//for future pulsing of the service for fail over and fail back startegy's
			if (e.Cancel)
				return;
			
			try
			{
				Invoke("IsOnline");
			}
			catch (Exception) {	}
		}
		
		private bool AttemptFailOver(string operationName, params object[] parameters)
		{
			bool failOverSuccessful = false;
			
			CancelEventArgs cancel = new CancelEventArgs(false);
			OnBeforeFailOver(cancel);
			
			try
			{
				if(!cancel.Cancel && CreateFailOverProxy())
				{
					Invoke(operationName, parameters);
					failOverSuccessful = true;
					OnAfterFailOver(EventArgs.Empty);
				}
			}
			finally
			{
				if (!failOverSuccessful)
				{
					InFailOver = false;
					m_failOverCount = 0;
				}
			}

			return failOverSuccessful;
		}
		
		private bool AttemptFailOver<TResult>(string operationName, out TResult aResult, params object[] parameters)
		{
			bool failOverSuccessful = false;
			aResult = default(TResult);
		
			CancelEventArgs cancel = new CancelEventArgs(false);
			OnBeforeFailOver(cancel);

			try
			{
				if(!cancel.Cancel && CreateFailOverProxy())
				{
					aResult = this.Invoke<TResult>(operationName, parameters);
					failOverSuccessful = true;
					OnAfterFailOver(EventArgs.Empty);
				}
			}
			finally
			{
				if (!failOverSuccessful)
				{
					InFailOver = false;
					m_failOverCount = 0;
				}
			}

			return failOverSuccessful;
		}

		/// <summary>
		/// Re create the service Proxy to use the next available service address
		/// </summary>
		private bool CreateFailOverProxy()
		{
			bool recreated = false;
			
			// get the current address we were connected to
			string currentAddress = Endpoint.Address.Uri.ToString();
						
			//get the next address in the queue that is not this address
			if(AvailableAddresses != null && AvailableAddresses.Length > 0)
			{
				int currentIndex = Array.FindIndex(AvailableAddresses, end => end.Uri.ToString() == currentAddress);
				EndpointAddress endPoint = AvailableAddresses
					.Skip(currentIndex + 1)
					.Concat(AvailableAddresses.Take(currentIndex + 1))
					.Where(end => 
					{
							return end.Uri.ToString() != currentAddress;
					}).FirstOrDefault();
				
				if (endPoint != null)
				{
					Logger.Log(Level.Warning, "Address unavailable {0} attempting failover to the following {1}", currentAddress, endPoint.Uri);
					Binding binding = Configuration.GetBinding(endPoint);
					//code to recreate the service proxy
					base.RecreateProxy(binding, endPoint.Uri.ToString());
					recreated = true;
				}
			}
			return recreated;
		}
		#endregion
	}
	
}
