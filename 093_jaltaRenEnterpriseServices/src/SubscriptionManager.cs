/*
 * Keeps event subscriptions and service registrations for a messaging service, storing them
 * through stored-procedure command objects and holding an in-process map from service identifier
 * strings to WCF callback channels. The request/response methods (subscribe, unsubscribe,
 * register, unregister, list, cancel) call the matching SQL helper methods inside a try block. On
 * failure they log the exception and return it as an error on the response rather than throwing.
 * Cancellation always goes through CancelSubscriptionsFromSQL, which picks one criterion and, for
 * cancellation by event name, publishes a subscription-end message to each reachable endpoint.
 * RegisterService fills the callback map from the current OperationContext, UnRegisterService
 * removes entries, and after each change the map's size is copied to a performance counter.
 * Lookups read either that map or the registration table.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Configuration;
using System.Text;

using jaltaRen.DataAccess.Commands.Communications;
using jaltaRen.EnterpriseServices.Communications;
using jaltaRen.EnterpriseServices.Communications.Messages;
using jaltaRen.EnterpriseServices.Communications.Types;
using jaltaRen.EnterpriseServices.Diagnostics;
using jaltaRen.EnterpriseServices.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Types;

namespace jaltaRen.EnterpriseServices {
    /// <summary>
    /// Holds no instance state: every member is static, so the callback map and configuration
    /// lookups are shared by all callers in the process.
    /// </summary>
    public class SubscriptionManager {
        // Class Data
        private const double c_DEFAULTSUBSCRIPTIONEXPIRYMINS = 1440.0;
        /// <summary>
        /// Name of the appSettings key that overrides the default expiry of 1440 minutes (24
        /// hours).
        /// </summary>
        private const string c_SUBSCRIPTIONEXPIRYMINS = "SubscriptionExpiryMins";
        // Default Expiry time for Subscription
        public static double SubscriptionExpiryMins {
            // The setting is read again on every access with no caching, so a changed config value
            // takes effect the next time a subscription is created.
            get {
                double lMins = c_DEFAULTSUBSCRIPTIONEXPIRYMINS;
                // With no appSettings entries at all, the default is returned without looking up
                // the key.
                if (ConfigurationManager.AppSettings.HasKeys( )) {
                    string lStringvalue = ConfigurationManager.AppSettings.Get(c_SUBSCRIPTIONEXPIRYMINS);
                    if (String.IsNullOrEmpty(lStringvalue) == false) {
                        // Double.Parse uses the current culture and throws on text that is not a
                        // number; for example "60" gives 60 minutes. A bad value makes
                        // AddSubscription fail and report the error on its response.
                        lMins = Double.Parse(lStringvalue);
                    }
                }
                return lMins;
            }
        }

        // Local collection of callback references
        private static readonly ThreadSafeDictionary<string, IMessagingServiceCallback> mCallbackContextLookup = new ThreadSafeDictionary<string, IMessagingServiceCallback>( );

        #region UnSubscribe Method

        /// <summary>
        /// Responsible for removing a subscription to an event made by an anonymous 
        /// or user service
        /// </summary>
        /// <param name="request"> UnSubscribeRequest </param>
        /// <returns> UnSubscribeResponse </returns>
        public static UnSubscribeResponse RemoveSubscription (UnSubscribeRequest request) {
            // Unsubscribing is a cancellation by subscription ID and nothing else.
            UnSubscribeResponse lResponse = new UnSubscribeResponse( );
            try {
                if (request == null)
                    throw new ArgumentNullException("request");

                // Only SubscriptionID is set, so CancelSubscriptionsFromSQL takes its ID branch,
                // which leaves the notify flag false and sends no subscription-end message.
                CancelSubscriptionsRequest lcsRequest = new CancelSubscriptionsRequest { SubscriptionID = request.SubscriptionID };
                CancelSubscriptionsResponse cancelResponse = CancelSubscriptions(lcsRequest);
                cancelResponse.CheckErrorsAndThrow( );
            } catch (Exception exc) {
                // Failures are logged only at Debug level; the caller learns of them through
                // HasErrors and Error on the response.
                Logger.Log(Level.Debug, new Token(typeof(SubscriptionManager)), "UnSubscribe Failed {0}", exc);
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(exc);
            }
            return lResponse;
        }
        #endregion

        #region Subscribe Methods

        /// <summary>
        /// This method supports adding subscriptions from client services
        /// called by IMessagingService.Subscribe
        /// </summary>
        /// <param name="request"> SubscribeRequest Object </param>
        /// <returns> SubscribeResponse Object </returns>
        public static SubscribeResponse AddSubscription (SubscribeRequest request) {
            // Called for IMessagingService.Subscribe; builds the row values, stores them and
            // returns the new ID and expiry time.
            SubscribeResponse lResponse = new SubscribeResponse( );
            // Starts as Guid.Empty so the failure log below shows an empty ID when the error
            // happens before an identifier is generated.
            Guid lSubscriptionIdentifier = Guid.Empty;
            try {
                if (request == null)
                    throw new ArgumentNullException("request");

                // Expiry is local time plus the configured minutes; with the default it is now
                // plus 24 hours.
                DateTime lExpiry = DateTime.Now.AddMinutes(SubscriptionExpiryMins);
                // A new identifier is created on every call, so subscribing the same endpoint to
                // the same event twice goes to the store with two different IDs.
                lSubscriptionIdentifier = Guid.NewGuid( );
                AddSubscriptionToSQL(request, lSubscriptionIdentifier, lExpiry);
                // SubscriptionID and Expires are set only after the SQL call returns, so on
                // failure the response carries neither.
                lResponse.SubscriptionID = lSubscriptionIdentifier.ToString( );
                lResponse.Expires = lExpiry;
            } catch (Exception exc) {
                // Each request field is null-guarded here because the exception may have come from
                // a null request or a null EndTo.
                Logger.Log(Level.Debug, new Token(typeof(SubscriptionManager)), "Subscribe failure: name:{0} id:{1} end:{2} filter:{3} {4}", request == null ? null : request.EventName, lSubscriptionIdentifier, (request == null || request.EndTo == null) ? null : (object)request.EndTo.Identifier, request == null ? null : request.FilterExpression, exc);
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(exc);
            }
            return lResponse;
        }

        #endregion

        #region AddSubscriptionToSQL

        /// <summary>
        /// AddSubscriptionToSQL - adds an entry to tblSubscriptions
        /// for subscription purpose
        /// </summary>
        /// <param name="aRequest">SubscribeRequest</param>
        /// <param name="aSubscriptionID">Guid</param>
        /// <param name="aExpiry">DateTime</param>
        public static void AddSubscriptionToSQL (SubscribeRequest aRequest, Guid aSubscriptionID, DateTime aExpiry) {

            // Requires EventName and EndTo to be non-null as well, because both are dereferenced
            // below.
            if (aRequest == null)
                throw new ArgumentNullException("aRequest");

            // The event name is stored in lower case and a null filter is stored as an empty
            // string. Expiry and the creation time come from the caller and DateTime.Now.
            new proc_InsertUpdatetblSubscriptions {
                PIn_SubscriptionID = aSubscriptionID,
                PIn_EventName = aRequest.EventName.ToLower( ),
                PIn_DeliveryMode = aRequest.EndTo.GetDeliveryMode( ),
                PIn_EndTo = aRequest.EndTo.Identifier.ToString( ),
                PIn_Created = DateTime.Now,
                PIn_Expires = aExpiry,
                PIn_FilterExpression = (String.IsNullOrEmpty(aRequest.FilterExpression) ? "" : aRequest.FilterExpression)
            }.Execute( );
        }
        #endregion

        /// <summary>
        /// Turns a SubscriptionInfo's EndTo string and ListeningUri into an EndPoint.
        /// SubscriptionInfo is a struct, so the argument is never null.
        /// </summary>
        public static EndPoint GetEndpointFrom (SubscriptionInfo aSubscriptionInfo) {
            ServiceIdentifier lIdentifier = new ServiceIdentifier(aSubscriptionInfo.EndTo);
            EndPoint lEndPoint = new EndPoint(lIdentifier, aSubscriptionInfo.ListeningUri);

            return lEndPoint;
        }

        #region RegisterService Methods

        /// <summary>
        /// This method supports registering a MessagingService
        /// </summary>
        /// <param name="request"> RegisterServiceRequest Object </param>
        /// <returns> RegisterServiceResponse Object </returns>
        public static RegisterServiceResponse RegisterService (RegisterServiceRequest request) {

            // Stores the registration, then caches the caller's callback channel if the call came
            // in over a duplex WCF channel.
            RegisterServiceResponse lResponse = new RegisterServiceResponse( );
            // Initialised to empty strings so the error log has printable values even when the
            // request is null.
            string lServiceIdentifier = string.Empty;
            string lListeningUri = string.Empty;

            try {
                if (request == null || request.EndPoint == null)
                    throw new ArgumentNullException("request");

                lServiceIdentifier = request.EndPoint.Identifier.ToString( );
                lListeningUri = request.EndPoint.ListeningUri;
                // RegisterServiceToSQL derives both values from the request again, so these
                // arguments matter only for the log lines here.
                RegisterServiceToSQL(request, lServiceIdentifier, lListeningUri);
                Logger.Log(Level.Information, new Token(typeof(SubscriptionManager)), "RegisterService for = {0} @ {1}", lServiceIdentifier, lListeningUri);

            } catch (Exception exc) {
                Logger.Log(Level.Error, new Token(typeof(SubscriptionManager)), "RegisterService Failed for {0} @ {1} \n{2}", lServiceIdentifier, lListeningUri, exc);
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(exc);
            }

            // If the service is WCF and the incoming context is a Callback channel - cache the
            // channel
            if (OperationContext.Current != null) {
                // The caching below runs after the try block, so a callback is cached even when
                // the SQL registration failed.
                if (OperationContext.Current.Channel != null) {
                    // Only channels that implement the callback contract are cached; plain
                    // request/reply callers are not added to the map.
                    if (OperationContext.Current.Channel is IMessagingServiceCallback) {
                        IMessagingServiceCallback lCallback = OperationContext.Current.GetCallbackChannel<IMessagingServiceCallback>( );
                        // The key is the identifier's string form, the same key UnRegisterService
                        // removes and GetSubscriberForEndPoint looks up.
                        string lref = request.EndPoint.Identifier.ToString( );
                        // A new identifier is added with Add; a service that registers again goes
                        // through MergeSafe instead of Add.
                        if (mCallbackContextLookup.ContainsKey(lref) == false) {
                            mCallbackContextLookup.Add(lref, lCallback);
                        } else {
                            mCallbackContextLookup.MergeSafe(lref, lCallback);
                        }
                        if (Logger.ShouldLog(Level.Information)) {
                            Logger.Log(Level.Information, new Token(typeof(SubscriptionManager)), "Client Callback Count: {0}", mCallbackContextLookup.Count);
                        }
                    }
                }
            }
            // The counter reflects the number of cached callback channels, not the number of rows
            // in the registration table, and is only written when the counters were created.
            if (MessagingServicePerformanceCounters.Instance.CreatedSuccessfully) {
                MessagingServicePerformanceCounters.Instance.TotalRegisteredServices.RawValue = mCallbackContextLookup.Count;
            }
            return lResponse;
        }
        #endregion


        #region RegisterServiceToSQL

        /// <summary>
        /// RegisterServiceToSQL - adds an entry in tblServiceRegistration
        /// for all types of service endpoints
        /// </summary>
        /// <param name="aRequest">RegisterServiceRequest</param>
        /// <param name="aServiceIdentifier">String</param>
        /// <param name="aListeningUri">String</param>
        public static void RegisterServiceToSQL (RegisterServiceRequest aRequest, string aServiceIdentifier, string aListeningUri) {

            // Writes one registration row per service identifier through the insert/update
            // procedure.
            if (aRequest == null || aRequest.EndPoint == null)
                throw new ArgumentNullException("aRequest");

            // Both parameters are overwritten from the request, so whatever the caller passed in
            // is not used.
            aServiceIdentifier = aRequest.EndPoint.Identifier.ToString( );
            aListeningUri = aRequest.EndPoint.ListeningUri;
            // Every registration written here is marked as listening. The user-service flag comes
            // from the identifier itself.
            new usp_InsertUpdatetblServiceRegistration {
                PIn_ServiceIdentifier = aRequest.EndPoint.Identifier.ToString( ),
                PIn_ListeningUri = aListeningUri,
                PIn_IsListening = true,
                PIn_IsUserService = aRequest.EndPoint.Identifier.IsUserService
            }.Execute( );
        }

        #endregion


        #region UnRegisterService Method

        /// <summary>
        /// Unregister a Messaging Service.
        /// Remove the subscriptions as well if UnRegisterEvents is true
        /// </summary>
        /// <param name="request"> UnRegisterServiceRequest </param>
        /// <returns> UnRegisterServiceResponse </returns>
        public static UnRegisterServiceResponse UnRegisterService (UnRegisterServiceRequest request) {
            // Unlike the other entry points there is no null check on request; a null request
            // fails inside the try and comes back as an error on the response.
            UnRegisterServiceResponse lResponse = new UnRegisterServiceResponse( );
            try {
                // When UnregisterEvents is set, the service's subscriptions are cancelled by EndTo
                // first. That branch of CancelSubscriptionsFromSQL sends no subscription-end
                // notices.
                if (request.UnregisterEvents) {
                    CancelSubscriptionsRequest lscRequest = new CancelSubscriptionsRequest {
                        EndTo = request.EndPoint.Identifier.ToString( )
                    };
                    // An error while cancelling stops the sequence here, so the registration row
                    // and the cached callback are kept.
                    CancelSubscriptions(lscRequest).CheckErrorsAndThrow( );
                }
                // The registration row is deleted before the callback is removed. If the delete
                // throws, the callback stays in the map.
                UnRegisterServiceFromSQL(request);
                // Removing by key means a service that registered without a callback channel is
                // simply not found here.
                mCallbackContextLookup.RemoveSafe(request.EndPoint.Identifier.ToString( ));
                if (MessagingServicePerformanceCounters.Instance.CreatedSuccessfully) {
                    // Keeps the registered-services counter in line with the map after the
                    // removal.
                    MessagingServicePerformanceCounters.Instance.TotalRegisteredServices.RawValue = mCallbackContextLookup.Count;
                }
            } catch (Exception exc) {
                Logger.Log(Level.Debug, new Token(typeof(SubscriptionManager)), "UnRegisterService Failed {0}", exc);
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(exc);
            }
            return lResponse;
        }
        #endregion

        #region UnRegisterServiceFromSQL

        /// <summary>
        /// UnRegisterServiceFromSQL - removes registeration from the database
        /// </summary>
        /// <param name="aRequest">UnRegisterServiceRequest</param>
        public static void UnRegisterServiceFromSQL (UnRegisterServiceRequest aRequest) {
            // Deletes by the identifier's string form, matching how RegisterServiceToSQL stored
            // it.
            new usp_DeletetblServiceRegistration { PIn_ServiceIdentifier = aRequest.EndPoint.Identifier.ToString( ) }.Execute( );
        }
        #endregion

        #region GetRegisteredServices Methods

        /// <summary>
        /// Returns a listing of registered services based on the request 
        /// </summary>
        /// <param name="request"> GetRegisteredServicesRequest </param>
        /// <returns> GetRegisteredServicesResponse </returns>
        public static GetRegisteredServicesResponse GetRegisteredServices (GetRegisteredServicesRequest request) {
            // Reads registrations from the database, not from the callback map, so services
            // without a cached channel are listed too.
            GetRegisteredServicesResponse lResponse = new GetRegisteredServicesResponse( );
            try {
                if (request == null)
                    throw new ArgumentNullException("request");
                IEnumerable<EndPoint> lEndPointRecords = GetRegisteredServicesFromSQL(request);

                // ToArray runs the row mapping inside the try, so any parsing error below becomes
                // an error response.
                lResponse.Services = lEndPointRecords.ToArray( );

            } catch (Exception exc) {
                Logger.Log(Level.Debug, new Token(typeof(SubscriptionManager)), "GetRegisteredServices Failed {0}", exc);
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(exc);
            }
            return lResponse;
        }
        #endregion

        #region GetRegisteredServicesFromSQL

        /// <summary>
        /// GetRegisteredServicesFromSQL - returns all entries from tblServiceRegistration
        /// for all or some service endpoints
        /// </summary>
        /// <param name="aRequest">GetRegisteredServicesRequest</param>
        /// <returns>IEnumerable EndPoint</returns>
        public static IEnumerable<EndPoint> GetRegisteredServicesFromSQL (GetRegisteredServicesRequest aRequest) {
            // Without a filter, the command runs with its parameters unset and returns whatever
            // the procedure gives for that case.
            List<EndPoint> lResults = new List<EndPoint>( );
            proc_GetRegisteredServices lCommand = new proc_GetRegisteredServices( );
            if (aRequest.Filter != null) {
                // FilterUserServices wins if both flags are set. It asks for non-user services
                // (false), and FilterSystemServices asks for user services (true).
                if (aRequest.Filter.FilterUserServices) {
                    lCommand.PIn_IsUserService = false;
                } else if (aRequest.Filter.FilterSystemServices) {
                    lCommand.PIn_IsUserService = true;
                }
                // An empty or null filter expression leaves the parameter unset rather than
                // passing an empty string.
                if (!String.IsNullOrEmpty(aRequest.Filter.FilterExpression)) {
                    lCommand.PIn_FilterExpression = aRequest.Filter.FilterExpression;
                }
            }
            proc_GetRegisteredServicesRowCollection lRecords = lCommand.Execute( );
            if (lRecords.Count > 0) {
                for (int i = 0; i < lRecords.Count; i++) {
                    proc_GetRegisteredServicesRow lRow = lRecords[i];
                    // The stored identifier is parsed as a Uri; a malformed value throws
                    // UriFormatException and fails the whole listing.
                    EndPoint lEndPoint = new EndPoint {
                        Identifier = new ServiceIdentifier(new Uri((string)lRow.ServiceIdentifier)),
                        ListeningUri = (string)lRow.ListeningUri,
                        IsListening = (bool)lRow.IsListening
                    };
                    lResults.Add(lEndPoint);
                }
            }
            return lResults;
        }
        #endregion

        #region GetAllRegisteredServiceEndpoints Method

        /// <summary>
        /// Returns a listing of all registered service
        /// </summary>
        public static IEnumerable<EndPoint> GetAllRegisteredServiceEndpoints () {
            // Walks only the identifiers in the callback map, so only services that registered
            // over a callback channel in this process appear. Each key runs a full registration
            // query.
            List<EndPoint> lResults = new List<EndPoint>( );
            foreach (string lKey in GetAllRegisteredServiceIdentifiers( )) {
                EndPoint lEndPoint = GetEndPointFromServiceIdentifier(lKey);
                // Identifiers with no matching row, or whose lookup failed, come back as null and
                // are skipped.
                if (lEndPoint != null)
                    lResults.Add(lEndPoint);
            }
            return lResults;
        }

        public static IEnumerable<string> GetAllRegisteredServiceIdentifiers () {
            // These keys come from the in-process callback map, not from the database.
            return mCallbackContextLookup.Keys;
        }

        public static IEnumerable<IMessagingServiceCallback> GetAllSubscribers () {
            // Returns the cached callback channels themselves, one per registered identifier key.
            return mCallbackContextLookup.Values;
        }

        public static IMessagingServiceCallback GetSubscriberForEndPoint (EndPoint endpoint) {
            IMessagingServiceCallback lServiceCallback = null;

            // TryGetValue leaves the result null when the endpoint has no cached channel, so
            // callers must handle null.
            mCallbackContextLookup.TryGetValue(endpoint.Identifier.ToString( ), out lServiceCallback);
            return lServiceCallback;
        }

        #endregion

        #region CancelSubscriptions Methods

        /// <summary>
        /// Cancels subscriptions based on the parameters in the request.  SubscriptionID of 
        /// Guid.Empty, EventName and Endpoint are all Null forces the issue to delete subscriptions 
        /// from the blackboard but does not send a subscriptionend notice
        /// </summary>
        /// <param name="request"> CancelSubscriptionsRequest Object </param>
        /// <returns> CancelSubscriptionsResponse Object </returns>
        public static CancelSubscriptionsResponse CancelSubscriptions (CancelSubscriptionsRequest request) {
            // No null check here; CancelSubscriptionsFromSQL throws ArgumentNullException, which
            // is caught and returned as an error on the response.
            CancelSubscriptionsResponse lResponse = new CancelSubscriptionsResponse( );
            try {
                CancelSubscriptionsFromSQL(request);
            } catch (Exception exc) {
                Logger.Log(Level.Debug, new Token(typeof(SubscriptionManager)), "CancelSubscriptions Failed {0}", exc);
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(exc);
            }
            return lResponse;
        }

        #endregion

        #region CancelSubscriptionsFromSQL

        /// <summary>
        /// CancelSubscriptionsFromSQL - cancels subscriptions based on the
        /// parameters in the request
        /// </summary>
        /// <param name="aRequest">CancelSubscriptionsRequest object</param>
        public static void CancelSubscriptionsFromSQL (CancelSubscriptionsRequest aRequest) {
            if (aRequest == null)
                throw new ArgumentNullException("aRequest");

            // The connection string is set explicitly on this command, unlike the other commands
            // in this class.
            proc_CancelSubscriptions lCommand = new proc_CancelSubscriptions {
                ConnectionString = jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString( )
            };
            bool lRaiseSubscriptionEnd = false;
            // Only one criterion is used, in the order SubscriptionID, EventName, EndTo. For
            // example, a request with both EventName and EndTo cancels by event name only and
            // sends notices. If all three are empty, the command runs with none of them set.
            if (!String.IsNullOrEmpty(aRequest.SubscriptionID)) {
                // SqlGuid parses the string and throws on text that is not a GUID.
                lCommand.SubscriptionID = new SqlGuid(aRequest.SubscriptionID);
            } else if (!String.IsNullOrEmpty(aRequest.EventName)) {
                lCommand.EventName = aRequest.EventName;
                lRaiseSubscriptionEnd = true;
            } else if (!String.IsNullOrEmpty(aRequest.EndTo)) {
                lCommand.EndTo = aRequest.EndTo;
                // Cancelling by endpoint deliberately does not notify, since the endpoint itself
                // is usually the one going away.
                lRaiseSubscriptionEnd = false;
            }
            List<proc_CancelSubscriptionsRow> lResults = lCommand.Execute( );

            // Rows returned by the procedure describe the cancelled subscriptions and are used
            // only for notification.
            if (lResults.Count > 0) {
                if (lRaiseSubscriptionEnd) {
                    StringBuilder lSb = new StringBuilder( );
                    for (int i = 0; i < lResults.Count; i++) {
                        proc_CancelSubscriptionsRow lRow = lResults[i];
                        string lUri = (string)lRow.ListeningUri;
                        // Endpoints with no URI or with the WS-Addressing anonymous role URI have
                        // no address to call back, so they get no notice.
                        if (!string.IsNullOrEmpty(lUri) && lUri != "http://schemas.xmlsoap.org/ws/2004/03/addressing/role/anonymous/") {
                            ServiceIdentifier lSID = new ServiceIdentifier((string)lRow.EndTo);
                            EndPoint lEndPoint = new EndPoint(lSID, lUri) { IsListening = (bool)lRow.IsListening };

                            // The source endpoint carries the event name in its ListeningUri
                            // field, so the recipient can tell which event's subscription ended.
                            EndPoint lServerEndPoint = new EndPoint { ListeningUri = (string)lRow.EventName };

                            #region Inform the remote party that it's outta here

                            // Each publish has its own try, so one unreachable endpoint does not
                            // stop notices to the rest; failures are collected in the builder.
                            try {
                                Publisher.Publish(lServerEndPoint, lEndPoint, "http://www.jaltaren.com/es/2005/07/communications/SubscriptionEndAction", null);
                            } catch (Exception exc) {
                                lSb.Append(exc.ToString( ));
                                lSb.Append(Environment.NewLine);
                            }
                            #endregion
                        }
                    }
                    // This is thrown only after every notice has been tried, and the database
                    // cancellation has already been done by then.
                    if (lSb.Length > 0)
                        throw new Exception("Errors canceling the following subscriptions " + lSb);
                }
            }
        }
        #endregion

        #region GetEndPointFromServiceIdentifier

        /// <summary>
        /// Returns the endpoint for a given service identifier 
        /// </summary>
        /// <param name="identifier">Service Identifier</param>
        /// <returns>EndPoint</returns>
        public static EndPoint GetEndPointFromServiceIdentifier (string identifier) {
            // Loads every registration and filters in memory with an exact, case-sensitive string
            // match. It returns the first match or null, and also returns null when the query
            // fails.
            EndPoint lEndPoint = null;
            try {
                proc_GetRegisteredServices lGetEndPoints = new proc_GetRegisteredServices();
                proc_GetRegisteredServicesRowCollection lRecordset = lGetEndPoints.Execute();

                // OfType is needed because the row collection is not a generic sequence of rows.
                lEndPoint = lRecordset.OfType<proc_GetRegisteredServicesRow>( )
                 .Where(service => service.ServiceIdentifier.Value.Equals(identifier))
                 .Select(service => new EndPoint {
                     Identifier = new ServiceIdentifier(service.ServiceIdentifier.Value),
                     ListeningUri = service.ListeningUri.Value,
                     IsListening = service.IsListening.Value
                 }).FirstOrDefault( );
            } catch (Exception exc) {
                // Errors are swallowed after logging, so callers cannot tell a failed lookup from
                // an unknown identifier.
                Logger.Log(Level.Debug, new Token(typeof(SubscriptionManager)), "getEndPoint failed {0}", exc);
            }
            return lEndPoint;
        }
        #endregion From SQL

        #region GetAllSubscribersForEvent Method

        /// <summary>
        /// Returns a listing of registered services based on the event name.
        /// </summary>
        /// <param name="aEventName"> Event Name </param>
        /// <param name="servicesOnly"> Bool </param>
        /// <returns> Subscription Collection </returns>
        public static List<SubscriptionInfo> GetAllSubscribersForEvent (string aEventName, bool servicesOnly) {
            // Builds one SubscriptionInfo per subscriber row, with the event name copied from the
            // argument rather than read from the row.
            List<SubscriptionInfo> lsubscriptions;

            // The event name is passed as given, with no lower-casing, while AddSubscriptionToSQL
            // stores names in lower case.
            proc_GetSubscribersForEvent lCommand = new proc_GetSubscribersForEvent { PIn_EventName = aEventName };
            proc_GetSubscribersForEventRowCollection lprecords = lCommand.Execute( );

            // servicesOnly keeps rows whose identifier contains "SYSTEM" in that exact case; other
            // identifiers are dropped.
            if (servicesOnly) {
                // Distinct on the struct uses value equality over all five fields, so repeated
                // rows from the procedure collapse into one entry.
                lsubscriptions = lprecords.OfType<proc_GetSubscribersForEventRow>( )
                    .Where(subs => subs.ServiceIdentifier.Value.Contains("SYSTEM"))
                    .Select(subs => new SubscriptionInfo {
                        EndTo = subs.ServiceIdentifier.Value,
                        ListeningUri = subs.ListeningUri.Value,
                        EventName = aEventName,
                        IsListening = subs.IsListening.Value,
                        FilterExpression = subs.FilterExpression.Value
                    }).Distinct<SubscriptionInfo>().ToList<SubscriptionInfo>();

            } else {
                // Same projection without the identifier filter, so every row the procedure
                // returns is included once.
                lsubscriptions = lprecords.OfType<proc_GetSubscribersForEventRow>( )
                    .Select(subs => new SubscriptionInfo {
                        EndTo = subs.ServiceIdentifier.Value,
                        ListeningUri = subs.ListeningUri.Value,
                        EventName = aEventName,
                        IsListening = subs.IsListening.Value,
                        FilterExpression = subs.FilterExpression.Value
                    }).Distinct<SubscriptionInfo>().ToList<SubscriptionInfo>();
            }
            return lsubscriptions;
        }
        #endregion
        #region GetNumberOfSubscribers Methods

        /// <summary>
        /// Returns the number of subscribers to an event 
        /// </summary>
        /// <param name="request"> SubscribeRequest </param>
        /// <returns> Integer </returns>
        public static int GetNumberOfSubscribers (SubscribeRequest request) {
            // Forwards the event name, endpoint identifier string and filter to the overload
            // below; request and EndTo must be non-null.
            return GetNumberOfSubscribers(request.EventName, request.EndTo.Identifier.ToString( ), request.FilterExpression);
        }


        /// <summary>
        /// Returns the number of subscribers to an event 
        /// </summary>
        /// <param name="eventName"> the name of the event </param>
        /// <param name="identifier"> endpoint </param>
        /// <param name="filterExpression"> filter expression </param>
        /// <returns> integer </returns>
        public static int GetNumberOfSubscribers (string eventName, string identifier, string filterExpression) {
            int numSubScribers = 0;
            proc_GetSubscribersForEvent lCommand = new proc_GetSubscribersForEvent { PIn_EventName = eventName };
            proc_GetSubscribersForEventRowCollection lprecords = lCommand.Execute( );
            // The result is the raw row count the procedure returns for the event, with no
            // de-duplication.
            numSubScribers = lprecords.Count;

            return numSubScribers;
        }

        /// <summary>
        /// Returns the number of subscribers for a specific Unsubscribe request
        /// </summary>
        /// <param name="request"> UnSubscribeRequest object </param>
        /// <returns> Integer </returns>
        public static int GetNumberOfSubscribers (UnSubscribeRequest request) {
            // Counts by running an ad-hoc query directly instead of a generated command. Any error
            // is logged and gives 0, the same as no match.
            int numSubscribers = 0;
            try {
                using (System.Data.SqlClient.SqlConnection cnn = jaltaRen.DataAccess.ConnectionUtilty.CreateConnection( )) {
                    cnn.Open( );
                    using (System.Data.SqlClient.SqlCommand command = cnn.CreateCommand( )) {
                        // The WHERE clause joins subscriptions to registrations, so a subscription
                        // whose endpoint has no registration row is not counted. DISTINCT merges
                        // identical rows.
                        command.CommandText = "SELECT DISTINCT sub.EndTo AS ServiceIdentifier, reg.ListeningUri, reg.IsListening, sub.FilterExpression FROM tblSubscriptions sub, tblServiceRegistration reg WHERE sub.SubscriptionID = @SubscriptionID AND sub.EndTo = reg.ServiceIdentifier";
                        command.CommandType = System.Data.CommandType.Text;
                        // A null SubscriptionID is sent as DBNull, and with standard SQL null
                        // semantics the equality test then matches no row.
                        command.Parameters.AddWithValue("@SubscriptionID", (object)request.SubscriptionID ?? DBNull.Value);
                        using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader( )) {
                            // Rows are counted one by one as the reader advances, since the query
                            // returns rows rather than a count.
                            while (reader.Read( )) {
                                numSubscribers++;
                            }
                        }
                    }
                }
            } catch (Exception exc) {
                Logger.Log(Level.Debug, new Token(typeof(SubscriptionManager)), "Error in GetNumberOfSubscribers {0}", exc);
            }
            return numSubscribers;
        }
        #endregion

    }

    /// <summary>
    /// A value type, so Distinct in GetAllSubscribersForEvent compares all five properties rather
    /// than references.
    /// </summary>
    public struct SubscriptionInfo {
        public string EndTo { get; set; }
        public string ListeningUri { get; set; }
        public string EventName { get; set; }
        public bool IsListening { get; set; }
        public string FilterExpression { get; set; }
    }
}
