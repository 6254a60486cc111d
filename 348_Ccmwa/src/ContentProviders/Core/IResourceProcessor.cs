/*
 * Asynchronously extracts a content-provider result from a URL string.
 */
using System.Threading.Tasks;
using Ccmwa.ContentProviders.Core;
using Ccmwa.Models;

namespace Ccmwa.ContentProviders.Core
{
    public interface IResourceProcessor
    {
        Task<ContentProviderResult> ExtractResource(string url);
    }
}
