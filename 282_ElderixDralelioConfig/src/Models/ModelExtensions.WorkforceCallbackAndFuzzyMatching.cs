/*
 * Converts configuration business objects into the MVC view models used by the web layer, tests
 * whether an entity matches a free-text identifier, and moves user data between Employee,
 * UserInfoModel and claims identities. The ToModel mappers copy properties across, turning
 * nullable values into defaults and timestamps into DateTimeOffset. Each entity-typed
 * IsFuzzyIdentifierMatch extension passes the entity's ID, Name and, for most types, Reporting
 * into a shared overload. Employee adds e-mail and username checks, and a static overload resolves
 * a country and area pair by GUID or by name. The identity helpers build a cookie ClaimsIdentity
 * from a UserInfoModel and read a UserInfoModel back from claims.
 */
using static Elderix.RenvoVik.Infrastructure.StandardExtensions;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using Csla.DataPortalClient;
using Microsoft.AspNet.Identity;
using Microsoft.Owin.Security;
using jaltaRen.BAL;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using Elderix.DralelioConfig.Infrastructure;

namespace Elderix.DralelioConfig.Models
{
    public static partial class ModelExtensions
    {
        /// <summary>
        /// Copies the availability window fields straight across; DayOfWeek and the start and end
        /// times are not checked for order or range here.
        /// </summary>
        public static AvailabilityModel ToModel(this Availability item)
        {
            var model = new AvailabilityModel
            {
                Id = item.ID,
                Name = item.Name,
                SiteRefId = item.SiteRefId,
                DayOfWeek = item.DayOfWeek,
                StartTimeOfDay = item.StartTimeOfDay,
                EndTimeOfDay = item.EndTimeOfDay
            };
            return model;
        }
        
        /// <summary>
        /// Only the ID and Name are carried over; any other Skill data stays on the business
        /// object.
        /// </summary>
        public static SkillModel ToModel(this Skill item)
        {
            var model = new SkillModel()
            {
                Id = item.ID,
                Name = item.Name,
            };
            return model;
        }

        /// <summary>
        /// Unlike the SkillModel mapping, this one also keeps the level, skill type ID and site
        /// reference of the assignment.
        /// </summary>
        public static EmployeeSkillModel ToModel(this EmployeeSkill item)
        {
            var model = new EmployeeSkillModel()
            {
                Id = item.ID,
                Name = item.Name,
                SkillLevel = item.SkillLevel,
                SkillTypeID = item.SkillTypeID,
                SiteRefId = item.SiteRefId
            };
            return model;
        }

        /// <summary>
        /// Copies the on-hold and excluded flags for each of the five media kinds (SMS, open media,
        /// e-mail, chat, voice), plus the contact cap, media type and owning workload ID, with no
        /// translation between them.
        /// </summary>
        public static WorkLoadMediaTypeModel ToModel(this WorkLoadMediaType item)
        {
            var model = new WorkLoadMediaTypeModel
            {
                ID = item.ID,
                IsOnHoldForSMS = item.IsOnHoldForSMS,
                IsOnHoldForOpenMedia = item.IsOnHoldForOpenMedia,
                IsOnHoldForEmail = item.IsOnHoldForEmail,
                IsOnHoldForChat = item.IsOnHoldForChat,
                IsOnHoldForVoice = item.IsOnHoldForVoice,

                IsExcludedForSMS = item.IsExcludedForSMS,
                IsExcludedForOpenMedia = item.IsExcludedForOpenMedia,
                IsExcludedForEmail = item.IsExcludedForEmail,
                IsExcludedForChat = item.IsExcludedForChat,
                IsExcludedForVoice = item.IsExcludedForVoice,

                MaxContacts = item.MaxContacts,
                MediaType = item.MediaType,
                WorkLoadID = item.WorkLoadID
            };
            return model;
        }

        #region CallbackRequest

