using System;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Elderix.DralelioConfig.Models.EntityFramework;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Framework.Common.Logging;
using Elderix.DralelioConfig.Services;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberMatching;
using jaltaRen.Ivr.Common.DataContracts;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Lookup;
using Csla;
using System.Web.Http.Description;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;
using OCS = jaltaRen.Configuration.BusinessObjects.OCS;

namespace Elderix.DralelioConfig.Controllers
{
    /// <summary>
    /// Every route sits under api/v1/phonenumbers, and the ApiExplorer setting keeps these actions
    /// out of generated API descriptions.
    /// </summary>
    [RoutePrefix("api/v1/phonenumbers")]    
	[ApiExplorerSettings(IgnoreApi = true)]
    public class PhoneNumberController : ApiController
    {
        /// <summary>
        /// Queried only inside the matcher callbacks of the destination lookup, so those lambdas
        /// rely on this context staying usable while the matcher runs.
        /// </summary>
        private readonly IZenvafenDataContext mDb;
        /// <summary>
        /// Read only for the licence flag that decides whether the port is looked up as an
        /// extension or as an OCS endpoint.
        /// </summary>
        private readonly IConfiguration mConfiguration;

        public PhoneNumberController(IZenvafenDataContext db, IConfiguration configuration)
        {
            mDb = db;
            mConfiguration = configuration;
        }

        [HttpGet]
        [Route("AreaAndCountryCodeOfDestination")]
		public DestInfoResponse GetAreaAndCountryCodeOfDestination(string destinationNumber, string port)
        {
            // Created up front so that a failure at any later step still returns a response, with
            // whatever identifiers were set before the failure.
            DestInfoResponse destinationInfo = new DestInfoResponse();

            IPhoneNumberMatcher pnm = null;

            try
            {
                IMediaServer mediaServer = null;
                // The licence flag picks which entity owns the port: extensions are matched on
                // their Reporting property and OCS endpoints on their LineUri.
                if (mConfiguration.LicenseInfo.IsLicensedForElderixCC)
                {
                    var extension = new ExtensionCollection().Where(Extension.Properties.Reporting, port).Load().FirstOrDefault();
                    if (extension != null)
                    {
                        mediaServer = extension.GetMediaServer();
                    }
                }
                else
                {
                    var endpoint = new OCS.EndpointCollection().Where(OCS.Endpoint.Properties.LineUri, port).Load().FirstOrDefault();
                    if (endpoint != null)
                    {
                        mediaServer = endpoint.GetMediaServer();
                    }
                }
                
                // Queues are tried only when the licence-specific lookup found no owner or the
                // owner had no media server.
                if (mediaServer == null)
                {
                    var queue = new QueueCollection().Where(QueueBase.Properties.Reporting, port).Load().FirstOrDefault();
                    if (queue != null)
                    {
                        mediaServer = queue.GetMediaServer();
                    }
                }

                if (mediaServer == null)
                {
                    Logger.Log(this, Level.Debug, "Could not find MediaServer based on port [{0}], will try find the first voice media server", port);
                    // Last resort: the first voice-only media server is used regardless of the
                    // port, so the match may use another server's dialing rules.
                    mediaServer = new MediaServerCollection().WhereIsVoiceOnly().Load().FirstOrDefault();
                }

                // Stays Guid.Empty when no media server is found; pnm then stays null and no match
                // is attempted.
                Guid areaCodeId = Guid.Empty;
				if (mediaServer != null)
				{
					// The callback turns an area id into an AreaCityCode with name and code, or
					// null when no row has that key.
					pnm = PhoneNumberMatcherFactory.CreateFrom(mediaServer, areaId =>
					{
						var area = mDb.tblConfig_AreaCityCode.FirstOrDefault(x => x.Pkey == areaId);
						AreaCityCode obj = null;
						if (area != null)
						{
							obj = AreaCityCode.New(area.Pkey);
							obj.Name = area.Name;
							obj.Code = area.AreaCityCode;
						}

						return obj;
					});

					areaCodeId = mediaServer.AreaCodeID;
				}

				//The pnm creates the outboundPhoneNumber by taking the first part of the destination number
				//e.g. 5195556789 would result in an areaCity name of '519555' and then the find area Id routine with 
				//return empty for the areaCity id
				OutboundPhoneNumber outboundPhoneNumber = null;
                if (pnm != null)
                {
                    // ToList runs the name query against the database first, so the Select that
                    // builds AreaCityCode objects and casts the stored time zone to TimeZoneRegion
                    // runs in memory.
                    outboundPhoneNumber = pnm.GetOutboundFromPhoneNumber(destinationNumber, areaCodeId, areaName =>
                        mDb.tblConfig_AreaCityCode.Where(item => item.Name == areaName).ToList().Select(item =>
                            {
                                var obj = AreaCityCode.New(item.Pkey);
                                obj.Name = item.Name;
                                obj.Code = item.AreaCityCode;
                                obj.TimeZoneId = (TimeZoneRegion)item.TimeZoneId;
                                return obj;
                            }));
                }

                //Once we have the value of the OutboundPhoneNumber we need to set the areaCityId to the correct value
                if (outboundPhoneNumber != null)
                {
                    // Both identifiers come straight from the matched OutboundPhoneNumber; with no
                    // match the response keeps its defaults.
                    destinationInfo.destinationAreadCodeId = outboundPhoneNumber.AreaCityId;
                    destinationInfo.DestinationCountryId = outboundPhoneNumber.CountryId;
                }
                else
                {
                    Logger.Log(this, Level.Warning, "Did not find match for destination [{0}]", destinationNumber);
                }
            }
            catch (Exception ex)
            {
                // Any exception during lookup or matching is logged here and never reaches the
                // caller.
                Logger.Log(this, Level.Warning, "Error getting area and country code of destination number");
                Logger.Log(this, ex);
            }

            return destinationInfo;
        }

