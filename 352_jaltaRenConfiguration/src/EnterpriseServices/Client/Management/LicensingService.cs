/*
 * Client proxy for the licensing service. Each ILicenseService method sends its request through
 * CallInnerChannelWithRetry on the inner channel. Instead of throwing, it turns any exception into
 * a response with HasErrors set and Error built by ESException.FromException. The transport
 * defaults to the current one from ProxyHelper. For the web service transport, ConfigureProxy
 * replaces the inner channel with a configured web proxy.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Client.Management
{
	using System;
	using jaltaRen.Configuration.EnterpriseServices.Management;
	using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
	using jaltaRen.Configuration.EnterpriseServices.Types;
	using jaltaRen.Framework.Common.Reflection;

	public class LicensingService : ServiceProxyBase<ILicenseService>, ILicenseService
	{
		#region Constructors
		/// <summary>
		/// Uses the transport that ProxyHelper reports as current when the object is constructed.
		/// </summary>
		public LicensingService()
			: this(ProxyHelper.GetCurrentTransport())
		{
			// empty
		}

		public LicensingService(ProxyTransport transport) : base(transport)
		{
			// empty
		}
		#endregion

		/// <summary>
		/// Identifies the server type by the assembly-qualified name of LicenseService, held in
		/// serviceName.
		/// </summary>
		protected override string ServerType
		{
			get { return serviceName; }
		}

		#region ILicenseService implementation

		public GetLicenseInformationResponse GetLicenseInformation(GetLicenseInformationRequest request)
		{
			var response = new GetLicenseInformationResponse();
			try
			{
				// The pre-built response is returned only when the call throws; on success it is
				// replaced by the server's response. Every method below follows the same pattern.
				response = CallInnerChannelWithRetry(() => InnerChannel.GetLicenseInformation(request));
			}
			catch (Exception e)
			{
				response.HasErrors = true;
				response.Error = ESException.FromException(e);
			}
			return response;
		}

		public GetLicenseViolationDataResponse GetLicenseViolationData(GetLicenseViolationDataRequest request)
		{
			var response = new GetLicenseViolationDataResponse();
			try
			{
				response = CallInnerChannelWithRetry(() => InnerChannel.GetLicenseViolationData(request));
			}
			catch (Exception e)
			{
				response.HasErrors = true;
				response.Error = ESException.FromException(e);
			}
			return response;
		}

		public ReloadLicenseInformationResponse ReloadLicenseInformation(ReloadLicenseInformationRequest request)
		{
			var response = new ReloadLicenseInformationResponse();
			try
			{
				response = CallInnerChannelWithRetry(() =>
				                                     InnerChannel.ReloadLicenseInformation(request));
			}
			catch (Exception e)
			{
				response.HasErrors = true;
				response.Error = ESException.FromException(e);
			}
			return response;
		}

		public ReportLicenseViolationResponse ReportLicenseViolation(ReportLicenseViolationRequest request)
		{
			var response = new ReportLicenseViolationResponse();
			try
			{
				response = CallInnerChannelWithRetry(() =>
				                                     InnerChannel.ReportLicenseViolation(request));
			}
			catch (Exception e)
			{
				response.HasErrors = true;
				response.Error = ESException.FromException(e);
			}
			return response;
		}

		public RegisterSoftwareResponse RegisterSoftware(RegisterSoftwareRequest request)
		{
			var response = new RegisterSoftwareResponse();
			try
			{
				response = CallInnerChannelWithRetry(() => InnerChannel.RegisterSoftware(request));
			}
			catch (Exception e)
			{
				response.HasErrors = true;
				response.Error = ESException.FromException(e);
			}
			return response;
		}

        public UpdateLicenseResponse UpdateLicense(UpdateLicenseRequest aRequest)
        {
            var response = new UpdateLicenseResponse();
            try
            {
                response = CallInnerChannelWithRetry(() => InnerChannel.UpdateLicense(aRequest));
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(e);
            }
            return response;
        }

		public GetActivationServerTimeResponse GetActivationServerTime(GetActivationServerTimeRequest aRequest)
		{
			var response = new GetActivationServerTimeResponse();
			try
			{
				response = CallInnerChannelWithRetry(() => InnerChannel.GetActivationServerTime(aRequest));
			}
			catch (Exception e)
			{
				response.HasErrors = true;
				response.Error = ESException.FromException(e);
			}
			return response;
		}

	    #endregion

        #region Helpers

        /// <summary>
        /// Configure inner proxy according to the settings
        /// </summary>
        protected override void ConfigureProxy()
        {
        	// The base configuration runs first, and for the web service transport m_innerChannel
        	// is then overwritten.
        	base.ConfigureProxy();

            // Other transports keep whatever inner channel the base configuration left.
            if(Transport == ProxyTransport.Webservice)
            {
            	var webProxy = new LicensingServiceWebProxy();
                ProxyHelper.ConfigureProxy(webProxy);
                m_innerChannel = webProxy;
            }
        }
        #endregion


        /// <summary>
        /// Computed once, when the type is initialized.
        /// </summary>
        private static readonly string serviceName = TypeUtil.GetAssemblyQualifiedName<LicenseService>(false);
	}
}
