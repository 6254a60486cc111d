using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.CallRecording;
using System;

namespace jaltaRen.Configuration.EnterpriseServices.Client.CallRecording {


	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name = "RemoteRecorderWebControllerSoap", Namespace = "http://www.jaltaren.com/es/2005/07/callrecording/")]
	public class RemoteRecorderWebProxy : Microsoft.Web.Services3.WebServicesClientProtocol, IRemoteRecorderController
	{
		#region Constructors
		public RemoteRecorderWebProxy()
		{
			this.Url = "http://localhost/EnterpriseServicesWeb/MediaRecording/RemoteRecorderController.asmx";
			if ((IsLocalFileSystemWebService(this.Url) == true))
			{
				this.UseDefaultCredentials = true;
				this.useDefaultCredentialsSetExplicitly = false;
			}
			else
			{
				this.useDefaultCredentialsSetExplicitly = true;
			}
		}
		#endregion

		#region CompletedEventHandlers
		private System.Threading.SendOrPostCallback SupportsManualControlOperationCompleted;

		private System.Threading.SendOrPostCallback StartRecordingOperationCompleted;

		private System.Threading.SendOrPostCallback StopRecordingOperationCompleted;

		private bool useDefaultCredentialsSetExplicitly;
		#endregion

		#region CompletedEvents
		public event SupportsManualControlCompletedEventHandler SupportsManualControlCompleted;

		public event StartRecordingCompletedEventHandler StartRecordingCompleted;

		public event StopRecordingCompletedEventHandler StopRecordingCompleted;

		public new string Url
		{
			get
			{
				return base.Url;
			}
			set
			{
				if ((((IsLocalFileSystemWebService(base.Url) == true)
							&& (this.useDefaultCredentialsSetExplicitly == false))
							&& (IsLocalFileSystemWebService(value) == false)))
				{
					base.UseDefaultCredentials = false;
				}
				base.Url = value;
			}
		}

		public new bool UseDefaultCredentials
		{
			get
			{
				return base.UseDefaultCredentials;
			}
			set
			{
				base.UseDefaultCredentials = value;
				this.useDefaultCredentialsSetExplicitly = true;
			}
		}
		#endregion

		#region SupportsManualControl
			[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/callrecording/SupportsManualControl", RequestNamespace = "http://www.jaltaren.com/es/2005/07/callrecording/", ResponseNamespace = "http://www.jaltaren.com/es/2005/07/callrecording/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
			public SupportsManualControlResponse SupportsManualControl(SupportsManualControlRequest aRequest)
			{
				object[] results = this.Invoke("SupportsManualControl", new object[] {
							aRequest});
				return ((SupportsManualControlResponse)(results[0]));
			}

			public void SupportsManualControlAsync(SupportsManualControlRequest aRequest)
			{
				this.SupportsManualControlAsync(aRequest, null);
			}

			public void SupportsManualControlAsync(SupportsManualControlRequest aRequest, object aUserState)
			{
				if ((this.SupportsManualControlOperationCompleted == null))
				{
					this.SupportsManualControlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSupportsManualControlOperationCompleted);
				}
				this.InvokeAsync("SupportsManualControl", new object[] {
							aRequest}, this.SupportsManualControlOperationCompleted, aUserState);
			}
		#endregion

		#region StartRecording
			[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/callrecording/StartRecording", RequestNamespace = "http://www.jaltaren.com/es/2005/07/callrecording/", ResponseNamespace = "http://www.jaltaren.com/es/2005/07/callrecording/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
			public StartRecordingResponse StartRecording(StartRecordingRequest aRequest)
			{
				object[] results = this.Invoke("StartRecording", new object[] {
							aRequest});
				return ((StartRecordingResponse)(results[0]));
			}

			public void StartRecordingAsync(StartRecordingRequest aRequest)
			{
				this.StartRecordingAsync(aRequest, null);
			}

			public void StartRecordingAsync(StartRecordingRequest aRequest, object aUserState)
			{
				if ((this.StartRecordingOperationCompleted == null))
				{
					this.StartRecordingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStartRecordingOperationCompleted);
				}
				this.InvokeAsync("StartRecording", new object[] {
							aRequest}, this.StartRecordingOperationCompleted, aUserState);
			} 
		#endregion

		#region StopRecording	
			[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/callrecording/StopRecording", RequestNamespace = "http://www.jaltaren.com/es/2005/07/callrecording/", ResponseNamespace = "http://www.jaltaren.com/es/2005/07/callrecording/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
			public StopRecordingResponse StopRecording(StopRecordingRequest aRequest)
			{
				object[] results = this.Invoke("StopRecording", new object[] {
							aRequest});
				return ((StopRecordingResponse)(results[0]));
			}

			public void StopRecordingAsync(StopRecordingRequest aRequest)
			{
				this.StopRecordingAsync(aRequest, null);
			}

			public void StopRecordingAsync(StopRecordingRequest aRequest, object aUserState)
			{
				if ((this.StopRecordingOperationCompleted == null))
				{
					this.StopRecordingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStopRecordingOperationCompleted);
				}
				this.InvokeAsync("StopRecording", new object[] {
							aRequest}, this.StopRecordingOperationCompleted, aUserState);
			} 
		#endregion

		public void CancelAsync(object aUserState)
		{
			base.CancelAsync(aUserState);
		}


		#region Event Handlers
		private void OnSupportsManualControlOperationCompleted(object aArg)
		{
			if ((this.SupportsManualControlCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(aArg));
				this.SupportsManualControlCompleted(this, new SupportsManualControlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		private void OnStartRecordingOperationCompleted(object aArg)
		{
			if ((this.StartRecordingCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(aArg));
				this.StartRecordingCompleted(this, new StartRecordingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		private void OnStopRecordingOperationCompleted(object aArg)
		{
			if ((this.StopRecordingCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(aArg));
				this.StopRecordingCompleted(this, new StopRecordingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		#endregion

		private static bool IsLocalFileSystemWebService(string aUrl)
		{
			if (((aUrl == null)
						|| (aUrl == string.Empty)))
			{
				return false;
			}
			System.Uri wsUri = new System.Uri(aUrl);
			if (((wsUri.Port >= 1024)
						&& (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0)))
			{
				return true;
			}
			return false;
		}
	}

	#region Completed EventArgs
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class SupportsManualControlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{

		private readonly object[] results;

		internal SupportsManualControlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public SupportsManualControlResponse Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((SupportsManualControlResponse)(this.results[0]));
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class StartRecordingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{

		private readonly object[] results;

		internal StartRecordingCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public StartRecordingResponse Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return ((StartRecordingResponse)(this.results[0]));
			}
		}
	} 
	#endregion
}