        /// <summary>
        /// Nullable timestamps go through GetValueOrDefault before ToDateTimeOffset, so a null
        /// value becomes the conversion of its type's default rather than a null offset. Nullable
        /// keys and codes such as FKSite, FKCountryCode, LanguageType and Reason likewise become
        /// their type's default. CreatedOn and ModifiedOn are converted without that step. Several
        /// columns are renamed: Pkey to Id, FKComputer to ComputerRefId, IPAddressWeb to IpAddress
        /// and RecordedFileName to RecordingFileName.
        /// </summary>
        public static CallbackRequestModel ToModel(this tblAction_VWM_CallbackRequest item)
        {
            var model = new CallbackRequestModel
            {
                Id = item.Pkey,
                CallerPhoneNumber = item.CallerPhoneNumber,
                Name = item.Name,
                Status = item.Status,
                AttemptedCallsToAgent = item.AttemptedCallsAgent,
                LastAttemptByAgent = item.LastAttemptedAgent.GetValueOrDefault().ToDateTimeOffset(),
                Priority = item.Priority,
                RequestExpiry = item.RequestExpiry.GetValueOrDefault().ToDateTimeOffset(),
                TimeReceived = item.TimeReceived.GetValueOrDefault().ToDateTimeOffset(),
                IpAddress = item.IPAddressWeb,
                LastAttemptToClient = item.LastAttemptedClient.GetValueOrDefault().ToDateTimeOffset(),
                AttemptedCallsToClient = item.AttemptedCallsClient,
                ClientAvailableFrom = item.ClientAvailableFrom.GetValueOrDefault().ToDateTimeOffset(),
                ClientAvailableTo = item.ClientAvailableTo.GetValueOrDefault().ToDateTimeOffset(),
                Ani = item.ANI,
                Dnis = item.DNIS,
                ComputerRefId = item.FKComputer,
                LanguageType = item.LanguageType.GetValueOrDefault(),
                DestinationNumber = item.DestinationNumber,
                TimeZoneId = item.TimeZoneId,
                CreatedOn = item.CreatedOn.ToDateTimeOffset(),
                CreatedBy = item.CreatedBy,
                ModifiedOn = item.ModifiedOn.ToDateTimeOffset(),
                ModifiedBy = item.ModifiedBy,
                Reason = item.Reason.GetValueOrDefault(),
                AreaCityCodeRefId = item.FKAreaCityCode.GetValueOrDefault(),
                CountryCodeRefId = item.FKCountryCode.GetValueOrDefault(),
                RecordingFileName = item.RecordedFileName,
                AreaCityName = item.AreaCityName,
                CountryName = item.CountryName,
                Port = item.Port,
                GlobalCallId = item.GlobalCallId,
                RegionCodeRefId = item.FKRegionCode.GetValueOrDefault(),
                RegionName = item.RegionName,
                OutboundWorkflowRefId = item.OutboundWorkflowId.GetValueOrDefault(),
                RequestTimeExpirationDuration = item.RequestTimeExpirationDuration,
                Type = item.Type,
                LastAgentHandled = item.LastAgentHandled,
                SiteRefId = item.FKSite.GetValueOrDefault(),                
            };

            return model;
        }

        #endregion CallbackRequest
        #region Fuzzy Matching

        /// <summary>
        /// Queues are matched on ID, Name and Reporting through the shared overload. Agents,
        /// account codes, agent groups, queue groups, make-busy and DND reasons, extensions and
        /// DNIS entries below use the same form.
        /// </summary>
        public static bool IsFuzzyIdentifierMatch(this QueueBase item, string identifier)
        {
            return IsFuzzyIdentifierMatch(identifier, item.ID, item.Name, item.Reporting);    
        }

        public static bool IsFuzzyIdentifierMatch(this Agent item, string identifier)
        {
            return IsFuzzyIdentifierMatch(identifier, item.ID, item.Name, item.Reporting);
        }

