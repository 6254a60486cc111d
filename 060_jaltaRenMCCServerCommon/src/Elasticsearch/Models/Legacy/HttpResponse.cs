/*
 * Carries only the acknowledged flag of a JSON reply.
 */
namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.Legacy
{
    public class HttpResponse
    {
        public bool acknowledged { get; set; }
    }

}
