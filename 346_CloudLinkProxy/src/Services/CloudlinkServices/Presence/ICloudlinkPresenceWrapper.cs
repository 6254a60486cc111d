/*
 * Declares the presence calls beneath the service, returning HttpResponse<T> for single items and
 * plain collections for GetPresentities and GetSources. Each per-source call takes a category id
 * between the principal id and the source id, so a source is addressed by all three. Status and
 * Presentity are aliased to the generated presence models.
 */
using JalreNo;
using JalreNo.Presence.Generated.Model;
using Newtonsoft.Json;
using System.Threading.Tasks;
using Presentity = JalreNo.Presence.Generated.Model.Presentity;
using Status = JalreNo.Presence.Generated.Model.Status;

namespace CloudLinkProxy.Services.CloudlinkServices.Presence
{
    public interface ICloudlinkPresenceWrapper
    {
        Task<HttpResponse<Presentity>> CreatePresentity(string principalId);
        Task<HttpResponse<Presentity>> UpdatePresentity(string principalId, object extendedData);
        Task<HttpResponse<object>> DeletePresentity(string principalId);
        Task<HttpResponse<Presentity>> GetPresentity(string principalId);
        Task<PresentityCollection> GetPresentities();

        Task<HttpResponse<Source>> CreateSource(string principalId, string categoryId, string sourceId);
        Task<HttpResponse<object>> DeleteSource(string principalId, string categoryId, string sourceId);
        Task<HttpResponse<Source>> GetSource(string principalId, string categoryId, string sourceId);
        /// <summary>
        /// UpdateSource takes the ids and the new status separately rather than a Source model.
        /// </summary>
        Task<HttpResponse<Source>> UpdateSource(string principalId, string categoryId, string sourceId, Status status, string reason);

        Task<Category> GetSources(string principalId, string categoryId);
    }
}
