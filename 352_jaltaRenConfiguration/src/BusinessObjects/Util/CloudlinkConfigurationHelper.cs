/*
 * Pushes local contact-center configuration (employees, agents, chat media servers and queues with
 * their business schedules) to a Cloudlink proxy over HTTP, and asks a RenvoVik history service
 * how many chats are still active. Each write-back builds a dictionary, serializes it to JSON and
 * sends it through a lazily created shared proxy, blocking on .Result. CheckResponseAndThrow turns
 * failing status codes into exceptions, and every write-back's catch block hands the error to
 * HandleException, which logs it and always rethrows, mostly as a proxy-inaccessible or a
 * config-validation exception. Cloudlink counts as configured only while both the client id and
 * secret settings are non-empty, and the writable-field lists are empty otherwise. A positive
 * active-chat count starts a background task that pages through the history results by following
 * their next links.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Polly;
using jaltaRen.BAL;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.CloudLink;
using jaltaRen.Configuration.BusinessObjects.ConfigExceptions;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.EnterpriseServices.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using DSYourSite = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;

namespace jaltaRen.Configuration.BusinessObjects.Util
{
    /// <summary>
    /// Static-only helper; every member shares the cached proxies and the log token, so all calls
    /// in a process go through the same two proxy instances.
    /// </summary>
    public class CloudlinkConfigurationHelper
    {
        /// <summary>
        /// Log category used by almost every log call here, so their output can be filtered
        /// together.
        /// </summary>
        private static Token logToken = new Token("CloudlinkConfigurationHelper");
        /// <summary>
        /// Null until the CloudlinkProxy property first reads it; the property then creates the
        /// instance and reuses it for the life of the process.
        /// </summary>
        private static CloudlinkProxy mCloudlinkProxy;
        /// <summary>
        /// Created the same way by the RenvoVikProxy property.
        /// </summary>
        private static RenvoVikProxy mRenvoVikProxy;
        private static string historyController = "history";
        private static string countRoute = "/count";
        /// <summary>
        /// Starts with '?', so later OData options are appended with '&amp;'. It asks for all
        /// users' chat media in the listed folders, and both the count request and the details
        /// paging use it.
        /// </summary>
        private static string activeChatFilter = "?global=true&$search='media:Chat;folder:(InQueue OR Ringing OR Inbox OR SystemInbox OR Hold)'";
        /// <summary>
        /// Names are upper-cased, so a caller that checks a field against this list has to
        /// upper-case the name it compares. QueueWritableProperties returns the list only when
        /// Cloudlink is configured.
        /// </summary>
        private static readonly List<string> mQueueWritableFields = new List<string>
        {
            QueueBase.CloudlinkEnabledProperty.ToUpper(),
            QueueBase.Properties.ID.FieldName.ToUpper(),
            QueueBase.Properties.Name.FieldName.ToUpper(),
            QueueBase.Properties.Dialable.FieldName.ToUpper(),
            QueueBase.Properties.BusinessHoursRefId.FriendlyName.ToUpper()
        };

        /// <summary>
        /// Mixes base media server fields with chat-specific ones (session idle timer, agent
        /// nickname), matching the keys that PostMediaServer sends.
        /// </summary>
        private static readonly List<string> mMediaServerWritableFields = new List<string>
        {
            MediaServerBase.Properties.ID.FieldName.ToUpper(),
            MediaServerBase.Properties.Name.FieldName.ToUpper(),
            MediaServerBase.Properties.Username.FieldName.ToUpper(),
            ChatMediaServer.Properties.SessionIdleTimer.FieldName.ToUpper(),
            ChatMediaServer.Properties.UseAgentNickname.FieldName.ToUpper(),
            MediaServerBase.Properties.CloudlinkEnabled.FieldName.ToUpper()
        };

        /// <summary>
        /// SupervisorLicense appears twice, once by FieldName and once by Name, so a lookup by
        /// either spelling matches.
        /// </summary>
        private static readonly List<string> mEmployeeWritableProperties = new List<string>
        {
            Employee.CloudlinkChatEnabledProperty.ToUpper(),
            Employee.AssignedAgentsProperty.ToUpper(),
            Employee.ForceChangePasswordWhenPasswordIsResetProperty.ToUpper(),
            Employee.Properties.FirstName.FieldName.ToUpper(),
            Employee.Properties.LastName.FieldName.ToUpper(),
            Employee.Properties.EmailAddress.FieldName.ToUpper(),
            Employee.Properties.NickName.FieldName.ToUpper(),
            Employee.Properties.IsActive.FieldName.ToUpper(),
            Employee.Properties.SupervisorLicense.FieldName.ToUpper(),
            Employee.Properties.SupervisorLicense.Name.ToUpper(),
            Employee.Properties.CloudlinkId.FieldName.ToUpper()
        };

        /// <summary>
        /// Polly policy that retries only on CloudlinkProxyInaccessibleException: ten retries, each
        /// after a fixed 60-second wait. That means about ten minutes of waiting before the last
        /// failure propagates, and each retry is logged with its count and the exception message.
        /// </summary>
        private static Policy CloudLinkProxyWaitandRetryPolicy = Policy.Handle<CloudlinkProxyInaccessibleException>()
                .WaitAndRetry(
            10, 
            retryAttempt => TimeSpan.FromSeconds(60),
            (exception, timeSpan, retryCount, context) =>
            {
                Logger.Log(Level.Warning, "Waiting for CloudLinkProxy to start. [{0}] Waiting {1} seconds then Retry {2} of 10 at {3} due to: {4}.", context.CorrelationId, timeSpan.TotalSeconds, retryCount, context.OperationKey, exception.Message);
            }    
            );

        /// <summary>
        /// Holds the OData query options read back from a paged response's next link, so the next
        /// request can be rebuilt from them.
        /// </summary>
        public class Odata
        {
            public int? Skip { get; set; }
            public string SkipToken { get; set; }
            public int? Top { get; set; }
            public string Filter { get; set; }
            public string Search { get; set; }
            public string Expand { get; set; }

            /// <summary>
            /// A null link gives a null result, which is how the paging loop in
            /// GetActiveChatDetailsAndLog learns there is no further page. Any option missing from
            /// the link stays null.
            /// </summary>
            public static Odata GetOdataNext(string nextLink)
            {
                if (nextLink == null)
                    return null;

                // Names are passed without the '$'; GetParam adds it. For
                // "history?$top=10&$skip=20" this yields Top 10 and Skip 20, and every string
                // option stays null.
                int? skip = GetIntParam("skip", nextLink);
                string skipToken = GetParam("skipToken", nextLink);
                int? top = GetIntParam("top", nextLink);
                string filter = GetParam("filter", nextLink);
                string search = GetParam("search", nextLink);
                string expand = GetParam("expand", nextLink);

                return new Odata()
                {
                    Skip = skip,
                    SkipToken = skipToken,
                    Top = top,
                    Filter = filter,
                    Search = search,
                    Expand = expand
                };
            }

            private static int? GetIntParam(string name, string link)
            {
                var param = GetParam(name, link);

                // int.Parse throws FormatException when the value is not numeric. The exception
                // propagates to whoever is following the link.
                return param == null ? (int?)null : int.Parse(param);
            }

            private static string GetParam(string name, string selfLink)
            {
                // Escaping makes the name match literally inside the pattern.
                var escapedName = Regex.Escape(name);
                // Matches a literal '$', the name and '=', then captures everything up to the next
                // '&'. Because '=' must follow the name directly, "$skip=" does not match inside
                // "$skipToken=".
                var rx = new Regex($"\\${escapedName}=([^&]+)");
                // The link is URL-decoded first, so an encoded '%24' still matches as '$' and the
                // captured value comes back decoded. Only the first match is used.
                var matches = rx.Matches(HttpUtility.UrlDecode(selfLink, Encoding.UTF8));

                // No occurrence of the option yields null rather than an empty string.
                if (matches.Count == 0 || matches[0].Groups.Count != 2)
                    return null;

                return matches[0].Groups[1].ToString();
            }
        }

        /// <summary>
        /// When Cloudlink is not configured each call gets a new empty list. Otherwise it returns
        /// the same static instance, so changes a caller makes to it persist for later callers.
        /// </summary>
        public static List<string> EmployeeWritableProperties
        {
            get
            {
                if (!GetCloudlinkConfigured()) {
                    return new List<string>();
                }

                return mEmployeeWritableProperties;
            }
        }

        public static List<string> QueueWritableProperties
        {
            get
            {
                if (!GetCloudlinkConfigured()) {
                    return new List<string>();
                }

                return mQueueWritableFields;
            }
        }

        public static List<string> MediaServerWritableProperties
        {
            get
            {
                if (!GetCloudlinkConfigured()) {
                    return new List<string>();
                }

                return mMediaServerWritableFields;
            }
        }

        /// <summary>
        /// Takes the setting of the first Cloudlink-enabled chat media server, and false when there
        /// is none. With several such servers, only the first one in lookup order counts.
        /// </summary>
        public static bool UseAgentNickname
        {
            get
            {
                List<ChatMediaServer> chatMediaServers = LookUpManager.ChatMediaServerOnly
                    .Where(ms => ms.CloudlinkEnabled)
                    .Cast<ChatMediaServer>()
                    .ToList();

                if (chatMediaServers == null || chatMediaServers.Count <= 0)
                {
                    return false;
                }

                return chatMediaServers.First().UseAgentNickname;
            }
        }

        /// <summary>
        /// True only when both the client id and the secret are non-empty. Any exception while
        /// reading the settings is logged and counts as not configured.
        /// </summary>
        internal static bool GetCloudlinkConfigured()
        {
            bool configured = false;

            try
            {
                if (!string.IsNullOrEmpty(BAL.Settings.Server.CloudlinkClientId) &&
                    !string.IsNullOrEmpty(BAL.Settings.Server.CloudlinkClientSecret))
                {
                    configured = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, logToken, "There was an error getting Cloudlink Client Id and Secret. {0}", ex);
            }

            return configured;
        }

        /// <summary>
        /// Reads the daemon flag from server settings. A failure to read it is logged and reported
        /// as false.
        /// </summary>
        internal static bool GetCloudlinkDaemonConfigured()
        {
            bool configured = false;

            try
            {
                if (BAL.Settings.Server.CloudlinkDaemonConfigured)
                {
                    configured = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, logToken, "There was an error getting Cloudlink Configuration Status. {0}", ex);
            }

            return configured;
        }

        /// <summary>
        /// Fetches the proxy's status JSON as raw text. A failing status or HTTP error goes to
        /// HandleException, which rethrows in every branch, so callers see an exception rather than
        /// a result.
        /// </summary>
        internal static string GetCloudlinkDetails()
        {
            try
            {
                HttpResponseMessage response = CloudlinkProxy.GetAsync("status").Result;

                CheckResponseAndThrow(response);

                return response.Content.ReadAsStringAsync().Result;
            }
            catch (Exception ex)
            {
                HandleException(ex, "An error occurred getting Cloudlink details from CloudlinkProxy");
                return "{}";
            }
        }

        /// <summary>
        /// Both arguments must be non-empty, otherwise ArgumentNullException is thrown before any
        /// setting changes.
        /// </summary>
        internal static bool ConfigureCloudlink(string clientId, string clientSecret)
        {
            bool success = false;

            if (string.IsNullOrEmpty(clientId))
            {
                throw new ArgumentNullException("clientId");
            }
            if (string.IsNullOrEmpty(clientSecret))
            {
                throw new ArgumentNullException("clientSecret");
            }

            try
            {
                BAL.Settings.Server.CloudlinkClientId = clientId;
                BAL.Settings.Server.CloudlinkClientSecret = clientSecret;

                // Success is judged by reading both settings back and comparing them with what was
                // written.
                success = BAL.Settings.Server.CloudlinkClientId == clientId && BAL.Settings.Server.CloudlinkClientSecret == clientSecret;

            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, logToken, "There was an error sending configuration to the Cloudlink Proxy. {0}", ex);

                // Only a failure whose inner exception is an HttpRequestException escapes, as
                // CloudlinkProxyInaccessibleException. Any other failure is logged and the method
                // returns false.
                if (ex.InnerException is HttpRequestException)
                {
                    throw new CloudlinkProxyInaccessibleException();
                }
            }

            return success;
        }

        internal static bool DisableCloudlink()
        {
            bool success = false;

            try
            {
                BAL.Settings.Server.CloudlinkClientId = string.Empty;
                BAL.Settings.Server.CloudlinkClientSecret = string.Empty;

                // Clearing either value makes GetCloudlinkConfigured return false, so success here
                // means the settings read back as unconfigured.
                success = !GetCloudlinkConfigured();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, logToken, "There was an error deleting configuration from the Cloudlink Proxy. {0}", ex);

                if (ex.InnerException is HttpRequestException)
                {
                    throw new CloudlinkProxyInaccessibleException();
                }
            }

            return success;
        }

        /// <summary>
        /// Returns the Cloudlink id the proxy assigns to the employee. An employee without an email
        /// address is logged and skipped with an empty result, and no request is sent.
        /// </summary>
        internal static string PostUser(Employee employee, bool enableChat, bool useAgentNickname)
        {
            try
            {
                if (string.IsNullOrEmpty(employee.EmailAddress))
                {
                    Logger.Log(Level.Error, logToken, "Write back to CloudLink skipped due to missing email address for Employee [{0} - {1} {2}].", employee.Reporting, employee.FirstName, employee.LastName);
                    return string.Empty;
                }

                // When nicknames are off, an empty nickname is sent, so Cloudlink holds no stale
                // nickname.
                string nickname = useAgentNickname ? employee.NickName : string.Empty;
                // Every value is a string. Booleans go out as "True"/"False", and IsSupervisor is
                // "True" whenever the supervisor license enum value is above zero.
                var requestContent = new Dictionary<string, string>
                {
                    { "DeviceId", employee.ID.ToString() },
                    { "CloudlinkId", employee.CloudlinkId },
                    { "FirstName", employee.FirstName },
                    { "LastName", employee.LastName },
                    { "Nickname", nickname },
                    { "Email", employee.EmailAddress },
                    { "IsChatEnabled", enableChat.ToString() },
                    { "IsSupervisor", ((int)employee.SupervisorLicense > 0).ToString() },
                    { "UseAgentNickname", useAgentNickname.ToString() }
                };

                if (useAgentNickname && string.IsNullOrEmpty(nickname))
                {
                    Logger.Log(Level.Warning, logToken, "Chat MediaServer option 'Use agent nickname for public interaction' is enabled but Nickname is blank for Employee [{0} - {1} {2}].", employee.Reporting, employee.FirstName, employee.LastName);
                }

                Logger.Log(Level.Verbose, logToken, "Writing back Employee [{0} - {1} {2} (Nickname:{3})] UseAgentNickname[{4}]...", employee.Reporting, employee.FirstName, employee.LastName, nickname, useAgentNickname);

                var response = CloudlinkProxy.PostAsync(
                    "configuration/user",
                    () => new StringContent(
                        JsonConvert.SerializeObject(requestContent), Encoding.UTF8, jSon)).Result;

                CheckResponseAndThrow(response);
                // The reply must be a flat JSON object. The lookup below is case-sensitive, so the
                // key has to be exactly "cloudlinkId" even though the request sends "CloudlinkId".
                var responseContent = JsonConvert.DeserializeObject<Dictionary<string, string>>(response.Content.ReadAsStringAsync().Result);

                // A success reply without the id is treated like an unreachable proxy. That
                // exception then goes through HandleException and is rethrown to the caller.
                if (!responseContent.ContainsKey("cloudlinkId"))
                {
                    throw new CloudlinkProxyInaccessibleException("An invalid response was received from the Cloudlink Proxy");
                }

                Logger.Log(Level.Verbose, logToken, "Writing back Employee complete.");

                return responseContent["cloudlinkId"];
            }
            catch (Exception ex)
            {
                // HandleException logs this text and rethrows, wrapping validation failures and
                // HTTP/timeout errors as Cloudlink exceptions.
                string logText = string.Format("An error occurred posting user {0} - {1} {2} to CloudlinkProxy", employee.ID.ToString(), employee.FirstName, employee.LastName);
                HandleException(ex, logText);
                return string.Empty;
            }
        }

        /// <summary>
        /// Typed-dataset overload. Unlike the Employee overload it does not skip rows without an
        /// email, and it sends the row's Pkey as DeviceId.
        /// </summary>
        internal static string PostUser(DSYourSite.tblConfig_EmployeeRow employeeRow, bool enableChat, bool useAgentNickname)
        {
            try
            {
                string nickname = useAgentNickname ? employeeRow.NickName : string.Empty;

                //create dictionary with device details
                var requestContent = new Dictionary<string, string>
                {
                    { "DeviceId", employeeRow.Pkey.ToString() },
                    { "CloudlinkId", employeeRow.IsCloudlinkIdNull() ? string.Empty : employeeRow.CloudlinkId },
                    { "FirstName", employeeRow.FirstName },
                    { "LastName", employeeRow.LastName },
                    { "Nickname", nickname },
                    { "Email", employeeRow.EmailAddress },
                    { "IsChatEnabled", enableChat.ToString() },
                    { "IsSupervisor", (employeeRow.SupervisorLicenseType > 0).ToString() },
                    { "UseAgentNickname", useAgentNickname.ToString() }
                };

                if (useAgentNickname && string.IsNullOrEmpty(nickname))
                {
                    Logger.Log(Level.Warning, logToken, "Chat MediaServer option 'Use agent nickname for public interaction' is enabled but Nickname is blank for Employee [{0} - {1} {2}].", employeeRow.Reporting, employeeRow.FirstName, employeeRow.LastName);
                }

                Logger.Log(Level.Verbose, logToken, "Writing back Employee [{0} - {1} {2} (Nickname:{3})] UseAgentNickname[{4}]...", employeeRow.Reporting, employeeRow.FirstName, employeeRow.LastName, nickname, useAgentNickname);

                HttpResponseMessage response = CloudlinkProxy.PostAsync(
                    "configuration/user",
                    () => new StringContent(
                        JsonConvert.SerializeObject(requestContent), Encoding.UTF8, jSon)).Result;

                CheckResponseAndThrow(response);
                var responseContent = JsonConvert.DeserializeObject<Dictionary<string, string>>
                    (response.Content.ReadAsStringAsync().Result);

                if (!responseContent.ContainsKey("cloudlinkId"))
                {
                    throw new CloudlinkProxyInaccessibleException("An invalid response was received from the Cloudlink Proxy");
                }

                Logger.Log(Level.Verbose, logToken, "Writing back Employee complete.");

                return responseContent["cloudlinkId"];
            }
            catch (Exception ex)
            {
                string logText = string.Format("An error occurred posting user {0} - {1} {2} to CloudlinkProxy", employeeRow.Pkey.ToString(), employeeRow.FirstName, employeeRow.LastName);
                HandleException(ex, logText);
                return string.Empty;
            }
        }

        /// <summary>
        /// Writes back one agent, keyed by its id, with its employee, media server, dialable number,
        /// whether chat is on for it, and the given further fields.
        /// </summary>
        internal static void PostAgent(Agent agent, bool enableChat, IDictionary<string, string> extendedProperties)
        {
            try
            {
                // The extra properties are copied first and the five fixed keys are then set by
                // indexer, so a fixed key also present in extendedProperties is overwritten. For
                // example, an extra "Dialable" entry is replaced by agent.Dialable. A null
                // dictionary gives just the fixed keys.
                var requestContent = new Dictionary<string, string>(extendedProperties ?? new Dictionary<string, string>())
                {
                    ["DeviceId"] = agent.ID.ToString(),
                    ["EmployeeId"] = agent.EmployeeRefId.ToString(),
                    ["MediaServerId"] = agent.MediaServerRefId.ToString(),
                    ["Dialable"] = agent.Dialable,
                    ["IsChatEnabled"] = enableChat.ToString()
                };

                Logger.Log(Level.Verbose, logToken, "Writing back Agent [{0} - {1}]...", agent.Reporting, agent.Name);

                var response = CloudlinkProxy.PostAsync(
                    "configuration/agent",
                    () => new StringContent(JsonConvert.SerializeObject(requestContent), Encoding.UTF8, jSon)).Result;

                CheckResponseAndThrow(response);

                Logger.Log(Level.Verbose, logToken, "Writing back Agent complete.");
            }
            catch (Exception ex)
            {
                HandleException(ex, string.Format("An error occurred posting Agent {0} - {1} to CloudlinkProxy", agent.Reporting, agent.Name));
            }
        }

        /// <summary>
        /// Removes the user by id via DELETE configuration/user/{id}, where the Guid is written in
        /// its default hyphenated form. Failures go through HandleException and are rethrown.
        /// </summary>
        internal static void DeleteUser(Guid employeeId)
        {
            try
            {
                Logger.Log(Level.Verbose, logToken, "Deleting Employee [{0}]...", employeeId);

                HttpResponseMessage response = CloudlinkProxy.DeleteAsync(
                    string.Format("configuration/user/{0}", employeeId.ToString())).Result;

                CheckResponseAndThrow(response);

                Logger.Log(Level.Verbose, logToken, "Deleting Employee complete.");
            }
            catch (Exception ex)
            {
                string logText = string.Format("An error occurred deleting user {0} in CloudlinkProxy", employeeId.ToString());
                HandleException(ex, logText);
            }
        }

        /// <summary>
        /// Re-sends every employee that already has a Cloudlink id after a chat media server's
        /// nickname setting changes. This happens only when Cloudlink is configured and the status
        /// call succeeds. A failing status call throws into the outer catch, so nothing is posted.
        /// </summary>
        internal static void PostUserNicknames(ChatMediaServer chatMedia)
        {
            try
            {
                if (GetCloudlinkConfigured() && GetCloudlinkDetails() != "{}")
                {
                    Logger.Log(Level.Verbose, chatMedia.UseAgentNickname? "Enabling Agent Nicknames in Cloudlink Proxy Configuration...": "Disabling Agent Nicknames in Cloudlink Proxy Configuration...");

                    var employeesWithCloudLinkIds = LookUpManager.EmployeeAll.Where(e => !string.IsNullOrEmpty(e.CloudlinkId)).ToList();
                    var employeeIds = employeesWithCloudLinkIds.Select(e => e.ID).ToList();
                    // This is a deferred query with no ToList, so it is re-run over all agents for
                    // each employee's Any check below.
                    var agents = LookUpManager.AgentsAll.Where(a => a.MediaServerRefId == chatMedia.ID && employeeIds.Contains(a.EmployeeRefId));

                    Logger.Log(Level.Verbose, "Updating Cloudlink Proxy Configuration for {0} {1}.", employeesWithCloudLinkIds.Count, employeesWithCloudLinkIds.Count == 1 ? "Employee" : "Employees");
                    employeesWithCloudLinkIds.ForEach(e =>
                    {
                        try
                        {
                            // Chat is enabled for an employee only if one of their agents is on
                            // this media server. PostUser rethrows on failure, so this inner catch
                            // logs that one employee and lets the loop carry on with the rest.
                            PostUser(e, agents.Any(a => a.EmployeeRefId == e.ID), chatMedia.UseAgentNickname);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(logToken, ex);
                        }
                    });

                    Logger.Log(Level.Verbose, chatMedia.UseAgentNickname ? "Enabling Agent Nicknames in Cloudlink Proxy Configuration complete." : "Disabling Agent Nicknames in Cloudlink Proxy Configuration complete.");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "An error occurred updating Agent Nicknames in Cloudlink Proxy Config: {0}", ex);
            }
        }

        /// <summary>
        /// Sends the chat media server's settings; the timer and the nickname flag are sent as
        /// strings. Errors are logged and rethrown through HandleException.
        /// </summary>
        internal static void PostMediaServer(ChatMediaServer mediaServer)
        {
            try
            {
                //create dictionary with mediaServer details
                var requestContent = new Dictionary<string, string>
                {
                    { "DeviceId", mediaServer.ID.ToString() },
                    { "Name", mediaServer.Name },
                    { "AutoResponseUserName", mediaServer.Username },
                    { "SessionIdleTimeout", mediaServer.SessionIdleTimer.ToString() },
                    { "UseAgentNickname", mediaServer.UseAgentNickname.ToString() }
                };

                Logger.Log(Level.Verbose, logToken, "Writing back MediaServer [{0} - {1}]...", mediaServer.NodeID, mediaServer.Name);

                var response = CloudlinkProxy.PostAsync(
                    "configuration/mediaserver",
                    () => new StringContent(JsonConvert.SerializeObject(requestContent), Encoding.UTF8, jSon)).Result;

                CheckResponseAndThrow(response);

                Logger.Log(Level.Verbose, logToken, "Writing back MediaServer complete.");
            }
            catch (Exception ex)
            {
                string logText = string.Format("An error occurred posting MediaServer {0} to CloudlinkProxy", mediaServer.Name.ToString());
                HandleException(ex, logText);
            }

        }

        internal static void DeleteMediaServer(Guid mediaServerId)
        {
            try
            {
                Logger.Log(Level.Verbose, logToken, "Deleting MediaServer [{0}]...", mediaServerId);

                var response = CloudlinkProxy.DeleteAsync(
                    string.Format("Configuration/mediaserver/{0}", mediaServerId.ToString())).Result;

                CheckResponseAndThrow(response);

                Logger.Log(Level.Verbose, logToken, "Deleting MediaServer complete.");
            }
            catch (Exception ex)
            {
                var logText = string.Format("An error occurred deleting Mediaserver {0} in CloudlinkProxy", mediaServerId.ToString());
                HandleException(ex, logText);
            }
        }

        /// <summary>
        /// Uses dynamic values because BusinessSchedule is a nested dictionary, which Json.NET
        /// writes as a nested JSON object. The queue's dialable number is sent under "UserName".
        /// </summary>
        internal static void PostQueue(QueueBase queue)
        {
            try
            {
                //create dictionary with queue details
                var requestContent = new Dictionary<string, dynamic>
                {
                    { "DeviceId", queue.ID.ToString() },
                    { "Name", queue.Name },
                    { "UserName", queue.Dialable },
                    { "BusinessSchedule", GetQueueBusinessHours(queue) }
                };

                Logger.Log(Level.Verbose, logToken, "Writing back Queue [{0} - {1}]...", queue.Reporting, queue.Name);

                HttpResponseMessage response = CloudlinkProxy.PostAsync(
                    "configuration/queue",
                    () => new StringContent(JsonConvert.SerializeObject(requestContent), Encoding.UTF8, jSon)).Result;

                CheckResponseAndThrow(response);

                Logger.Log(Level.Verbose, logToken, "Writing back Queue complete.");
            }
            catch (Exception ex)
            {
                string logText = string.Format("An error occurred posting Queue {0} - {1} to CloudlinkProxy", queue.Reporting, queue.Name);
                HandleException(ex, logText);
            }
        }

        internal static void DeleteQueue(Guid queueId)
        {
            try
            {
                Logger.Log(Level.Verbose, logToken, "Deleting Queue [{0}]...", queueId);

                var response = CloudlinkProxy.DeleteAsync(
                    string.Format("configuration/queue/{0}", queueId.ToString()))
                    .Result;

                CheckResponseAndThrow(response);

                Logger.Log(Level.Verbose, logToken, "Deleting Queue complete.");
            }
            catch (Exception ex)
            {
                string logText = string.Format("An error occurred deleting Queue {0} in CloudlinkProxy", queueId.ToString());
                HandleException(ex, logText);
            }
        }

        /// <summary>
        /// Asks the Cloudlink proxy to reset its configuration (on the configuration service's
        /// start and after a restore); the reason goes to the log.
        /// </summary>
        public static void ResetCloudlinkProxyConfiguration(string reason)
        {
            Logger.Log(Level.Info, logToken, "Resetting CloudlinkProxy configuration: {0}", reason);
            ResetCloudlinkProxy();
        }

        /// <summary>
        /// Sends the current identity's name as the service name. Unlike the other calls it never
        /// throws: any status other than 200, other 2xx codes included, is logged along with the
        /// response body, and exceptions are only logged.
        /// </summary>
        internal static void ResetCloudlinkProxy()
        {
            try
            {
                // Create dictionary with the Service Name
                var requestContent = new Dictionary<string, string>
                {
                    { "Servicename", Authentication.Instance.CurrentIdentity.Name }
                };

                var response = CloudlinkProxy.PostAsync(
                    "configuration/reset",
                    () => new StringContent(
                        JsonConvert.SerializeObject(requestContent),
                        Encoding.UTF8,
                        jSon)).Result;

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    Logger.Log(Level.Error, logToken, "An error occurred Resetting CloudlinkProxy: Status code: {0} | Message: {1}", response.StatusCode, response.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, logToken, "An error occurred Resetting CloudlinkProxy", ex);
            }
        }

        /// <summary>
        /// Returns the number of active chats, or 0 when the request fails or the body is not an
        /// integer. Non-2xx statuses make EnsureSuccessStatusCode throw, and the catch below logs
        /// that and keeps the 0.
        /// </summary>
        internal static int GetActiveChatCountFromSdk()
        {
            int count = 0;

            try
            {
                Logger.Log(Level.Verbose, logToken, "Getting Active Chat Count From RenvoVik");

                // Builds "history/count" followed by the active-chat filter, e.g.
                // "history/count?global=true&$search=...".
                var response = RenvoVikProxy.GetAsync(string.Format("{0}{1}{2}",
                    historyController,
                    countRoute,
                    activeChatFilter)
                    ).Result;

                response.EnsureSuccessStatusCode();

                var activeChatCount = response.Content.ReadAsStringAsync().Result;
                if (!string.IsNullOrEmpty(activeChatCount))
                {
                    // TryParse leaves count at 0 on non-numeric text, so a malformed body reads as
                    // no active chats.
                    int.TryParse(activeChatCount, out count);
                }

                Logger.Log(count > 0 ? Level.Warning : Level.Verbose, logToken, "Active Chat Count {0}", count);
                if (count > 0)
                {
                    // The details lookup runs on its own long-running task and is not awaited, so
                    // the count returns at once. That method catches its own exceptions.
                    Task.Factory.StartNew(() => GetActiveChatDetailsAndLog(), TaskCreationOptions.LongRunning);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, logToken, "An error occurred Getting Active Chat Count From RenvoVik", ex);
            }

            return count;
        }

        /// <summary>
        /// Replaces the redirect URIs registered for the Cloudlink authentication client id. The
        /// result is true only on a 2xx status. It bypasses CheckResponseAndThrow, so failures
        /// become false and a log entry, not exceptions.
        /// </summary>
        internal static bool UpdateCloudLinkRedirectUris(string[] redirectUris)
        {
            bool success = false;

            try
            {
                RequestBody<string[]> obj = new RequestBody<string[]>(redirectUris);

                string uri = string.Format("configuration/redirecturis/applicationid/{0}", CloudLinkGlobalSettings.CloudLinkAuthenticationClientId);

                Logger.Log(Level.Verbose, logToken, "Update CloudLink redirect URIs...");

                if (CloudlinkProxy.PutAsync(uri, () => new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(obj), Encoding.UTF8, jSon)).Result.IsSuccessStatusCode)
                {
                    Logger.Log(Level.Verbose, logToken, "CloudLink redirect URIs successfully updated.");
                    success = true;
                }
                else
                {
                    Logger.Log(Level.Error, logToken, "Unable to update CloudLink redirect URIs.");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, logToken, "Unable to update CloudLink redirect URIs: [{0}].", ex.Message);
            }

            return success;
        }

        /// <summary>
        /// Reads the client's redirect URIs from the "redirectUris" property of the reply. On any
        /// failure, including a missing property, it returns a one-item list holding an error
        /// sentence instead of an empty list.
        /// </summary>
        internal static List<string> GetCloudLinkRedirectUris()
        {
            try
            {
                Logger.Log(Level.Verbose, logToken, "Get CloudLink redirect URIs...");

                string uri = string.Format("configuration/redirecturis/applicationid/{0}", CloudLinkGlobalSettings.CloudLinkAuthenticationClientId);

                var response = CloudlinkProxy.GetAsync(uri).Result;

                CheckResponseAndThrow(response);

                var responseString = response.Content.ReadAsStringAsync().Result;

                return JObject.Parse(responseString)["redirectUris"].ToObject<List<string>>();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, logToken, "Unable to update CloudLink redirect URIs: [{0}].", ex.Message);
            }

            return new List<string>()
            {
                "Unable to get configured redirect URIs."
            };
        }

        /// <summary>
        /// Creates the proxy on first access and then returns that same instance to every caller.
        /// </summary>
        private static CloudlinkProxy CloudlinkProxy
        {
            get
            {
                if (mCloudlinkProxy == null)
                {
                    mCloudlinkProxy = new CloudlinkProxy();
                }

                return mCloudlinkProxy;
            }
        }

        private static RenvoVikProxy RenvoVikProxy
        {
            get
            {
                if (mRenvoVikProxy == null)
                {
                    mRenvoVikProxy = new RenvoVikProxy();
                }

                return mRenvoVikProxy;
            }
        }

        /// <summary>
        /// Logs the id and folder of each active chat, page by page. The first request asks for
        /// $top=10 and $skip=0. Later requests are rebuilt from the next link's $top and $skip
        /// only, so the other options parsed from it are not re-sent.
        /// </summary>
        private static void GetActiveChatDetailsAndLog()
        {
            try
            {
                bool firstIteration = true;

                Logger.Log(Level.Verbose, logToken, "Getting Details on Active Chats From RenvoVik");

                Odata odata = null;
                int found = 0;

                do
                {
                    // The base request is rebuilt on each pass so that paging options from the
                    // previous page do not pile up.
                    string request = string.Format("{0}{1}", historyController, activeChatFilter);
                    // A next link whose href holds "$top=10&$skip=10" turns the next request into
                    // the filter plus "&$top=10&$skip=10".
                    if (odata != null)
                    {
                        if (odata.Top != null)
                        {
                            request = string.Format("{0}&$top={1}", request, odata.Top);
                        }
                        if (odata.Skip != null)
                        {
                            request = string.Format("{0}&$skip={1}", request, odata.Skip);
                        }
                    }
                    else if (firstIteration)
                    {
                        request = string.Format("{0}&$top={1}", request, 10);
                        request = string.Format("{0}&$skip={1}", request, 0);
                        firstIteration = false;
                    }

                    // A non-2xx page throws out of the loop into the outer catch. Pages already
                    // logged stay logged, and the final count message is skipped.
                    var response = RenvoVikProxy.GetAsync(request).Result;
                    response.EnsureSuccessStatusCode();

                    var historyDetails = response.Content.ReadAsStringAsync().Result;

                    if (!string.IsNullOrEmpty(historyDetails))
                    {
                        // A body that is not valid JSON makes Parse throw, which also ends the
                        // paging through the outer catch.
                        var jsonDetails = JToken.Parse(historyDetails);
                        if (jsonDetails != null)
                        {
                            var links = jsonDetails["_links"];
                            if (links != null)
                            {
                                // Paging continues only while the reply has _links.next. A missing
                                // links block or next entry sets odata to null and ends the loop.
                                var next = links["next"];
                                if (next != null)
                                {
                                    odata = Odata.GetOdataNext(next["href"].ToString());
                                }
                                else
                                {
                                    odata = null;
                                }
                            }
                            else
                            {
                                odata = null;
                            }

                            var embeds = jsonDetails["_embedded"];
                            if (embeds != null)
                            {
                                var items = embeds["items"];
                                if (items != null)
                                {
                                    // The cast throws if items is not a JSON array, which ends the
                                    // whole scan.
                                    var itemsArray = (JArray)items;
                                    if (itemsArray.Count > 0)
                                    {
                                        itemsArray.ToList().ForEach(item =>
                                        {
                                            try
                                            {
                                                // An item lacking either field throws here; the
                                                // catch logs it and moves on, and found counts only
                                                // the items that were logged.
                                                var conversationId = item["conversationId"].ToString();
                                                var installed = item["folder"].ToString();
                                                Logger.Log(Level.Warning, logToken, "Found Active Chat - ID: [{0}] State [{1}]", conversationId, installed);
                                                found++;
                                            }
                                            catch (Exception ex)
                                            {
                                                Logger.Log(Level.Error, logToken,"An error occurred Getting Details on Active Chat From RenvoVik", ex);
                                            }
                                        });
                                    }
                                }
                            }
                        }
                        else
                        {
                            odata = null;
                        }
                    }
                    else
                    {
                        odata = null;
                    }
                } while (odata != null);

                Logger.Log(Level.Verbose, logToken, "Found Details on {0} Active Chat(s) From RenvoVik", found);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, logToken, "An error occurred Getting Details on Active Chats From RenvoVik", ex);
            }
        }

        /// <summary>
        /// Builds the queue's schedule payload: a disabled flag plus start and end times for each
        /// of the seven days, and always an ExcludedDays entry.
        /// </summary>
        private static Dictionary<string, dynamic> GetQueueBusinessHours(QueueBase queue)
        {
            BusinessSchedule businessHours = BusinessSchedule.GetByID(queue.BusinessHoursRefId);
            Dictionary<string, dynamic> businessSchedule = new Dictionary<string, dynamic>()
            {
                { "IsSunDisabled", businessHours.IsSunDisabled },
                { "IsMonDisabled", businessHours.IsMonDisabled },
                { "IsTuesDisabled", businessHours.IsTuesDisabled },
                { "IsWedDisabled", businessHours.IsWedDisabled },
                { "IsThursDisabled", businessHours.IsThursDisabled },
                { "IsFriDisabled", businessHours.IsFriDisabled },
                { "IsSatDisabled", businessHours.IsSatDisabled },

                { "SunStartTime", businessHours.SunStartTime },
                { "MonStartTime", businessHours.MonStartTime },
                { "TuesStartTime", businessHours.TuesStartTime },
                { "WedStartTime", businessHours.WedStartTime },
                { "ThursStartTime", businessHours.ThursStartTime },
                { "FriStartTime", businessHours.FriStartTime },
                { "SatStartTime", businessHours.SatStartTime },

                { "SunEndTime", businessHours.SunEndTime },
                { "MonEndTime", businessHours.MonEndTime },
                { "TuesEndTime", businessHours.TuesEndTime },
                { "WedEndTime", businessHours.WedEndTime },
                { "ThursEndTime", businessHours.ThursEndTime },
                { "FriEndTime", businessHours.FriEndTime },
                { "SatEndTime", businessHours.SatEndTime }
            };

            // An empty list id means the schedule has no exclusion list, and an empty array is
            // sent.
            if (businessHours.ScheduleExclusionDaysListRefId != Guid.Empty)
            {
                List<string> exclusions = LookUpManager.ScheduleExclusionDays
                                                                    .FindAll(sed => sed.ScheduleExclusionDaysListRefId == businessHours.ScheduleExclusionDaysListRefId)
                                                                    .Select(sed => sed.ExcludeDay.ToShortDateString()).ToList();
                if (exclusions.Any())
                {
                    businessSchedule.Add("ExcludedDays", exclusions);
                }
                else
                {
                    businessSchedule.Add("ExcludedDays", new string[0]);
                }
            }
            else
            {
                businessSchedule.Add("ExcludedDays", new string[0]);
            }

            return businessSchedule;
        }

        /// <summary>
        /// Returns quietly on 2xx. Status 400 becomes a validation exception that carries the
        /// body's "message" property when there is one, 500 a validation exception with no message,
        /// and 503 an inaccessible exception. Any other failing status, such as 404, returns
        /// without throwing.
        /// </summary>
        private static void CheckResponseAndThrow(HttpResponseMessage response)
        {
            if (response.IsSuccessStatusCode)
            {
                return;
            }

            if (response.StatusCode == HttpStatusCode.BadRequest)
            {
                var responseString = response.Content.ReadAsStringAsync().Result;

                if (!string.IsNullOrEmpty(responseString))
                {
                    // A 400 body that is not a JSON object makes Parse throw a Json.NET exception.
                    // HandleException then rethrows that exception unchanged.
                    JObject responseJObject = JObject.Parse(responseString);

                    if (responseJObject != null)
                    {
                        var message = responseJObject["message"];

                        if (message != null)
                        {
                            throw new CloudlinkProxyConfigValidationException(message.ToString());
                        }
                    }
                }

                throw new CloudlinkProxyConfigValidationException();
            }

            if (response.StatusCode == HttpStatusCode.InternalServerError)
            {
                throw new CloudlinkProxyConfigValidationException();
            }

            if (response.StatusCode == HttpStatusCode.ServiceUnavailable) {
                throw new CloudlinkProxyInaccessibleException();
            }
        }

        /// <summary>
        /// Always throws. It logs the caller's text first, then maps the error: proxy-inaccessible
        /// is rethrown as is, validation errors are rewrapped with a friendly message, and HTTP
        /// failures or timeouts become proxy-inaccessible. Anything else is rethrown after logging.
        /// </summary>
        private static void HandleException(Exception e, string log)
        {
            Logger.Log(Level.Error, logToken, log);
            if (e is CloudlinkProxyInaccessibleException)
            {
                Logger.Log(Level.Error, logToken, "Cloudlink Proxy is unavailable.");
                throw e;
            }
            else if (e is CloudlinkProxyConfigValidationException)
            {
                if (!String.IsNullOrEmpty(e.Message))
                {
                    // For example "An error occurred posting Queue 5 - Sales to CloudlinkProxy -
                    // Name is required" becomes both the logged line and the friendly message.
                    string friendlyError = $"{log} - {e.Message}";
                    Logger.Log(Level.Error, logToken, friendlyError);
                    CloudlinkProxyConfigValidationException ex = new CloudlinkProxyConfigValidationException(friendlyError, e); //appending e's message to friendly log as the raw error from upstream has helpful information about what went wrong validating e's request.
                    ex.SetFriendlyErrorMessage(friendlyError);
                    throw ex;
                }
                else
                {
                    Logger.Log(logToken, e);
                    CloudlinkProxyConfigValidationException ex = new CloudlinkProxyConfigValidationException(log, e);
                    ex.SetFriendlyErrorMessage(log);
                    throw ex;
                }
            }
            else if (e is AggregateException && e.InnerException != null && e.InnerException is HttpRequestException)
            {
                Logger.Log(logToken, e.InnerException);
                throw new CloudlinkProxyInaccessibleException(log, e.InnerException);
            }
            else if (IsTimeout(e))
            {
                var logMessage = $"{log} - {"The call to Cloudlink Proxy timed out."}";
                Logger.Log(Level.Error, logToken, logMessage);
                throw new CloudlinkProxyInaccessibleException(logMessage);
            }
            else
            {
                Logger.Log(logToken, e);
                throw e;
            }
        }

        /// <summary>
        /// Unwraps nested AggregateExceptions through their first inner exception only. A null
        /// inner exception ends the check with false.
        /// </summary>
        private static bool IsTimeout(Exception e)
        {
            if (e is AggregateException)
                return IsTimeout(e.InnerException);

            return e is TaskCanceledException;
        }

        /// <summary>
        /// Asks the proxy to delete all of its configuration data. Failing statuses and errors go
        /// through HandleException and are rethrown.
        /// </summary>
        private static void DeleteConfiguration()
        {
            try
            {
                Logger.Log(Level.Verbose, logToken, "Deleting Configuration Data from Cloudlink Proxy");

                var response = CloudlinkProxy.DeleteAsync(
                    "configuration/delete")
                    .Result;

                CheckResponseAndThrow(response);

                Logger.Log(Level.Verbose, logToken, "Deleting Configuration Data from Cloudlink Proxy complete.");
            }
            catch (Exception ex)
            {
                string logText = string.Format("An error occurred Deleting Configuration Data from Cloudlink Proxy");
                HandleException(ex, logText);
            }
        }

        /// <summary>
        /// Media type set on every JSON request body sent here.
        /// </summary>
        private const string jSon = "application/json";
    }
}
