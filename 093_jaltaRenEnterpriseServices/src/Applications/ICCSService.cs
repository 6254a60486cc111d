using jaltaRen.Configuration.EnterpriseServices.Applications;

namespace jaltaRen.Configuration.EnterpriseServices.Applications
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