        public static bool IsFuzzyIdentifierMatch(this AccountCode item, string identifier)
        {
            return IsFuzzyIdentifierMatch(identifier, item.ID, item.Name, item.Reporting);
        }

        public static bool IsFuzzyIdentifierMatch(this AgentGroup item, string identifier)
        {
            return IsFuzzyIdentifierMatch(identifier, item.ID, item.Name, item.Reporting);  
        }

        /// <summary>
        /// No Reporting value is passed, so only ID and Name can match. Sites, SMTP servers,
        /// computers and media servers below use the same three-argument form.
        /// </summary>
        public static bool IsFuzzyIdentifierMatch(this SecurityRole item, string identifier)
        {
            return IsFuzzyIdentifierMatch(identifier, item.ID, item.Name);

        }

        public static bool IsFuzzyIdentifierMatch(this Sites item, string identifier)
        {
            return IsFuzzyIdentifierMatch(identifier, item.ID, item.Name);

        }

        public static bool IsFuzzyIdentifierMatch(this SMTPServer item, string identifier)
        {
            return IsFuzzyIdentifierMatch(identifier, item.ID, item.Name);
        }

        public static bool IsFuzzyIdentifierMatch(this Computer item, string identifier)
        {
            return IsFuzzyIdentifierMatch(identifier, item.ID, item.Name);
        }

        public static bool IsFuzzyIdentifierMatch(this MediaServerBase item, string identifier)
        {
            return IsFuzzyIdentifierMatch(identifier, item.ID, item.Name);
        }

        public static bool IsFuzzyIdentifierMatch(this QueueGroup item, string identifier)
        {
            return IsFuzzyIdentifierMatch(identifier, item.ID, item.Name, item.Reporting);    
        }

        public static bool IsFuzzyIdentifierMatch(this Employee item, string identifier)
        {

            bool isMatch = false;
            // The e-mail comparison runs only when the identifier contains "@", trims both sides
            // and ignores case. A null EmailAddress is skipped and matching falls through.
            if (identifier.Contains("@") && item.EmailAddress != null && item.EmailAddress.Trim().Equals(identifier.Trim(), System.StringComparison.InvariantCultureIgnoreCase))
            {
                isMatch = true;
            }

            // The fallback runs whenever the e-mail test failed, so an identifier containing "@"
            // can still match a name or username.
            if (!isMatch)
            {
                isMatch = IsFuzzyIdentifierMatch(identifier, item.ID, item.Name, item.Reporting) ||
                          string.Equals(item.Username, identifier, System.StringComparison.InvariantCultureIgnoreCase);
            }
            return isMatch;
        }

