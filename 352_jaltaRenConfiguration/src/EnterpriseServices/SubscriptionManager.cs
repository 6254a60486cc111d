/*
 * Manages event subscriptions and service registrations for a messaging service. Each public entry
 * point wraps a matching SQL helper in try/catch and turns any exception into a response with
 * HasErrors set and an ESException, instead of throwing. The helpers fill stored-procedure command
 * objects and execute them. Alongside the database, a static case-insensitive dictionary maps each
 * registered service identifier to its WCF callback channel. Registration adds to it,
 * unregistration removes from it, the lookup methods return snapshots of it, and a performance
 * counter mirrors its count. Cancelling by event name also publishes a subscription-end message to
 * each affected listener.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using System.Text;

using jaltaRen.Configuration.EnterpriseServices.Communications;
using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Diagnostics;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.DataAccess;
using jaltaRen.DataAccess.Commands.Communications;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.EnterpriseServices
{
    /// <summary>
    /// A value type describing one subscriber of an event. Because it is a struct holding only
    /// strings and a bool, Distinct in GetAllSubscribersForEvent compares all five properties by
    /// value.
    /// </summary>
    public struct SubscriptionInfo
    {
        public string EndTo { get; set; }
        public string ListeningUri { get; set; }
        public string EventName { get; set; }
        public bool IsListening { get; set; }
        public string FilterExpression { get; set; }
    }

    public class SubscriptionManager
    {
        /// <summary>
        /// The expiry used when the SubscriptionExpiryMins setting is absent or empty: 24 * 60 =
        /// 1440 minutes.
        /// </summary>
        private const double c_DEFAULTSUBSCRIPTIONEXPIRYMINS = 24 * 60; // 1 day

        ///<summary>
        /// configuration
        ///</summary>
        private const string c_SUBSCRIPTIONEXPIRYMINS = "SubscriptionExpiryMins";
        /// <summary>
        /// Evaluated on each get. It returns 1440 when appSettings has no keys at all, or when the
        /// SubscriptionExpiryMins entry is missing or empty. A present but non-numeric value makes
        /// Double.Parse throw, which AddSubscription catches and reports as an error response.
        /// </summary>
        public static double SubscriptionExpiryMins
        {
            get
            {
                double mins = c_DEFAULTSUBSCRIPTIONEXPIRYMINS;
                if (ConfigurationManager.AppSettings.HasKeys())
                {
                    string sEntryMins = ConfigurationManager.AppSettings.Get(c_SUBSCRIPTIONEXPIRYMINS);
                    if (!string.IsNullOrEmpty(sEntryMins))
                    {
                        mins = Double.Parse(sEntryMins);
                    }
                }

                return mins;
            }
        }

        /// <summary>
        /// Maps a service identifier string to the callback channel captured when that service
        /// registered. Keys compare OrdinalIgnoreCase, so identifiers differing only in case share
        /// one entry. The dictionary is static and shared by every caller, and ConcurrentDictionary
        /// lets concurrent service calls add and remove entries without extra locking.
        /// </summary>
        private static readonly ConcurrentDictionary<string, IMessagingServiceCallback> mCallbackContextLookup;
        static SubscriptionManager()
        {
            mCallbackContextLookup = new ConcurrentDictionary<string, IMessagingServiceCallback>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Cancels one subscription by ID through CancelSubscriptions. Only SubscriptionID is set,
        /// so CancelSubscriptionsFromSQL takes its ID branch and publishes no end notifications.
        /// </summary>
        public static UnSubscribeResponse RemoveSubscription(UnSubscribeRequest request)
        {
            UnSubscribeResponse response = new UnSubscribeResponse();
            try
            {
                if (request == null)
                    throw new ArgumentNullException("request");

                CancelSubscriptionsRequest cancelRequest = new CancelSubscriptionsRequest
                                                               {
                                                                   SubscriptionID = request.SubscriptionID
                                                               };
                // CheckErrorsAndThrow is called so that a failure recorded in the inner response
                // surfaces here as an exception. It is then logged and copied into this method's
                // response.
                CancelSubscriptions(cancelRequest).CheckErrorsAndThrow();

            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(typeof(SubscriptionManager)), "UnSubscribe Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// The expiry is local time now plus SubscriptionExpiryMins; with the default, a call at
        /// 10:00 expires at 10:00 the next day. Both the generated ID and the expiry are returned
        /// to the caller.
        /// </summary>
        public static SubscribeResponse AddSubscription(SubscribeRequest request)
        {
            SubscribeResponse response = new SubscribeResponse();
            // Starts as Guid.Empty so the failure log shows Guid.Empty when the failure happens
            // before an ID is generated. That covers a null request or an unparsable expiry
            // setting.
            Guid subscriptionID = Guid.Empty;

            try
            {
                if (request == null)
                    throw new ArgumentNullException("request");

                DateTime expires = DateTime.Now.AddMinutes(SubscriptionExpiryMins);
                // The GUID is created before the insert, so a failed insert is logged with the ID
                // that was attempted.
                subscriptionID = Guid.NewGuid();
                AddSubscriptionToSQL(request, subscriptionID, expires);

                response.SubscriptionID = subscriptionID.ToString();
                response.Expires = expires;

            }
            catch (Exception ex)
            {
                // Each logged field is guarded because request, or its EndTo, may be null on this
                // path.
                Logger.Log(Level.Error, new Token(typeof(SubscriptionManager)), "Subscribe failure: name:{0} id:{1} end:{2} filter:{3} {4}", request == null ? null : request.EventName, subscriptionID, (request == null || request.EndTo == null) ? null : (object)request.EndTo.Identifier, request == null ? null : request.FilterExpression, ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);

            }

            return response;
        }

        /// <summary>
        /// Inserts or updates the subscription row. The event name is stored lower-cased, and a
        /// null or empty filter is stored as an empty string. A null EventName, EndTo or
        /// EndTo.Identifier throws NullReferenceException here rather than ArgumentNullException.
        /// </summary>
        public static void AddSubscriptionToSQL(SubscribeRequest aRequest, Guid aSubscriptionID, DateTime aExpiry)
        {
            if (aRequest == null)
                throw new ArgumentNullException("aRequest");

            proc_InsertUpdatetblSubscriptions command = new proc_InsertUpdatetblSubscriptions
            {
                PIn_SubscriptionID = aSubscriptionID,
                PIn_EventName = aRequest.EventName.ToLower(),
                PIn_DeliveryMode = aRequest.EndTo.GetDeliveryMode(),
                PIn_EndTo = aRequest.EndTo.Identifier.ToString(),
                PIn_Created = DateTime.Now,
                PIn_Expires = aExpiry,
                PIn_FilterExpression = String.IsNullOrEmpty(aRequest.FilterExpression) ? "" : aRequest.FilterExpression
            };
            command.Execute();
        }

        /// <summary>
        /// Builds an endpoint from the struct's EndTo string and ListeningUri. IsListening is not
        /// carried over, so it keeps EndPoint's default.
        /// </summary>
        public static EndPoint GetEndpointFrom(SubscriptionInfo aSubscriptionInfo)
        {
            EndPoint endpoint = new EndPoint(new ServiceIdentifier(aSubscriptionInfo.EndTo), aSubscriptionInfo.ListeningUri);
            return endpoint;
        }

        /// <summary>
        /// Stores the registration in SQL, then tries to record the caller's duplex callback
        /// channel whether or not the SQL step succeeded. The callback is captured only inside a
        /// WCF operation whose channel implements IMessagingServiceCallback. Registering the same
        /// identifier again replaces the earlier callback.
        /// </summary>
        public static RegisterServiceResponse RegisterService(RegisterServiceRequest request)
        {
            RegisterServiceResponse response = new RegisterServiceResponse();
            // These start empty, so a failure before they are read from the request is logged with
            // empty values.
            string identifier = string.Empty;
            string uri = string.Empty;
            try
            {
                if (request == null || request.EndPoint == null)
                    throw new ArgumentNullException("request");

                identifier = request.EndPoint.Identifier.ToString();
                uri = request.EndPoint.ListeningUri;

                // Runs before the callback is recorded; an exception here is caught below, and
                // execution still continues to the callback step.
                RegisterServiceToSQL(request, identifier, uri);
                Logger.Log(Level.Verbose, new Token(typeof(SubscriptionManager)), "RegisterService for = {0} @ {1}", identifier, uri);

            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, new Token(typeof(SubscriptionManager)), "RegisterService Failed for {0} @ {1} \n{2}", identifier, uri, ex);

                response.HasErrors = true;
                response.Error = ESException.FromException(ex);

            }

            if (System.ServiceModel.OperationContext.Current != null && System.ServiceModel.OperationContext.Current.Channel != null && System.ServiceModel.OperationContext.Current.Channel is IMessagingServiceCallback)
            {
                IMessagingServiceCallback callback = System.ServiceModel.OperationContext.Current.GetCallbackChannel<IMessagingServiceCallback>();
                string key = request.EndPoint.Identifier.ToString();
                // Keyed by the same identifier string that UnRegisterService and
                // GetSubscriberForEndPoint use, so later removal and lookup find this entry.
                mCallbackContextLookup[key] = callback;

                if (Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(Level.Debug, new Token(typeof(SubscriptionManager)), "Client Callback Count: {0}", mCallbackContextLookup.Count);
                }

            }
            else
            {
                Logger.Log(Level.Warning, new Token(typeof(SubscriptionManager)), "Unable to add operation context for = {0} @ {1}", identifier, uri);
            }

            // update perf counters
            if (MessagingServicePerformanceCounters.Instance.CreatedSuccessfully)
            {
                // The counter reflects live callbacks in memory, not the number of rows in the
                // registration table.
                MessagingServicePerformanceCounters.Instance.TotalRegisteredServices.RawValue = Convert.ToInt64(mCallbackContextLookup.Count);
            }


            return response;
        }

        /// <summary>
        /// Upserts the registration row, always marking it as listening and recording whether the
        /// identifier is a user service.
        /// </summary>
        public static void RegisterServiceToSQL(RegisterServiceRequest aRequest, string aServiceIdentifier, string aListeningUri)
        {
            if (aRequest == null || aRequest.EndPoint == null)
                throw new ArgumentNullException("aRequest");

            aServiceIdentifier = aRequest.EndPoint.Identifier.ToString();
            aListeningUri = aRequest.EndPoint.ListeningUri;

            usp_InsertUpdatetblServiceRegistration command = new usp_InsertUpdatetblServiceRegistration
                                                                 {
                                                                     PIn_ServiceIdentifier = aRequest.EndPoint.Identifier.ToString(),
                                                                     PIn_ListeningUri = aListeningUri,
                                                                     PIn_IsListening = true,
                                                                     PIn_IsUserService = aRequest.EndPoint.Identifier.IsUserService
                                                                 };
            command.Execute();
        }

        /// <summary>
        /// For user or web service identifiers, the steps run in order: cancel subscriptions if
        /// requested, delete the registration, drop the callback, update the counter. An exception
        /// at any step skips the steps after it, and the error is returned in the response.
        /// </summary>
        public static UnRegisterServiceResponse UnRegisterService(UnRegisterServiceRequest request)
        {
            UnRegisterServiceResponse response = new UnRegisterServiceResponse();
            try
            {
                // Only remove Services that have been added by UIs... the System services will be removed on recycle of the WorkFlow Engine
                // If the Subscriptions have been manually removed using Admin Console... then Remove the Subcriptions with same EndTo... This is required
                // to remove Subscriptions in cases where the UI exists without gracefully cleaning up  
                if (request.EndPoint.Identifier.IsUserService || request.EndPoint.Identifier.IsWebService)
                {
                    Logger.Log(Level.Verbose, new Token(typeof(Publisher)), "Subscriber no longer registered at {1}.  Failed for {0} at {1}. Possible reasons is that this client is no longer online. This message can be ignored.\n\n", request.EndPoint.Identifier.ToString(), request.EndPoint.ListeningUri);
                    if (request.UnregisterEvents)
                    {
                        CancelSubscriptionsRequest cancelRequest = new CancelSubscriptionsRequest
                                                                    {
                                                                        EndTo = request.EndPoint.Identifier.ToString()
                                                                   };
                        // A failed cancellation is thrown, so the registration stays and the
                        // error is returned.
                        CancelSubscriptions(cancelRequest).CheckErrorsAndThrow();
                    }
                    UnRegisterServiceFromSQL(request);

                    IMessagingServiceCallback callback;
                    // TryRemove is a no-op when the identifier has no callback, such as a service
                    // registered outside a WCF operation.
                    mCallbackContextLookup.TryRemove(request.EndPoint.Identifier.ToString(), out callback);

                    // update perf counters
                    if (MessagingServicePerformanceCounters.Instance.CreatedSuccessfully)
                    {
                        MessagingServicePerformanceCounters.Instance.TotalRegisteredServices.RawValue = Convert.ToInt64(mCallbackContextLookup.Count);
                    }
                }
                else
                {
                    Logger.Log(Level.Verbose, new Token(typeof(SubscriptionManager)), "Ignoring to UnRegisterService as this is a defined Service {0} {1}", request.EndPoint.Identifier.ServiceName, request.EndPoint.Identifier.ToString());
                }


            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(typeof(SubscriptionManager)), "UnRegisterService Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Deletes the registration row by the identifier's string form.
        /// </summary>
        public static void UnRegisterServiceFromSQL(UnRegisterServiceRequest aRequest)
        {
            usp_DeletetblServiceRegistration command = new usp_DeletetblServiceRegistration
                                                           {
                                                               PIn_ServiceIdentifier = aRequest.EndPoint.Identifier.ToString()
                                                           };
            command.Execute();
        }

        /// <summary>
        /// Materialises the endpoints into an array so the response holds a fixed list.
        /// </summary>
        public static GetRegisteredServicesResponse GetRegisteredServices(GetRegisteredServicesRequest request)
        {
            GetRegisteredServicesResponse response = new GetRegisteredServicesResponse();
            try
            {
                if (request == null)
                    throw new ArgumentNullException("request");

                IEnumerable<EndPoint> services = GetRegisteredServicesFromSQL(request);
                response.Services = services.ToArray();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(typeof(SubscriptionManager)), "GetRegisteredServices Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Fetches registrations with optional filtering and converts each row to an EndPoint.
        /// </summary>
        public static IEnumerable<EndPoint> GetRegisteredServicesFromSQL(GetRegisteredServicesRequest aRequest)
        {
            // Return the filtered list
            List<EndPoint> endpoints = new List<EndPoint>();

            // Get All Services
            proc_GetRegisteredServices command = new proc_GetRegisteredServices();
            if (aRequest.Filter != null)
            {
                // FilterUserServices asks for non-user services (false); otherwise
                // FilterSystemServices asks for user services (true). If both flags are set, the
                // first wins; if neither is set, the parameter stays unset.
                if (aRequest.Filter.FilterUserServices)
                {
                    command.PIn_IsUserService = false;
                }
                else if (aRequest.Filter.FilterSystemServices)
                {
                    command.PIn_IsUserService = true;
                }
                // An empty filter expression is not sent, leaving the procedure's parameter unset.
                if (!String.IsNullOrEmpty(aRequest.Filter.FilterExpression))
                {
                    command.PIn_FilterExpression = aRequest.Filter.FilterExpression;
                }
            }
            proc_GetRegisteredServicesRowCollection registrations = command.Execute();

            if (registrations.Count > 0)
            {
                int intRowCount = registrations.Count;
                for (int i = 0; i < intRowCount; i++)
                {
                    proc_GetRegisteredServicesRow row = registrations[i];

                    // Each stored identifier is parsed as a Uri, so one malformed row throws and
                    // fails the whole call. GetRegisteredServices reports that as an error
                    // response.
                    var endpoint = new EndPoint
                                       {
                                           Identifier = new ServiceIdentifier(new Uri((string)row.ServiceIdentifier)),
                                           ListeningUri = (string)row.ListeningUri,
                                           IsListening = (bool)row.IsListening
                                       };
                    endpoints.Add(endpoint);
                }
            }

            return endpoints;
        }

        /// <summary>
        /// Gets all registered Service Endpoints
        /// </summary>
        public static IEnumerable<EndPoint> GetAllRegisteredServiceEndpoints()
        {
            // Combines in-memory and database state. Only identifiers that currently have a
            // callback are considered, and each is resolved against the registration table.
            // Identifiers with no matching row, or whose lookup fails, are left out, and each
            // identifier costs one full registrations query.
            List<EndPoint> endpoints = new List<EndPoint>();
            IEnumerable<string> serviceIdentifiers = GetAllRegisteredServiceIdentifiers();
            foreach (string serviceIdentifier in serviceIdentifiers)
            {
                EndPoint endpoint = GetEndPointFromServiceIdentifier(serviceIdentifier);
                if (endpoint != null)
                    endpoints.Add(endpoint);
            }
            return endpoints;
        }


        /// <summary>
        /// Gets all registered Services
        /// </summary>
        public static IEnumerable<string> GetAllRegisteredServiceIdentifiers()
        {
            // ToList takes a snapshot, so callers can enumerate while other threads register or
            // unregister.
            return mCallbackContextLookup.Keys.ToList();
        }


            /// <summary>
            /// Gets all registered Callbacks
            /// </summary>
            public static IEnumerable<IMessagingServiceCallback> GetAllSubscribers()
        {
            // Returns a snapshot of the callbacks, taken for the same reason as the identifier
            // list.
            return mCallbackContextLookup.Values.ToList();
        }
        /// <summary>
        /// Returns null when the endpoint's identifier has no callback; the match ignores case.
        /// </summary>
        public static IMessagingServiceCallback GetSubscriberForEndPoint(EndPoint endpoint)
        {
            IMessagingServiceCallback callback;
            mCallbackContextLookup.TryGetValue(endpoint.Identifier.ToString(), out callback);
            return callback;
        }


        /// <summary>
        /// Wraps the SQL helper so that every failure ends up in the response. That includes a null
        /// request, errors from publishing end notifications, and an unparsable subscription ID.
        /// </summary>
        public static CancelSubscriptionsResponse CancelSubscriptions(CancelSubscriptionsRequest request)
        {
            CancelSubscriptionsResponse response = new CancelSubscriptionsResponse();
            try
            {
                CancelSubscriptionsFromSQL(request);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(typeof(SubscriptionManager)), "CancelSubscriptions Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        /// <summary>
        /// Uses exactly one cancellation criterion, chosen by priority: SubscriptionID first, then
        /// EventName, then EndTo. If none is set, the command executes with no criterion assigned.
        /// </summary>
        public static void CancelSubscriptionsFromSQL(CancelSubscriptionsRequest aRequest)
        {
            if (aRequest == null)
                throw new ArgumentNullException("aRequest");

            proc_CancelSubscriptions command = new proc_CancelSubscriptions
            {
                ConnectionString = ConnectionUtilty.GetConnectionString()
            };

            bool canceldByEventName = false;

            if (!string.IsNullOrEmpty(aRequest.SubscriptionID))
            {
                // SqlGuid parses the string, so a value that is not a GUID throws FormatException
                // here.
                command.SubscriptionID = new SqlGuid(aRequest.SubscriptionID);
            }
            else if (!string.IsNullOrEmpty(aRequest.EventName)) //must be evenName... because EventName gets to be a part of the response to the client.. and it is used to publish the associations for the new EventName
            {
                command.EventName = aRequest.EventName;
                canceldByEventName = true;

            }
            else if (!string.IsNullOrEmpty(aRequest.EndTo))
            {
                command.EndTo = aRequest.EndTo;
                canceldByEventName = false;
            }

            // The returned rows describe the subscribers of the cancelled subscriptions; they are
            // only used further when cancelling by event name.
            List<proc_CancelSubscriptionsRow> rows = command.Execute();

            if (rows.Count > 0)
            {
				// Only an event-name cancellation notifies subscribers. Each publish failure is
				// collected rather than thrown, so one unreachable listener does not stop the
				// rest. All collected failures are then thrown together as one exception.
				if (canceldByEventName) //publish Subscription Change to all the Subscribers
                {
                    StringBuilder errorList = new StringBuilder();
                    for (int i = 0; i < rows.Count; i++)
                    {

                        proc_CancelSubscriptionsRow row = rows[i];
                        string sListeningUri = (string)row.ListeningUri;

                        // Rows with no listening URI, or with the fixed anonymous addressing URI,
                        // are skipped and receive no end notification.
                        if (!String.IsNullOrEmpty(sListeningUri) && sListeningUri != "http://schemas.xmlsoap.org/ws/2004/03/addressing/role/anonymous/")
                        {
                            EndPoint remoteEndPoint = new EndPoint(new ServiceIdentifier((string)row.EndTo), sListeningUri)
                            {
                                IsListening =(bool)row.IsListening
                            };
                            // The sending endpoint carries the cancelled event name in its
                            // ListeningUri, so the end message identifies which event's
                            // subscription ended.
                            EndPoint localhost = new EndPoint { ListeningUri = (string)row.EventName };

                            try
                            {
                                Publisher.Publish(localhost, remoteEndPoint, "http://www.jaltaren.com/es/2005/07/communications/SubscriptionEndAction", null);
                            }
                            catch (Exception ex)
                            {
                                errorList.Append(ex.ToString());
                                errorList.Append(Environment.NewLine);
                            }
                        }
                    }
                    if (errorList.Length > 0)
                        throw new Exception("Errors canceling the following subscriptions " + errorList);
                }
            }
        }

        /// <summary>
        /// Runs the full registered-services query and returns the first row whose identifier
        /// equals the argument exactly. That comparison is ordinal and case-sensitive, unlike the
        /// callback dictionary. It returns null when no row matches or when the query fails; a
        /// failure is only logged.
        /// </summary>
        public static EndPoint GetEndPointFromServiceIdentifier(string identifier)
        {
            EndPoint endpoint = null;
            try
            {
                proc_GetRegisteredServices command = new proc_GetRegisteredServices();
                proc_GetRegisteredServicesRowCollection collection = command.Execute();

                endpoint = collection.OfType<proc_GetRegisteredServicesRow>()
                    .Where((service) => service.ServiceIdentifier.Value.Equals(identifier))
                    .Select((service) => new EndPoint { Identifier = new ServiceIdentifier(service.ServiceIdentifier.Value), ListeningUri = service.ListeningUri.Value, IsListening = service.IsListening.Value })
                    .FirstOrDefault();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(typeof(SubscriptionManager)), "getEndPoint failed {0}", ex);
            }
            return endpoint;
        }

        /// <summary>
        /// Delegates to the string overload. A null EndTo throws NullReferenceException before any
        /// query runs.
        /// </summary>
        public static int GetNumberOfSubscribers(SubscribeRequest request)
        {
            return GetNumberOfSubscribers(request.EventName, request.EndTo.Identifier.ToString(), request.FilterExpression);
        }

        /// <summary>
        /// Returns the number of rows the subscribers-for-event procedure yields for the given
        /// event name.
        /// </summary>
        public static int GetNumberOfSubscribers(string eventName, string identifier, string filterExpression)
        {
            proc_GetSubscribersForEvent command = new proc_GetSubscribersForEvent
            {
                PIn_EventName = eventName
            };
            proc_GetSubscribersForEventRowCollection collection = command.Execute();
            return collection.Count;
        }

        /// <summary>
        /// Uses a direct parameterised SQL query that joins the subscription to its service
        /// registration and counts distinct rows. A null SubscriptionID is sent as DBNull, which an
        /// equality test matches to no row. Any failure is logged and yields 0, so 0 can mean
        /// either no subscriber or an error.
        /// </summary>
        public static int GetNumberOfSubscribers(UnSubscribeRequest request)
        {
            int rowCount = 0;
            try
            {
                using (SqlConnection conn = ConnectionUtilty.CreateConnection())
                {
                    conn.Open();
                    using (SqlCommand comm = conn.CreateCommand())
                    {
                        comm.CommandText =
                            "SELECT DISTINCT sub.EndTo AS ServiceIdentifier, reg.ListeningUri, reg.IsListening, sub.FilterExpression FROM tblSubscriptions sub, tblServiceRegistration reg WHERE sub.SubscriptionID = @SubscriptionID AND sub.EndTo = reg.ServiceIdentifier";
                        comm.Parameters.AddWithValue("@SubscriptionID", (object)request.SubscriptionID ?? DBNull.Value);
                        comm.CommandType = CommandType.Text;
                        // Each distinct row read counts as one subscriber.
                        using (SqlDataReader reader = comm.ExecuteReader())
                        {
                            while (reader.Read())
                                rowCount++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(typeof(SubscriptionManager)), "Error in GetNumberOfSubscribers {0}", ex);
            }
            return rowCount;
        }

        /// <summary>
        /// When servicesOnly is true, only rows whose identifier contains the uppercase substring
        /// SYSTEM are kept; Contains is case-sensitive. Distinct collapses rows that match in all
        /// five fields. For example, two rows for the same endpoint and filter become one, while
        /// the same endpoint with two different filters stays as two.
        /// </summary>
        public static List<SubscriptionInfo> GetAllSubscribersForEvent(string aEventName, bool servicesOnly)
        {
            List<SubscriptionInfo> subscriptions;
            proc_GetSubscribersForEvent command = new proc_GetSubscribersForEvent
            {
                PIn_EventName = aEventName
            };
            proc_GetSubscribersForEventRowCollection collection = command.Execute();
            if (servicesOnly)
            {
                subscriptions = collection.OfType<proc_GetSubscribersForEventRow>()
                    .Where((subs) => subs.ServiceIdentifier.Value.Contains("SYSTEM"))
                    .Select((subs) => new SubscriptionInfo { EndTo = subs.ServiceIdentifier.Value, ListeningUri = subs.ListeningUri.Value, EventName = aEventName, IsListening = subs.IsListening.Value, FilterExpression = subs.FilterExpression.Value })
                    .Distinct()
                    .ToList();
            }
            else
            {
                subscriptions = collection.OfType<proc_GetSubscribersForEventRow>()
                    .Select((subs) => new SubscriptionInfo { EndTo = subs.ServiceIdentifier.Value, ListeningUri = subs.ListeningUri.Value, EventName = aEventName, IsListening = subs.IsListening.Value, FilterExpression = subs.FilterExpression.Value })
                    .Distinct()
                    .ToList();
            }
            return subscriptions;
        }
    }
}
