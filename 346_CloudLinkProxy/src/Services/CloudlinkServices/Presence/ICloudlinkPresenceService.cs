/*
 * Declares presence operations keyed by principal id: presentity create, update with extended
 * data, delete and lookup, plus sources within a presentity. Unlike the presence wrapper, these
 * signatures carry no category id, and UpdateSource takes the Source model together with a Status
 * and a reason.
 */
using System.Threading.Tasks;
using CloudLinkProxy.Models;
using JalreNo.Presence.Generated.Model;
using Source = JalreNo.Presence.Generated.Model.Source;

namespace CloudLinkProxy.Services.CloudlinkServices.Presence
{
    /// <summary>
    /// Provides methods to use within cloudlink Proxy
    /// </summary>
    public interface ICloudlinkPresenceService
    {
        Task<Presentity> CreatePresentity(string principalId);
        Task<Presentity> UpdatePresentity(string principalId, object extendedData);
        Task<object> DeletePresentity(string principalId);
        Task<Presentity> GetPresentity(string principalId);
        Task<PresentityCollection> GetPresentities();
        Task<Source> CreateSource(string principalId, string sourceId);
        Task<object> DeleteSource(string principalId, string sourceId);
        Task<Source> GetSource(string principalId, string sourceId);
        Task<Source> UpdateSource(Source source, Status status, string reason);
        Task<Category> GetSources(string principalId);
    }
}