        /// <summary>
        /// Resolves a country and an area or city code from two strings that may each be a GUID or
        /// a name. It returns true only when both are found, handing the objects back through the
        /// out parameters. On a false result both outputs are null, except when a country is found
        /// by name but its area is not; then the country stays set.
        /// </summary>
        public static bool IsFuzzyIdentifierMatch(string CountryNameOrRefId, string AreaCodeNameOrRefId, out Country country, out AreaCityCode area)
        {
            bool match = false;

            Guid countryRefId;
            Guid areaRefId;

            // Both strings must pass IsCleanInput before any lookup; if either fails, the method
            // returns false with both outputs null.
            bool isValidCountry = CountryNameOrRefId.IsCleanInput();
            bool isValidAreaCode = AreaCodeNameOrRefId.IsCleanInput();

            if (!isValidCountry || !isValidAreaCode)
            {
                area = null;
                country = null;
                return false;
            }

            // The GUID path runs only when both strings parse. A GUID for one and a name for the
            // other skips it, and the name lookup below then compares the GUID text as a name.
            if (CountryNameOrRefId != null && AreaCodeNameOrRefId != null &&
                Guid.TryParse(CountryNameOrRefId, out countryRefId) &&
                Guid.TryParse(AreaCodeNameOrRefId, out areaRefId))
            {
                country = Country.GetByID(countryRefId);
                area = AreaCityCode.GetByID(areaRefId);

                if (country != null
                    &&
                    area != null
                    )
                {
                    return true;
                }

                // When either GUID lookup finds nothing, the partial result is discarded and the
                // same strings are retried as names.
                country = null;
                area = null;
            }

            try
            {
                // Takes the first Country filtered by Name on the input, then looks for an area
                // with that name under that country's ID only, so equal area names in different
                // countries resolve by country. Example: "Canada" and "Toronto" load the Canada
                // country, then the Toronto area whose CountryRefId equals Canada's ID; with no
                // such area, match stays false.
                country = new CountryCollection().Where(Country.Properties.Name, CountryNameOrRefId).
                            Load().
                            OfType<Country>().
                            FirstOrDefault();

                if (country != null)
                {
                    var countryId = country.ID;

                    area = new AreaCityCodeCollection().Where(AreaCityCode.Properties.CountryRefId, countryId).Where(AreaCityCode.Properties.Name, AreaCodeNameOrRefId).Load().OfType<AreaCityCode>().FirstOrDefault();
                    if (area != null)
                    {
                        match = true;
                    }
                }
                else
                {
                    area = null;
                }

                return match;
            }
            catch (System.InvalidOperationException)
            {
                country = null;
                area = null;
                match = false;
                return match;
            }
        }

        public static bool IsFuzzyIdentifierMatch(this MakeBusyReason item, string identifier)
        {
            return IsFuzzyIdentifierMatch(identifier, item.ID, item.Name, item.Reporting);
        }

        public static bool IsFuzzyIdentifierMatch(this DNDReasonCode item, string identifier)
        {
            return IsFuzzyIdentifierMatch(identifier, item.ID, item.Name, item.Reporting);
        }

        /// <summary>
        /// Contacts supply no Reporting value, so an empty string is passed in its place; the
        /// IEntity overload below does the same.
        /// </summary>
        public static bool IsFuzzyIdentifierMatch(this Contact item, string identifier)
        {
            return IsFuzzyIdentifierMatch(identifier, item.ID, item.Name, "");
        }

        public static bool IsFuzzyIdentifierMatch(this Extension item, string identifier)
        {
            return IsFuzzyIdentifierMatch(identifier, item.ID, item.Name, item.Reporting);
        }

        public static bool IsFuzzyIdentifierMatch(this DNIS item, string identifier)
        {
            return IsFuzzyIdentifierMatch(identifier, item.ID, item.Name, item.Reporting);
        }

        /// <summary>
        /// The compiler picks this overload only when the argument's static type has no more
        /// specific overload in this class, so such entities are matched on ID and Name alone.
        /// </summary>
        public static bool IsFuzzyIdentifierMatch(this IEntity item, string identifier)
        {
            return IsFuzzyIdentifierMatch(identifier, item.ID, item.Name, "");

        }

        #endregion Fuzzy Matching

        /// <summary>
        /// Wraps the synchronous col.Save() in a task started by Task.Factory.StartNew. The
        /// returned Task completes when Save returns and exposes Save's result only as a plain
        /// Task. It faults with any exception Save throws, so callers must await or observe it.
        /// </summary>
        public static Task SaveAsync(this EmployeeCollection col)
        {
            return Task.Factory.StartNew(() => { return col.Save(); }
            );
        }

