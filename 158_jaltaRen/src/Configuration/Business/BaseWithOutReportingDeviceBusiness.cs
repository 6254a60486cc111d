/*
 * Adds nothing to BaseDeviceBusiness beyond a protected parameterless constructor.
 */
namespace jaltaRen.Configuration.Business
{

	public abstract class BaseWithOutReportingDeviceBusiness : BaseDeviceBusiness
	{

		protected BaseWithOutReportingDeviceBusiness() : base()
		{
		}
	}
}
