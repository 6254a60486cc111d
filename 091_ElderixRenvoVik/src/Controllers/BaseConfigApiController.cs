/*
 * An abstract base for API controllers that checks access through the security service, works out
 * which employee is calling, and formats phone numbers for outbound calls. Access checks and
 * caller lookup go through the injected services and the entity cache. Phone formatting starts
 * from the caller's first agent on a voice media server. It then cleans the number and applies one
 * of three dialing-rule paths, chosen by the RelyOnARSDialRules and RelyOnLightDialRules settings.
 * Those paths share helpers that strip or add outbound (ODD), national (NDD) and international
 * (IDD) prefixes and the country code, using the media server's country data and digit limits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberMatching;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using Elderix.RenvoVik.Services;
using NSwag.Annotations;

namespace Elderix.RenvoVik.Controllers
{
    public abstract class BaseConfigApiController : BaseApiController
    {
        /// <summary>
        /// The name and reporting values are written onto the employee built for system callers.
        /// FormatPhoneNumberForOutboundCall uses the same values to recognise that employee.
        /// </summary>
        protected const string mServiceName = "Service";
        protected const string mServiceReportingId = "000000";
        /// <summary>
        /// Only agents whose media server type is in this list count when picking the caller's
        /// media server.
        /// </summary>
        private readonly List<NodeTypes> mVoiceNodeTypes = new List<NodeTypes> { NodeTypes.CiscoPortableCisco, NodeTypes.ElderixMiVoice };

        protected BaseConfigApiController(IConfiguration configuration, ISecurity securityService, IObservableEntityCache entityCache)
        {
            ConfigurationService = configuration;
            SecurityService = securityService;
            EntityCache = entityCache;
        }

        protected ISecurity SecurityService { get; private set; }
        protected IObservableEntityCache EntityCache { get; private set; }
        protected IConfiguration ConfigurationService { get; private set; }


        /// <summary>
        /// Resolves the caller from the current request, so a missing request or an unparseable
        /// caller id passes a null employee to the security service.
        /// </summary>
        protected bool CheckAccess(string operation, RuleParameters accessRights = null)
        {
            Employee caller = GetCallingEmployee();
            return CheckAccess(caller, operation, accessRights);
        }


        protected bool CheckAccess(Employee caller, string operation, RuleParameters accessRights = null)
        {
            return SecurityService.CheckAccess(caller, operation, accessRights);
        }

        protected bool CheckSilentMonitorAccess(Employee caller, Employee target)
        {
            return SecurityService.CheckSilentMonitorAccess(caller, target);
        }

        protected bool CheckDeviceAccess(Employee caller, ReasonCodeModel entity)
        {
            // This is a hack to deal with how partition paths are handled.
            var deviceAccess = true;
            // A null caller is granted access. Otherwise the entity must have no site, or the same
            // site as the caller.
            if (caller != null)
            {
                deviceAccess = !entity.SiteRefId.HasValue || caller.SiteRefId == entity.SiteRefId.Value;
            }
            return deviceAccess;
        }


        protected bool CheckDeviceAccess(IEntity entity, RuleParameters accessRights = null)
        {
            Employee caller = GetCallingEmployee();
            return CheckDeviceAccess(caller, entity, accessRights);
        }

        protected bool CheckDeviceAccess(Employee caller, IEntity entity, RuleParameters accessRights = null)
        {
            return SecurityService.CheckDeviceAccess(caller, entity, accessRights);
        }

        /// <summary>
        /// Returns the employee entity associated with the calling user
        /// </summary>
        protected Employee GetCallingEmployee()
        {
            // Both the request and the caller identity are needed, and either one being absent
            // yields null rather than an exception.
            if (Request == null || Caller == null)
            {
                return null;
            }

            // System callers get a new in-memory supervisor employee, not a cached one, so each
            // call returns a different object with fresh random credentials.
            if (Caller.IsSystem)
            {
                var employee = Employee.New();
                employee.SupervisorLicense = EmployeeSupervisorLicenseType.Full;
                employee.Language = Languages.English_UnitedStates;
                employee.IsSupervisor = true;
                employee.LastName = mServiceName;
                employee.FirstName = mServiceName;
                employee.Username = Guid.NewGuid().ToString();
                employee.Password = Guid.NewGuid().ToString();
                // The site is whatever single Sites device the cache returns.
                employee.SiteRefId = EntityCache.GetDevice<Sites>().ID;
                employee.SecurityRoleRefId = new Guid("A555AA3B-71DB-4BEE-93BD-871A45322D36"); //admin security role
                employee.Reporting = mServiceReportingId;
                employee.IsMaySeeAllQueuesEnabled = true;

                return employee;
            }

            // A caller id that is not a GUID, such as a plain user name, gives null instead of a
            // lookup.
            if (!Guid.TryParse(Caller.Id, out Guid employeeId))
            {
                return null;
            }

            return EntityCache.GetDevice<Employee>(employeeId);

        }

        /// <summary>
        /// Returns the Agent MediaServer ReFID
        /// </summary>
        protected Guid GetAgentMediaServerRefID()
        {
            Guid mediaServerRefID = Guid.Empty;
            Employee callingEmployee = GetCallingEmployee();
            // System callers get Guid.Empty even though GetCallingEmployee returns an employee for
            // them.
            if (callingEmployee == null || Caller.IsSystem)
            {
                return mediaServerRefID;
            }

            // If the employee has several voice agents, the first one in cache order decides the
            // media server.
            Agent agent = EntityCache.GetAgentsByEmployeeId(callingEmployee.ID)
                .FirstOrDefault(a => mVoiceNodeTypes.Contains(a.MediaServerType));

            if (agent != null)
            {
                mediaServerRefID = agent.MediaServerRefId;
            }

            return mediaServerRefID;
        }

        protected string FormatPhoneNumberForOutboundCall(string phoneNumber, bool dialAsIs)
        {
            try
            {
                Employee callingEmployee = GetCallingEmployee();
                // This matches the synthesized system employee by its reporting id and both names
                // rather than by Caller.IsSystem, and such callers get the number back untouched.
                if (callingEmployee == null
                    || callingEmployee.Reporting == mServiceReportingId
                    && callingEmployee.LastName == mServiceName
                    && callingEmployee.FirstName == mServiceName)
                {
                    return phoneNumber;
                }

                // If no voice agent exists, the id stays Guid.Empty and the overload returns an
                // empty string.
                Guid mediaServerRefID = Guid.Empty;

                Agent agent = EntityCache.GetAgentsByEmployeeId(callingEmployee.ID)
                                         .FirstOrDefault(a => mVoiceNodeTypes.Contains(a.MediaServerType));

                if (agent != null)
                {
                    mediaServerRefID = agent.MediaServerRefId;
                }
                return FormatPhoneNumberForOutboundCall(phoneNumber, mediaServerRefID, dialAsIs);
            }
            catch (Exception ex)
            {
                // Any failure is logged and the caller's original number is returned unformatted.
                Logger.Log(this, ex);
                return phoneNumber;
            }
        }

        /// <summary>
        /// Steps run in a fixed order: cleanup, early exits for Cisco E.164, extensions, short
        /// numbers and dial-as-is, then one of the rule-based formatters.
        /// </summary>
        protected string FormatPhoneNumberForOutboundCall(string phoneNumber, Guid mediaServerRefId, bool dialAsIs = false)
        {
            try
            {
                // A blank number or unknown media server gives an empty string, not the input.
                if (string.IsNullOrWhiteSpace(phoneNumber) || mediaServerRefId == Guid.Empty)
                {
                    return string.Empty;
                }
                // Spaces are removed first, so every later return, including the missing-server
                // case, gives the number without spaces.
                phoneNumber = phoneNumber.Replace(" ", string.Empty);
                MediaServerBase mediaServer = EntityCache.GetDevice<MediaServerBase>(mediaServerRefId);
                if (mediaServer == null)
                {
                    Logger.Log(this, Level.Warning, "A media server wasn't found so no attempt will be made to format phone number {0}", phoneNumber);
                    return phoneNumber;
                }

                // Cisco servers take numbers starting with "+" as they are.
                if (mediaServer.MediaServerType.Equals(NodeTypes.CiscoPortableCisco) && phoneNumber.StartsWith("+"))
                {
                    return phoneNumber;
                }

                // The "tel:" check ignores case, so "TEL:5551234" becomes "5551234".
                if (phoneNumber.ToLower().StartsWith("tel:"))
                {
                    phoneNumber = phoneNumber.Remove(0, 4);
                }

                var mediaServerIS12 = false;
                // For MiVoice the "+" is dropped and the number is flagged as E.164. This later
                // bypasses the minimum-length check and makes the soft rules prepend an IDD.
                if (mediaServer.MediaServerType.Equals(NodeTypes.ElderixMiVoice) && phoneNumber.StartsWith("+"))
                {
                    mediaServerIS12 = true;
                    phoneNumber = phoneNumber.Remove(0, 1);
                }

                // The extension token must start with lowercase "ext=". For example,
                // "5551234;ext=2001" returns "2001". If no token matches, the number is returned
                // unchanged, and the method returns here in both cases.
                if (Settings.Default.ForceExtNumberToBeInternal && phoneNumber.ToLower().Contains("ext"))
                {
                    foreach (string token in phoneNumber.Split(';').ToList().Where(token => token.StartsWith("ext=")))
                    {
                        phoneNumber = token.Remove(0, 4);
                        Logger.Log(this, Level.Verbose, "Phone number URI contains extension number - forcing it to internal [{0}]", phoneNumber);
                        break;
                    }

                    return phoneNumber;
                }

                // Numbers shorter than MinDigitsDialed are treated as internal and returned
                // without a prefix.
                if (!mediaServerIS12 && phoneNumber.Length < mediaServer.MinDigitsDialed)
                {
                    return phoneNumber;
                }

                if (dialAsIs)
                {
                    return phoneNumber;
                }

                // With neither rule setting on, only the ODD is added. For ODD "9", "5551234"
                // becomes "95551234", and "95551234" stays as it is.
                if (!Settings.Default.RelyOnARSDialRules && !Settings.Default.RelyOnLightDialRules)
                {
                    return string.IsNullOrWhiteSpace(mediaServer.OutboundDialingPrefix) || phoneNumber.StartsWith(mediaServer.OutboundDialingPrefix) 
                        ? phoneNumber
                        : mediaServer.OutboundDialingPrefix + phoneNumber;
                }

                // If both settings are on, the ARS path wins.
                return Settings.Default.RelyOnARSDialRules 
                    ? FormatPhoneNumberForARSPostProcessing(phoneNumber, mediaServer) 
                    : FormatPhoneNumberUsingSoftDialingRules(phoneNumber, mediaServer, mediaServerIS12);
            }
            catch (Exception ex)
            {
                // The number returned here is as far as it got through the steps above when the
                // exception happened.
                Logger.Log(this, ex);
                return phoneNumber;
            }
        }

        /// <summary>
        /// The number is normalised to its local form and the ODD is put back in front.
        /// </summary>
        private string FormatPhoneNumberForARSPostProcessing(string phoneNumber, MediaServerBase mediaServer)
        {
            try
            {
                phoneNumber = RemoveNDD(RemoveODD(phoneNumber, mediaServer), mediaServer);
                return (mediaServer.OutboundDialingPrefix ?? "") + phoneNumber;
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return phoneNumber;
            }
        }

        private string FormatPhoneNumberUsingSoftDialingRules(string phoneNumber, MediaServerBase mediaServer, bool isE164)
        {
            try
            {
                OutboundPhoneNumber outboundNumberInfo;
                // StripPhoneNumber may change phoneNumber by ref even when it returns false. In
                // that case this fallback prefixes the changed value.
                if (!StripPhoneNumber(ref phoneNumber, mediaServer, isE164, out outboundNumberInfo, out var originalNationalPrefix, out var originalIdd))
                {
                    return string.IsNullOrWhiteSpace(mediaServer.OutboundDialingPrefix) || phoneNumber.StartsWith(mediaServer.OutboundDialingPrefix)
                        ? phoneNumber
                        : mediaServer.OutboundDialingPrefix + phoneNumber;
                }

                // The original IDD is reused when one was stripped; otherwise the
                // PreferredIDDPrefix setting is passed.
                return (mediaServer.OutboundDialingPrefix ?? "") + PhoneNumber.GetFullyQualifiedPhoneNumber(
                    mediaServer,
                    phoneNumber,
                    outboundNumberInfo.CountryId,
                    outboundNumberInfo.AreaCityId,
                    originalNationalPrefix,
                    originalIdd ?? Settings.Default.PreferredIDDPrefix);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return phoneNumber;
            }
        }

        /// <summary>
        /// Same as the full overload below, but the removed national and international prefixes are
        /// discarded.
        /// </summary>
        protected bool StripPhoneNumber(ref string phoneNumber, MediaServerBase mediaServer, bool isE164, out OutboundPhoneNumber outboundNumberInfo)
        {
            string originalNationalPrefix;
            string originalIdd;
            return StripPhoneNumber(ref phoneNumber, mediaServer, isE164, out outboundNumberInfo, out originalNationalPrefix, out originalIdd);
        }

        /// <summary>
        /// The out values start as null, so a false result or an exception leaves no stale
        /// prefixes. When true, at most one of originalIDD and originalNationalPrefix is set,
        /// because NDD removal is tried only if no IDD was removed.
        /// </summary>
        [OpenApiIgnore]
        public bool StripPhoneNumber(ref string phoneNumber, MediaServerBase mediaServer, bool isE164, out OutboundPhoneNumber outboundNumberInfo, out string originalNationalPrefix, out string originalIDD)
        {
            outboundNumberInfo = null;
            originalNationalPrefix = null;
            originalIDD = null;

            try
            {
                // The media server's area code must resolve through the cache or the configuration
                // service before a matcher is built.
                if (GetAreaCityCodeById(mediaServer.AreaCodeID) == null)
                {
                    Logger.Log(this, Level.Warning, "Could not find area city code with ID [{0}]", mediaServer.AreaCodeID);
                    return false;
                }

                IPhoneNumberMatcher phoneNumberMatcher = PhoneNumberMatcherFactory.CreateFrom(mediaServer, GetAreaCityCodeById);

                if (phoneNumberMatcher == null)
                {
                    Logger.Log(this, Level.Warning, "Phone number matcher is null for media server [{0}]", mediaServer.Name);
                    return false;
                }

                // E.164 numbers get an IDD in front. Other numbers lose their ODD only when no IDD
                // is found at their start, so an IDD is never taken for an ODD.
                if (isE164)
                {
                    phoneNumber = AppendIDDPrefix(phoneNumber, mediaServer);
                }
                else if (phoneNumber == RemoveIDD(phoneNumber, mediaServer, out var _))
                {
                    phoneNumber = RemoveODD(phoneNumber, mediaServer);
                }

                outboundNumberInfo = phoneNumberMatcher.GetOutboundFromPhoneNumber(phoneNumber, mediaServer.AreaCodeID, GetAreaCityCodesByName);

                // If no country, area or region matches, the number counts as unrecognised and
                // false is returned, with phoneNumber left after the prefix steps above.
                if (outboundNumberInfo.CountryId == Guid.Empty && outboundNumberInfo.AreaCityId == Guid.Empty && outboundNumberInfo.RegionId == Guid.Empty)
                {
                    return false;
                }

                // After matching, the number is reduced to its national form: first the IDD or NDD
                // is removed, then the server's own country code.
                var outboundWOIdd = RemoveIDD(phoneNumber, mediaServer, out originalIDD);
                if (outboundWOIdd == phoneNumber)
                {
                    outboundWOIdd = RemoveNDD(phoneNumber, mediaServer, out originalNationalPrefix);
                }
                // The country code check runs on the reduced number, so it only removes the code
                // if the number is still longer than MaxDigitsDialed.
                phoneNumber = RemoveMediaServerCountryCode(outboundWOIdd, mediaServer);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return false;
            }
        }

        /// <summary>
        /// This throws if the media server's country is not in the cache and no preferred prefix is
        /// set.
        /// </summary>
        protected string AppendIDDPrefix(string phoneNumber, MediaServerBase mediaServer)
        {
            Country country = EntityCache.GetDevice<Country>(mediaServer.CountryRefID);
            string preferredPrefix = Settings.Default.PreferredIDDPrefix;

            // Any preferred prefix setting other than the empty string is used. Otherwise the
            // country's first international prefix is used, or the number is left unchanged if the
            // country lists none.
            if (preferredPrefix != string.Empty)
            {
                return preferredPrefix + phoneNumber;
            }

            return !country.InternationalDialingPrefixes.Any() ? phoneNumber : country.InternationalDialingPrefixes[0] + phoneNumber;
        }

        /// <summary>
        /// The ODD is removed only when it is clearly a prefix and not part of the number itself.
        /// </summary>
        protected static string RemoveODD(string phoneNumber, MediaServerBase mediaServer)
        {
            if (!string.IsNullOrWhiteSpace(mediaServer.OutboundDialingPrefix) && phoneNumber.StartsWith(mediaServer.OutboundDialingPrefix))
            {
                // For example, with ODD "9", MinDigitsDialed 7 and MaxDigitsDialed 10, "95551234"
                // leaves 7 digits and becomes "5551234". "9555" leaves only 3 digits and is kept
                // whole.
                if (phoneNumber.Length > mediaServer.MaxDigitsDialed
                    || phoneNumber.Length - mediaServer.OutboundDialingPrefix.Length == mediaServer.MinDigitsDialed)
                {
                    return phoneNumber.Substring(mediaServer.OutboundDialingPrefix.Length);
                }
            }

            return phoneNumber;
        }

        /// <summary>
        /// This returns true for the literal "me" or the caller's own id, ignoring case in both.
        /// </summary>
        protected bool HelloIsItMeYourLookingFor(string id)
        {
            return id.Equals("me", StringComparison.InvariantCultureIgnoreCase) ||
              id.Equals(Caller.Id, StringComparison.InvariantCultureIgnoreCase);
        }

        private string RemoveNDD(string phoneNumber, IMediaServer mediaServer, out string originalNDD)
        {
            originalNDD = null;
            // A national prefix is considered only for numbers longer than the maximum dialed
            // length, like the IDD and country-code steps; numbers up to it are taken as local.
            // Only the first matching prefix in the country's list is removed.
            if (phoneNumber.Length > mediaServer.MaxDigitsDialed)
            {
                Country country = EntityCache.GetDevice<Country>(mediaServer.CountryRefID);
                foreach (var ndd in country.NationalDialingPrefixes.Where(ndd => phoneNumber.StartsWith(ndd)))
                {
                    originalNDD = ndd;
                    return phoneNumber.Substring(ndd.Length);
                }
            }

            return phoneNumber;
        }

        /// <summary>
        /// Same as RemoveNDD above, but the removed prefix is discarded.
        /// </summary>
        private string RemoveNDD(string phoneNumber, IMediaServer mediaServer)
        {
            string originalNDD;
            return RemoveNDD(phoneNumber, mediaServer, out originalNDD);
        }

        /// <summary>
        /// For example, with country code "44" and MaxDigitsDialed 10, "441234567890" (12 digits)
        /// becomes "1234567890". A 10-digit number starting with "44" is kept.
        /// </summary>
        private string RemoveMediaServerCountryCode(string phoneNumber, IMediaServer mediaServer)
        {
            if (phoneNumber.Length > mediaServer.MaxDigitsDialed)
            {
                Country country = EntityCache.GetDevice<Country>(mediaServer.CountryRefID);
                if (phoneNumber.StartsWith(country.CountryCode))
                {
                    return phoneNumber.Substring(country.CountryCode.Length);
                }
            }

            return phoneNumber;
        }

        /// <summary>
        /// The configured preferred IDD is tried before the country's list. Only numbers longer
        /// than MaxDigitsDialed are considered, and only the first accepted prefix is removed.
        /// </summary>
        private string RemoveIDD(string phoneNumber, IMediaServer mediaServer, out string originalIDD)
        {
            originalIDD = null;
            if (phoneNumber.Length > mediaServer.MaxDigitsDialed)
            {
                Country country = EntityCache.GetDevice<Country>(mediaServer.CountryRefID);
                string preferredPrefix = Settings.Default.PreferredIDDPrefix;
                if (!string.IsNullOrEmpty(preferredPrefix) && ShouldRemoveIDD(phoneNumber, mediaServer, preferredPrefix))
                {
                    originalIDD = preferredPrefix;
                    return phoneNumber.Substring(preferredPrefix.Length);
                }

                foreach (var idd in country.InternationalDialingPrefixes.Where(idd => ShouldRemoveIDD(phoneNumber, mediaServer, idd)))
                {
                    originalIDD = idd;
                    return phoneNumber.Substring(idd.Length);
                }
            }

            return phoneNumber;
        }

        /// <summary>
        /// A number that starts with the IDD still keeps it if, read as ODD plus a local number, it
        /// fits the dialing limit.
        /// </summary>
        private bool ShouldRemoveIDD(string phoneNumber, IMediaServer mediaServer, string idd)
        {
            if (!phoneNumber.StartsWith(idd))
            {
                return false;
            }

            // PreferLocalDialingOverInternational
            var mediaServerBase = mediaServer as MediaServerBase;
            var odp = mediaServerBase != null ? mediaServerBase.OutboundDialingPrefix : string.Empty;
            // For example, with IDD "00", ODD "0" and MaxDigitsDialed 9, "0012345678" leaves
            // "012345678" (9 digits) after the ODD, so it is kept as a local call. Media servers
            // that are not MediaServerBase have no ODD here, so this check never applies to them.
            if (Settings.Default.PreferLocalDialingOverInternational
                && !string.IsNullOrEmpty(odp)
                && phoneNumber.StartsWith(odp)
                && phoneNumber.Substring(odp.Length).Length <= mediaServer.MaxDigitsDialed)
            {

                return false;
            }

            return true;
        }

        /// <summary>
        /// The cache is checked first and the configuration service is the fallback. This method is
        /// also passed as the lookup delegate to PhoneNumberMatcherFactory.
        /// </summary>
        private AreaCityCode GetAreaCityCodeById(Guid id)
        {
            AreaCityCode olacCity = EntityCache.GetDevice<AreaCityCode>(id);
            if (olacCity == null)
            {
                olacCity = ConfigurationService.GetAreaCityCodeCacheById(id);
            }

            return olacCity;
        }

        /// <summary>
        /// Name matching is exact. Results from the cache and the configuration service are
        /// combined when both have some.
        /// </summary>
        private IEnumerable<AreaCityCode> GetAreaCityCodesByName(string name)
        {
            var cachedOlacs = EntityCache.GetDevices<AreaCityCode>(d => d.Name == name);
            var configOlacs = ConfigurationService.GetAreaCityCodeCacheByName(name);
            if (!cachedOlacs.IsNullOrEmpty() && !configOlacs.IsNullOrEmpty())
            {
                return cachedOlacs.Concat(configOlacs);
            }
            else if (!cachedOlacs.IsNullOrEmpty())
            {
                return cachedOlacs;
            }
            else if (!configOlacs.IsNullOrEmpty())
            {
                return configOlacs;
            }

            // When neither source has a match, an empty list is returned, never null, so the
            // matcher can enumerate the result directly.
            return new List<AreaCityCode>();
        }
    }
}
