using jaltaRen.Configuration.EnterpriseServices.Applications.Types;
//# User added imports start
//# User added imports end

namespace jaltaRen.Configuration.EnterpriseServices.Applications
{
	public partial class CCSService : ICCSService
	{
		#region Constructors ------------------------------------------------

		/// <summary>
		/// Stateless, so each web service instance can create its own copy without shared setup.
		/// </summary>
		public CCSService ()
		{
		}

		#endregion

		#region Methods -------------------------------------------

		/// <summary>
		/// GetScheduleData: the request and response messages carry no fields, so the answer is an
		/// empty response without errors.
		/// </summary>
		public Messages.GetScheduleDataResponse GetScheduleData ( Messages.GetScheduleDataRequest request )
		{
			return new Messages.GetScheduleDataResponse();
		}

		#endregion
	}
}
