/*
 * Client-side WCF proxy for the in-queue data service. Most public operations pass the remote
 * method name and arguments to Invoke inside WrapAction. WrapAction skips the call unless the
 * provider manager is connected and ShouldProcess allows it, limits it to mWaitTime seconds and
 * turns timeouts and errors into log entries and a default result. The channel factory's Opening
 * and Opened events set two flags, and the proxy's Faulted and Closed events clear both and raise
 * Disconnected, so ShouldProcess follows the channel's lifecycle. Media record strings are
 * compressed before sending and decompressed when returned.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using jaltaRen.BAL.Settings;
using jaltaRen.Common;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.WCF;
using jaltaRen.Application.Data;
using jaltaRen.Server.Messaging;
using System.ServiceModel;
using System.ServiceModel.Channels;
namespace Elderix.Routing.Common.Reporting.Data
{
	[CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Reentrant, UseSynchronizationContext = false)]
	public partial class InqueueDataServerProxy : ClusterdServiceProxyBase<IInqueueDataService>, IInqueueDataService
	{
		#region MCA Members

		/// <summary>
		/// Raised each time a channel factory created by this proxy reports Opened.
		/// </summary>
		public event EventHandler InQueueDataServerConnected;
		private IProviderManager mProviderManager;
		/// <summary>
		/// The {0} slot is filled with the configured enterprise IP address.
		/// </summary>
		private const string ServiceAddress = "net.tcp://{0}:8085/IInqueueDataService/InqueueDataServer";

		public bool ChannelOpening { get; set; }
		public bool ChannelOpened { get; set; }

		/// <summary>
		/// True when the two flags agree: neither is set, or both are set. While opening has
		/// started but not finished (Opening true, Opened false) it is false, so wrapped calls are
		/// skipped during that window.
		/// </summary>
		public bool ShouldProcess
		{
			get
			{
				var shouldProcess = (!ChannelOpening && !ChannelOpened) ||
									(ChannelOpening && ChannelOpened);

				Logger.Log(Level.DEBUG, "ShouldProcess = {0} (Opening-{1} Opened-{2} - Thread ID: {3}",
							shouldProcess,
							ChannelOpening,
							ChannelOpened,
							System.Threading.Thread.CurrentThread.ManagedThreadId);
				return shouldProcess;
			}
		}

		public event EventHandler<System.EventArgs> Disconnected;

		public InqueueDataServerProxy(string aIpAddress, WCFBinding bindingType, IProviderManager providerManager) : this(new[] { aIpAddress }, bindingType, providerManager)
		{ }

		/// <summary>
		/// The endpoint comes from CreateEndpoint and the configured address, not from
		/// aIpAddresses. mWaitTime of 5 gives each wrapped call a five-second limit.
		/// </summary>
		public InqueueDataServerProxy(string[] aIpAddresses, WCFBinding bindingType, IProviderManager providerManager)
			: base(CreateBinding(bindingType), CreateEndpoint(bindingType))
		{
			mProviderManager = providerManager;
			mWaitTime = 5;
			Faulted += OnDisconnected;
			Closed += OnDisconnected;
		}

		/// <summary>
		/// Attaches the lifecycle handlers to every factory the base creates, so the flags follow
		/// each new channel.
		/// </summary>
		protected override ChannelFactory<IInqueueDataService> CreateFactory(Binding aBinding, EndpointAddress aAddress)
		{
			var factory = base.CreateFactory(aBinding, aAddress);
			factory.Opening += InqueueDataServerProxy_Opening;
			factory.Opened += InqueueDataServerProxy_Opened;
			return factory;
		}

		/// <summary>
		/// Timeout in seconds, shared by both WrapAction overloads.
		/// </summary>
		private int mWaitTime;

		private void InqueueDataServerProxy_Opened(object sender, System.EventArgs e)
		{
			ChannelOpened = true;
            if (InQueueDataServerConnected != null)
            {
                InQueueDataServerConnected.Invoke(this, System.EventArgs.Empty);
            }

            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, "Inner Channel has opened.");
            }
		}

		private void InqueueDataServerProxy_Opening(object sender, System.EventArgs e)
		{
			ChannelOpening = true;
			if (Logger.ShouldLog(Level.DEBUG))
			{
				Logger.Log(Level.DEBUG, "Inner Channel is opening.");
			}
		}
		#endregion

		#region MCA Methods

		private static EndpointAddress CreateEndpoint(WCFBinding bindingType)
		{
			return new EndpointAddress(string.Format(ServiceAddress, jaltaRen.BAL.Settings.Common.EnterpriseIPAddress));
		}

		/// <summary>
		/// The type argument is not used; the result is always the configured NetTcpBinding.
		/// </summary>
		private static Binding CreateBinding(WCFBinding type)
		{
			return jaltaRen.Framework.Common.WCF.Configuration.GetBinding<NetTcpBinding>();
		}
		#endregion

		/// <summary>
		/// Clearing both flags makes ShouldProcess true again, so calls go through again after a
		/// fault or close.
		/// </summary>
		private void OnDisconnected(object sender, EventArgs e)
		{
			ChannelOpening = false;
			ChannelOpened = false;
			EventsHelper.Fire(Disconnected, this, e);
		}

		/// <summary>
		/// Calls Invoke directly, without WrapAction's guard or timeout, and discards the result.
		/// Any exception from Invoke reaches the caller.
		/// </summary>
		public void IsOnline()
		{
			Invoke<bool>("IsOnline");
		}

		public bool IsConnected
		{
			get
			{
				// Always true, whatever the channel or provider state.
				return true;
			}
		}

		public bool ProcessCall(string contactId, string queue, string serverName)
		{

			return WrapAction(() => Invoke<bool>("ProcessCall", contactId, queue, serverName), "ProcessCall");
		}

		public bool CallExists(string contactId)
		{
			return WrapAction(() => Invoke<bool>("CallExists", contactId), "CallExists");
				
		}

		public bool RemoveCall(string contactId)
		{
			return WrapAction(() => Invoke<bool>("RemoveCall", contactId), "RemoveCall");
		}

		public bool RemoveAllCallsForQueue(string queue, string serverName)
		{
			return WrapAction(() => Invoke<bool>("RemoveAllCallsForQueue", queue, serverName), "RemoveAllCallsForQueue");
		}

		public bool AddTransferredCall(string globalCallId, string mediaRecord)
		{
			// The record is compressed before sending; GetTransferredCallMediaRecord decompresses
			// the stored one when it comes back.
			return WrapAction(() => Invoke<bool>("AddTransferredCall", globalCallId, mediaRecord.Compress()), "AddTransferredCall");
		}

		public bool AddOrUpdateTransferredCall(string globalCallId, string mediaRecord)
		{
			return WrapAction(() => Invoke<bool>("AddOrUpdateTransferredCall", globalCallId, mediaRecord.Compress()), "AddOrUpdateTransferredCall");
		}

		public bool RemoveTransferredCall(string globalCallId)
		{
			return WrapAction(() => Invoke<bool>("RemoveTransferredCall", globalCallId), "RemoveTransferredCall");
		}

		public bool AddPreAnnounceCall(string globalCallId)
		{
			return WrapAction(() => Invoke<bool>("AddPreAnnounceCall", globalCallId), "AddPreAnnounceCall");
		}

		public bool RemovePreAnnounceCall(string globalCallId)
		{
			return WrapAction(() => Invoke<bool>("RemovePreAnnounceCall", globalCallId), "RemovePreAnnounceCall");
		}

		public string GetTransferredCallMediaRecord(string globalCallId)
		{
			// Decompress is applied to WrapAction's result, which is null when the call is
			// skipped, times out or fails.
			return WrapAction(() => Invoke<string>("GetTransferredCallMediaRecord", globalCallId), "GetTransferredCallMediaRecord").Decompress();
		}

		public int GetTotalPortInUseCount()
		{
			return WrapAction(() => Invoke<int>("GetTotalPortInUseCount"), "GetTotalPortInUseCount");
		}

		public int GetTotalSIPSessionCount()
		{
			return WrapAction(() => Invoke<int>("GetTotalSIPSessionCount"), "GetTotalSIPSessionCount");
		}
		
		public void SendSIPData(SIPDataEventArgs args)
		{
			// The inner catch logs and swallows remote errors, so the task never faults from
			// Invoke.
			WrapAction(() =>
			{
				try
				{ Invoke("SendSIPData", args); }
				catch (Exception e)
				{
					Logger.Log(e);
				}
			}
			, "SendSIPData");
		}
		
		public int GetTotalSIPServerCount()
		{
			return WrapAction(() => Invoke<int>("GetTotalSIPServerCount"), "GetTotalSIPServerCount");
		}

		public HashSet<string> GetAllCallsIdsForCall(string callId)
		{
			return WrapAction(() => Invoke<HashSet<string>>("GetAllCallsIdsForCall", callId), "GetAllCallsIdsForCall");
		}


		public void UpdateHPiQPort(HPiQArgs args)
		{
			WrapAction(() =>
				{
					// The rethrown error faults the task, and its wait then throws an
					// AggregateException, which WrapAction logs under its "Timed out" warning.
					try { Invoke("UpdateHPiQPort", args); }
					catch (Exception e)
					{
						Logger.Log(Level.ERROR, e);
						throw;
					}
				}, "UpdateHPiQPort");
		}

		public bool AvailableHPiQPorts(int nodeId, string callId)
		{
			return WrapAction(() => Invoke<bool>("AvailableHPiQPorts", nodeId, callId), "AvailableHPiQPorts");
		}

		/// <summary>
		/// Runs the action on the thread pool and waits up to mWaitTime * 1000 ms. If that wait
		/// expires, Wait returns false and nothing is logged, and the task may keep running after
		/// this returns. The token only stops a task that has not started before the timeout.
		/// </summary>
		private void WrapAction(Action a, string actionName)
		{
			try
			{
				using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(mWaitTime)))
				{
					var ctsToken = cts.Token;

					if (mProviderManager.IsConnected && ShouldProcess)
					{
						var t = Task.Run(() => a(), ctsToken);
						t.Wait(mWaitTime * 1000);
					}
				}
			}
			catch (Exception e)
			{
				// A faulted task's AggregateException also lands here, so it is logged as a
				// timeout warning rather than through Logger.Log(e).
				if (e is TaskCanceledException || e is AggregateException || e is OperationCanceledException)
				{
					Logger.Log(Level.WARNING, string.Format("Timed out {0}", actionName));
				}
				else
				{
					Logger.Log(e);
				}
			}

		}
		/// <summary>
		/// Returns default(T) (false, 0 or null) when the guard skips the call, on timeout or on
		/// failure. The wait uses the token, so after mWaitTime seconds it throws
		/// OperationCanceledException. A faulted task throws AggregateException instead, and both
		/// are logged as timeouts.
		/// </summary>
		private T WrapAction<T>(Func<T> a, string funcName)
		{
			var res = default(T);
			try
			{
				using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(mWaitTime)))
				{
					if (mProviderManager.IsConnected && ShouldProcess)
					{
						var t = Task.Run(() => a(), cts.Token);
						t.Wait(cts.Token);
						// Read only after Wait has finished, so the task is complete and Result
						// does not block.
						res = t.Result;
					}
				}
			}
			catch (Exception e)
			{
				if (e is TaskCanceledException || e is AggregateException || e is OperationCanceledException)
				{
					Logger.Log(Level.WARNING, string.Format("Timed out {0} - {1}", funcName, e.ToString()));
				}
				else
				{
					Logger.Log(e);
				}


			}
			return res;
		}
	}
}
