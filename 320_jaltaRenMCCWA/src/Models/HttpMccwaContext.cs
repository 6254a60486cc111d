/*
 * Returns the current ASP.NET request's query string, read from HttpContext.Current on each call.
 */
#region Namespace Imports
using System.Collections.Specialized;
using System.Web;
#endregion
namespace jaltaRen.MCCWA.Models
{
	public class HttpMccwaContext : IHttpCustomContext
	{
		public virtual NameValueCollection QueryString()
		{
			return HttpContext.Current.Request.QueryString;
		}
	}
}
