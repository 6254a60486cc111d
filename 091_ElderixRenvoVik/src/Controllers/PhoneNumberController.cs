/*
 * Exposes HTTP GET endpoints that work out the country, area and region of a phone number and
 * format it for dialing. The endpoints first find a media server for the port or queue of a call.
 * Then, with that server's area code and the cached area codes, they build a phone number matcher
 * and read the outbound number info. The matcher can also be built from a caller-supplied server,
 * or from one set up in memory from a country name. Each endpoint logs any exception and returns a
 * default: an empty response, an empty number info or the input number unchanged.
 */
using IZenvafenDataContext = Elderix.DralelioConfig.Models.EntityFramework.IZenvafenDataContext;
#pragma warning disable 1591

namespace Elderix.RenvoVik.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Web.Http;
    using System.Web.Http.Description;

    using Csla;
    using jaltaRen.Ivr.Common.DataContracts;

    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.CallAccounting;
    using jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberMatching;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Configuration.BusinessObjects.MediaServers;
    using jaltaRen.Configuration.BusinessObjects.Notifications;
    using jaltaRen.Configuration.BusinessObjects.OCS;
    using jaltaRen.Framework.Common.Logging;

    using Elderix.RenvoVik.Models.EntityFramework;
    using Elderix.RenvoVik.Services;

    /// <summary>
    /// Provides API access to phone number information.
    /// </summary>
    [RoutePrefix("api/v1/phonenumbers")]
    [ApiExplorerSettings(IgnoreApi = true)]
    public class PhoneNumberController : ApiController
    {
        /// <summary>
        /// The object that contains state for the API.
        /// </summary>
        private readonly IZenvafenDataContext mDb;

        /// <summary>
        /// Read only by GetMediaServerByDevice, whose license flag decides whether devices are
        /// looked up as extensions or as endpoints.
        /// </summary>
        private readonly IConfiguration mConfiguration;
        /// <summary>
        /// Supplies the media server for formatting and the area codes found by ID or by name.
        /// FindAreaCodeId loads its area codes from a collection instead.
        /// </summary>
        private readonly IObservableEntityCache mEntityCache;

        /// <summary>
        /// Initializes a new instance of the <see cref="PhoneNumberController" /> class.
        /// </summary>
        /// <param name="db">The database access object to use.</param>
        /// <param name="configuration">The <see cref="IConfiguration"/> to use.</param>
        /// <param name="entityCache">The entity cache to use.</param>
        public PhoneNumberController(IZenvafenDataContext db, IConfiguration configuration, IObservableEntityCache entityCache)
        {
            mDb = db;
            mConfiguration = configuration;
            mEntityCache = entityCache;
        }

        /// <summary>
        /// Gets area and country code of the destination from the idd rules of the site.
        /// </summary>
        /// <returns> Returns the DestinationInfoResponse that has area and country code of the destination.</returns>
        [HttpGet]
        [Route("AreaAndCountryCodeOfDestination")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Done to suppress the exception of any sort inside this method.")]
        public DestInfoResponse GetAreaAndCountryCodeOfDestination(string destinationNumber, string port)
        {
            // Created before the try, so a failed match or an exception still returns a response,
            // with both ids left unset.
            DestInfoResponse response = new DestInfoResponse();

            try
            {
                // Falls back to the first voice-only media server when nothing matches the port,
                // so this is null only if no such server exists.
                var mediaServer = GetMediaServerByDevice(port);
                OutboundPhoneNumber destination;
                // Returns false when the server's area code is unknown, no matcher is built, or
                // country, area and region ids all come back empty.
                if (GetPhoneNumberInfo(destinationNumber, mediaServer, out destination))
                {
                    response.destinationAreadCodeId = destination.AreaCityId;
                    response.DestinationCountryId = destination.CountryId;
                }
                else
                {
                    Logger.Log(this, Level.Notice, "Did not find match for destination [{0}]", destinationNumber);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Notice, "Error getting area and country code of destination number");
                Logger.Log(this, ex);
            }

            return response;
        }

        /// <summary>
        /// Parses the number with a caller-supplied media server when one is given. Otherwise it
        /// sets up a 10-digit server in memory from the named country and prefixes the country
        /// code. If no matcher could be built, it returns a new empty OutboundPhoneNumber.
        /// </summary>
        [HttpGet]
        [Route("PhoneNumberInformation")]
        public OutboundPhoneNumber GetPhoneNumberInformation(IMediaServer mediaServer, string ani, string callerPhoneNumber, string countryName = "")
        {
            IPhoneNumberMatcher matcher = null;
            string result = string.Empty;
            int maxDialLength = 0;
            string outgoingPrefix = string.Empty;

            // Holds the given server, or the server set up in memory when none was given. The
            // later checks run against this variable.
            IMediaServer webCallbackMediaServer = mediaServer;
            OutboundPhoneNumber data = new OutboundPhoneNumber();
            try
            {
                if (mediaServer != null)
                {
                    // Used only to pad numbers that are too short.
                    maxDialLength = mediaServer.MaxDigitsDialed;

                    AreaCityCode areaCityCode = AreaCityCode.GetByID(mediaServer.AreaCodeID);
                    if (areaCityCode != null)
                    {
                        outgoingPrefix = areaCityCode.Code;
                        matcher = PhoneNumberMatcherFactory.CreateFrom(webCallbackMediaServer, null);
                        result = callerPhoneNumber;
                        // The country code is added only when both numbers are longer than the
                        // server's maximum. With a maximum of 4, caller "6135551234" and ANI
                        // "6135550000" get the prefix, but an ANI of "2001" leaves the caller
                        // number as it is. A null caller number or ANI throws here, and the outer
                        // handler returns the empty result.
                        if (webCallbackMediaServer != null && callerPhoneNumber.Length > webCallbackMediaServer.MaxDigitsDialed && ani.Length > webCallbackMediaServer.MaxDigitsDialed)
                        {
                            result = PhoneNumberMatcherFactory.GetPhoneNumberIncludingCountryCode(ani, callerPhoneNumber, new Token(string.Empty));
                        }
                        else
                        {
                            Logger.Log(this, Level.Debug, "Skipping the appending of the country code as the number is local [{0}] or ANI [{1}] is internal", result, ani);
                        }

                        Logger.Log(this, Level.Debug, "Phone number is [{0}]", result);
                    }
                    else
                    {
                        Logger.Log(this, Level.Notice, "Could not find an AreaCityCode with ID [{0}] for the Media Server", mediaServer.AreaCodeID);
                    }
                }
                else
                {
                    // Built only in memory with fixed 10-digit limits, so the matcher and the
                    // padding below have dialing limits to work with.
                    webCallbackMediaServer = ICP3300MediaServer.New();
                    webCallbackMediaServer.MinDigitsDialed = 10;
                    webCallbackMediaServer.MaxDigitsDialed = 10;

                    // Exact, case-sensitive name match. With the default empty countryName, only a
                    // country whose name is empty would match. When none matches, CountryRefID
                    // keeps whatever New() gave it.
                    Country country = CountryCollection.GetAll().Find(c => c.Name == countryName);
                    if (country != null)
                    {
                        webCallbackMediaServer.CountryRefID = country.ID;
                    }

                    // Runs even when no country was found, using whatever CountryRefID the server
                    // holds at this point.
                    webCallbackMediaServer.AreaCodeID = FindAreaCodeId(webCallbackMediaServer.CountryRefID, callerPhoneNumber);

                    Logger.Log(this, Level.Debug, string.Format("Web callback MinDigitsDialed: [{0}], MaxDigitsDialed: [{1}]", webCallbackMediaServer.MinDigitsDialed, webCallbackMediaServer.MaxDigitsDialed));
                    // Both checks must pass before a matcher is created. If either fails, matcher
                    // stays null and the method returns the empty OutboundPhoneNumber.
                    if (webCallbackMediaServer.CountryRefID != Guid.Empty)
                    {
                        if (country != null)
                        {
                            matcher = PhoneNumberMatcherFactory.CreateFrom(webCallbackMediaServer, null);
                            maxDialLength = webCallbackMediaServer.MaxDigitsDialed;
                            AreaCityCode webAreaCityCode = GetAreaCityCodeById(webCallbackMediaServer.AreaCodeID);
                            if (webAreaCityCode != null)
                            {
                                outgoingPrefix = webAreaCityCode.Code;
                            }

                            // Country code "1" and caller "6135551234" give "16135551234".
                            result = string.Format("{0}{1}", country.CountryCode, callerPhoneNumber);
                        }
                        else
                        {
                            Logger.Log(this, Level.Notice, "Could not find CountryRefID for country [{0}]", countryName);
                        }
                    }
                }

                if (matcher != null && webCallbackMediaServer != null)
                {
                    if (!string.IsNullOrEmpty(result))
                    {
                        // A number shorter than the minimum is replaced, not extended: prefix
                        // "613" padded to 10 gives "6135555555". If the maximum is not longer than
                        // the prefix, PadRight leaves the prefix unchanged.
                        if (result.Length < webCallbackMediaServer.MinDigitsDialed)
                        {
                            result = outgoingPrefix.PadRight(maxDialLength, '5');
                        }

                        PhoneNumberDataCommand command = new PhoneNumberDataCommand(matcher, result, webCallbackMediaServer.AreaCodeID, PhoneNumberDataCommand.PhoneNumberFunctions.GetOutboundFromPhoneNumber);

                        try
                        {
                            // Execute returns the executed command. If it throws, command still
                            // refers to the unexecuted instance, and its OutboundPhoneNumber is
                            // returned as is.
                            command = DataPortal.Execute(command);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(this, Level.Notice, "Error calling executing PhoneNumerDataCommand");
                            Logger.Log(this, ex);
                        }

                        data = command.OutboundPhoneNumber;
                    }
                    else
                    {
                        Logger.Log(this, Level.Notice, "The phone number was null");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Notice, "Error trying to get phone number area and country code");
                Logger.Log(this, ex);
            }

            return data;
        }

        /// <summary>
        /// Uses two media servers. The server named by mediaServerRefId does the formatting. The
        /// server found from the original call's port or queue parses the number into country and
        /// area ids. The input comes back unchanged if the first server is missing, parsing fails
        /// or anything throws.
        /// </summary>
        [HttpGet]
        [Route("GetFullyQualifiedPhoneNumber")]
        public string GetFullyQualifiedPhoneNumber(Guid mediaServerRefId, string phoneNumber, string portOrQueueOfOriginalCall)
        {
            try
            {
                MediaServerBase mediaServer = mEntityCache.GetDevice<MediaServerBase>(mediaServerRefId);
                if (mediaServer == null)
                {
                    Logger.Log(this, Level.Notice, "A media server wasn't found so no attempt will be made to format phone number {0}", phoneNumber);
                    return phoneNumber;
                }

                var callerMediaServer = GetMediaServerByDevice(portOrQueueOfOriginalCall);

                OutboundPhoneNumber phoneNumberInfo;
                if (GetPhoneNumberInfo(phoneNumber, callerMediaServer, out phoneNumberInfo))
                {
                    // The preferred IDD prefix comes from the application settings, not from
                    // either server.
                    return PhoneNumber.GetFullyQualifiedPhoneNumber(mediaServer, phoneNumber, phoneNumberInfo.CountryId, phoneNumberInfo.AreaCityId, null, Properties.Settings.Default.PreferredIDDPrefix);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return phoneNumber;
        }

        /// <summary>
        /// Gets the media server associated with the provided device.
        /// </summary>
        /// <param name="device">The device to find a media server for.</param>
        /// <returns>Returns the media server with the given device.</returns>
        private IMediaServer GetMediaServerByDevice(string device)
        {
            IMediaServer mediaServer = null;

            // The license flag decides the lookup. Licensed sites match an extension by its
            // Reporting value; others match an endpoint by its LineUri.
            if (mConfiguration.LicenseInfo.IsLicensedForElderixCC)
            {
                var extension = new ExtensionCollection().Where(Extension.Properties.Reporting, device).Load().FirstOrDefault();
                if (extension != null)
                {
                    mediaServer = extension.GetMediaServer();
                }
            }
            else
            {
                var endpoint = new EndpointCollection().Where(Endpoint.Properties.LineUri, device).Load().FirstOrDefault();
                if (endpoint != null)
                {
                    mediaServer = endpoint.GetMediaServer();
                }
            }

            // Queues are tried only when no extension or endpoint gave a server, matched on the
            // queue's Reporting value.
            if (mediaServer == null)
            {
                var queue = new QueueCollection().Where(QueueBase.Properties.Reporting, device).Load().FirstOrDefault();
                if (queue != null)
                {
                    mediaServer = queue.GetMediaServer();
                }
            }

            // The last fallback ignores the device entirely, so the server returned may have
            // nothing to do with the call.
            if (mediaServer == null)
            {
                Logger.Log(this, Level.Debug, "Could not find MediaServer based on device [{0}], will try find the first voice media server", device);
                mediaServer = new MediaServerCollection().WhereIsVoiceOnly().Load().FirstOrDefault();
            }

            return mediaServer;
        }

        /// <summary>
        /// Gets the area and country code of the caller's number.
        /// </summary>
        /// <param name="phoneNumber">The number to be matched and parsed.</param>
        /// <returns>Returns the phone number info of specified number and current media server.</returns>
        private bool GetPhoneNumberInfo(string phoneNumber, IMediaServer mediaServer, out OutboundPhoneNumber phoneNumberInfo)
        {
            // Set first so that most false returns leave it null. The one exception is a match
            // with all three ids empty, which returns false with the non-null info still set.
            phoneNumberInfo = null;
            try
            {
                // A null mediaServer throws here; the handler below catches it and returns false.
                if (GetAreaCityCodeById(mediaServer.AreaCodeID) == null)
                {
                    Logger.Log(this, Level.Notice, "Could not find area city code with ID [{0}]", mediaServer.AreaCodeID);
                    return false;
                }

                // The matcher gets the cache lookup for resolving area codes by ID.
                var phoneNumMatcher = PhoneNumberMatcherFactory.CreateFrom(mediaServer, GetAreaCityCodeById);
                if (phoneNumMatcher == null)
                {
                    Logger.Log(this, Level.Notice, "Phone number matcher is null for media server [{0}]", mediaServer.Name);
                    return false;
                }

                // Area codes named in the number are resolved through the cache by exact name.
                phoneNumberInfo = phoneNumMatcher.GetOutboundFromPhoneNumber(phoneNumber, mediaServer.AreaCodeID, GetAreaCityCodesByName);
                if (phoneNumberInfo.CountryId == Guid.Empty && phoneNumberInfo.AreaCityId == Guid.Empty && phoneNumberInfo.RegionId == Guid.Empty)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the cached area code for the ID; GetPhoneNumberInfo checks the result for null.
        /// </summary>
        private AreaCityCode GetAreaCityCodeById(Guid id)
        {
            return mEntityCache.GetDevice<AreaCityCode>(id);
        }

        /// <summary>
        /// Exact, case-sensitive comparison on Name.
        /// </summary>
        private IEnumerable<AreaCityCode> GetAreaCityCodesByName(string name)
        {
            return mEntityCache.GetDevices<AreaCityCode>(d => d.Name == name);
        }

        /// <summary>
        /// Picks the country's area code that is the longest prefix of the number. If none matches,
        /// it takes the first loaded code. It returns Guid.Empty only when the country has no
        /// codes, or when the chosen code's ID is itself empty.
        /// </summary>
        private static Guid FindAreaCodeId(Guid countryId, string phoneNumber)
        {
            AreaCityCodeCollection areaCityCodes = new AreaCityCodeCollection().Where(AreaCityCode.Properties.CountryRefId, countryId).Load();

            // Starting at -1 lets any match win over no match. The longest code that starts the
            // number wins. For "6135551234", "613" beats "555", which does not start it.
            int bestMatch = -1;
            Guid bestId = Guid.Empty;

            foreach (AreaCityCode areaCityCode in areaCityCodes)
            {
                // An empty Code starts every number, so it only wins when nothing else matches.
                int index = phoneNumber.StartsWith(areaCityCode.Code, StringComparison.Ordinal) ? areaCityCode.Code.Length : -1;

                // The strict comparison keeps the first loaded code when two codes of equal length
                // both start the number.
                if (index > bestMatch)
                {
                    bestMatch = index;
                    bestId = areaCityCode.ID;
                }
            }

            // Reached when no code starts the number. For example, the number "9995551234" against
            // the codes "613" and "416" gets the ID of whichever code loaded first.
            if (bestId == Guid.Empty && areaCityCodes.Count > 0)
            {
                bestId = areaCityCodes[0].ID;
            }

            return bestId;
        }
    }
}
#pragma warning restore 1591
