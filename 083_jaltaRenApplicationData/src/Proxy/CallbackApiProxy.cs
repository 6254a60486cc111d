/*
 * Exposes callback-request operations as calls on one RenvoVikProxy, sending GET, POST, PUT and
 * DELETE requests to paths under "callbacks" and turning JSON replies into
 * tblAction_VWM_CallbackRequest objects, counts or validation results. Most methods block on the
 * task's Result, map a 404 to null or 0, and let EnsureSuccessStatusCode throw for other failure
 * statuses. GetViewable, GetPermission and ResetInProgressRequests instead return the pending
 * response task. InsertOrUpdate chains Get with the private Insert or Update, which report failure
 * by returning true. The static predicates only classify status and reason values and use no proxy
 * state.
 */
namespace jaltaRen.Application.Data.Proxy
{
    #region Using Directives...

    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using jaltaRen.Configuration.EnterpriseServices.Client;
    using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
    using Framework.ContactCenterManagement.DataTransferObjects;
    using Framework.Common.Logging;
    using System.Net.Http;
    using Newtonsoft.Json;
    using Common;
    using System.Net;

    #endregion

    public class CallbackApiProxy : IDisposable
    {
        #region Fields...

        /// <summary>
        /// The only outbound channel: every instance method sends through it, and Dispose disposes
        /// it, so this instance owns it.
        /// </summary>
        private readonly RenvoVikProxy mRenvoVikProxy;

        #endregion

        #region Constructors...

        /// <summary>
        /// Hands the impersonation id and login request to the inner proxy at creation; the
        /// parameterless constructor leaves both unset.
        /// </summary>
        public CallbackApiProxy(string impersonateId, LoginRequest loginRequest)
        {
            mRenvoVikProxy = new RenvoVikProxy { ImpersonateId = impersonateId, LoginRequest = loginRequest};
        }

        public CallbackApiProxy()
        {
            mRenvoVikProxy = new RenvoVikProxy();
        }

        #endregion

        #region Public Methods and Operators...

        /// <summary>
        /// Returns true when the write failed and false when it succeeded, as Insert and Update
        /// report it; for example, an existing Pkey leads to a PUT, and a 2xx reply makes the
        /// result false.
        /// </summary>
        public bool InsertOrUpdate(tblAction_VWM_CallbackRequest cbrModel)
        {
            Boolean errors;

            // Get returns null on NotFound; a logged HttpRequestException is rethrown, so a failed
            // lookup does not fall through to Insert.
            if (this.Get(cbrModel.Pkey) != null)
            {
                errors = this.Update(cbrModel);
            }
            else
            {
                errors = this.Insert(cbrModel);
            }

            return errors;
        }

        public bool Delete(Guid id)
        {
            // EnsureSuccessStatusCode throws HttpRequestException on any non-2xx status, so this
            // returns true or throws; it never returns false.
            return mRenvoVikProxy.DeleteAsync($"callbacks/{id}").Result.EnsureSuccessStatusCode().IsSuccessStatusCode;
        }

        /// <summary>
        /// Returns the unread response task; the caller must check the status and read the body
        /// itself.
        /// </summary>
        public Task<HttpResponseMessage> GetViewable(Guid siteId)
        {
            return mRenvoVikProxy.GetAsync($"callbacks/viewable/{siteId}");
        }

        public IQueryable<tblAction_VWM_CallbackRequest> GetAll()
        {
            // Blocks until the reply arrives: a 404 yields null, any other failure status throws,
            // and a success body is read as a JSON array and wrapped with AsQueryable for
            // in-memory querying.
            var response = mRenvoVikProxy.GetAsync("callbacks/site/" + Guid.Empty).Result;

            if (response.StatusCode != System.Net.HttpStatusCode.NotFound)
            {
                response = response.EnsureSuccessStatusCode();

                if (response.IsSuccessStatusCode)
                {
                    var json = response.Content.ReadAsStringAsync().Result;
                    return JsonConvert.DeserializeObject<System.Collections.Generic.List<tblAction_VWM_CallbackRequest>>(json).AsQueryable();
                }
            }

            return null;
        }

