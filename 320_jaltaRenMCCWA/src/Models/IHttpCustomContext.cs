using System.Web;
using System.Collections.Specialized;

namespace jaltaRen.MCCWA.Models
{
    /// <summary>
    /// Abstracts query string access so code needing request values can be given a substitute in
    /// tests.
    /// </summary>
    public interface IHttpCustomContext
    {   
        /// <summary>
        /// This returns an instance of the current HttpContext wrapper.
        /// Pattern for dependency injection to be used during IDE resolution.
        /// Reason being is that NSubstitute had no way of mocking HttpRequestBase
        /// </summary>
        NameValueCollection QueryString();
    }
}
