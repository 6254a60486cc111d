/*
 * Reads and writes contacts, directory contacts, cases and conversations through a REST service,
 * using the proxy object exposed by the diagnostics instance. Each public method builds a relative
 * URI from a controller segment plus path and query parts, then passes it to a private executor
 * for GET, find, peek, POST, PUT or DELETE. Every executor first checks the shared
 * IsRenvoVikAvailable flag on the diagnostics object, and all but DELETE clear that flag on a 503
 * response, so later calls through the same diagnostics object return early without sending
 * anything. Response bodies become an XmlDocument, with JSON converted under a "root" element, and
 * are mapped to model objects by walking elements keyed on lower-cased local names. Contact
 * searches run a second, exact-match filtering pass on the client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reactive.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Xml;
using System.Xml.Linq;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.MCC;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using Elderix.Routing.Common.OmniChannel;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Storage.Common.Models;
using Elderix.Routing.Common.Elasticsearch;
using MediaType = jaltaRen.Storage.Common.Models.MediaType;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Elderix.Routing.Common.ApiProxies
{
    /// <summary>
    /// Disposing an instance disposes the proxy taken from the diagnostics object at construction,
    /// so any other user of that same proxy loses it too.
    /// </summary>
    public class ElasticsearchProxy : IDisposable
    {
        /// <summary>
        /// Path segment at the start of every contact and directory-contact URI, for both searches
        /// and writes.
        /// </summary>
        private const string mDirectoryController = "Directory";
        /// <summary>
        /// Path segment for case URIs: find, peek, create, update, delete and get.
        /// </summary>
        private const string mCasesController = "Cases";
        /// <summary>
        /// Path segment for conversation URIs: voice peek, create and both update forms.
        /// </summary>
        private const string mConversationsController = "Conversations";
        /// <summary>
        /// Holds the availability flag. Every executor reads it before sending, and all of them
        /// except DELETE set it to false on a 503 response.
        /// </summary>
        private readonly IRenvoVikDiagnostics mRenvoVikDiagnostics;
        /// <summary>
        /// Assigned once in the constructor from the diagnostics object; every HTTP verb goes
        /// through this instance.
        /// </summary>
        private readonly RenvoVikProxy mRenvoVikProxy;
        /// <summary>
        /// Passed to every log call, and read in the contact search for the workflow type and media
        /// id. The contact search checks it for null before reading those variables.
        /// </summary>
        private readonly IMediaRecord mMediaRecord;

        /// <summary>
        /// The diagnostics argument is dereferenced right away to take its Proxy, so passing null
        /// throws here rather than on first use.
        /// </summary>
        public ElasticsearchProxy(IRenvoVikDiagnostics renvoVikDiagnostics, IMediaRecord mediaRecord)
        {
            mRenvoVikDiagnostics = renvoVikDiagnostics;
            mMediaRecord = mediaRecord;
            mRenvoVikProxy = renvoVikDiagnostics.Proxy;
        }

        #region public ElasticsearchProxy

        public void Dispose()
        {
            mRenvoVikProxy.Dispose();
        }

        #region Contacts

        /// <summary>
        /// Searches ElasticContact directory entries and returns at most top results after the
        /// server search. The result is then narrowed further on the client, so fewer than top
        /// items can come back even when the server returned top. At least one of Email, Phone or
        /// MobilePhone must be set. Name is optional and only widens the OR expression. Executor
        /// exceptions from non-success statuses propagate to the caller.
        /// </summary>
        public async Task<List<ElasticsearchContact>> GetElasticsearchContacts(ElasticsearchContact contactModel, int top = 1)
        {
            // A search with only a Name, or with nothing set, returns an empty list without any
            // request and is logged at Debug.
            if (string.IsNullOrWhiteSpace(contactModel.Email) && string.IsNullOrWhiteSpace(contactModel.Phone) && string.IsNullOrWhiteSpace(contactModel.MobilePhone))
            {
                this.ConversationLog(Level.Debug, mMediaRecord, $"No contact search parameters found...");
                return new List<ElasticsearchContact>();
            }
            string requestUri = "";

            StringBuilder sb = new StringBuilder($"{mDirectoryController}?$filter=Type eq Elderix.RenvoVik.Models.DirectoryEntryType'ElasticContact'&$top={top}");
            // Guid.Empty means no site, and then the siteId option is left out completely.
            if (contactModel.SiteKey != Guid.Empty)
            {
                sb.Append($"&siteId={contactModel.SiteKey}");
            }
            // The media server id is added only when a media record exists and its workflow type
            // counts as voice. Chat and other workflows search without it.
            if (mMediaRecord != null && WorkflowTypeHelper.IsVoice(mMediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>")))
            {
                sb.Append($"&mediaServerId={mMediaRecord.GetVariableData<Guid>("<<MediaId>>")}");
            }
            sb.Append("&$search='");

            if (!string.IsNullOrWhiteSpace(contactModel.Name))
            {
                // Backslashes are doubled before quotes are escaped. If the order were reversed,
                // the backslash added in front of each quote would be doubled as well. Example:
                // a"b becomes a\"b, which is then URL-escaped to a%5C%22b inside the quoted
                // phrase.
                sb.Append($"name:\"{Uri.EscapeDataString(contactModel.Name.Replace("\\", "\\\\").Replace("\"", "\\\""))}\" OR ");
            }
            if (!string.IsNullOrWhiteSpace(contactModel.Email))
            {
                // The email, name and phone values are URL-encoded. Name and phone use
                // Uri.EscapeDataString, because the server keeps a '+' in the query as a
                // literal '+' rather than reading it as a space.
                sb.Append($"email:\"{WebUtility.UrlEncode(contactModel.Email)}\" OR ");
            }
            // A phone value is searched in the phone field. When no mobile number was given, it is
            // also searched in the mobilephone field. For example, Phone "+15551234567" alone adds
            // "phone:%2B15551234567 OR mobilephone:%2B15551234567 OR ".
            if (!string.IsNullOrWhiteSpace(contactModel.Phone))
            {
                sb.Append("phone:" + Uri.EscapeDataString(contactModel.Phone));
                if (string.IsNullOrWhiteSpace(contactModel.MobilePhone))
                {
                    sb.Append(" OR mobilephone:" + Uri.EscapeDataString(contactModel.Phone));
                }
                sb.Append(" OR ");
            }
            // Mirror of the phone branch: the mobile number is also searched in the phone field
            // when no Phone was given. When both are given, each is searched only in its own
            // field.
            if (!string.IsNullOrWhiteSpace(contactModel.MobilePhone))
            {
                sb.Append("mobilephone:" + Uri.EscapeDataString(contactModel.MobilePhone));
                if (string.IsNullOrWhiteSpace(contactModel.Phone))
                {
                    sb.Append(" OR phone:" + Uri.EscapeDataString(contactModel.MobilePhone));
                }
                sb.Append(" OR ");
            }

            // The builder always holds at least the controller and filter text, so this branch
            // always runs.
            if (sb.Length > 0)
            {
                requestUri = sb.ToString();
                // Removes the separator left behind by the last appended term. Without this, the
                // expression would end with a dangling OR before the closing quote.
                if (requestUri.EndsWith(" OR "))
                {
                    requestUri = requestUri.Substring(0, requestUri.Length - " OR ".Length);
                }
            }

            requestUri += "'";

            // Returns null when the service is marked unavailable or answers 503. The converter
            // treats null as no results, so this method then returns an empty list.
            XmlDocument responseDoc = await ExecuteAuthorizedRestGet(requestUri);

            // Collects the children of every element named "items" at any depth, so each matched
            // server record becomes one contact.
            List<ElasticsearchContact> returnContacts = ConvertXmlIntoElasticsearchContactsList(responseDoc);

            //have to run an extra pass here to remove results which don't match exactly since this is not possible in ES
            for (var i = returnContacts.Count - 1; i >= 0; i--)
            {
                // Walking from the end means that removing the current item does not shift the
                // items still to be visited.
                ElasticsearchContact searchedContact = returnContacts[i];
                // A result is removed only when all six clauses are true, that is, when none of
                // the supplied fields matches it. A clause is true, and so matches nothing, when
                // its search value is blank or the result field is empty. Name and email match
                // case-insensitively. Phones match across both phone fields, either on the exact
                // string or when the result's ReverseAndKeepUpTo10Digits form equals the model's
                // ReversePhone or ReverseMobilePhone. Example: searching Phone "5551234567" keeps
                // a result whose MobilePhone is "5551234567", because the fourth clause is false.
                if ((string.IsNullOrWhiteSpace(contactModel.Name) || string.IsNullOrEmpty(searchedContact.Name) || !searchedContact.Name.Equals(contactModel.Name, StringComparison.OrdinalIgnoreCase)) &&
                    (string.IsNullOrWhiteSpace(contactModel.Email) || string.IsNullOrEmpty(searchedContact.Email) || !searchedContact.Email.Equals(contactModel.Email, StringComparison.OrdinalIgnoreCase)) &&
                    (string.IsNullOrWhiteSpace(contactModel.Phone) || string.IsNullOrEmpty(searchedContact.Phone) || (searchedContact.Phone != contactModel.Phone && OmniChannelHelper.ReverseAndKeepUpTo10Digits(searchedContact.Phone) != contactModel.ReversePhone)) &&
                    (string.IsNullOrWhiteSpace(contactModel.Phone) || string.IsNullOrEmpty(searchedContact.MobilePhone) || (searchedContact.MobilePhone != contactModel.Phone && OmniChannelHelper.ReverseAndKeepUpTo10Digits(searchedContact.MobilePhone) != contactModel.ReversePhone)) &&
                    (string.IsNullOrWhiteSpace(contactModel.MobilePhone) || string.IsNullOrEmpty(searchedContact.MobilePhone) || (searchedContact.MobilePhone != contactModel.MobilePhone && OmniChannelHelper.ReverseAndKeepUpTo10Digits(searchedContact.MobilePhone) != contactModel.ReverseMobilePhone)) &&
                    (string.IsNullOrWhiteSpace(contactModel.MobilePhone) || string.IsNullOrEmpty(searchedContact.Phone) || (searchedContact.Phone != contactModel.MobilePhone && OmniChannelHelper.ReverseAndKeepUpTo10Digits(searchedContact.Phone) != contactModel.ReverseMobilePhone)))
                {
                    returnContacts.Remove(searchedContact);
                }
            }

            return returnContacts;
        }

        /// <summary>
        /// Creates a contact. The fields are sent as query-string parameters, which the executor
        /// also turns into the JSON body. The request goes out only when Email, Phone or
        /// MobilePhone is set. A site and Name alone return null without a request. The created
        /// contact is parsed from the response, and null is returned when the service is
        /// unavailable, answers 503, or sends an empty body.
        /// </summary>
        public async Task<ElasticsearchContact> PostElasticsearchContact(ElasticsearchContact contact)
        {
            StringBuilder sb = new StringBuilder($"{mDirectoryController}?");
            // Records whether any parameter has been written yet, so that an '&' goes only between
            // pairs and never right after the '?'.
            bool initialAppend = false;
            // Counts only the contact-channel fields, not siteId or Name. This count decides
            // whether the request is sent at all.
            int numApiParameters = 0;

            if (contact.SiteKey != Guid.Empty)
            {
                sb.Append($"siteId=");
                sb.Append($"{contact.SiteKey}");
                initialAppend = true;
            }
            if (!string.IsNullOrWhiteSpace(contact.Name))
            {
                if (initialAppend)
                {
                    sb.Append($"&");
                }
                sb.Append($"Name=");
                sb.Append($"{Uri.EscapeDataString(contact.Name)}");
                initialAppend = true;
            }
            if (!string.IsNullOrWhiteSpace(contact.Email))
            {
                if (initialAppend)
                {
                    sb.Append($"&");
                }
                sb.Append($"Email=");
                sb.Append($"{Uri.EscapeDataString(contact.Email)}");
                initialAppend = true;
                numApiParameters++;
            }
            if (!string.IsNullOrWhiteSpace(contact.Phone))
            {
                if (initialAppend)
                {
                    sb.Append($"&");
                }
                sb.Append($"Phone=");
                // The phone is written raw. The executor turns '+' into %2B only in the copy it
                // parses for the JSON body; the request URI itself keeps the raw '+'.
                sb.Append($"{contact.Phone}");
                initialAppend = true;
                numApiParameters++;
            }
            if (!string.IsNullOrWhiteSpace(contact.MobilePhone))
            {
                if (initialAppend)
                {
                    sb.Append($"&");
                }
                sb.Append($"MobilePhone=");
                sb.Append($"{contact.MobilePhone}");
                initialAppend = true;
                numApiParameters++;
            }
            if (numApiParameters > 0)
            {
                return await ExecuteAuthorizedRestPost(sb.ToString());
            }

            return null;
        }

        /// <summary>
        /// Updates an existing contact addressed by Id in the path. The rules match the create
        /// path, but Extension is also sent, and like Name it does not count toward sending.
        /// Example: Id "x" with only Name and Extension set returns null without a request.
        /// </summary>
        public async Task<ElasticsearchContact> PutElasticsearchContact(ElasticsearchContact contact)
        {
            StringBuilder sb = new StringBuilder($"{mDirectoryController}/");
            int numApiParameters = 0;
            // Without an id there is no resource path. The call is logged as an error and returns
            // null.
            if (string.IsNullOrWhiteSpace(contact.Id))
            {
                this.ConversationLog(Level.Error, mMediaRecord, $"Put request was not successful because the contact id was missing");
                return null;
            }

            // Produces "Directory/{Id}?" followed by the parameters. Because the builder still
            // holds this prefix, the executor finds the '?' and parses only the parameters.
            sb.Append(contact.Id);
            sb.Append("?");
            bool initialAppend = false;
            if (!string.IsNullOrWhiteSpace(contact.Name))
            {
                sb.Append($"Name=");
                sb.Append($"{Uri.EscapeDataString(contact.Name)}");
                initialAppend = true;
            }
            if (!string.IsNullOrWhiteSpace(contact.Email))
            {
                if (initialAppend)
                {
                    sb.Append($"&");
                }
                sb.Append($"Email=");
                sb.Append($"{Uri.EscapeDataString(contact.Email)}");
                initialAppend = true;
                numApiParameters++;
            }
            if (!string.IsNullOrWhiteSpace(contact.Phone))
            {
                if (initialAppend)
                {
                    sb.Append($"&");
                }
                sb.Append($"Phone=");
                sb.Append($"{contact.Phone}");
                initialAppend = true;
                numApiParameters++;
            }
            if (!string.IsNullOrWhiteSpace(contact.Extension))
            {
                if (initialAppend)
                {
                    sb.Append($"&");
                }
                sb.Append($"Extension=");
                sb.Append($"{contact.Extension}");
                initialAppend = true;
            }
            if (!string.IsNullOrWhiteSpace(contact.MobilePhone))
            {
                if (initialAppend)
                {
                    sb.Append($"&");
                }
                sb.Append($"MobilePhone=");
                sb.Append($"{contact.MobilePhone}");
                initialAppend = true;
                numApiParameters++;
            }
            if (numApiParameters > 0)
            {
                return await ExecuteAuthorizedRestPut(sb.ToString());
            }

            return null;
        }

        #endregion

        #region DirectoryContacts

        /// <summary>
        /// Looks up AD groups, users and contacts with a single free-text term. Every exception,
        /// including those the GET executor rethrows, is logged and turned into an empty list, so
        /// callers never see a failure from this method.
        /// </summary>
        public async Task<List<DirectoryContact>> GetDirectoryContacts(DirectoryContact contactModel)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(contactModel.Email) && string.IsNullOrWhiteSpace(contactModel.Phone) && string.IsNullOrWhiteSpace(contactModel.MobilePhone))
                {
                    this.ConversationLog(Level.Debug, mMediaRecord, $"No directory contact search parameters found...");
                    return new List<DirectoryContact>();
                }

                StringBuilder sb = new StringBuilder($"{mDirectoryController}");
                // The three type conditions are joined with "or" inside one $filter, so an entry
                // of any of these types can match.
                sb.Append("?$filter=Type eq Elderix.RenvoVik.Models.DirectoryEntryType'ADGroup'");
                sb.Append(" or Type eq Elderix.RenvoVik.Models.DirectoryEntryType'ADUser'");
                sb.Append(" or Type eq Elderix.RenvoVik.Models.DirectoryEntryType'ADContact'");
                sb.Append("&$search='");

                // Only one term is searched, chosen in this order: Email, then Phone, then
                // MobilePhone. A Phone is ignored when an Email is present.
                if (!string.IsNullOrWhiteSpace(contactModel.Email))
                {
                    // WebUtility.UrlEncode turns '@' into %40 and spaces into '+'. Phone values
                    // below are inserted without any encoding.
                    sb.Append($"{WebUtility.UrlEncode(contactModel.Email)}");
                }
                else if (!string.IsNullOrWhiteSpace(contactModel.Phone))
                {
                    sb.Append($"{contactModel.Phone}");
                }
                else if (!string.IsNullOrWhiteSpace(contactModel.MobilePhone))
                {
                    sb.Append($"{contactModel.MobilePhone}");
                }

                sb.Append("'");
                string requestUri = sb.ToString();

                XmlDocument responseDoc = await ExecuteAuthorizedRestGet(requestUri);

                // A null or empty document yields an empty list, and each "items" element becomes
                // one directory contact.
                return ConvertXmlIntoDirectoryContactsList(responseDoc);
            }
            catch (Exception ex)
            {
                this.ConversationLog(Level.Error, mMediaRecord, $"Error trying to get directory contacts: {ex.Message}");
                return new List<DirectoryContact>();
            }
        }

        #endregion

        #region Cases

        /// <summary>
        /// Asks the service for a case id tied to the contact value and site. '*', '+' and '#' are
        /// swapped for their Base64 form before the value goes into the path. A null contactInfo
        /// throws before any request is made.
        /// </summary>
        public async Task<string> FindReusableCase(string contactInfo, Guid siteKey)
        {
            // The replacement order is harmless because "Kg==" (for '*') and "Kw==" (for '+')
            // contain none of the later characters. For example, "*123#" becomes "Kg==123Iw==".
            return await ExecuteAuthorizedRestFind($"{mCasesController}/{contactInfo.Replace("*", ToBase64("*")).Replace("+", ToBase64("+")).Replace("#", ToBase64("#"))}/find?siteId={siteKey}");
        }

        /// <summary>
        /// True only for a success status. A 404, a 503 or a service already marked unavailable
        /// gives false. Any other error status throws after it is logged.
        /// </summary>
        public async Task<bool> PeekElasticsearchCase(string id)
        {
            return await ExecuteAuthorizedRestPeek($"{mCasesController}/{id}/peek");
        }

        /// <summary>
        /// Sends the case as a JSON body with enum values written as names. True only when the call
        /// succeeds and the response body is not empty. The URI ends in a bare '?'.
        /// </summary>
        public async Task<bool> PostElasticsearchCase(ElasticsearchCase elasticsearchCase)
        {
            StringBuilder sb = new StringBuilder($"{mCasesController}?");
            return await ExecuteAuthorizedRestPost(sb.ToString(), elasticsearchCase);
        }

        /// <summary>
        /// Updates the case addressed by its Id. The URI keeps a trailing '?' even when
        /// updateContacts is false, and the flag is added only when it is true.
        /// </summary>
        public async Task<bool> PutElasticsearchCase(ElasticsearchCase elasticsearchCase, bool updateContacts = false)
        {
            StringBuilder sb = new StringBuilder($"{mCasesController}/");
            // A blank id cannot address a case. The call is logged and returns false without a
            // request.
            if (string.IsNullOrWhiteSpace(elasticsearchCase.Id))
            {
                this.ConversationLog(Level.Error, mMediaRecord, $"Put request was not successful because the case id was missing");
                return false;
            }
            sb.Append(elasticsearchCase.Id);
            sb.Append("?");
            if (updateContacts)
            {
                sb.Append("updateContacts=true");
            }

            return await ExecuteAuthorizedRestPut(sb.ToString(), elasticsearchCase);
        }

        /// <summary>
        /// True only when the response is exactly 200 OK. Any other status, including another 2xx,
        /// gives false without throwing.
        /// </summary>
        public async Task<bool> DeleteElasticsearchCase(string id)
        {
            return await ExecuteAuthorizedRestDelete($"{mCasesController}/{id}");
        }

        /// <summary>
        /// When the GET returns null, because the service is unavailable or answered 503, the
        /// result is an empty ElasticsearchCase rather than null.
        /// </summary>
        public async Task<ElasticsearchCase> GetElasticsearchCase(string id)
        {
            XmlDocument responseDoc = await ExecuteAuthorizedRestGet($"{mCasesController}/{id}");
            return ConvertXmlIntoElasticsearchCase(responseDoc);
        }

        #endregion

        #region Conversations

        /// <summary>
        /// Uses the same peek executor as cases, so the same rules apply: 404 and 503 give false
        /// and other errors throw.
        /// </summary>
        public async Task<bool> PeekElasticsearchVoiceConversation(string id)
        {
            return await ExecuteAuthorizedRestPeek($"{mConversationsController}/{id}/voicepeek");
        }

        public async Task<bool> PostElasticsearchConversation(ElasticsearchConversation elasticsearchConversation)
        {
            StringBuilder sb = new StringBuilder($"{mConversationsController}?");
            return await ExecuteAuthorizedRestPost(sb.ToString(), elasticsearchConversation);
        }

        /// <summary>
        /// Unlike the case update, the URI has no query part. The body is the serialized
        /// conversation.
        /// </summary>
        public async Task<bool> PutElasticsearchConversation(ElasticsearchConversation elasticsearchConversation)
        {
            StringBuilder sb = new StringBuilder($"{mConversationsController}/");
            if (string.IsNullOrWhiteSpace(elasticsearchConversation.ConversationId))
            {
                this.ConversationLog(Level.Error, mMediaRecord, $"Put request was not successful because the conversation id was missing");
                return false;
            }
            sb.Append(elasticsearchConversation.ConversationId);
            return await ExecuteAuthorizedRestPut(sb.ToString(), elasticsearchConversation);
        }

        /// <summary>
        /// StringBuilder.Append(bool) writes "True" or "False" with a capital letter. The query
        /// therefore reads, for example, "/contacts?updateTemporaryField=True".
        /// </summary>
        public async Task<bool> PutElasticsearchConversationContacts(ElasticsearchConversation elasticsearchConversation, bool updateTemporaryField)
        {
            StringBuilder sb = new StringBuilder($"{mConversationsController}/");
            if (string.IsNullOrWhiteSpace(elasticsearchConversation.ConversationId))
            {
                this.ConversationLog(Level.Error, mMediaRecord, $"Put request was not successful because the conversation id was missing");
                return false;
            }
            sb.Append(elasticsearchConversation.ConversationId);
            sb.Append("/contacts?updateTemporaryField=");
            sb.Append(updateTemporaryField);
            return await ExecuteAuthorizedRestPut(sb.ToString(), elasticsearchConversation);
        }

        #endregion

        #endregion

        #region private methods

        /// <summary>
        /// Returns the Base64 form of the UTF-8 bytes of the input. If encoding fails, the error is
        /// logged and the input comes back unchanged.
        /// </summary>
        private string ToBase64(string toEncode)
        {
            var toReturn = toEncode;
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(toEncode);
                toReturn = Convert.ToBase64String(bytes);
            }
            catch (Exception ex)
            {
                this.ConversationLog(Level.Error, mMediaRecord, $"Error encoding {toEncode} to Base64: {ex.Message}");
            }
            return toReturn;
        }

        #region General

        /// <summary>
        /// Returns null when the service is marked unavailable, answers 503, or the body cannot be
        /// loaded. An empty body gives an empty XmlDocument. Other non-success statuses throw from
        /// EnsureSuccessStatusCode, and the outer catch logs and rethrows them.
        /// </summary>
        private async Task<XmlDocument> ExecuteAuthorizedRestGet(string requestUri)
        {
            try
            {
                if (!mRenvoVikDiagnostics.IsRenvoVikAvailable)
                {
                    return null;
                }

                this.ConversationLog(Level.Trace, mMediaRecord, "Executing HTTP request [{0}] - sending", requestUri);
                HttpResponseMessage response = await mRenvoVikProxy.GetAsync(requestUri);
                // Marks the service unavailable for every later call that shares this diagnostics
                // object. Those calls then return early at the check above.
                if (response.StatusCode == HttpStatusCode.ServiceUnavailable)
                {
                    mRenvoVikDiagnostics.IsRenvoVikAvailable = false;
                    return null;
                }

                // Any non-success status other than 503 throws HttpRequestException here, so the
                // IsSuccessStatusCode branch below only ever sees success.
                response.EnsureSuccessStatusCode();
                if (response.IsSuccessStatusCode)
                {
                    try
                    {
                        this.ConversationLog(Level.Trace, mMediaRecord, "Received response for HTTP request [{0}]", response.RequestMessage.RequestUri);
                        var xml = response.Content.ReadAsStringAsync().Result;
                        //check for blank string, because XmlDocument.LoadXml() will throw an exception otherwise
                        if (string.IsNullOrEmpty(xml))
                        {
                            this.ConversationLog(Level.Warning, mMediaRecord, "Response is empty. HTTP status code [{0}] was returned from [{1}]", response.StatusCode, response.RequestMessage.RequestUri);
                            return new XmlDocument();
                        }
                        // A response without a Content-Type header throws at this point. The inner
                        // catch logs that and the method returns null.
                        if (response.Content.Headers.ContentType.MediaType.Contains("json"))
                        {
                            // The JSON body is wrapped as the value of a "root" property before
                            // conversion, so JSON arrays become repeated elements that the
                            // converters can select by name, such as "items".
                            return JsonConvert.DeserializeXmlNode($"{{\"root\":{xml}}}", "root");
                        }

                        // With XmlResolver set to null, loading does not fetch external DTDs or
                        // entities named in the response.
                        XmlDocument doc = new XmlDocument { XmlResolver = null };
                        doc.LoadXml(xml);
                        return doc;
                    }
                    catch (Exception ex)
                    {
                        this.ConversationLog(Level.Error, mMediaRecord, $"Exception occured while loading data {ex.Message}");
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                this.ConversationLog(mMediaRecord, ex, false);
                throw;
            }
        }

        /// <summary>
        /// Returns the response body as plain text with surrounding double quotes trimmed, or an
        /// empty string for 404, 503, an unavailable service, an empty body, or a body that fails
        /// to read. Other error statuses throw and are logged, then rethrown.
        /// </summary>
        private async Task<string> ExecuteAuthorizedRestFind(string requestUri)
        {
            try
            {
                if (!mRenvoVikDiagnostics.IsRenvoVikAvailable)
                {
                    return string.Empty;
                }

                HttpResponseMessage response = await mRenvoVikProxy.GetAsync(requestUri);
                switch (response.StatusCode)
                {
                    //Looking for valid case Id in payload like: "00000000-0000-0001-003b-f42100618c87"
                    case HttpStatusCode.NotFound:
                        return string.Empty;
                    case HttpStatusCode.ServiceUnavailable:
                        mRenvoVikDiagnostics.IsRenvoVikAvailable = false;
                        return string.Empty;
                }

                response.EnsureSuccessStatusCode();
                if (response.IsSuccessStatusCode)
                {
                    try
                    {
                        var xml = response.Content.ReadAsStringAsync().Result;
                        //check for blank string, because XmlDocument.LoadXml() will throw an exception otherwise
                        if (string.IsNullOrEmpty(xml))
                        {
                            this.ConversationLog(Level.Warning, mMediaRecord, "Response is empty. HTTP status code [{0}] was returned from [{1}]", response.StatusCode, response.RequestMessage.RequestUri);
                            return string.Empty;
                        }
                        // Trim('"') removes every leading and trailing quote character, which
                        // turns a bare JSON string body into the raw value.
                        return xml.Trim('"');
                    }
                    catch (Exception ex)
                    {
                        this.ConversationLog(Level.Error, mMediaRecord, $"Exception occured while loading data {ex.Message}");
                    }
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                this.ConversationLog(mMediaRecord, ex, false);
                throw;
            }
        }

        /// <summary>
        /// Only the status code matters here; the response body is never read.
        /// </summary>
        private async Task<bool> ExecuteAuthorizedRestPeek(string requestUri)
        {
            try
            {
                if (!mRenvoVikDiagnostics.IsRenvoVikAvailable)
                {
                    return false;
                }

                HttpResponseMessage response = await mRenvoVikProxy.GetAsync(requestUri);
                if (response.StatusCode == HttpStatusCode.ServiceUnavailable)
                {
                    mRenvoVikDiagnostics.IsRenvoVikAvailable = false;
                    return false;
                }

                // 404 counts as absent. Any other non-success status throws, as in the find request.
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    return false;
                }
                response.EnsureSuccessStatusCode();
                return true;
            }
            catch (Exception ex)
            {
                this.ConversationLog(mMediaRecord, ex, false);
                throw;
            }
        }

        #endregion

        #region Posts

        /// <summary>
        /// The bodiless overloads serialize the URI's query parameters as the JSON body and return
        /// the contact parsed from the response.
        /// </summary>
        private async Task<ElasticsearchContact> ExecuteAuthorizedRestPost(string requestUri)
        {
            return await ExecuteAuthorizedRestPutOrPost(requestUri, HttpRequestType.Post);
        }

        /// <summary>
        /// The object overloads serialize the given object as the body and report success only as a
        /// bool.
        /// </summary>
        private async Task<bool> ExecuteAuthorizedRestPost(string requestUri, object obj)
        {
            return await ExecuteAuthorizedRestPutOrPost(requestUri, HttpRequestType.Post, obj);
        }

        #endregion

        #region Put/Delete

        private async Task<bool> ExecuteAuthorizedRestPut(string requestUri, object obj)
        {
            return await ExecuteAuthorizedRestPutOrPost(requestUri, HttpRequestType.Put, obj);
        }

        /// <summary>
        /// A 503 here only yields false. The availability flag is left as it is, unlike in the
        /// other executors.
        /// </summary>
        private async Task<bool> ExecuteAuthorizedRestDelete(string requestUri)
        {
            try
            {
                if (!mRenvoVikDiagnostics.IsRenvoVikAvailable)
                {
                    return false;
                }

                HttpResponseMessage response = await mRenvoVikProxy.DeleteAsync(requestUri);
                return (response.StatusCode == HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                this.ConversationLog(mMediaRecord, ex, false);
                throw;
            }
        }

        private async Task<ElasticsearchContact> ExecuteAuthorizedRestPut(string requestUri)
        {
            return await ExecuteAuthorizedRestPutOrPost(requestUri, HttpRequestType.Put);
        }

        /// <summary>
        /// Turns the query part of the URI into a flat JSON object and sends it as the body to the
        /// full, unchanged URI. Example: "Directory?Name=Ann&amp;Phone=+1555" sends
        /// {"Name":"Ann","Phone":"+1555"}. A URI without '?' parses an empty query, so the body is
        /// {}.
        /// </summary>
        private async Task<ElasticsearchContact> ExecuteAuthorizedRestPutOrPost(string requestUri, HttpRequestType requestType)
        {
            try
            {
                if (!mRenvoVikDiagnostics.IsRenvoVikAvailable)
                {
                    return null;
                }

                // The query part starts at the first '?'. ParseQueryString drops that leading '?'
                // itself.
                int start = requestUri.IndexOf('?');
                string queryString = start == -1 ? "?" : requestUri.Substring(start);

                // HttpUtility.ParseQueryString decodes '+' as a space. Escaping it first keeps a
                // leading '+' in a phone number. Example: "?Phone=+15551234567" yields
                // {"Phone":"+15551234567"} rather than " 15551234567". Name and Email are escaped
                // when the query is built; the other values are not, so '&', '=' or '%' inside
                // them still split or decode the pair.
                string encodedQueryString = EncodeSpecialQueryStringCharacters(queryString);

                var parsedQueryString = HttpUtility.ParseQueryString(encodedQueryString);

                // NameValueCollection joins repeated keys with commas, so the dictionary keys are
                // unique. For example, "Name=a&Name=b" gives "a,b".
                Dictionary<string, string> parsedQueryDictionary = parsedQueryString.Cast<string>().ToDictionary(item => item, item => parsedQueryString[item]);

                // The content is disposed when this block exits, after the response has arrived.
                // The proxy receives it through a factory that returns this single instance.
                using (var sc = new StringContent(JsonConvert.SerializeObject(parsedQueryDictionary), Encoding.UTF8, "application/json"))
                {
                    var response = requestType == HttpRequestType.Post
                                       ? await mRenvoVikProxy.PostAsync(requestUri, () => sc)
                                       : await mRenvoVikProxy.PutAsync(requestUri, () => sc);

                    // Clears the shared availability flag, so later calls through this diagnostics
                    // object skip sending.
                    if (response.StatusCode == HttpStatusCode.ServiceUnavailable)
                    {
                        mRenvoVikDiagnostics.IsRenvoVikAvailable = false;
                        return null;
                    }

                    // Non-success statuses other than 503 throw here and are logged and rethrown
                    // by the outer catch.
                    response.EnsureSuccessStatusCode();
                    if (response.IsSuccessStatusCode)
                    {
                        this.ConversationLog(Level.Trace, mMediaRecord, $"{requestType} request was successful to [{requestUri}]");
                        try
                        {
                            var xml = response.Content.ReadAsStringAsync().Result;
                            if (string.IsNullOrEmpty(xml))
                            {
                                this.ConversationLog(Level.Warning, mMediaRecord, "Response is empty. HTTP status code [{0}] was returned from [{1}]", response.StatusCode, response.RequestMessage.RequestUri);
                                return null;
                            }
                            XmlDocument doc = new XmlDocument { XmlResolver = null };
                            // JSON bodies get the same "root" wrapping as in the GET executor. Any
                            // other body is loaded as XML with external resolution disabled.
                            if (response.Content.Headers.ContentType.MediaType.Contains("json"))
                            {
                                doc = JsonConvert.DeserializeXmlNode($"{{\"root\":{xml}}}", "root");
                            }
                            else
                            {
                                doc.LoadXml(xml);
                            }
                            // Every descendant element of the response is mapped onto one contact.
                            // A body that cannot be parsed is logged here and returns null.
                            return ConvertXmlIntoContact(doc);
                        }
                        catch (Exception ex)
                        {
                            this.ConversationLog(Level.Error, mMediaRecord, $"Exception occured while loading data {ex.Message}");
                        }
                        return null;
                    }

                }

                return null;
            }
            catch (Exception ex)
            {
                this.ConversationLog(mMediaRecord, ex, false);
                throw;
            }
        }

        /// <summary>
        /// Only '+' is protected. It becomes %2B so that parsing turns it back into '+' instead of
        /// a space. Other reserved characters pass through unchanged.
        /// </summary>
        private string EncodeSpecialQueryStringCharacters(string original)
        {
            return original.Replace("+", "%2B");
        }

        /// <summary>
        /// Returns true only for a success status with a non-empty body. A success with an empty
        /// body is logged as a warning and returns false.
        /// </summary>
        private async Task<bool> ExecuteAuthorizedRestPutOrPost(string requestUri, HttpRequestType requestType, object obj)
        {
            try
            {
                if (!mRenvoVikDiagnostics.IsRenvoVikAvailable)
                {
                    return false;
                }
                // StringEnumConverter writes enum members by name instead of their numeric value.
                using (var sc = new StringContent(JsonConvert.SerializeObject(obj, new StringEnumConverter()), Encoding.UTF8, "application/json"))
                {
                    var response = requestType == HttpRequestType.Post
                                       ? await mRenvoVikProxy.PostAsync(requestUri, () => sc)
                                       : await mRenvoVikProxy.PutAsync(requestUri, () => sc);

                    if (response.StatusCode == HttpStatusCode.ServiceUnavailable)
                    {
                        mRenvoVikDiagnostics.IsRenvoVikAvailable = false;
                        return false;
                    }

                    response.EnsureSuccessStatusCode();
                    if (response.IsSuccessStatusCode)
                    {
                        // The trailing '?' left by the create and update builders is trimmed, but
                        // only in the log text.
                        this.ConversationLog(Level.Trace, mMediaRecord, $"{requestType} request was successful to [{requestUri.TrimEnd(new char[] {'?'})}]");
                        try
                        {
                            var xml = response.Content.ReadAsStringAsync().Result;
                            if (string.IsNullOrEmpty(xml))
                            {
                                this.ConversationLog(Level.Warning, mMediaRecord, "Response is empty. HTTP status code [{0}] was returned from [{1}]", response.StatusCode, response.RequestMessage.RequestUri);
                            }
                            else
                            {
                                return true;
                            }
                        }
                        catch (Exception ex)
                        {
                            this.ConversationLog(Level.Error, mMediaRecord, $"Exception occured while loading data {ex.Message}");
                        }
                        
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                this.ConversationLog(mMediaRecord, ex, false);
                throw;
            }
        }

        #endregion

        #endregion

        #region XML Conversion

        /// <summary>
        /// XElement.Parse fails on an empty OuterXml, so the empty document returned for an empty
        /// body is filtered out by the check below. Parse errors are logged and the list built so
        /// far is returned.
        /// </summary>
        private List<ElasticsearchContact> ConvertXmlIntoElasticsearchContactsList(XmlNode xmlDoc)
        {
            List<ElasticsearchContact> returnContacts = new List<ElasticsearchContact>();
            try
            {
                // An empty XmlDocument has an empty OuterXml, so it yields an empty list without
                // being parsed.
                if (xmlDoc != null && !string.IsNullOrEmpty(xmlDoc.OuterXml))
                {
                    // Descendants searches every depth, so "items" elements are found whether they
                    // sit directly under the root or further down.
                    var items = XElement.Parse(xmlDoc.OuterXml).Descendants()
                                        .Where(el => el.Name.LocalName == "items").ToList();

                    returnContacts.AddRange(items.Select(item => BuildElasticsearchContactFromXmlElement(item.Elements())));
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(mMediaRecord, ex, false);
            }
            return returnContacts;
        }

        /// <summary>
        /// Same flow as the contact list converter, but each "items" element is mapped with the
        /// directory-contact builder.
        /// </summary>
        private List<DirectoryContact> ConvertXmlIntoDirectoryContactsList(XmlNode xmlDoc)
        {
            List<DirectoryContact> returnContacts = new List<DirectoryContact>();
            try
            {
                if (xmlDoc != null && !string.IsNullOrEmpty(xmlDoc.OuterXml))
                {
                    var items = XElement.Parse(xmlDoc.OuterXml).Descendants()
                                        .Where(el => el.Name.LocalName == "items").ToList();

                    returnContacts.AddRange(items.Select(item => BuildDirectoryContactFromXmlElement(item.Elements())));
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(mMediaRecord, ex, false);
            }
            return returnContacts;
        }

        /// <summary>
        /// Never returns null: when the document is null, empty or has no elements, or parsing
        /// fails, a fresh empty contact comes back.
        /// </summary>
        private ElasticsearchContact ConvertXmlIntoContact(XmlNode xmlDoc)
        {
            ElasticsearchContact returnContact = new ElasticsearchContact();
            try
            {
                if (xmlDoc != null && !string.IsNullOrEmpty(xmlDoc.OuterXml))
                {
                    // All descendants at every depth are passed as one flat sequence. A nested
                    // element named like a contact field also sets that field, and later elements
                    // overwrite earlier ones in document order.
                    var items = XElement.Parse(xmlDoc.OuterXml).Descendants().ToList();

                    if (!items.Any())
                    {
                        return returnContact;
                    }

                    returnContact = BuildElasticsearchContactFromXmlElement(items);
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(mMediaRecord, ex, false);
            }
            return returnContact;
        }

        /// <summary>
        /// Splits the response into case fields and six nested collections. Case fields are leaf
        /// elements whose parent is not one of the collection names. Each collection gathers
        /// elements of its name from any depth. Example: for
        /// &lt;id&gt;c1&lt;/id&gt;&lt;notes&gt;&lt;id&gt;n1&lt;/id&gt;&lt;text&gt;hi&lt;/text&gt;&lt;/notes&gt;
        /// under the case, Id is "c1", and one note with id "n1" is added.
        /// </summary>
        private ElasticsearchCase ConvertXmlIntoElasticsearchCase(XmlNode xmlDoc)
        {
            ElasticsearchCase returnCase = new ElasticsearchCase();
            try
            {
                if (xmlDoc != null && !string.IsNullOrEmpty(xmlDoc.OuterXml))
                {
                    var response = XElement.Parse(xmlDoc.OuterXml).Descendants();
                    //Grab all of the Case fields
                    List<XElement> items = response.Where((el) =>
                                                         !el.HasElements &&
                                                         el.Ancestors().First().Name.LocalName.ToLower() != "notes" &&
                                                         el.Ancestors().First().Name.LocalName.ToLower() != "usernotes" &&
                                                         el.Ancestors().First().Name.LocalName.ToLower() != "contacts" &&
                                                         el.Ancestors().First().Name.LocalName.ToLower() != "directory" &&
                                                         el.Ancestors().First().Name.LocalName.ToLower() != "queues" &&
                                                         el.Ancestors().First().Name.LocalName.ToLower() != "agents").ToList();
                    if (items.Any())
                    {
                        returnCase = BuildElasticsearchCaseFromXmlElement(items);
                    }

                    var notes = response.Where(el => el.Name.LocalName.ToLower() == "notes").ToList();
                    if (notes.Any())
                    {
                        // The list is created only when missing, so parsed items are appended to
                        // whatever the new case already holds.
                        if (returnCase.Notes == null)
                        {
                            returnCase.Notes = new List<NestedNoteRecord>();
                        }

                        returnCase.Notes.AddRange(notes.Select(item => BuildNestedNoteRecordFromXmlElement(item.Elements())));
                    }

                    var userNotes = response.Where(el => el.Name.LocalName.ToLower() == "usernotes").ToList();
                    if (userNotes.Any())
                    {
                        if (returnCase.UserNotes == null)
                        {
                            returnCase.UserNotes = new List<NestedUserNoteRecord>();
                        }

                        returnCase.UserNotes.AddRange(userNotes.Select(item => BuildNestedUserNoteRecordFromXmlElement(item.Elements())));
                    }

                    var contacts = response.Where(el => el.Name.LocalName.ToLower() == "contacts").ToList();
                    if (contacts.Any())
                    {
                        if (returnCase.Contacts == null)
                        {
                            returnCase.Contacts = new List<ElasticsearchContact>();
                        }

                        returnCase.Contacts.AddRange(contacts.Select(item => BuildElasticsearchContactFromXmlElement(item.Elements())));
                    }

                    var directories = response.Where(el => el.Name.LocalName.ToLower() == "directory").ToList();
                    if (directories.Any())
                    {
                        if (returnCase.Directory == null)
                        {
                            returnCase.Directory = new List<DirectoryContact>();
                        }

                        returnCase.Directory.AddRange(directories.Select(item => BuildDirectoryContactFromXmlElement(item.Elements())));
                    }

                    var queues = response.Where(el => el.Name.LocalName.ToLower() == "queues").ToList();
                    if (queues.Any())
                    {
                        if (returnCase.Queues == null)
                        {
                            returnCase.Queues = new List<NestedQueueRecord>();
                        }

                        returnCase.Queues.AddRange(queues.Select(item => BuildNestedQueueRecordFromXmlElement(item.Elements())));
                    }

                    var agents = response.Where(el => el.Name.LocalName.ToLower() == "agents").ToList();
                    if (agents.Any())
                    {
                        if (returnCase.Agents == null)
                        {
                            returnCase.Agents = new List<NestedAgentRecord>();
                        }

                        returnCase.Agents.AddRange(agents.Select(item => BuildNestedAgentRecordFromXmlElement(item.Elements())));
                    }

                }
            }
            catch(Exception ex)
            {
                this.ConversationLog(mMediaRecord, ex, false);
            }
            return returnCase;
        }

        /// <summary>
        /// Element names match case-insensitively, and unknown names are ignored. A date that fails
        /// to parse becomes the current UTC time, not a default. A parsed date without an offset is
        /// taken as local time by ToUniversalTime.
        /// </summary>
        private static ElasticsearchContact BuildElasticsearchContactFromXmlElement(IEnumerable<XElement> elements)
        {
            ElasticsearchContact returnContact = new ElasticsearchContact();

            foreach (XElement element in elements)
                {
                    switch (element.Name.LocalName.ToLowerInvariant())
                    {
                    case "id":
                        returnContact.Id = element.Value;
                        break;
                    case "sitekey":
                        // A missing or malformed sitekey leaves the property at its default.
                        if (Guid.TryParse(element.Value, out Guid siteKey))
                        {
                            returnContact.SiteKey = siteKey;
                        }
                        break;
                    case "name":
                        returnContact.Name = element.Value;
                        break;
                    case "email":
                        returnContact.Email = element.Value;
                        break;
                    case "phone":
                        returnContact.Phone = element.Value;
                        break;
                    case "reversephone":
                        returnContact.ReversePhone = element.Value;
                        break;
                    case "mobilephone":
                        returnContact.MobilePhone = element.Value;
                        break;
                    case "reversemobilephone":
                        returnContact.ReverseMobilePhone = element.Value;
                        break;
                    case "extension":
                        returnContact.Extension = element.Value;
                        break;
                    case "createdon":
                        returnContact.DateCreated = DateTime.TryParse(element.Value, out DateTime parsedDateTime) ? parsedDateTime.ToUniversalTime() : DateTime.UtcNow;
                        break;
                    case "modifiedon":
                        returnContact.DateModified = DateTime.TryParse(element.Value, out DateTime parsedDateTime2) ? parsedDateTime2.ToUniversalTime() : DateTime.UtcNow;
                        break;
                    }
                }

            return returnContact;
        }

        /// <summary>
        /// Only six names are read. Type uses a case-insensitive enum parse, so a value that does
        /// not parse leaves Type at its default.
        /// </summary>
        private static DirectoryContact BuildDirectoryContactFromXmlElement(IEnumerable<XElement> elements)
        {
            DirectoryContact returnContact = new DirectoryContact();

            foreach (XElement element in elements)
            {
                switch (element.Name.LocalName.ToLowerInvariant())
                {
                    case "id":
                        returnContact.Id = element.Value;
                        break;
                    case "name":
                        returnContact.Name = element.Value;
                        break;
                    case "email":
                        returnContact.Email = element.Value;
                        break;
                    case "phone":
                        returnContact.Phone = element.Value;
                        break;
                    case "mobilephone":
                        returnContact.MobilePhone = element.Value;
                        break;
                    case "type":
                        if (Enum.TryParse(element.Value, true, out DirectoryContactType contactType))
                        {
                            returnContact.Type = contactType;
                        }
                        break;
                }
            }

            return returnContact;
        }

        /// <summary>
        /// Maps the flat case fields. Unparsable GUID, enum and bool values leave their property
        /// untouched, while unparsable dates become the current UTC time, as in the contact
        /// builder.
        /// </summary>
        private static ElasticsearchCase BuildElasticsearchCaseFromXmlElement(IEnumerable<XElement> elements)
        {
            ElasticsearchCase returnCase = new ElasticsearchCase();

            foreach (XElement element in elements)
            {
                switch (element.Name.LocalName.ToLowerInvariant())
                {
                    case "id":
                        returnCase.Id = element.Value;
                        break;
                    case "siteid":
                        if (Guid.TryParse(element.Value, out Guid siteId))
                        {
                            returnCase.SiteId = siteId;
                        }
                        break;
                    case "datecreated":
                        returnCase.DateCreated = DateTime.TryParse(element.Value, out DateTime parsedDateTime) ? parsedDateTime.ToUniversalTime() : DateTime.UtcNow;
                        break;
                    case "datemodified":
                        returnCase.DateModified = DateTime.TryParse(element.Value, out DateTime parsedDateTime2) ? parsedDateTime2.ToUniversalTime() : DateTime.UtcNow;
                        break;
                    case "dateclosed":
                        returnCase.DateClosed = DateTime.TryParse(element.Value, out DateTime parsedDateTime3) ? parsedDateTime3.ToUniversalTime() : DateTime.UtcNow;
                        break;
                    case "datestatemodified":
                        returnCase.DateStateModified = DateTime.TryParse(element.Value, out DateTime parsedDateTime4) ? parsedDateTime4.ToUniversalTime() : DateTime.UtcNow;
                        break;
                    case "state":
                        if (Enum.TryParse(element.Value, true, out CaseState state))
                        {
                            returnCase.State = state;
                        }
                        break;
                    case "wasreopened":
                        if (bool.TryParse(element.Value, out bool wasReopened))
                        {
                            returnCase.WasReopened = wasReopened;
                        }
                        break;
                    case "subject":
                        returnCase.Subject = element.Value;
                        break;
                    case "lastmediatype":
                        if (Enum.TryParse(element.Value, true, out MediaType lastMediaType))
                        {
                            returnCase.LastMediaType = lastMediaType;
                        }
                        break;
                    case "mediatype":
                        // Several "mediatype" elements build a list of distinct media types rather
                        // than overwriting one value.
                        if (Enum.TryParse(element.Value, true, out MediaType mediaType))
                        {
                            if (returnCase.MediaTypes == null)
                            {
                                returnCase.MediaTypes = new List<NestedMediaTypeRecord>();
                            }
                            // The negated All is true when an existing record already has this
                            // media type's name. The continue then skips the element, so two
                            // values that differ only in case are added once.
                            if (!returnCase.MediaTypes.All(n => n.MediaType != mediaType.ToString()))
                            {
                                continue;
                            }

                            returnCase.MediaTypes.Add(new NestedMediaTypeRecord(mediaType.ToString()));
                        }
                        break;
                    case "lastqueuename":
                        returnCase.LastQueueName = element.Value;
                        break;
                    case "lastqueueid":
                        if (Guid.TryParse(element.Value, out Guid lastQueueId))
                        {
                            returnCase.LastQueueId = lastQueueId;
                        }
                        break;
                    case "lastqueuereporting":
                        returnCase.LastQueueReporting = element.Value;
                        break;
                    case "lastagentname":
                        returnCase.LastAgentName = element.Value;
                        break;
                    case "lastagentid":
                        if (Guid.TryParse(element.Value, out Guid lastAgentId))
                        {
                            returnCase.LastAgentId = lastAgentId;
                        }
                        break;
                    case "lastagentreporting":
                        returnCase.LastAgentReporting = element.Value;
                        break;
                    case "agentidtonotify":
                        if (Guid.TryParse(element.Value, out Guid agentIdToNotify))
                        {
                            returnCase.AgentIdToNotify = agentIdToNotify;
                        }
                        break;
                    case "notificationdatetime":
                        returnCase.NotificationDateTime = DateTime.TryParse(element.Value, out DateTime notificationDateTime) ? notificationDateTime.ToUniversalTime() : DateTime.UtcNow;
                        break;
                }
            }
            return returnCase;
        }

        /// <summary>
        /// A field that is missing keeps its initial value (empty string or DateTime.MinValue). A
        /// date that is present but unparsable becomes the current UTC time instead.
        /// </summary>
        private static NestedNoteRecord BuildNestedNoteRecordFromXmlElement(IEnumerable<XElement> elements)
        {
            string noteId = string.Empty;
            string noteText = string.Empty;
            string noteFrom = string.Empty;
            DateTime noteDateCreated = DateTime.MinValue;
            DateTime noteDateModified = DateTime.MinValue;

            foreach (XElement element in elements)
            {
                switch (element.Name.LocalName.ToLowerInvariant())
                {
                    case "id":
                        noteId = element.Value;
                        break;
                    case "text":
                        noteText = element.Value;
                        break;
                    case "from":
                        noteFrom = element.Value;
                        break;
                    case "createdon":
                        noteDateCreated = DateTime.TryParse(element.Value, out DateTime parsedDateTime) ? parsedDateTime.ToUniversalTime() : DateTime.UtcNow;
                        break;
                    case "modifiedon":
                        noteDateModified = DateTime.TryParse(element.Value, out DateTime parsedDateTime2) ? parsedDateTime2.ToUniversalTime() : DateTime.UtcNow;
                        break;

                }
            }
            return new NestedNoteRecord(noteId, noteText, noteFrom, noteDateCreated, noteDateModified);
        }

        /// <summary>
        /// Same rules as the note builder, with an extra customer text field read from
        /// "customertext".
        /// </summary>
        private static NestedUserNoteRecord BuildNestedUserNoteRecordFromXmlElement(IEnumerable<XElement> elements)
        {
            string noteId = string.Empty;
            string customerNoteText = string.Empty;
            string noteText = string.Empty;
            string noteFrom = string.Empty;
            DateTime noteDateCreated = DateTime.MinValue;
            DateTime noteDateModified = DateTime.MinValue;

            foreach (XElement element in elements)
            {
                switch (element.Name.LocalName.ToLowerInvariant())
                {
                    case "id":
                        noteId = element.Value;
                        break;
                    case "customertext":
                        customerNoteText = element.Value;
                        break;
                    case "text":
                        noteText = element.Value;
                        break;
                    case "from":
                        noteFrom = element.Value;
                        break;
                    case "createdon":
                        noteDateCreated = DateTime.TryParse(element.Value, out DateTime parsedDateTime) ? parsedDateTime.ToUniversalTime() : DateTime.UtcNow;
                        break;
                    case "modifiedon":
                        noteDateModified = DateTime.TryParse(element.Value, out DateTime parsedDateTime2) ? parsedDateTime2.ToUniversalTime() : DateTime.UtcNow;
                        break;

                }
            }
            return new NestedUserNoteRecord(noteId, customerNoteText, noteText, noteFrom, noteDateCreated, noteDateModified);
        }

        private static NestedQueueRecord BuildNestedQueueRecordFromXmlElement(IEnumerable<XElement> elements)
        {
            Guid id = Guid.Empty;
            string reporting = string.Empty;
            string name = string.Empty;

            foreach (XElement element in elements)
            {
                switch (element.Name.LocalName.ToLowerInvariant())
                {
                    case "id":
                        // When parsing fails, TryParse sets the out value to Guid.Empty, so an
                        // invalid id ends up as Guid.Empty rather than keeping an earlier value.
                        Guid.TryParse(element.Value, out id);
                        break;
                    case "reporting":
                        reporting = element.Value;
                        break;
                    case "name":
                        name = element.Value;
                        break;
                }
            }
            return new NestedQueueRecord(id, reporting, name);
        }

        /// <summary>
        /// Same pattern as the queue builder, plus the last-assigned date, which uses the shared
        /// rule of the current UTC time when unparsable and MinValue when absent.
        /// </summary>
        private static NestedAgentRecord BuildNestedAgentRecordFromXmlElement(IEnumerable<XElement> elements)
        {
            Guid id = Guid.Empty;
            string reporting = string.Empty;
            string name = string.Empty;
            DateTime lastAssignedToCaseOn = DateTime.MinValue;

            foreach (XElement element in elements)
            {
                switch (element.Name.LocalName.ToLowerInvariant())
                {
                    case "id":
                        Guid.TryParse(element.Value, out id);
                        break;
                    case "reporting":
                        reporting = element.Value;
                        break;
                    case "name":
                        name = element.Value;
                        break;
                    case "lastassignedtocaseon":
                        lastAssignedToCaseOn = DateTime.TryParse(element.Value, out DateTime parsedDateTime) ? parsedDateTime.ToUniversalTime() : DateTime.UtcNow;
                        break;
                }
            }
            return new NestedAgentRecord(id, reporting, name, lastAssignedToCaseOn);
        }
        #endregion XML Conversion

        /// <summary>
        /// Chooses between PostAsync and PutAsync in the two shared executors; it adds nothing else
        /// to the request.
        /// </summary>
        private enum HttpRequestType
        {
            Post,
            Put
        }
    }
}
