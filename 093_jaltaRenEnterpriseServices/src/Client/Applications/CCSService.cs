using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Diagnostics;
using System.Xml;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;
using jaltaRen.Configuration.EnterpriseServices.Applications;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications.Chat;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Applications.Messages;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Applications.Types;
//# User added imports start
//# User added imports end

namespace jaltaRen.Configuration.EnterpriseServices.Client.Applications
{
	public class CCSService : ICCSService
	{
		#region Fields ------------------------------------------------------

		private EventHandler<CCSDataChangedEventArgs> m_ccsdatachangedDel;
		private RemoteEvent m_ccsdataEvent;
		private ICCSService m_svc;

		#endregion

		#region Constructors ------------------------------------------------

		public CCSService ()
		{
			if (BAL.Settings.Common.IsServer)
				m_svc = new jaltaRen.Configuration.EnterpriseServices.Applications.CCSService();
			else
			{
				Applications.CCSWebServiceWse svc = new CCSWebServiceWse();
				ProxyHelper.ConfigureProxy(svc);

				m_svc = svc;
			}
		}

		#endregion

		#region Methods -----------------------------------------------------

		/// <summary>
		/// Fires CCSDataChanged EventHandler.
		/// </summary>
		public virtual void FireCCSDataChangedEvent ( CCSDataChangedEventArgs e )
		{
			RemoteEvent evt = new RemoteEvent("http://www.jaltaren.com/events/ccsdatachanged.evt");
			Message eventMessage = new Message();
			eventMessage.SetObject(e);
			evt.Fire(eventMessage);
		}

		/// <summary>
		/// The method that raises when the CCSDataChanged has been fired.
		/// </summary>
		protected void OnCCSDataChanged ( Object sender, CCSDataChangedEventArgs e)
		{
			if (m_ccsdatachangedDel != null)
			{
				m_ccsdatachangedDel(this, e);
			}
		}

		/// <summary>
		/// GetScheduleData
		/// </summary>
		public GetScheduleDataResponse GetScheduleData ( GetScheduleDataRequest request )
		{
			return m_svc.GetScheduleData(request);
		}

		#endregion

		#region Event handlers ----------------------------------------------

		/// <summary>
		/// EventHandler that will handle the CCSDataChanged event (remote).
		/// </summary>
		public event EventHandler<CCSDataChangedEventArgs> CCSDataChanged
		{
			add
			{
				// make sure we don't subscribe the same delegate multiple times
				Delegate del = value;
				bool foundDup = false;
				if (m_ccsdatachangedDel != null)
				{
					foreach (Delegate existingDel in m_ccsdatachangedDel.GetInvocationList())
					{
						if (del.Target == existingDel.Target && del.Method == existingDel.Method)
						{
							foundDup = true;
							break;
						}
					}
				}
				if (!foundDup)
					m_ccsdatachangedDel += value;

				// subscribe to remote event
				if (m_ccsdataEvent == null)
				{
					m_ccsdataEvent = new RemoteEvent("http://www.jaltaren.com/events/ccsdatachanged.evt");
					m_ccsdataEvent.EventReceived += new RemoteEventReceivedDelegate(m_ccsdataEvent_EventReceived);
					m_ccsdataEvent.Subscribe();
				}
			}
			remove
			{
				if (m_ccsdatachangedDel != null)
					m_ccsdatachangedDel -= value;

				// unsubscribe if the last delegate
				if (m_ccsdatachangedDel == null || m_ccsdatachangedDel.GetInvocationList().Length == 0)
				{
					if (m_ccsdataEvent != null)
					{
						m_ccsdataEvent.EventReceived -= new RemoteEventReceivedDelegate(m_ccsdataEvent_EventReceived);
						m_ccsdataEvent.UnSubscribe();
						m_ccsdataEvent = null;
					}
				}
			}
		}

		private void m_ccsdataEvent_EventReceived ( object sender, ReceivedEventArgs e)
		{
			CCSDataChangedEventArgs eventArgs = e.Message.GetObject() as CCSDataChangedEventArgs;
			OnCCSDataChanged(this, eventArgs);
		}

