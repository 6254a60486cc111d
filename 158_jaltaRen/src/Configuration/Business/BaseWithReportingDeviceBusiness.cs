/*
 * Gives device classes a name and a reporting string, stored as protected fields behind read-write
 * properties; subclasses read the fields directly when saving.
 */
namespace jaltaRen.Configuration.Business
{

	public abstract class BaseWithReportingDeviceBusiness : BaseDeviceBusiness
	{

		protected string _strName;
		protected string _strReporting;

		protected BaseWithReportingDeviceBusiness() : base()
		{
		}

		public string Name
		{
			get
			{
				return _strName;
			}
			set
			{
				_strName = value;
			}
		}

		public string Reporting
		{
			get
			{
				return _strReporting;
			}
			set
			{
				_strReporting = value;
			}
		}
	}
}
