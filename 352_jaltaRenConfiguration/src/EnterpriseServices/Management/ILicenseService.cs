using System.ServiceModel;
using System.ServiceModel.Web;

namespace jaltaRen.Configuration.EnterpriseServices.Management
{
	#region service contract: ILicenseService

	/// <summary>
	/// WCF service contract for Licensing
	/// </summary>
	[ServiceContract()]
	public interface ILicenseService
	{
		#region GetLicenseInformation operation

		/// <summary>
		/// Get Licensing Information
		/// </summary>
		/// <param name="request">License information</param>
		/// <returns>Licensing Information.</returns>
		[OperationContract()]
		Messages.GetLicenseInformationResponse GetLicenseInformation(Messages.GetLicenseInformationRequest request);

		#endregion

		#region GetLicenseViolationData operation

		/// <summary>
		/// Get the license violation data
		/// </summary>
		/// <param name="request">License violation data request</param>
		/// <returns>The license violation data</returns>

		[OperationContract()]
		Messages.GetLicenseViolationDataResponse GetLicenseViolationData(Messages.GetLicenseViolationDataRequest request);

		#endregion

		#region ReloadLicenseInformation operation

		/// <summary>
		/// Reload the license information
		/// </summary>
		/// <param name="request">Reload license information</param>
		/// <returns>The newly reloaded license information</returns>
		[OperationContract()]
		Messages.ReloadLicenseInformationResponse ReloadLicenseInformation(Messages.ReloadLicenseInformationRequest request);
		
		#endregion

		#region ReportLicenseViolation operation

		/// <summary>
		/// Report a violation
		/// </summary>
		/// <param name="request">Violation request</param>
		/// <returns>The violation recorded</returns>
		[OperationContract()]
		Messages.ReportLicenseViolationResponse ReportLicenseViolation(Messages.ReportLicenseViolationRequest request);

		#endregion
		
		#region RegisterSoftware operation

		/// <summary>
		/// Register software
		/// </summary>
		/// <param name="request">Register license information</param>
		/// <returns>Registered license information</returns>
		[OperationContract()]
		Messages.RegisterSoftwareResponse RegisterSoftware(Messages.RegisterSoftwareRequest request);

		#endregion

		#region UpdateLicense operation

		/// <summary>
		/// Update the license.
		/// </summary>
		/// <param name="aRequest">Update license information</param>
		/// <returns>Updated license information</returns>
		[OperationContract()]
		Messages.UpdateLicenseResponse UpdateLicense(Messages.UpdateLicenseRequest aRequest);

		#endregion

		#region GetActivationServerTime operation

		/// <summary>
		/// Get Activation Server Time
		/// </summary>
		/// <param name="aRequest">Activation server time request</param>
		/// <returns>Actication server time</returns>

		[OperationContract()]
		Messages.GetActivationServerTimeResponse GetActivationServerTime(Messages.GetActivationServerTimeRequest aRequest);
		#endregion
	}
	#endregion
}
