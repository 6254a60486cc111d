/*
 * Converts configuration business objects, callback request rows and user data into web-facing
 * models and claims identities, and decides whether an entity matches a free-form identifier. Each
 * matching overload pulls an entity's ID, Name and, where the type has one, its Reporting value,
 * then hands them to one shared identifier check; Employee adds email and username checks around
 * that check. User data moves in both directions: an Employee or a claims identity becomes a
 * UserInfoModel, and a UserInfoModel becomes a cookie-authenticated ClaimsIdentity. The methods
 * share no state and need no particular call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Csla;
using FastMember;
using Microsoft.AspNet.Identity;
using Elderix.RenvoVik.Infrastructure;
using CallbackRequestModel = Elderix.DralelioConfig.Models.CallbackRequestModel;
using MediaServerType = Elderix.DralelioConfig.Models.MediaServerType;
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;

namespace Elderix.RenvoVik.Models
{
	public static partial class ModelExtensions
	{
		/// <summary>
		/// Copies a callback request row field by field into the model. Nullable columns are
		/// flattened with GetValueOrDefault, so a missing value becomes the default of its
		/// underlying type rather than null. For the date columns, that default DateTime is what
		/// gets passed to ToDateTimeOffset.
		/// </summary>
		public static CallbackRequestModel ToModel(this tblAction_VWM_CallbackRequest item)
		{
				return new CallbackRequestModel()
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
						SiteRefId = item.FKSite.GetValueOrDefault()
				};
		}

		/// <summary>
		/// Every overload in this group only gathers values for the shared
		/// IsFuzzyIdentifierMatch(identifier, id, name, ...) check. Types that have a Reporting
		/// value pass it as a fourth argument, and the others use the three-argument form.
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
				// identifier is dereferenced by Contains, so callers must pass a non-null string.
				var fuzzyMatch = false;
				// Only identifiers containing "@" are tried as an email address; the comparison
				// ignores case and surrounding whitespace on both sides. A null EmailAddress is
				// skipped and matching falls through.
				if (identifier.Contains("@") && item.EmailAddress != null)
						fuzzyMatch = item.EmailAddress.Trim().Equals(identifier.Trim(), StringComparison.InvariantCultureIgnoreCase);
				// Runs only when the email test was skipped or failed. An identifier containing
				// "@" that does not equal the email can still match through the other fields.
				if (!fuzzyMatch)
				{
						// Tries the shared ID, Name and Reporting check first. If that fails, it
						// compares Username without regard to case but without trimming, so "
						// bob" does not match a username of "bob".
						fuzzyMatch = IsFuzzyIdentifierMatch(identifier, item.ID, item.Name, item.Reporting) || string.Equals(item.Username, identifier, StringComparison.InvariantCultureIgnoreCase);
				}
				return fuzzyMatch;
		}

		public static bool IsFuzzyIdentifierMatch(this MakeBusyReason item, string identifier)
		{
				return IsFuzzyIdentifierMatch(identifier, item.ID, item.Name, item.Reporting);
		}

		public static bool IsFuzzyIdentifierMatch(this DNDReasonCode item, string identifier)
		{
				return IsFuzzyIdentifierMatch(identifier, item.ID, item.Name, item.Reporting);
		}

		public static bool IsFuzzyIdentifierMatch(this Contact item, string identifier)
		{
				// Contact passes an empty string where other types pass Reporting, so only its ID
				// and Name can take part in the match.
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
		/// Extension methods bind on the compile-time type. An item typed only as IEntity lands
		/// here and is matched on ID and Name with an empty Reporting value, even if its runtime
		/// type has its own overload above.
		/// </summary>
		public static bool IsFuzzyIdentifierMatch(this IEntity item, string identifier)
		{
				return IsFuzzyIdentifierMatch(identifier, item.ID, item.Name, "");
		}

		/// <summary>
		/// Runs the synchronous Save on a thread-pool task. The returned task completes when Save
		/// returns, and an exception from Save faults the task instead of being thrown to the
		/// caller. Save's return value is not passed back.
		/// </summary>
		public static Task SaveAsync(this EmployeeCollection col)
		{
				return Task.Factory.StartNew(() => col.Save());
		}

		public static ClaimsIdentity ToIdentity(this UserInfoModel user)
		{
				// Claim values must not be null, which is why every optional field is coalesced to
				// an empty string. ProviderKey is used as is, so it must be set. LoginProvider
				// becomes the issuer of the NameIdentifier claim. The "Cookies" authentication
				// type makes the identity count as authenticated.
				var identity = new ClaimsIdentity(new[]{
						new Claim(ClaimTypes.NameIdentifier, user.ProviderKey, null, user.LoginProvider),
						new Claim(ClaimTypes.Name, user.Name ?? ""),
						new Claim(ClaimTypes.Sid, user.Id ?? ""),
						new Claim(ClaimTypes.Email, user.Email ?? ""),
						new Claim(ClaimTypes.GivenName, user.FirstName ?? ""), 
						new Claim(ClaimTypes.Surname, user.LastName ?? ""), 
						new Claim(ClaimTypes.Gender, user.Gender ?? ""), 
						new Claim(ClaimTypes.DateOfBirth, user.DateOfBirth ?? "")
				}, "Cookies");
				return identity;
		}

		public static UserInfoModel ToUserViewModel(this Employee employee)
		{
				// HasRegistered is always true for an employee. DateOfBirth is the result of
				// BirthDate.ToString(), so its text format follows the current culture. Fields not
				// listed here, such as Gender, keep the model's defaults.
				var model = new UserInfoModel()
				{
						DateOfBirth = employee.BirthDate.ToString(),
						Email = employee.EmailAddress,
						FirstName = employee.FirstName,
						HasRegistered = true,
						LastName = employee.LastName,
						Name = employee.Name,
						UserName = employee.Username,
						Id = employee.ID.ToString(),
				};
				return model;
		}

		public static UserInfoModel ToUserViewModel(this ClaimsIdentity identity)
		{
				// FindFirstValue returns null for a missing claim, so absent string claims stay
				// null on the model. The two Guid claims become Guid.Empty when missing or empty.
				// A non-empty value that is not a valid Guid makes the Guid constructor throw.
				var user = new UserInfoModel
				{
						Id = identity.FindFirstValue("http://schemas.elderix.com/ws/2014/10/identity/claims/userid"),
						FirstName = identity.FindFirstValue(System.Security.Claims.ClaimTypes.GivenName),
						LastName = identity.FindFirstValue(System.Security.Claims.ClaimTypes.Surname),
						Reporting = identity.FindFirstValue("http://schemas.elderix.com/ws/2014/10/identity/claims/reporting"),
						Email = identity.FindFirstValue(System.Security.Claims.ClaimTypes.Email),
						UserName = identity.FindFirstValue("http://schemas.elderix.com/ws/2014/10/identity/claims/username"),
						SecurityRoleRefId = !string.IsNullOrEmpty(identity.FindFirstValue("http://schemas.elderix.com/ws/2014/10/identity/claims/securityroleid")) ? new Guid(identity.FindFirstValue("http://schemas.elderix.com/ws/2014/10/identity/claims/securityroleid")) : Guid.Empty,
						SiteRefId = !string.IsNullOrEmpty(identity.FindFirstValue("http://schemas.elderix.com/ws/2014/10/identity/claims/siteid")) ? new Guid(identity.FindFirstValue("http://schemas.elderix.com/ws/2014/10/identity/claims/siteid")) : Guid.Empty,
						Nickname = identity.FindFirstValue("http://schemas.elderix.com/ws/2014/10/identity/claims/nickname"),
						UserAttributeId = identity.FindFirstValue("UserAttributeId")
				};
				// IsSystem is touched only when the System claim has text. Otherwise it keeps the
				// model's default.
				var isSystemVal = identity.FindFirstValue(System.Security.Claims.ClaimTypes.System);
				if (!string.IsNullOrEmpty(isSystemVal))
				{

						bool outValue;
						// The result of TryParse is ignored. Any text that is not a boolean, for
						// example "yes", leaves outValue false, and IsSystem is set to false.
						bool.TryParse(isSystemVal, out outValue);
						user.IsSystem = outValue;
				}
				// System users take the identity's own Name. Everyone else gets first and last
				// name joined by one space. With only a first name present, the result keeps a
				// trailing space, and with neither present it is a single space.
				user.Name = user.IsSystem ? identity.Name : user.FirstName + " " + user.LastName;
				return user;
		}

		public static UserInfoModel ToUserViewModel(this ClaimsPrincipal principal)
		{
				// Only the first identity is converted, and any others are ignored. First throws
				// if the principal has no identities.
				var identity = principal.Identities.First();
				return identity.ToUserViewModel();
		}

		public static SiteModel ToModel(this Sites item)
		{
				var site =  new SiteModel()
				{
						Id = item.ID,
						Name = item.Name,
						IsAgentGreetingEnabled = item.IsAgentGreetingEnabled
				};
				// Guid.Empty means no mail server is linked to the site. In that case
				// MailServerRefId is left at the model's default instead of being set to an empty
				// Guid.
				if (item.SmtpServerId != Guid.Empty)
				{
						site.MailServerRefId = item.SmtpServerId;
				}
				return site;
		}

		public static SecurityRoleModel ToModel(this SecurityRole item)
		{
				return new SecurityRoleModel()
				{
						Id = item.ID,
						Name = item.Name,
						IsSystem = item.IsSystem,
						CanAccessCCCnIgnite = item.CanAccessCCCnIgnite,
						MaySeeSuggestions = item.MaySeeSuggestions,
						CanAccessZENVAFENWeb = item.CanAccessZENVAFENWeb,
						CanAccessWFS = item.CanAccessWFS,
						CanAccessEmployeePortal = item.MayAccessEmployeePortal,
						CanEditContacts = item.MayEditContacts,
						CanDeleteContacts = item.MayDeleteContacts,
						CanImportContacts = item.MayImportContacts
				};
		}

		/// <summary>
		/// SMTPServer keeps the outgoing host in Name, so Name fills both Name and SmtpServer on
		/// the model. Credentials for both directions are copied as stored.
		/// </summary>
		public static MailServerModel ToModel(this SMTPServer item)
		{
				return new MailServerModel()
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
		}

		public static EnterpriseModel ToModel(this Enterprise item)
		{
				var enterprise = new EnterpriseModel
				{
						Id = item.ID,
						Name = item.Name,
						IpOrDnsName = item.ServerIPAddress,
						SSLEnabled = item.ServerIsUsingSSL,
						AdministrationEmailAlertAddresses = item.AdminEmailAddress,
						Language = item.Language,
						CorporateLogoUrl = item.CorporateLogoURL,
						UsingSiteBasedSecurity = item.UseSiteBasedSecurity,
						IsSmartSuggestionsEnabled = item.IsSmartSuggestionsEnabled,
						IsLdapSearchDisabled = item.DisableLdapSearching,
						MaxAlarmsPerSupervisor = item.MaxAlarmsPerSupervisor,
						MaxAlarmsPerSystem = item.MaxAlarmsPerSystem,
						EnableSmsSupportForVoiceContacts = item.EnableSmsSupportForVoiceContacts,
						NotifyAgentsWhenSilentMonitored = item.NotifyAgentsWhenSilentMonitored
				};
				// Same rule as for sites: the administration mail server reference is set only
				// when the enterprise actually points at an SMTP server.
				if (item.SMTPServerAssociated != Guid.Empty)
				{
						enterprise.AdministrationMailServerRefId = item.SMTPServerAssociated;
				}
				return enterprise;
		}
	}
}
