/*
 * Sends HTTP POST and PUT requests asynchronously, either as optional form values or as an object
 * body, adding CustomHeaders and returning an HttpResponse.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace jaltaRen.Framework.Common.HttpClient
{
    public interface IHttpPoster
    {
        Dictionary<string, string> CustomHeaders { get; set; }

        Task<HttpResponse> Post(System.Uri address, IDictionary<string, string> formValues = null);
        Task<HttpResponse> Post(System.Uri address, object requestBody);        
        Task<HttpResponse> Put(System.Uri address, object requestBody);
    }
}
