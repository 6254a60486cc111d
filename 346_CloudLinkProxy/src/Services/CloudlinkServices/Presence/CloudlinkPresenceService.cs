/*
 * Turns the presence wrapper's HTTP responses into plain model results for presentities and their
 * sources. Every method forwards its arguments to the one wrapper given at construction and
 * unwraps the response Body. All but the two list methods catch failures and return null. On those
 * methods, an ApiException with ErrorCode 0 gets a one-line log without the exception, and a 404
 * on a get or delete is treated as absent without any log. Anything else is logged together with
 * its exception. Every source call passes the same fixed category id, and the list methods have no
 * catch, so their errors reach the caller.
 */
using JalreNo;
using JalreNo.Presence.Generated.Model;
using CloudLinkProxy.Models;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.CloudlinkServices.Presence
{
    public class CloudlinkPresenceService : ICloudlinkPresenceService
    {
        /// <summary>
        /// The only dependency; all calls go through it, so swapping it in tests replaces every
        /// remote call.
        /// </summary>
        private readonly ICloudlinkPresenceWrapper mCloudlinkPresenceWrapper;

        public CloudlinkPresenceService(ICloudlinkPresenceWrapper aCloudlinkPresenceWrapper)
        {
            mCloudlinkPresenceWrapper = aCloudlinkPresenceWrapper;
        }
        /// <summary>
        /// Null comes back both when the call fails and when the response body is empty, and
        /// callers cannot tell the two apart.
        /// </summary>
        public async Task<Presentity> CreatePresentity(string principalId)
        {
            Presentity created = null;
            try
            {
                var resp = await mCloudlinkPresenceWrapper.CreatePresentity(principalId);
                created = resp.Body;
            }
            catch (Exception e)
            {
                // ErrorCode 0 is logged by message only. Every other exception, including ones
                // that are not ApiException, also gets its full exception written to the log.
                if(e is ApiException ae && ae.ErrorCode == 0)
                {
                    Logger.Log(this, Level.ERROR, "An error occurred creating Presentity {0}. The request could not be completed.", principalId);
                }
                else
                {
                    Logger.Log(this, Level.ERROR, "An error occurred creating Presentity {0}", principalId);
                    Logger.Log(this, e);
                }
            }
            return created;
        }

        /// <summary>
        /// extendedData is passed through untouched as the Extended field. There is no 404 branch
        /// here, so updating a missing presentity is logged as an error and yields null.
        /// </summary>
        public async Task<Presentity> UpdatePresentity(string principalId, object extendedData)
        {
            Presentity updated = null;
            try
            {
                var resp = await mCloudlinkPresenceWrapper.UpdatePresentity(principalId, extendedData);
                updated = resp.Body;
            }
            catch (Exception e)
            {
                if (e is ApiException ae && ae.ErrorCode == 0)
                {
                    Logger.Log(this, Level.ERROR, "An error occurred updating Presentity {0}. The request could not be completed.", principalId);
                }
                else
                {
                    Logger.Log(this, Level.ERROR, "An error occurred updating Presentity {0}", principalId);
                    Logger.Log(this, e);
                }
            }
            return updated;
        }

        /// <summary>
        /// Unlike create and update, a 404 is treated as nothing to delete and is not logged, so
        /// deleting an already-removed presentity stays quiet.
        /// </summary>
        public async Task<object> DeletePresentity(string principalId)
        {
            try
            {
                var resp = await mCloudlinkPresenceWrapper.DeletePresentity(principalId);
                return resp.Body;
            }
            catch (Exception e)
            {
                if (e is ApiException ae && ae.ErrorCode == 0)
                {
                    Logger.Log(this, Level.ERROR, "An error occurred deleting Presentity {0}. The request could not be completed.", principalId);
                }
                else if (e is ApiException ae2 && ae2.ErrorCode == 404)
                {
                    // ignore not found and return null
                }
                else
                {
                    Logger.Log(this, Level.ERROR, "An error occurred deleting Presentity {0}", principalId);
                    Logger.Log(this, e);
                }
                // Every catch path ends here, so a missing item and a failed call both give the
                // caller null.
                return null;
            }
        }

        /// <summary>
        /// Null means either not found (no log) or a failed call (logged); check the log to tell
        /// the two apart.
        /// </summary>
        public async Task<Presentity> GetPresentity(string principalId)
        {
            Presentity fetched = null;
            try
            {
                var resp = await mCloudlinkPresenceWrapper.GetPresentity(principalId);
                fetched = resp.Body;
            }
            catch (Exception e)
            {
                if (e is ApiException ae && ae.ErrorCode == 0)
                {
                    Logger.Log(this, Level.ERROR, "An error occurred getting Presentity {0}. The request could not be completed.", principalId);
                }
                else if (e is ApiException ae2 && ae2.ErrorCode == 404)
                {
                    // ignore not found return null
                }
                else
                {
                    Logger.Log(this, Level.ERROR, "An error occurred getting Presentity {0}", principalId);
                    Logger.Log(this, e);
                }
            }

            return fetched;
        }

        /// <summary>
        /// No try/catch here. The wrapper already turns a 404 into a possibly empty collection and
        /// rethrows other API errors, which then propagate from this method.
        /// </summary>
        public async Task<PresentityCollection> GetPresentities()
        {
            var result = await mCloudlinkPresenceWrapper.GetPresentities();
            return result;
        }

        /// <summary>
        /// The wrapper supplies the new source's initial status. Any failure, including a duplicate
        /// create, is logged and returns null.
        /// </summary>
        public async Task<Source> CreateSource(string principalId, string sourceId)
        {
            Source created = null;
            try
            {
                var resp = await mCloudlinkPresenceWrapper.CreateSource(principalId, "acd", sourceId);
                created = resp.Body;
            }
            catch (Exception e)
            {
                if (e is ApiException ae && ae.ErrorCode == 0)
                {
                    Logger.Log(this, Level.ERROR, "An error occurred creating Source {0} for Presentity {1}. The request could not be completed.", sourceId, principalId);
                }
                else
                {
                    Logger.Log(this, Level.ERROR, "An error occurred creating Source {0} for Presentity {1}", sourceId, principalId);
                    Logger.Log(this, e);
                }
            }
            return created;
        }

        /// <summary>
        /// Same error rules as DeletePresentity: a 404 is ignored, and every failure returns null.
        /// </summary>
        public async Task<object> DeleteSource(string principalId, string sourceId)
        {
            try
            {
                var resp = await mCloudlinkPresenceWrapper.DeleteSource(principalId, "acd", sourceId);
                return resp.Body;
            }
            catch (Exception e)
            {
                if (e is ApiException ae && ae.ErrorCode == 0)
                {
                    Logger.Log(this, Level.ERROR, "An error occurred Deleting Source {0} for Presentity {1}. The request could not be completed.", sourceId, principalId);
                }
                else if (e is ApiException ae2 && ae2.ErrorCode == 404)
                {
                    // ignore not found and return null
                }
                else
                {
                    Logger.Log(this, Level.ERROR, "An error occurred Deleting Source {0} for Presentity {1}", sourceId, principalId);
                    Logger.Log(this, e);
                }
                return null;
            }
        }

        /// <summary>
        /// Same error rules as GetPresentity, scoped to one source under the principal.
        /// </summary>
        public async Task<Source> GetSource(string principalId, string sourceId)
        {
            Source fetched = null;
            try
            {
                var resp = await mCloudlinkPresenceWrapper.GetSource(principalId, "acd", sourceId);
                fetched = resp.Body;
            }
            catch (Exception e)
            {
                if (e is ApiException ae && ae.ErrorCode == 0)
                {
                    Logger.Log(this, Level.ERROR, "An error occurred getting Source {0} for Presentity {1}. The request could not be completed.", sourceId, principalId);
                }
                else if (e is ApiException ae2 && ae2.ErrorCode == 404)
                {
                    // ignore not found and return null
                }
                else
                {
                    Logger.Log(this, Level.ERROR, "An error occurred getting Source {0} for Presentity {1}", sourceId, principalId);
                    Logger.Log(this, e);
                }
            }

            return fetched;
        }

        /// <summary>
        /// Only PrincipalId and SourceId are read from source to address the request. Status is
        /// logged through ToEnumMember so the log shows its member value.
        /// </summary>
        public async Task<Source> UpdateSource(Source source, Status status, string reason)
        {
            Source updated = null;
            try
            {
                var resp = await mCloudlinkPresenceWrapper.UpdateSource(source.PrincipalId, "acd", source.SourceId, status, reason);
                updated = resp.Body;
            }
            catch (Exception e)
            {
                if (e is ApiException ae && ae.ErrorCode == 0)
                {
                    Logger.Log(this, Level.ERROR, "An error occurred updating Source {0} on Presentity {1} with Status {2} - {3}. The request could not be completed.", source.SourceId, source.PrincipalId, status.ToEnumMember(), reason);
                }
                else
                {
                    Logger.Log(this, Level.ERROR, "An error occurred updating Source {0} on Presentity {1} with Status {2} - {3}", source.SourceId, source.PrincipalId, status.ToEnumMember(), reason);
                    Logger.Log(this, e);
                }
            }
            return updated;
        }

        /// <summary>
        /// Like GetPresentities, this has no catch: the wrapper handles 404 and pages through
        /// results, and other errors reach the caller.
        /// </summary>
        public async Task<Category> GetSources(string principalId)
        {
            var collection = await mCloudlinkPresenceWrapper.GetSources(principalId, "acd");
            return collection;
        }
    }
}
