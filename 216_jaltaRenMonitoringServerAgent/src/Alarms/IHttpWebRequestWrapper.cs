/*
 * Wraps an HttpWebRequest so that status-code retrieval can be substituted.
 */
using System.Net;

namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    public interface IHttpWebRequestWrapper
    {
        HttpWebRequest HttpWebRequest { get; set; }
        HttpStatusCode GetStatusCode();
    }
}
