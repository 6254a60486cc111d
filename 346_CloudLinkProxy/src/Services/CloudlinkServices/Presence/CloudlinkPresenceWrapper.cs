/*
 * Builds request objects for the generated presence client and hands back its responses, adding
 * paging for the two list calls. The constructor creates a single PresenceService from the
 * CloudLink parameters and reads the default page size once, and every call reuses both.
 * Single-item calls let exceptions pass straight up, leaving error handling to the caller. The
 * list calls follow OData next links page by page, gather non-null items into one collection, and
 * treat a 404 as the end of the data.
 */
using JalreNo;
using JalreNo.Presence.Generated;
using JalreNo.Presence.Generated.Model;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.CloudlinkServices.Config;
using CloudLinkProxy.Services.Common;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.CloudlinkServices.Presence
{
    public class CloudlinkPresenceWrapper : ICloudlinkPresenceWrapper
    {
        /// <summary>
        /// Used as top only on the first request of a list; later pages take Top from the next link
        /// instead.
        /// </summary>
        private readonly int mDefaultPageSize;
        private readonly PresenceService mPresenceService;

        public CloudlinkPresenceWrapper(ICloudlinkConfigurationService aCloudlinkConfiguration, IApplicationSettingsService settingsService)
        {
            // Built once per wrapper, so configuration changes made after construction are not
            // picked up.
            mPresenceService = new PresenceService(aCloudlinkConfiguration.GetCloudLinkParams());

            var appSettings = settingsService.GetSettings();
            mDefaultPageSize = appSettings.DefaultApiPageSize;
        }

        public async Task<HttpResponse<Presentity>> CreatePresentity(string principalId)
        {
            // Every presentity created here has type external, the same type GetPresentities
            // filters on, so new presentities appear in that listing.
            var createResult = await mPresenceService.CreatePresentity(new PresenceService.CreatePresentityRequest
            {
                body = new PresentityPostRequest
                {
                    PrincipalId = principalId,
                    Type = PresentityTypes.external
                }
            });

            return createResult;
        }
        public async Task<HttpResponse<Presentity>> UpdatePresentity(string principalId, object extendedData)
        {
            // Only Extended is set in the put body; the principal is addressed by the request's
            // principalId.
            var updateResult = await mPresenceService.UpdatePresentity(new PresenceService.UpdatePresentityRequest
            {
                principalId = principalId,
                body = new PresentityPutRequest
                {
                    Extended = extendedData
                }
            });
            return updateResult;
        }

        public async Task<HttpResponse<object>> DeletePresentity(string principalId)
        {
            HttpResponse<object> result = await mPresenceService.DeletePresentity(
                new PresenceService.DeletePresentityRequest {
                    principalId = principalId
                });
            return result;
        }

        public async Task<HttpResponse<Presentity>> GetPresentity(string principalId)
        {
            var getResult = await mPresenceService.GetPresentity(
                new PresenceService.GetPresentityRequest {
                    principalId = principalId
                });

            return getResult;
        }

        /// <summary>
        /// Starts with a non-null, empty item list, so callers get an empty collection rather than
        /// null when nothing is found or the first page returns 404.
        /// </summary>
        public async Task<PresentityCollection> GetPresentities()
        {
            var collection = new PresentityCollection
            {
                Embedded = new PresentityCollectionEmbedded
                {
                    Items = new List<Presentity>()
                }
            };
            try
            {
                // Null marks the first page: no skip, no token, and top falls back to
                // mDefaultPageSize.
                Odata nextodata = null;
                do
                {
                    // A skip token takes priority over skip. If the next link has SkipToken "abc"
                    // and Skip 50, only skipToken "abc" is sent and skip is null; with no token,
                    // Skip 50 is sent.
                    var response = await mPresenceService.GetPresentities(
                        new PresenceService.GetPresentitiesRequest {
                            filter = "type eq 'external'",
                            skip = (nextodata?.SkipToken == null ? nextodata?.Skip : null) ?? null,
                            skipToken = nextodata?.SkipToken,
                            top = nextodata != null ? nextodata.Top : this.mDefaultPageSize
                        });
                    // Read before the items are copied; a null result ends the do-while after this
                    // page has been added.
                    nextodata = Utils.GetOdataNext(response.Body.Links.Next);
                    if (response.Body.Count > 0)
                    {
                        // Copies the first Count entries of the page into the combined list,
                        // dropping null entries.
                        for (int baseListIndex = 0; baseListIndex < response.Body.Count; baseListIndex++)
                        {
                            var baseItem = response.Body.Embedded.Items[baseListIndex];
                            if (null != baseItem)
                                collection.Embedded.Items.Add(baseItem);
                        }
                    }
                } while (nextodata != null);
            }
            catch (ApiException ex)
            {
                // A 404 on any page stops paging and returns what was gathered so far. Any other
                // ApiException is rethrown and the partial collection is discarded; exceptions of
                // other types are not caught at all.
                if (ex.ErrorCode != 404)
                {
                    throw;
                }
            }

            return collection;
        }

        /// <summary>
        /// New sources start with status open and reason New under whatever category the caller
        /// passes.
        /// </summary>
        public async Task<HttpResponse<Source>> CreateSource(string principalId, string categoryId, string sourceId)
        {
            var createResult = await mPresenceService.CreateSource(
                new PresenceService.CreateSourceRequest
                {
                    principalId = principalId,
                    categoryId = categoryId,
                    body = new SourcePostRequest
                    {
                        SourceId = sourceId,
                        Presence = new SourcePostRequestPresence
                        {
                            Status = Status.open,
                            Reason = "New"
                        }
                    }
                });

            return createResult;
        }
        public async Task<HttpResponse<object>> DeleteSource(string principalId, string categoryId, string sourceId)
        {
            HttpResponse<object> result = await mPresenceService.DeleteSource(
                new PresenceService.DeleteSourceRequest
                {
                    principalId = principalId,
                    categoryId = categoryId,
                    sourceId = sourceId
                });
            return result;
        }

        public async Task<HttpResponse<Source>> GetSource(string principalId, string categoryId, string sourceId)
        {
            var getResult = await mPresenceService.GetSource(
                new PresenceService.GetSourceRequest
                {
                    principalId = principalId,
                    categoryId = categoryId,
                    sourceId = sourceId
                });

            return getResult;
        }
        /// <summary>
        /// Status and reason are both sent in the put body, so a caller must always supply a
        /// reason.
        /// </summary>
        public async Task<HttpResponse<Source>> UpdateSource(string principalId, string categoryId, string sourceId, Status status, string reason)
        {
            var updateResult = await mPresenceService.UpdateSource(
                new PresenceService.UpdateSourceRequest
                {
                    principalId = principalId,
                    categoryId = categoryId,
                    sourceId = sourceId,
                    body = new SourcePutRequest
                    {
                        Reason = reason,
                        Status = status
                    }
                });
            return updateResult;
        }
        /// <summary>
        /// Same paging scheme as GetPresentities, but scoped to one principal and category and
        /// without a type filter.
        /// </summary>
        public async Task<Category> GetSources(string principalId, string categoryId)
        {
            var collection = new Category
            {
                Embedded = new CategoryEmbedded
                {
                    Items = new List<Source>()
                }
            };

            try
            {
                Odata nextodata = null;
                do
                {
                    var response = await mPresenceService.GetSources(new PresenceService.GetSourcesRequest { principalId = principalId, categoryId = categoryId, skip = (nextodata?.SkipToken == null ? nextodata?.Skip : null) ?? null, skipToken = nextodata?.SkipToken, top = nextodata != null ? nextodata.Top : this.mDefaultPageSize });
                    nextodata = Utils.GetOdataNext(response.Body.Links.Next);
                    if (response.Body.Count > 0)
                    {
                        for (int baseListIndex = 0; baseListIndex < response.Body.Count; baseListIndex++)
                        {
                            var baseItem = response.Body.Embedded.Items[baseListIndex];
                            if (null != baseItem)
                                collection.Embedded.Items.Add(baseItem);
                        }
                    }

                } while (nextodata != null);
            }
            catch (ApiException ex)
            {
                // Same rule as GetPresentities: a 404 returns the items collected so far, and
                // other API errors propagate.
                if (ex.ErrorCode != 404)
                {
                    throw;
                }
            }

            return collection;
        }
    }
}