        public static ClaimsIdentity ToIdentity(this UserInfoModel user)
        {
            // Every claim except NameIdentifier maps null to "" because the Claim constructor
            // rejects a null value. NameIdentifier takes LoginProvider as its issuer and has no
            // fallback, so ProviderKey must be non-null.
            List<Claim> claims = new List<Claim>()
                {
                    new Claim(ClaimTypes.NameIdentifier, user.ProviderKey, null, user.LoginProvider),
                    new Claim(ClaimTypes.Name, user.Name ?? ""),
                    new Claim(ClaimTypes.Sid, user.Id ?? ""),
                    new Claim(ClaimTypes.Email, user.Email ?? ""),
                    new Claim(ClaimTypes.GivenName, user.FirstName ?? ""),
                    new Claim(ClaimTypes.Surname, user.LastName ?? ""),
                    new Claim(ClaimTypes.Gender, user.Gender ?? ""),
                    new Claim(ClaimTypes.DateOfBirth, user.DateOfBirth ?? "")
                };

            // A non-empty authentication type such as "Cookies" makes IsAuthenticated true on the
            // resulting identity.
            return new ClaimsIdentity(claims, "Cookies");
        }

        /// <summary>
        /// HasRegistered is set to true for every employee. Gender and the login provider fields
        /// are left unset, so ToIdentity on this model needs ProviderKey filled in first.
        /// </summary>
        public static UserInfoModel ToUserViewModel(this Employee employee)
        {
            UserInfoModel model = new UserInfoModel()
            {
                DateOfBirth = employee.BirthDate.ToString(),
                Email = employee.EmailAddress,
                FirstName = employee.FirstName,
                HasRegistered = true,
                LastName = employee.LastName,
                Name = employee.Name,
                UserName = employee.Username,
                Id = employee.ID.ToString()
            };
            return model;
        }

        /// <summary>
        /// Custom claim types carry the ID, reporting value, username, security role, site and
        /// nickname. FindFirstValue yields null for any claim that is absent, so those properties
        /// stay null rather than failing.
        /// </summary>
        public static UserInfoModel ToUserViewModel(this ClaimsIdentity identity)
        {
            // The role and site claims become Guid.Empty when missing or empty; a present but
            // non-GUID value makes the Guid constructor throw FormatException.
            UserInfoModel user = new UserInfoModel()
            {
                Id = identity.FindFirstValue("http://schemas.elderix.com/ws/2014/10/identity/claims/userid"),
                FirstName = identity.FindFirstValue(ClaimTypes.GivenName),
                LastName = identity.FindFirstValue(ClaimTypes.Surname),
                Reporting = identity.FindFirstValue("http://schemas.elderix.com/ws/2014/10/identity/claims/reporting"),
                Email = identity.FindFirstValue(ClaimTypes.Email),
                UserName = identity.FindFirstValue("http://schemas.elderix.com/ws/2014/10/identity/claims/username"),
                SecurityRoleRefId = !string.IsNullOrEmpty(identity.FindFirstValue("http://schemas.elderix.com/ws/2014/10/identity/claims/securityroleid")) ?
                            new Guid(identity.FindFirstValue("http://schemas.elderix.com/ws/2014/10/identity/claims/securityroleid")) : Guid.Empty,
                SiteRefId = !string.IsNullOrEmpty(identity.FindFirstValue("http://schemas.elderix.com/ws/2014/10/identity/claims/siteid")) ?
                            new Guid(identity.FindFirstValue("http://schemas.elderix.com/ws/2014/10/identity/claims/siteid")) : Guid.Empty,
                Nickname = identity.FindFirstValue("http://schemas.elderix.com/ws/2014/10/identity/claims/nickname"),
                UserAttributeId = identity.FindFirstValue("UserAttributeId")
            };
            // IsSystem is set only when a System claim exists, and text that bool.TryParse
            // rejects, such as "yes", leaves it false.
            var isSystemLogin = identity.FindFirstValue(ClaimTypes.System);
            if (!string.IsNullOrEmpty(isSystemLogin))
            {
                bool isSystem;
                bool.TryParse(isSystemLogin, out isSystem);
                user.IsSystem = isSystem;
            }
            // Name is rebuilt from the parts rather than read from a claim. A missing surname
            // gives "Ann " and two missing parts give a single space.
            user.Name = user.FirstName + " " + user.LastName;
            return user;
        }

