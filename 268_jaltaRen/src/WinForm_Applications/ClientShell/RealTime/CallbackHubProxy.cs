/*
 * Listens on the "callbackHub" SignalR hub and re-raises each pushed callback request as
 * OnCallbackRequestChanged with a CallbackRequestChangedArgs. The base class runs the AddMonitor
 * invocation after every successful connect.
 */
using Microsoft.AspNet.SignalR.Client;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using System;

namespace jaltaRen.WinForm_Applications.ClientShell.RealTime
{
	public class CallbackHubProxy : HubProxyBase
	{
		public event EventHandler OnCallbackRequestChanged;

		public CallbackHubProxy() : base("callbackHub", delegate
		{
			// Runs through the static Proxy, which holds the proxy created by the most recent
			// HubProxyBase constructor.
			HubProxyBase.Proxy.Invoke("AddMonitor", Array.Empty<object>());
		})
		{
		}

		protected override void SubscribeToHubEvents()
		{
			HubProxyExtensions.On<tblAction_VWM_CallbackRequest>(HubProxyBase.Proxy, "OnCallbackRequestChanged", delegate(tblAction_VWM_CallbackRequest cbr)
			{
				if (this.OnCallbackRequestChanged != null)
				{
					this.OnCallbackRequestChanged(this, new CallbackRequestChangedArgs(cbr));
				}
			});
		}
	}
}