        /// <summary>
        /// Same flow as GetAll but for the given site: null on 404, an exception on other failures,
        /// otherwise the JSON list as an in-memory query.
        /// </summary>
        public IQueryable<tblAction_VWM_CallbackRequest> GetAllHPiQ(Guid siteId)
        {
            var response = mRenvoVikProxy.GetAsync("callbacks/hpiq/site/" + siteId).Result;

            if (response.StatusCode != HttpStatusCode.NotFound)
            {
                response = response.EnsureSuccessStatusCode();

                if (response.IsSuccessStatusCode)
                {
                    var json = response.Content.ReadAsStringAsync().Result;
                    return JsonConvert.DeserializeObject<System.Collections.Generic.List<tblAction_VWM_CallbackRequest>>(json).AsQueryable();
                }
            }

            return null;
        }

        /// <summary>
        /// Reads one JSON object; a 404 maps to null and other failure statuses throw.
        /// </summary>
        public tblAction_VWM_CallbackRequest GetNext()
        {
            var response = mRenvoVikProxy.GetAsync("callbacks/next").Result;

            if (response.StatusCode != System.Net.HttpStatusCode.NotFound)
            {
                response = response.EnsureSuccessStatusCode();

                if (response.IsSuccessStatusCode)
                {
                    var json = response.Content.ReadAsStringAsync().Result;
                    return JsonConvert.DeserializeObject<tblAction_VWM_CallbackRequest>(json);
                }
            }

            return null;
        }

        public Task<HttpResponseMessage> GetPermission(Guid id)
        {
            return mRenvoVikProxy.GetAsync($"callbacks/permission/{id}");
        }

        /// <summary>
        /// Parses the plain body as an integer, so a 404 and an unparsable body both give 0: "17"
        /// returns 17, while "17.5" or an empty body returns 0; other failure statuses throw.
        /// </summary>
        public int GetTotalCallBackRequestCount(Guid siteId)
        {
            var response = mRenvoVikProxy.GetAsync("callbacks/GetTotalCallBackRequests/" + siteId).Result;
            if (response.StatusCode != System.Net.HttpStatusCode.NotFound)
            {
                response = response.EnsureSuccessStatusCode();

                if (response.IsSuccessStatusCode)
                {
                    var intResult = 0;
                    Int32.TryParse(response.Content.ReadAsStringAsync().Result,out intResult);
                    return intResult;
                }
            }

            return 0;
        }
        public tblAction_VWM_CallbackRequest Get(Guid id)
        {
            // The request is sent outside the try, so the catch below only sees the
            // HttpRequestException that EnsureSuccessStatusCode throws for a non-404 failure,
            // which it logs and rethrows.
            var response = mRenvoVikProxy.GetAsync("callbacks/" + id).Result;

            try
            {
                if (response.StatusCode != System.Net.HttpStatusCode.NotFound)
                {
                    response = response.EnsureSuccessStatusCode();

                    if (response.IsSuccessStatusCode)
                    {
                        var json = response.Content.ReadAsStringAsync().Result;
                        return JsonConvert.DeserializeObject<tblAction_VWM_CallbackRequest>(json);
                    }
                }
            }
            catch (HttpRequestException riEx)
            {
                Logger.Log(this, riEx);
                throw;
            }

            return null;
        }

        public Task<HttpResponseMessage> ResetInProgressRequests()
        {
            // Resets through a GET and returns the pending task without checking its status.
            return mRenvoVikProxy.GetAsync("callbacks/reset");
        }

        public int AuditInProgressCallbackRequests()
        {
            var count = 0;
            // Unlike the lookups, a 404 gets no special case and throws like any other failure;
            // only a 200 OK body is read as a JSON integer, so another 2xx status such as 204
            // returns 0.
            var response = mRenvoVikProxy.GetAsync("callbacks/audit").Result;

            response = response.EnsureSuccessStatusCode();

            if (response.IsSuccessStatusCode && response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                var json = response.Content.ReadAsStringAsync().Result;
                count = JsonConvert.DeserializeObject<Int32>(json);
            }
            return count;
        }