        /// <summary>
        /// Only the first identity is read; First throws InvalidOperationException when the
        /// principal has none.
        /// </summary>
        public static UserInfoModel ToUserViewModel(this ClaimsPrincipal principal)
        {
            return principal.Identities.First().ToUserViewModel();
        }

        #region ViewModel to BO
        /// <summary>
        /// MailServerRefId is set only for a non-empty SmtpServerId, so a site without a mail
        /// server keeps the model's default.
        /// </summary>
        public static SiteModel ToModel(this Sites item)
        {
            var model = new SiteModel
            {
                Id = item.ID,
                Name = item.Name,
                IsAgentGreetingEnabled = item.IsAgentGreetingEnabled
            };

            if (item.SmtpServerId != Guid.Empty)
            {
                model.MailServerRefId = item.SmtpServerId;
            }

            return model;
        }

        /// <summary>
        /// Renames the computer fields to the server model's terms: FullName becomes FQDN,
        /// IPAddress feeds IpAddressOrDnsName and AppTypeValue feeds ServerType.
        /// </summary>
        public static ServerModel ToModel(this Computer item)
        {
            var model = new ServerModel
            {
                Id = item.ID,
                Name = item.Name,
                Domain = item.Domain,
                FQDN = item.FullName,
                IpAddressOrDnsName = item.IPAddress,
                ServerType = item.AppTypeValue,
                MitaiBindingIP = item.MitaiBindingIP,
                MaxAllowedConcurrentUpdateDownloaders = item.MaxAllowedConcurrentUpdateDownloaders
            };

            return model;
        }

        /// <summary>
        /// Copies the system flag, the owning employee and the four configuration permission flags
        /// unchanged.
        /// </summary>
        public static SecurityRoleModel ToModel(this SecurityRole item)
        {
            var model = new SecurityRoleModel
            {
                Id = item.ID,
                Name = item.Name,
                IsSystem = item.IsSystem,
                EmployeeId = item.EmployeeId,
                CanManageEnterpriseConfiguration = item.CanManageEnterpriseConfiguration,
                CanManageYourSiteConfiguration = item.CanManageYourSiteConfiguration,
                MayManageEnterpriseConfiguration = item.MayManageEnterpriseConfiguration,
                MayManageDeviceConfiguration = item.MayManageDeviceConfiguration,
            };

            return model;
        }

        /// <summary>
        /// Fills the outgoing SMTP settings first and then the incoming ones. The object's Name
        /// fills both Name and SmtpServer, and EmailAliases is carried into IncomingEmailAliases.
        /// </summary>
        public static MailServerModel ToModel(this SMTPServer item)
        {
            var model = new MailServerModel
            {
                Id = item.ID,
                Name = item.Name,
                SmtpServer = item.Name,
                SmtpUsesSsl = item.EnableSSL,
                SmtpPort = item.Port,
                SmtpConnectionTimeoutSeconds = item.OutgoingConnectionTimeout,
                SmtpFromName = item.FromName,
                SmtpFromEmail = item.FromEmailAddress,
                SmtpAuthenticationRequired = item.IsSMTPAutheticationRequired,
                SmtpUsername = item.Username,
                SmtpPassword = item.Password,
                
                IncommingServerName = item.IncommingServerName,
                IncommingEnableTLS = item.IncommingEnableTLS,
                IncommingPort = item.IncommingPort,
                IncommingConnectionTimeout = item.IncommingConnectionTimeout,
                IncommingFolder = item.IncommingFolder,
                IncomingEmailAliases = item.EmailAliases,
                IncommingUserInfoSameAsOutgoingUserInfo = item.IncommingUserInfoSameAsOutgoingUserInfo,
                IncommingUsername = item.IncommingUsername,
                IncommingPassword = item.IncommingPassword,
                IncommingDomain = item.IncommingDomain
            };
            return model;
        }

        #endregion ViewModel to BO
    }
}
