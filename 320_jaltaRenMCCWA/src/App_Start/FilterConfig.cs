using System.Web.Mvc;

namespace jaltaRen.MCCWA.App_Start
{
	public class FilterConfig
	{
		// For more information on filtering see, http://go.microsoft.com/fwlink/?LinkId=301864
		public static void RegisterGlobalFilters(GlobalFilterCollection filters)
		{
			filters.Add(new HandleErrorAttribute());
		}
	}
}
