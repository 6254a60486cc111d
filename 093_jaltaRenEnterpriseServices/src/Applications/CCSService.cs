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
	}
}
