using jaltaRen.EnterpriseServices.Applications;
using jaltaRen.EnterpriseServices.Applications.Messages;

namespace jaltaRen.EnterpriseServices.Applications
{
	/// <summary>
	/// The ICCSService is the interface for the CCS Service.
	/// </summary>
	public interface ICCSService
	{
		#region Methods -------------------------------------------

		/// <summary>
		/// GetScheduleData
		/// </summary>
		Messages.GetScheduleDataResponse GetScheduleData ( Messages.GetScheduleDataRequest request );
		#endregion
	}
}
