/*
 * Event payload carrying the callback request pushed by the hub; only the constructor assigns it
 * in the shown code.
 */
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using System;

namespace jaltaRen.WinForm_Applications.ClientShell.RealTime
{
	public class CallbackRequestChangedArgs : EventArgs
	{
		public tblAction_VWM_CallbackRequest CallbackRequest
		{
			get;
			private set;
		}

		public CallbackRequestChangedArgs(tblAction_VWM_CallbackRequest callbackRequest)
		{
			this.CallbackRequest = callbackRequest;
		}
	}
}
