/*
 * Client-side proxy for the license service: each operation forwards its request through the inner
 * channel with retry. Failures are turned into a response object instead of being thrown. The
 * transport comes from the constructor, or from `ProxyHelper` by default. When that transport is
 * the web service, `ConfigureProxy` replaces the inner channel with a configured web proxy.
 */
using System;
using jaltaRen.EnterpriseServices.Client.Management.Proxies;
using jaltaRen.EnterpriseServices.Management;
using jaltaRen.EnterpriseServices.Management.Messages;
using jaltaRen.EnterpriseServices.Types;

namespace jaltaRen.EnterpriseServices.Client.Management {
	
	public class LicensingService : ServiceProxyBase<ILicenseService> , ILicenseService {
		
		/// <summary>
		/// Uses whatever transport `ProxyHelper` reports as current at construction time.
		/// </summary>
		public LicensingService() : this(ProxyHelper.GetCurrentTransport()) {
		}
		
		/// <summary>
		/// Assembly-qualified name of the server-side type, exposed through `ServerType` for the
		/// base class.
		/// </summary>
		private readonly string serviceName = "jaltaRen.EnterpriseServices.Management.LicenseService, jaltaRen.EnterpriseServices";
		
		public LicensingService(ProxyTransport transport) : base(transport) {
		}
		
		protected override string ServerType {
			get {
				return this.serviceName;
			}
		}
		
		public GetLicenseInformationResponse GetLicenseInformation(GetLicenseInformationRequest request) {
			
			// Created before the call so the catch block has an object to mark. On failure the
			// caller gets this empty response, not a partial one.
			GetLicenseInformationResponse returnValue = new GetLicenseInformationResponse()  ;
			try {
				returnValue = this.CallInnerChannelWithRetry(()=> {
					return this.InnerChannel.GetLicenseInformation(request);
				});
			}
			catch (Exception e) {
				// Errors are reported through `HasErrors` and `Error` rather than by exception, so
				// callers must test `HasErrors` before using any result data. The other operations
				// below follow the same pattern.
				returnValue.HasErrors = true;
				returnValue.Error = ESException.FromException(e);
			}
			
			return returnValue;
		}
		
		public GetLicenseViolationDataResponse GetLicenseViolationData(GetLicenseViolationDataRequest request) {
			
			GetLicenseViolationDataResponse returnValue = new GetLicenseViolationDataResponse()  ;
			try {
				returnValue = this.CallInnerChannelWithRetry(()=> {
					return this.InnerChannel.GetLicenseViolationData(request);
				});
			}
			catch (Exception e) {
				returnValue.HasErrors = true;
				returnValue.Error = ESException.FromException(e);
			}
			
			return returnValue;
		}
		
		public ReloadLicenseInformationResponse ReloadLicenseInformation(ReloadLicenseInformationRequest request) {
			
			ReloadLicenseInformationResponse returnValue = new ReloadLicenseInformationResponse()  ;
			try {
				returnValue = this.CallInnerChannelWithRetry(()=> {
					return this.InnerChannel.ReloadLicenseInformation(request);
				});
			}
			catch (Exception e) {
				returnValue.HasErrors = true;
				returnValue.Error = ESException.FromException(e);
			}
			
			return returnValue;
		}
		
		public ReportLicenseViolationResponse ReportLicenseViolation(ReportLicenseViolationRequest request) {
			
			ReportLicenseViolationResponse returnValue = new ReportLicenseViolationResponse()  ;
			try {
				returnValue = this.CallInnerChannelWithRetry(()=> {
					return this.InnerChannel.ReportLicenseViolation(request);
				});
			}
			catch (Exception e) {
				returnValue.HasErrors = true;
				returnValue.Error = ESException.FromException(e);
			}
			
			return returnValue;
		}

		public RegisterSoftwareResponse RegisterSoftware(RegisterSoftwareRequest request)
		{

			RegisterSoftwareResponse returnValue = new RegisterSoftwareResponse();
			try
			{
				returnValue = this.CallInnerChannelWithRetry(() =>
				{
					return this.InnerChannel.RegisterSoftware(request);
				});
			}
			catch (Exception e)
			{
				returnValue.HasErrors = true;
				returnValue.Error = ESException.FromException(e);
			}

			return returnValue;
		}

		public UpdateLicenseResponse UpdateLicense(UpdateLicenseRequest aRequest) {

			UpdateLicenseResponse returnValue = new UpdateLicenseResponse();
			try
			{
				returnValue = this.CallInnerChannelWithRetry(() =>
				{
					return this.InnerChannel.UpdateLicense(aRequest);
				});
			}
			catch (Exception e)
			{
				returnValue.HasErrors = true;
				returnValue.Error = ESException.FromException(e);
			}

			return returnValue;
		}

		public GetActivationServerTimeResponse GetActivationServerTime(GetActivationServerTimeRequest aRequest) {
			GetActivationServerTimeResponse returnValue = new GetActivationServerTimeResponse();
			try
			{
				returnValue = this.CallInnerChannelWithRetry(() =>
				{
					return this.InnerChannel.GetActivationServerTime(aRequest);
				});
			}
			catch (Exception e)
			{
				returnValue.HasErrors = true;
				returnValue.Error = ESException.FromException(e);
			}

			return returnValue;

		} 
		
		/// <summary>
		/// The base configuration runs first. For the web service transport, the channel it set up
		/// is then replaced by a `LicensingServiceWebProxy` that `ProxyHelper` has configured.
		/// </summary>
		protected override void ConfigureProxy() {
			base.ConfigureProxy();
			if (this.Transport == ProxyTransport.Webservice) {
				LicensingServiceWebProxy webProxy = new LicensingServiceWebProxy();
				ProxyHelper.ConfigureProxy(webProxy);
				this.m_innerChannel = webProxy;
			}
		}
	}
}