        [HttpGet]
        [Route("PhoneNumberInformation")]
        public OutboundPhoneNumber GetPhoneNumberInformation(IMediaServer mediaServer, string ani, string callerPhoneNumber, string countryName = "")
        {
			PhoneNumberDataCommand cmd = null;
			IPhoneNumberMatcher pnm = null;
            string phoneNumber = string.Empty;
            int maxDigitsDialed = 0;
            string defaultAreaCode = string.Empty;
            // Keeps the caller-supplied server, because mediaServer is replaced by a new object in
            // the branch used when none is given.
            IMediaServer originalMediaServer = mediaServer;
            // Returned as is when matching is skipped, so callers get an empty object rather than
            // null, unless the data portal command leaves its own result null.
            var outboundPhoneNumber = new OutboundPhoneNumber();

            try
            {
                if (mediaServer != null)
                {
                    maxDigitsDialed = mediaServer.MaxDigitsDialed;
                    
                    // Without an AreaCityCode for the server's AreaCodeID, pnm is never created
                    // and the empty result is returned.
                    AreaCityCode areaCityCode = AreaCityCode.GetByID(mediaServer.AreaCodeID);

                    if (areaCityCode != null)
                    {
                        defaultAreaCode = areaCityCode.Code;

						pnm = PhoneNumberMatcherFactory.CreateFrom(originalMediaServer, null);
                        phoneNumber = callerPhoneNumber;

                        //This only pertains to the appending of the country code
                        //If the number is shorter or the same as max digits dialed then it is a local number
                        //If the number is longer, but ANI is the same size as max dialed, then it is an internal call
                        if (originalMediaServer != null 
                            && (callerPhoneNumber.Length > originalMediaServer.MaxDigitsDialed && ani.Length > originalMediaServer.MaxDigitsDialed))
                        {
							phoneNumber = PhoneNumberMatcherFactory.GetPhoneNumberIncludingCountryCode(ani, callerPhoneNumber, new Token(string.Empty));
                        }
                        else
                        {
                            Logger.Log(this, Level.Debug, "Skipping the appending of the country code as the number is local [{0}] or ANI [{1}] is internal", phoneNumber, ani);
                        }

                        Logger.Log(this, Level.Debug, "Phone number is [{0}]", phoneNumber);
                    }
                    else
                    {
                        Logger.Log(this, Level.Warning, "Could not find an AreaCityCode with ID [{0}] for the Media Server", mediaServer.AreaCodeID);
                    }
                }
                else
                {
                    // Without a supplied server, a new server fixed at exactly 10 dialed digits
                    // stands in, and its country and area come from countryName and the caller
                    // number.
                    mediaServer = ICP3300MediaServer.New();
                    mediaServer.MinDigitsDialed = 10;
                    mediaServer.MaxDigitsDialed = 10;

                    var country = CountryCollection.GetAll().Find(c => c.Name == countryName);
                    if (country != null)
                    {
                        mediaServer.CountryRefID = country.ID;
                    }

                    mediaServer.AreaCodeID = FindAreaCodeId(mediaServer.CountryRefID, callerPhoneNumber);

                    Logger.Log(this, Level.Debug, string.Format("Web callback MinDigitsDialed: [{0}], MaxDigitsDialed: [{1}]", mediaServer.MinDigitsDialed, mediaServer.MaxDigitsDialed));

                    // If no country matches countryName, pnm stays null, so the matcher is skipped
                    // and the empty result is returned.
                    if (mediaServer.CountryRefID != Guid.Empty)
                    {
                        if (country != null)
                        {
							pnm = PhoneNumberMatcherFactory.CreateFrom(mediaServer, null);
                            maxDigitsDialed = mediaServer.MaxDigitsDialed;
                            AreaCityCode webAreaCityCode = AreaCityCode.GetByID(mediaServer.AreaCodeID);
                            if (webAreaCityCode != null)
                            {
                                defaultAreaCode = webAreaCityCode.Code;
                            }

                            // The country code is put in front of the raw number, e.g. code 1 and
                            // 5195551234 give 15195551234.
                            phoneNumber = string.Format("{0}{1}", country.CountryCode, callerPhoneNumber);
                        }
                        else
                        {
                            Logger.Log(this, Level.Warning, "Could not find CountryRefID for country [{0}]", countryName);
                        }
                    }
                }

                // pnm is null whenever the area code or the country could not be resolved, so this
                // guard also covers those failures.
                if (pnm != null && mediaServer != null)
                {
                    if (!string.IsNullOrEmpty(phoneNumber))
                    {
                        //if only dial the number then we need to pad the number up to the max digits dialed
                        if (phoneNumber.Length < mediaServer.MinDigitsDialed)
                        {
                            //pad with numbers of max and minumum are the same
                            phoneNumber = defaultAreaCode.PadRight(maxDigitsDialed, '5');
                        }

						cmd = new PhoneNumberDataCommand(pnm,
							phoneNumber,
							mediaServer.AreaCodeID,
							PhoneNumberDataCommand.PhoneNumberFunctions.GetOutboundFromPhoneNumber
							);

                        try
                        {
                            // DataPortal.Execute returns the executed command, which carries the
                            // result, so the reference is reassigned.
                            cmd = DataPortal.Execute(cmd);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(this, Level.Warning, "Error calling executing PhoneNumerDataCommand");
                            Logger.Log(this, ex);
                        }

                        // If Execute threw, cmd is still the unexecuted command built above, and
                        // its OutboundPhoneNumber is returned as is.
                        outboundPhoneNumber = cmd.OutboundPhoneNumber;
                    }
                    else
                    {
                        Logger.Log(this, Level.Warning, "The phone number was null");
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Warning, "Error trying to get phone number area and country code");
                Logger.Log(this, e);
            }

            return outboundPhoneNumber;
        }

        /// <summary>
        /// Picks the area whose code is the longest prefix of the number, and -1 (absent) never
        /// wins. For example, with "5195551234", code "519" starts the number and "555" does not,
        /// so "519" is chosen. If no
        /// code is found, the first area of the country is used; if the country has no areas, the
        /// result is Guid.Empty.
        /// </summary>
        private static Guid FindAreaCodeId(Guid countryId, string phoneNumber)
        {
            //Get areas that pertain to the country
            var allAreas = new AreaCityCodeCollection().Where(AreaCityCode.Properties.CountryRefId, countryId).Load();
            // Starting below every real code length means any code that starts the number beats
            // the initial state.
            int len = -1;
            var areaCodeId = Guid.Empty;
            foreach (var area in allAreas)
            {
                AreaCityCode areaCode = (AreaCityCode)area;
                // Ordinal comparison keeps digit matching independent of the current culture.
                int curLen = phoneNumber.StartsWith(areaCode.Code, StringComparison.Ordinal) ? areaCode.Code.Length : -1;
                // A strict comparison means that, of two matching codes with the same length, the
                // one loaded first is kept.
                if (curLen > len)
                {
                    len = curLen;
                    areaCodeId = areaCode.ID;
                }
            }

            // The fallback uses the first loaded area only when no code matched, which lets a
            // caller number with an unknown prefix still resolve to an area.
            if (areaCodeId == Guid.Empty && allAreas.Count > 0)
            {
                areaCodeId = allAreas[0].ID;
            }

            return areaCodeId;
        }
    }
}
