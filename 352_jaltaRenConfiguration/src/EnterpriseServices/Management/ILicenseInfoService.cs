using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace jaltaRen.Configuration.EnterpriseServices.Management
{
	#region service contract: ILicenseInfoService

	/// <summary>
	/// WCF service contract for Licensing Info
	/// </summary>
	[ServiceContract()]
	public interface ILicenseInfoService
	{
		#region GetAllProperties operation

		/// <summary>
		/// Get All Properties
		/// </summary>
		/// <returns>Dictionary containing all properties</returns>
		[OperationContract]
		[WebGet(UriTemplate = "?", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Xml, RequestFormat = WebMessageFormat.Xml)]
		List<DictionaryEntry> GetAllProperties();

		#endregion

		#region GetPropertyValue operation

		/// <summary>
		/// Get property value
		/// </summary>
		/// <param name="name">Property name</param>
		/// <returns>Properety value</returns>
		[OperationContract]
		[WebGet(UriTemplate = "?property={name}", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Xml, RequestFormat = WebMessageFormat.Xml)]
		string GetPropertyValue(string name);

		#endregion
	}

	#endregion
}
