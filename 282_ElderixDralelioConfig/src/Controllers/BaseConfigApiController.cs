/*
 * Provides an abstract controller base that resolves the calling employee, checks operation and
 * device access through the injected security service, formats outbound phone numbers for a voice
 * media server, and merges incoming values over existing ones. GetCallingEmployee is the shared
 * starting point: the access checks use it when no caller is passed, and the one-argument
 * formatter uses it to find the employee's agent on an MCC or AOCS media server. The two-argument
 * formatter chooses one of three dialing strategies from application settings: plain prefixing,
 * ARS post-processing, or soft dialing rules built from area/city codes. Formatting methods with a
 * try block log any exception and return the number they were given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elderix.DralelioConfig.Properties;
using Elderix.DralelioConfig.Services;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberMatching;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;

namespace Elderix.DralelioConfig.Controllers
{
    public abstract class BaseConfigApiController : BaseApiController
    {
        /// <summary>
        /// Used as both first and last name of the synthetic service account, and checked again in
        /// FormatPhoneNumberForOutboundCall to recognise that account.
        /// </summary>
        protected const string mServiceName = "Service";
        /// <summary>
        /// Reporting value stamped on the service account; part of the same recognition check.
        /// </summary>
        protected const string mServiceReportingId = "000000";
        /// <summary>
        /// Media server types treated as voice servers when picking the agent whose server formats
        /// a number.
        /// </summary>
        private readonly List<NodeTypes> mVoiceNodeTypes = new List<NodeTypes>
                                                               {
                                                                   NodeTypes.Media_Server_MCC,
                                                                   NodeTypes.Media_Server_AOCS
                                                               };

        protected BaseConfigApiController(IConfiguration configuration, ISecurity security)
        {
            this.ConfigurationService = configuration;
            this.SecurityService = security;
        }

        protected ISecurity SecurityService { get; private set; }
        protected IConfiguration ConfigurationService { get; private set; }

        /// <summary>
        /// Checks the operation for the employee resolved from Caller, which may be null when the
        /// caller id is not a GUID.
        /// </summary>
        protected bool CheckAccess(string operation, jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters accessRights = null)
        {
            return this.SecurityService.CheckAccess(operation, accessRights, this.GetCallingEmployee());
        }

        protected bool CheckAccess(string operation, Employee caller, jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters accessRights = null)
        {
            return this.SecurityService.CheckAccess(operation, accessRights, caller);
        }

        /// <summary>
        /// An employee whose ID equals the entity's ID is granted access without consulting the
        /// security service. If no employee can be resolved, access is denied.
        /// </summary>
        protected bool CheckDeviceAccess(IEntity entity, jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters accessRights = null)
        {
            var callingEmployee = this.GetCallingEmployee();

            if (callingEmployee != null)
            {
                if (callingEmployee.ID.Equals(entity.ID))
                {
                    return true;
                }

                return this.SecurityService.CheckDeviceAccess(entity, accessRights, callingEmployee);
            }

            return false;
        }

        /// <summary>
        /// A null caller falls back to resolving the employee from the current request.
        /// </summary>
        protected bool CheckDeviceAccess(Employee caller, IEntity entity, jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters accessRights = null)
        {
            if (caller == null)
            {
                return this.CheckDeviceAccess(entity, accessRights);
            }

            return this.SecurityService.CheckDeviceAccess(entity, accessRights, caller);
        }

        /// <summary>
        /// System callers get a fresh service account built on each call, with random GUID
        /// credentials, the first loaded site, a fixed security role and supervisor rights. Its
        /// "Service" names and reporting id let callers detect it later. Other callers must carry a
        /// GUID id, otherwise the result is null.
        /// </summary>
        protected Employee GetCallingEmployee()
        {
            if (this.Caller.IsSystem)
            {
                var serviceAccount = Employee.New();
                serviceAccount.SupervisorLicense = EmployeeSupervisorLicenseType.Omni_Channel_Wall_Board;
                serviceAccount.Language = Languages.English_UnitedStates;
                serviceAccount.IsSupervisor = true;
                serviceAccount.LastName = mServiceName;
                serviceAccount.FirstName = mServiceName;
                serviceAccount.Username = Guid.NewGuid().ToString();
                serviceAccount.Password = Guid.NewGuid().ToString();
                serviceAccount.SiteRefId = new SiteCollection().Load().Cast<Sites>().FirstOrDefault().ID;
                serviceAccount.SecurityRoleRefId = new Guid("A555AA3B-71DB-4BEE-93BD-871A45322D36");
                serviceAccount.Reporting = mServiceReportingId;
                serviceAccount.IsMaySeeAllQueuesEnabled = true;

                return serviceAccount;
            }

            Guid callingEmployeeId;

            if (!Guid.TryParse(this.Caller.Id, out callingEmployeeId))
            {
                return null;
            }

            return Employee.GetByID(callingEmployeeId);
        }

        protected string FormatPhoneNumberForOutboundCall(string phoneNumber)
        {
            try
            {
                var employee = this.GetCallingEmployee();

                // The service account and unresolved callers have no agent, so the number is
                // returned unchanged.
                if (employee == null || (employee.Reporting == mServiceReportingId && employee.LastName == mServiceName && employee.FirstName == mServiceName))
                {
                    return phoneNumber;
                }

                var mediaServerId = Guid.Empty;
                // Takes the first of the employee's agents on a voice media server. If there is
                // none, mediaServerId stays Guid.Empty, and the overload below then returns an
                // empty string.
                var agent = (from a in new AgentCollection().Where(Agent.Properties.EmployeeRefId, employee.ID).Load().OfType<Agent>().ToList()
                             where this.mVoiceNodeTypes.Contains(a.MediaServerType)
                             select a).FirstOrDefault();

                if (agent != null)
                {
                    mediaServerId = agent.MediaServerRefId;
                }

                return this.FormatPhoneNumberForOutboundCall(phoneNumber, mediaServerId);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return phoneNumber;
            }
        }

        protected string FormatPhoneNumberForOutboundCall(string phoneNumber, Guid mediaServerRefId)
        {
            try
            {
                // Unlike the other early exits, a blank number or missing server id yields an
                // empty string, not the input.
                if (string.IsNullOrWhiteSpace(phoneNumber) || mediaServerRefId == Guid.Empty)
                {
                    return string.Empty;
                }

                var mediaServer = MediaServerBase.GetByID(mediaServerRefId);

                if (mediaServer == null)
                {
                    Logger.Log(this, Level.Warning, "A media server wasn't found so no attempt will be made to format phone number {0}", new object[] { phoneNumber });
                    return phoneNumber;
                }

                // On MCC servers a leading '+' causes every '+' and space to be removed, e.g. "+1
                // 555 0100" becomes "15550100".
                if (mediaServer.MediaServerType.Equals(NodeTypes.Media_Server_MCC))
                {
                    if (phoneNumber[0].Equals('+'))
                    {
                        phoneNumber = phoneNumber.Replace("+", string.Empty).Replace(" ", string.Empty);
                    }
                }

                // The match is case-insensitive, so "TEL:123" becomes "123".
                if (phoneNumber.ToLower().StartsWith("tel:"))
                {
                    phoneNumber = phoneNumber.Substring("tel:".Length);
                }

                // With this setting on, any number containing "ext" in any case counts as internal
                // and skips prefixing.
                if (Settings.Default.ForceExtNumberToBeInternal && phoneNumber.ToLower().Contains("ext"))
                {
                    return phoneNumber;
                }

                // Numbers shorter than the server's minimum, e.g. "2045" when MinDigitsDialed is
                // 7, are returned without a prefix.
                if (phoneNumber.Length < mediaServer.MinDigitsDialed)
                {
                    return phoneNumber;
                }

                // With neither rule setting on, the prefix is added unless it is blank or already
                // present: prefix "9" turns "5550100" into "95550100", and "95550100" stays as it
                // is. If both settings are on, the ARS branch wins because it is tested first.
                if (!Settings.Default.RelyOnARSDialRules && !Settings.Default.RelyOnLightDialRules)
                {
                    return string.IsNullOrWhiteSpace(mediaServer.OutboundDialingPrefix) || phoneNumber.StartsWith(mediaServer.OutboundDialingPrefix)
                               ? phoneNumber
                               : mediaServer.OutboundDialingPrefix + phoneNumber;
                }
                else if (Settings.Default.RelyOnARSDialRules == true)
                {
                    return FormatPhoneNumberForARSPostProcessing(phoneNumber, mediaServer);
                }
                else
                {
                    return FormatPhoneNumberUsingSoftDialingRules(phoneNumber, mediaServer);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return phoneNumber;
            }
        }

        /// <summary>
        /// Strips the outbound prefix, then the country code, and adds the prefix back. With prefix
        /// "9", country code "1" and MaxDigitsDialed 10, "915551234567" becomes "15551234567", then
        /// "5551234567", then "95551234567".
        /// </summary>
        private string FormatPhoneNumberForARSPostProcessing(string phoneNumber, MediaServerBase mediaServer)
        {
            try
            {
                return (mediaServer.OutboundDialingPrefix ?? "") + this.StripNationalDialingDigits(StripOutboundDialingDigits(phoneNumber, mediaServer), mediaServer);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return phoneNumber;
            }
        }

        /// <summary>
        /// Needs the server's own area/city code to exist before a matcher is built. The number is
        /// reduced to its undialed digits before matching.
        /// </summary>
        private string FormatPhoneNumberUsingSoftDialingRules(string phoneNumber, MediaServerBase mediaServer)
        {
            try
            {
                if (this.GetAreaCityCodeById(mediaServer.AreaCodeID) == null)
                {
                    Logger.Log(this, Level.Warning, "Could not find area city code with ID [{0}]", new object[] { mediaServer.AreaCodeID });
                    return phoneNumber;
                }

                var phoneNumberMatcher = PhoneNumberMatcherFactory.CreateFrom(mediaServer, this.GetAreaCityCodeById);

                if (phoneNumberMatcher == null)
                {
                    Logger.Log(this, Level.Warning, "Phone number matcher is null for media server [{0}]", new object[] { mediaServer.Name });
                    return phoneNumber;
                }

                // Order matters: the outbound prefix is removed first so the country code and IDD
                // checks see the remaining leading digits.
                var undialedPhoneNumber = this.StripInternationalDialingDigits(this.StripNationalDialingDigits(StripOutboundDialingDigits(phoneNumber, mediaServer), mediaServer), mediaServer);

                var outboundPhoneNumber = phoneNumberMatcher.GetOutboundFromPhoneNumber(undialedPhoneNumber, mediaServer.AreaCodeID, this.GetAreaCityCodesByName);

                // All three ids empty means the matcher recognised nothing, so the original number
                // gets plain prefixing.
                if (outboundPhoneNumber.CountryId == Guid.Empty && outboundPhoneNumber.AreaCityId == Guid.Empty && outboundPhoneNumber.RegionId == Guid.Empty)
                {
                    return string.IsNullOrWhiteSpace(mediaServer.OutboundDialingPrefix) || phoneNumber.StartsWith(mediaServer.OutboundDialingPrefix)
                               ? phoneNumber
                               : mediaServer.OutboundDialingPrefix + phoneNumber;
                }

                return (mediaServer.OutboundDialingPrefix ?? "") + PhoneNumber.GetFullyQualifiedPhoneNumber(mediaServer, undialedPhoneNumber, outboundPhoneNumber.CountryId, outboundPhoneNumber.AreaCityId, null, null);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return phoneNumber;
            }
        }

        /// <summary>
        /// The prefix is stripped only when the number exceeds MaxDigitsDialed. With a maximum of
        /// 10 and prefix "9", "9555123456" is kept whole because its leading 9 is part of the
        /// number.
        /// </summary>
        private static string StripOutboundDialingDigits(string phoneNumber, MediaServerBase mediaServer)
        {
            return phoneNumber.Length > mediaServer.MaxDigitsDialed
                   && !string.IsNullOrWhiteSpace(mediaServer.OutboundDialingPrefix)
                   && phoneNumber.StartsWith(mediaServer.OutboundDialingPrefix)
                       ? phoneNumber.Substring(mediaServer.OutboundDialingPrefix.Length)
                       : phoneNumber;
        }


        /// <summary>
        /// Country code removal is a plain string prefix match, done only on numbers longer than
        /// MaxDigitsDialed.
        /// </summary>
        private string StripNationalDialingDigits(string phoneNumber, IMediaServer mediaServer)
        {
            if (phoneNumber.Length > mediaServer.MaxDigitsDialed)
            {
                var country = Country.GetByID(mediaServer.CountryRefID);
                
                if (phoneNumber.StartsWith(country.CountryCode))
                {
                    return phoneNumber.Substring(country.CountryCode.Length);
                }
            }

            return phoneNumber;
        }

        private string StripInternationalDialingDigits(string phoneNumber, IMediaServer mediaServer)
        {
            if (phoneNumber.Length > mediaServer.MaxDigitsDialed)
            {
                // Only the leading digits beyond MaxDigitsDialed are searched for an IDD prefix.
                // With a maximum of 10, "0113312345678" gives potentialMatch "011", and if that
                // prefix is listed the result is "3312345678".
                var potentialMatch = phoneNumber.Substring(0, phoneNumber.Length - mediaServer.MaxDigitsDialed);
                var country = Country.GetByID(mediaServer.CountryRefID);
                var matches = country.InternationalDialingPrefixes.Where(idd => potentialMatch.StartsWith(idd));

                // The first matching prefix, in the order the country lists them, is removed and
                // the loop exits at once.
                foreach (var match in matches)
                {
                    return phoneNumber.Substring(match.Length); // get only first match
                }
            }

            return phoneNumber;
        }

        /// <summary>
        /// Passed as a lookup delegate to PhoneNumberMatcherFactory.CreateFrom.
        /// </summary>
        private AreaCityCode GetAreaCityCodeById(Guid id)
        {
            return AreaCityCode.GetByID(id);
        }

        /// <summary>
        /// Loads every area/city code and filters in memory by exact, case-sensitive name; used as
        /// the name lookup for GetOutboundFromPhoneNumber.
        /// </summary>
        private IEnumerable<AreaCityCode> GetAreaCityCodesByName(string name)
        {
            return (new AreaCityCodeCollection().Load().Cast<AreaCityCode>().Where(d => d.Name == name)).OfType<AreaCityCode>().ToList();
        }

        /// <summary>
        /// Keeps source when it is non-null and its ToString passes IsCleanInput, otherwise target.
        /// For value types the null test always passes, so only the input check can reject them.
        /// </summary>
        protected T SetIfNotNull<T>(T source, T target)
        {
            if (source != null && source.ToString().IsCleanInput())
            {
                return source;
            }

            return target;
        }

        /// <summary>
        /// Like SetIfNotNull, but also rejects a source whose ToString is empty.
        /// </summary>
        protected T SetIfNotEmpty<T>(T source, T target)
        {
            if (source != null && source.ToString() != String.Empty && source.ToString().IsCleanInput())
            {
                return source;
            }

            return target;
        }    
        
        /// <summary>
        /// Guid arguments bind to this non-generic overload, which rejects Guid.Empty instead of
        /// testing for null.
        /// </summary>
        protected Guid SetIfNotEmpty(Guid source, Guid target)
        {
            if (source != Guid.Empty && source.ToString().IsCleanInput())
            {
                return source;
            }

            return target;
        }
    }
}
