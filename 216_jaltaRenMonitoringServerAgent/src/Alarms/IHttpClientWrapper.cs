/*
 * Wraps an HttpClient so that status-code retrieval can be substituted.
 */
using System.Net;
using System.Net.Http;

namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    public interface IHttpClientWrapper
    {
        HttpClient Client { get; set; }
        HttpStatusCode GetStatusCode();
    }
}