        public CallbackDateValidationModel ValidatePreferredTime(string callerDate, string callerPhoneNumber, string ani, string dn, string pastDatesAreValid)
        {
            var response = mRenvoVikProxy.GetAsync(string.Format("callbacks/ValidatePreferredTime?callerDate={0}&callerPhoneNumber={1}&ani={2}&dn={3}&pastDatesAreValid={4}",callerDate, callerPhoneNumber, ani, dn, pastDatesAreValid)).Result;

            // Any exception from the status check or deserialization is logged and turned into the
            // fallback below; the send itself happens before the try.
            try
            {
                response = response.EnsureSuccessStatusCode();

                if (response.IsSuccessStatusCode)
                {
                    var json = response.Content.ReadAsStringAsync().Result;
                    return JsonConvert.DeserializeObject<CallbackDateValidationModel>(json);
                }
            }
            catch (Exception riEx)
            {
                Logger.Log(this, riEx);
            }

            // Fallback after a logged failure: IsValidDate is 0 and all other members keep their
            // defaults.
            return new CallbackDateValidationModel
                {
                    IsValidDate = 0
                };
        }
        #endregion

        #region Statics...


        /// <summary>
        /// Returns false only for Submitted and true for every other status.
        /// </summary>
        public static bool IsSubmitted(CallbackRequestStatus status)
        {
            if (status == CallbackRequestStatus.Submitted) { return false; }
            return true;
        }

        /// <summary>
        /// Queued and Requeued are the only runnable statuses; IsCallbackRequeue picks out Requeued
        /// alone.
        /// </summary>
        public static bool IsCallbackStatusRunnable(CallbackRequestStatus status)
        {
            if (status == CallbackRequestStatus.Queued || status == CallbackRequestStatus.Requeued) { return true; }
            return false;
        }

        public static bool IsCallbackRequeue(CallbackRequestStatus status)
        {
            if (status == CallbackRequestStatus.Requeued) { return true; }
            return false;
        }

        public static bool IsCallbackRejected(CallbackRequestReason reason)
        {
            if (reason == CallbackRequestReason.Invalid || reason == CallbackRequestReason.MaxAttemptsReached) { return true; }
            return false;
        }

        public static bool IsCallbackActive(CallbackRequestStatus status)
        {
            if (status == CallbackRequestStatus.InProgress) { return true; }
            return false;
        }

        /// <summary>
        /// Any status other than Completed is viewable whatever the reason. A Completed request is
        /// viewable only with Invalid, MaxAttemptsReached or OutsideScheduleWindow, so Completed
        /// with any other reason gives false.
        /// </summary>
        public static bool IsCallbackViewable(CallbackRequestStatus status, CallbackRequestReason reason)
        {
            if (status == CallbackRequestStatus.Completed) 
            {
                if (reason == CallbackRequestReason.Invalid ||
                    reason == CallbackRequestReason.MaxAttemptsReached ||
                    reason == CallbackRequestReason.OutsideScheduleWindow
                    )
                {
                    return true; 
                }
                return false;
            }
            return true;
        }
        #endregion

        #region Local Methods...

        /// <summary>
        /// Returns false when the POST succeeds, and true on a non-success status or when an
        /// exception was logged.
        /// </summary>
        private bool Insert(tblAction_VWM_CallbackRequest cbrModel)
        {
            try
            {
                // Posts the whole model to the collection path; only IsSuccessStatusCode is
                // inspected, and the response body is never read.
                HttpResponseMessage response = this.mRenvoVikProxy.PostAsync("callbacks/", cbrModel).Result;
                return !response.IsSuccessStatusCode;
            }
            catch (Exception riEx)
            {
                Logger.Log(this, riEx);
                return true;
            }
        }

        /// <summary>
        /// Returns false when the PUT succeeds, and true on a non-success status or when an
        /// exception was logged.
        /// </summary>
        private bool Update(tblAction_VWM_CallbackRequest cbrModel)
        {
            try
            {
                // Addresses the existing record by its Pkey in the path and sends the whole model
                // as the body.
                HttpResponseMessage response = this.mRenvoVikProxy.PutAsync("callbacks/" + cbrModel.Pkey, cbrModel).Result;
                return !response.IsSuccessStatusCode;
            }
            catch (Exception riEx)
            {
                Logger.Log(this, riEx);
                return true;
            }
        }

        #endregion

        public void Dispose()
        {
            // Disposes the inner proxy that every method depends on, so this instance should not
            // be used afterwards.
            mRenvoVikProxy.Dispose();
        }
    }
}