		#endregion
	}

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="CCSWebServiceSoap", Namespace="http://www.jaltaren.com/es/2005/07/applications/")]
	public class CCSWebServiceWse : WebServicesClientProtocol, ICCSService
	{
		private System.Threading.SendOrPostCallback GetScheduleDataOperationCompleted = null;
		
		private bool useDefaultCredentialsSetExplicitly;
		
		
		public CCSWebServiceWse()
		{
			this.Url = "http://localhost/EnterpriseServicesWeb/Applications/CCSService.asmx";
			if ((this.IsLocalFileSystemWebService(this.Url) == true))
			{
				this.UseDefaultCredentials = true;
				this.useDefaultCredentialsSetExplicitly = false;
			}
			else
			{
				this.useDefaultCredentialsSetExplicitly = true;
			}
		}
		
		public new string Url
		{
			get
			{
				return base.Url;
			}
			set
			{
				if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
					&& (this.useDefaultCredentialsSetExplicitly == false)) 
					&& (this.IsLocalFileSystemWebService(value) == false)))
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
		
		/// <remarks/>
		public event GetScheduleDataCompletedEventHandler GetScheduleDataCompleted;
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/applications/GetScheduleData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("GetScheduleDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
		public jaltaRen.Configuration.EnterpriseServices.Applications.Messages.GetScheduleDataResponse GetScheduleData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/applications/messages/")] jaltaRen.Configuration.EnterpriseServices.Applications.Messages.GetScheduleDataRequest GetScheduleDataRequest) {
			object[] results = this.Invoke("GetScheduleData", new object[] {
					GetScheduleDataRequest});
			return ((jaltaRen.Configuration.EnterpriseServices.Applications.Messages.GetScheduleDataResponse)(results[0]));
		}
		
		/// <remarks/>
		public void GetScheduleDataAsync(jaltaRen.Configuration.EnterpriseServices.Applications.Messages.GetScheduleDataRequest GetScheduleDataRequest) {
			this.GetScheduleDataAsync(GetScheduleDataRequest, null);
		}
		
		/// <remarks/>
		public void GetScheduleDataAsync(jaltaRen.Configuration.EnterpriseServices.Applications.Messages.GetScheduleDataRequest GetScheduleDataRequest, object userState) {
			if ((this.GetScheduleDataOperationCompleted == null)) {
				this.GetScheduleDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScheduleDataOperationCompleted);
			}
			this.InvokeAsync("GetScheduleData", new object[] {
					GetScheduleDataRequest}, this.GetScheduleDataOperationCompleted, userState);
		}
		
		private void OnGetScheduleDataOperationCompleted(object arg) {
			if ((this.GetScheduleDataCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetScheduleDataCompleted(this, new GetScheduleDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		public new void CancelAsync(object userState) {
			base.CancelAsync(userState);
		}
		
		private bool IsLocalFileSystemWebService(string url) {
			if (((url == null) 
						|| (url == string.Empty))) {
				return false;
			}
			System.Uri wsUri = new System.Uri(url);
			if (((wsUri.Port >= 1024) 
						&& (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
				return true;
			}
			return false;
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="CCSWebServiceSoap", Namespace="http://www.jaltaren.com/es/2005/07/applications/")]
	public class CCSWebService : System.Web.Services.Protocols.SoapHttpClientProtocol, ICCSService
	{
		private System.Threading.SendOrPostCallback GetScheduleDataOperationCompleted = null;
		
		private bool useDefaultCredentialsSetExplicitly;
		
		
		public CCSWebService()
		{
			this.Url = "http://localhost/EnterpriseServicesWeb/Applications/CCSService.asmx";
			if ((this.IsLocalFileSystemWebService(this.Url) == true))
			{
				this.UseDefaultCredentials = true;
				this.useDefaultCredentialsSetExplicitly = false;
			}
			else
			{
				this.useDefaultCredentialsSetExplicitly = true;
			}
		}
		
		public new string Url
		{
			get
			{
				return base.Url;
			}
			set
			{
				if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
					&& (this.useDefaultCredentialsSetExplicitly == false)) 
					&& (this.IsLocalFileSystemWebService(value) == false)))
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
		
		/// <remarks/>
		public event GetScheduleDataCompletedEventHandler GetScheduleDataCompleted;
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/applications/GetScheduleData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("GetScheduleDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
		public jaltaRen.Configuration.EnterpriseServices.Applications.Messages.GetScheduleDataResponse GetScheduleData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/applications/messages/")] jaltaRen.Configuration.EnterpriseServices.Applications.Messages.GetScheduleDataRequest GetScheduleDataRequest) {
			object[] responseValues = this.Invoke("GetScheduleData", new object[] {
					GetScheduleDataRequest});
			return ((jaltaRen.Configuration.EnterpriseServices.Applications.Messages.GetScheduleDataResponse)(responseValues[0]));
		}
		
		/// <remarks/>
		public void GetScheduleDataAsync(jaltaRen.Configuration.EnterpriseServices.Applications.Messages.GetScheduleDataRequest GetScheduleDataRequest) {
			this.GetScheduleDataAsync(GetScheduleDataRequest, null);
		}
		
		/// <remarks/>
		public void GetScheduleDataAsync(jaltaRen.Configuration.EnterpriseServices.Applications.Messages.GetScheduleDataRequest GetScheduleDataRequest, object userState) {
			if ((this.GetScheduleDataOperationCompleted == null)) {
				this.GetScheduleDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScheduleDataOperationCompleted);
			}
			this.InvokeAsync("GetScheduleData", new object[] {
					GetScheduleDataRequest}, this.GetScheduleDataOperationCompleted, userState);
		}
		
		private void OnGetScheduleDataOperationCompleted(object arg) {
			if ((this.GetScheduleDataCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs completedArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetScheduleDataCompleted(this, new GetScheduleDataCompletedEventArgs(completedArgs.Results, completedArgs.Error, completedArgs.Cancelled, completedArgs.UserState));
			}
		}
		
		/// <remarks/>
		public new void CancelAsync(object userState) {
			base.CancelAsync(userState);
		}
		
		private bool IsLocalFileSystemWebService(string url) {
			if (((url == null) 
						|| (url == string.Empty))) {
				return false;
			}
			System.Uri serviceUri = new System.Uri(url);
			if (((serviceUri.Port >= 1024) 
						&& (string.Compare(serviceUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
				return true;
			}
			return false;
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class GetScheduleDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		private object[] results;
		
		internal GetScheduleDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
			this.results = results;
		}
		
		/// <remarks/>
		public jaltaRen.Configuration.EnterpriseServices.Applications.Messages.GetScheduleDataResponse Result {
			get {
				this.RaiseExceptionIfNecessary();
				return ((jaltaRen.Configuration.EnterpriseServices.Applications.Messages.GetScheduleDataResponse)(this.results[0]));
			}
		}
	}
}
