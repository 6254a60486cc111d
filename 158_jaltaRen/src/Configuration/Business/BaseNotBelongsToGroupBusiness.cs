/*
 * Adds nothing to BaseWithReportingDeviceBusiness beyond a protected constructor.
 */
using Microsoft.VisualBasic;

namespace jaltaRen.Configuration.Business
{
	public abstract class BaseNotBelongsToGroupBusiness : BaseWithReportingDeviceBusiness
	{

		protected BaseNotBelongsToGroupBusiness() : base()
		{
		}
	}
}
