/*
 * Service contract for reading the PBX type and the available languages and for getting or setting
 * the current language; each operation declares ServiceError faults.
 */
using System.Collections.Generic;
using System.ServiceModel;
using jaltaRen.Configuration.BusinessObjects.SIP;


namespace Elderix.Communicator.API
{
	[ServiceContract]
	public interface IConfigurationManager
	{
		[OperationContract]
		[FaultContract(typeof(ServiceError))]
		PbxType GetPbxType();

		[OperationContract]
		[FaultContract(typeof(ServiceError))]
		IList<string> GetLanguageList();

		[OperationContract]
		[FaultContract(typeof(ServiceError))]
		string GetCurrentLanguage();

		[OperationContract]
		[FaultContract(typeof(ServiceError))]
		void SetCurrentLanguage(string lang);
	}
}
