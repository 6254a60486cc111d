/*
 * Uploads string content to an address with a content type and impersonation ID, either
 * synchronously or as a Task.
 */
using System.Threading.Tasks;

namespace jaltaRen.Framework.Common.WebClient
{
    public interface IWebClientUploader
    {
        Task<IWebClientResponse> UploadAsync(string requestHeaderContentType, string address, string content, string impersonateId);
        IWebClientResponse Upload(string requestHeaderContentType, string address, string content, string impersonateId);
    }
}
