/*
 * Converts data between the proxy's own models, raw JSON payloads, claims identities and the
 * generated chat, admin and presence client models, and holds the rules for keeping them in sync.
 * The JSON factories (TryCreateEmployee, TryCreateQueue, TryCreateMediaServer,
 * TryCreateCloudlinkInteractionModel, TryCreateBusinessSchedule) turn any exception into a false
 * result with a null out value, and rely on the private TryParse helpers at the bottom for
 * tolerant field parsing. Business schedules are kept as 15-minute interval numbers (0 to 95 per
 * day), which GetInterval, IsWithinBusinessHours, ToTimeSpan and the interval time helpers all
 * share. The RequiresUpdate overloads, IsNewer, Combine and GetPresenceExtendedData decide when
 * stored users, presences and tags must be rewritten and what gets written. The remaining helpers
 * produce status values and reasons, compare participants and log failed HTTP calls with
 * authorization headers masked.
 */
using JalreNo;
using JalreNo.Admin.Generated.Model;
using JalreNo.Chat.Generated.Model;
using Tag = JalreNo.Chat.Generated.Model.Tag;
using UserInfoModel = Elderix.DralelioConfig.Models.UserInfoModel;
using JalreNo.Presence.Generated.Model;
using CloudLinkProxy.Services.Common;
using Microsoft.AspNet.Identity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Security.Claims;
using System.Text;

namespace CloudLinkProxy.Models
{
    public static class ModelExtensions
    {
        public static UserInfoModel ToUserViewModel(this ClaimsIdentity identity)
        {
            // FindFirstValue yields null for an absent claim, so missing text claims become null
            // properties. The two Guid claims fall back to Guid.Empty only when absent or empty; a
            // present but malformed value makes the Guid constructor throw, and nothing here
            // catches it.
            var viewModel = new UserInfoModel
            {
                Id = identity.FindFirstValue(ApplicationClaimTypes.UserId),
                FirstName = identity.FindFirstValue(ClaimTypes.GivenName),
                LastName = identity.FindFirstValue(ClaimTypes.Surname),
                Reporting = identity.FindFirstValue(ApplicationClaimTypes.Reporting),
                Email = identity.FindFirstValue(ClaimTypes.Email),
                UserName = identity.FindFirstValue(ApplicationClaimTypes.UserName),
                SecurityRoleRefId = !string.IsNullOrEmpty(identity.FindFirstValue(ApplicationClaimTypes.SecurityRoleId)) ? new Guid(identity.FindFirstValue(ApplicationClaimTypes.SecurityRoleId)) : Guid.Empty,
                SiteRefId = !string.IsNullOrEmpty(identity.FindFirstValue(ApplicationClaimTypes.SiteId)) ? new Guid(identity.FindFirstValue(ApplicationClaimTypes.SiteId)) : Guid.Empty,
                Nickname = identity.FindFirstValue(ApplicationClaimTypes.Nickname),
                UserAttributeId = identity.FindFirstValue(ApplicationClaimTypes.UserAttributeId)
            };
            // IsSystem is only set when the claim exists; an unparsable value such as "yes" leaves
            // TryParse's result false.
            var system = identity.FindFirstValue(ClaimTypes.System);
            if (!string.IsNullOrEmpty(system))
            {
                bool.TryParse(system, out var result);
                viewModel.IsSystem = result;
            }
            // Built even when parts are missing: FirstName "Ann" with no surname claim gives "Ann
            // " and no name claims at all give a single space.
            viewModel.Name = viewModel.FirstName + " " + viewModel.LastName;
            return viewModel;
        }

        public static UserInfoModel ToUserViewModel(this ClaimsPrincipal principal)
        {
            // Only the first identity is read; a principal with no identities makes First throw
            // InvalidOperationException.
            var identity = principal.Identities.First();
            return identity.ToUserViewModel();
        }

        public static bool TryCreateEmployee(this JObject empObj, out EmployeeModel employee)
        {
            try
            {
                // A missing required key makes the indexer return null and ToString throw, which
                // the catch turns into false. lastModified, supervisorLicenseType and
                // isCloudlinkChat must also be present as keys, although each may hold JSON null,
                // because the helpers read token.Type.
                employee = new EmployeeModel
                {
                    DeviceId = new Guid(empObj["id"].ToString()),
                    CloudlinkId = empObj["cloudlinkId"].ToString(),
                    FirstName = empObj["firstName"].ToString(),
                    LastName = empObj["lastName"].ToString(),
                    Email = empObj["email"].ToString(),
                    IsSupervisor = TryParseSupervisorLicense(empObj["supervisorLicenseType"]),
                    LastModified = TryParseDateTimeOffsetToUtcDateTime(empObj["lastModified"]),
                    IsChatEnabled = TryParseBool(empObj["isCloudlinkChat"])
                };

                // nickName is the only optional field; when absent Nickname keeps its default.
                if (empObj.ContainsKey("nickName"))
                {
                    employee.Nickname = empObj["nickName"].ToString();
                }
                return true;
            }
            catch (Exception)
            {
                employee = null;
                return false;
            }

        }

        public static bool TryCreateQueue(this JObject queueObj, out QueueModel queue)
        {
            try
            {
                // id, name and dialable are required; a malformed id fails the Guid constructor
                // and so the whole conversion.
                var newQueue = new QueueModel()
                {
                    DeviceId = new Guid(queueObj["id"].ToString()),
                    Name = queueObj["name"].ToString(),
                    UserName = queueObj["dialable"].ToString(),
                };
                // The schedule is optional. A present value that is not a JSON object fails the
                // cast and rejects the whole queue, while an object that TryCreateBusinessSchedule
                // cannot read only leaves the queue without a schedule.
                if (queueObj["businessSchedule"] != null && queueObj["businessSchedule"].Type != JTokenType.Null)
                {
                    if (TryCreateBusinessSchedule((JObject)queueObj["businessSchedule"], out var schedule))
                    {
                        newQueue.BusinessSchedule = schedule;
                    }
                }

                queue = newQueue;
                return true;
            }
            catch (Exception)
            {
                queue = null;
                return false;
            }

        }

        public static bool TryCreateMediaServer(this JObject msObj, out MediaServerModel mediaServer)
        {

            try
            {
                // useAgentNickname is turned into a string and converted back into a string
                // JToken, so TryParseBool never sees a Null type here; JSON null becomes an empty
                // string and parses to false. A missing useAgentNickname or username key throws
                // and yields false.
                mediaServer = new MediaServerModel
                {
                    DeviceId = new Guid(msObj["id"].ToString()),
                    Name = msObj["name"].ToString(),
                    SessionIdleTimeout = TryParseInt(msObj["sessionIdleTimeout"]),
                    AutoResponseUserName = msObj["username"].ToString(),
                    UseAgentNickname = TryParseBool(msObj["useAgentNickname"].ToString())
                };
                return true;

            }
            catch (Exception)
            {

                mediaServer = null;
                return false;
            }

        }

        public static bool TryCreateCloudlinkInteractionModel(this JObject obj, out CloudlinkInteractionModel cloudlinkInteractionModel)
        {

            try
            {

                // Without channelType the interaction is treated as "chat", without interactionId
                // the conversationId is used instead (and must then exist), and without
                // timeOfferedToSystem the current UTC time stands in. DateTime.Parse uses the
                // current culture and throws on unreadable text, which fails the conversion.
                cloudlinkInteractionModel = new CloudlinkInteractionModel
                {
                    ChannelType = obj.ContainsKey("channelType") ? obj["channelType"].ToString() : "chat",
                    InteractionId = obj.ContainsKey("interactionId") ? Guid.Parse(obj["interactionId"].ToString()) : Guid.Parse(obj["conversationId"].ToString()),
                    TimeOfferedToSystem = obj.ContainsKey("timeOfferedToSystem") ? DateTime.Parse(obj["timeOfferedToSystem"].ToString()) : DateTime.UtcNow
                };
                // The remaining fields are optional and keep their defaults when absent; the two
                // timestamps are parsed the same way as timeOfferedToSystem.
                if (obj.ContainsKey("priority"))
                {
                    cloudlinkInteractionModel.Priority = obj["priority"].ToString();
                }

                if (obj.ContainsKey("skillGroupId"))
                {
                    cloudlinkInteractionModel.SkillGroupId = obj["skillGroupId"].ToString();
                }

                if (obj.ContainsKey("state"))
                {
                    cloudlinkInteractionModel.State = obj["state"].ToString();
                }

                if (obj.ContainsKey("timeOfferedToEndpoint"))
                {
                    cloudlinkInteractionModel.TimeOfferedToEndpoint = DateTime.Parse(obj["timeOfferedToEndpoint"].ToString());
                }

                if (obj.ContainsKey("timeOfferedToSkillGroup"))
                {
                    cloudlinkInteractionModel.TimeOfferedToSkillGroup = DateTime.Parse(obj["timeOfferedToSkillGroup"].ToString());
                }

                return true;
            }
            catch (Exception)
            {
                cloudlinkInteractionModel = null;
                return false;
            }
        }

        /// <summary>
        /// Unlike the other factories this is not an extension method and is called from
        /// TryCreateQueue on an already extracted object.
        /// </summary>
        public static bool TryCreateBusinessSchedule(JObject obj, out BusinessScheduleModel businessSchedule)
        {

            try
            {
                // All fourteen time keys and seven flag keys must be present, because TryParseBool
                // and TryParseInt read token.Type on what the indexer returns; JSON null or
                // unparsable values become false or 0 instead of failing. A time of 0 is interval
                // 0, the slot starting at midnight.
                var newSchedule = new BusinessScheduleModel
                {
                    IsSunDisabled = TryParseBool(obj["isSunDisabled"]),
                    IsMonDisabled = TryParseBool(obj["isMonDisabled"]),
                    IsTuesDisabled = TryParseBool(obj["isTuesDisabled"]),
                    IsWedDisabled = TryParseBool(obj["isWedDisabled"]),
                    IsThursDisabled = TryParseBool(obj["isThursDisabled"]),
                    IsFriDisabled = TryParseBool(obj["isFriDisabled"]),
                    IsSatDisabled = TryParseBool(obj["isSatDisabled"]),
                    SunStartTime = TryParseInt(obj["sunStartTime"]),
                    MonStartTime = TryParseInt(obj["monStartTime"]),
                    TuesStartTime = TryParseInt(obj["tuesStartTime"]),
                    WedStartTime = TryParseInt(obj["wedStartTime"]),
                    ThursStartTime = TryParseInt(obj["thursStartTime"]),
                    FriStartTime = TryParseInt(obj["friStartTime"]),
                    SatStartTime = TryParseInt(obj["satStartTime"]),
                    SunEndTime = TryParseInt(obj["sunEndTime"]),
                    MonEndTime = TryParseInt(obj["monEndTime"]),
                    TuesEndTime = TryParseInt(obj["tuesEndTime"]),
                    WedEndTime = TryParseInt(obj["wedEndTime"]),
                    ThursEndTime = TryParseInt(obj["thursEndTime"]),
                    FriEndTime = TryParseInt(obj["friEndTime"]),
                    SatEndTime = TryParseInt(obj["satEndTime"])
                };
                // excludedDays is optional; when present it must be a JSON array (or null),
                // otherwise ToObject throws and the whole schedule is rejected.
                if (obj.ContainsKey("excludedDays"))
                {
                    newSchedule.ExcludedDays = TryParseStringArray(obj["excludedDays"]);
                }
                businessSchedule = newSchedule;
                return true;
            }
            catch (Exception)
            {

                businessSchedule = null;
                return false;
            }
        }

        /// <summary>
        /// Produces a multi-line text block framed by empty lines, one line per weekday such as
        /// "Mon: 09:00 - 17:00" or "Sat: Disabled", followed by the excluded dates as stored or
        /// "Excluded Dates: -" when there are none.
        /// </summary>
        public static string Description(this BusinessScheduleModel schedule)
        {
            var disabled = "Disabled";
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("");
            sb.AppendLine($"Sun: {(schedule.IsSunDisabled ? disabled : ToTimeSpan(schedule.SunStartTime, schedule.SunEndTime))}");
            sb.AppendLine($"Mon: {(schedule.IsMonDisabled ? disabled : ToTimeSpan(schedule.MonStartTime, schedule.MonEndTime))}");
            sb.AppendLine($"Tues: {(schedule.IsTuesDisabled ? disabled : ToTimeSpan(schedule.TuesStartTime, schedule.TuesEndTime))}");
            sb.AppendLine($"Wed: {(schedule.IsWedDisabled ? disabled : ToTimeSpan(schedule.WedStartTime, schedule.WedEndTime))}");
            sb.AppendLine($"Thu: {(schedule.IsThursDisabled ? disabled : ToTimeSpan(schedule.ThursStartTime, schedule.ThursEndTime))}");
            sb.AppendLine($"Fri: {(schedule.IsFriDisabled ? disabled : ToTimeSpan(schedule.FriStartTime, schedule.FriEndTime))}");
            sb.AppendLine($"Sat: {(schedule.IsSatDisabled ? disabled : ToTimeSpan(schedule.SatStartTime, schedule.SatEndTime))}");

            if (schedule.ExcludedDays != null && schedule.ExcludedDays.Any())
            {
                sb.AppendLine("Excluded Dates:");
                schedule.ExcludedDays.ForEach(date => sb.AppendLine(date));

            }
            else
            {
                sb.AppendLine("Excluded Dates: -");
            }
            sb.AppendLine("");
            return sb.ToString();
        }

        /// <summary>
        /// Turns an inclusive pair of 15-minute intervals into a clock range. The end interval is
        /// bumped by one so the text shows when the last slot finishes: start 36 and end 67 give
        /// 540 and 1020 minutes, printed "09:00 - 17:00".
        /// </summary>
        private static string ToTimeSpan(int startTimeInterval, int endTimeInterval)
        {

            var start = new TimeSpan();
            var end = new TimeSpan();
            endTimeInterval = endTimeInterval + 1;
            // A value outside the valid range leaves the TimeSpan at zero, so it prints as "00:00"
            // rather than failing.
            if (startTimeInterval >= 0 && startTimeInterval <= 95)
            {
                start = TimeSpan.FromMinutes(15 * startTimeInterval);
            }

            // The bumped end may reach 96, which is 1440 minutes; TotalHours is used instead of
            // Hours so that case prints "24:00" instead of wrapping to "00:00".
            if (endTimeInterval >= 0 && endTimeInterval <= 96)
            {
                end = TimeSpan.FromMinutes(15 * endTimeInterval);
            }

            return $"{(int)start.TotalHours:00}:{start.Minutes:00} - {(int)end.TotalHours:00}:{end.Minutes:00}";


        }
        /// <summary>
        /// Returns false on any excluded date; otherwise the date's interval must fall between that
        /// weekday's start and end interval, both ends included, on a day that is not disabled.
        /// </summary>
        public static bool IsWithinBusinessHours(this BusinessScheduleModel schedule, DateTime date)
        {
            if (schedule.ExcludedDays != null && schedule.ExcludedDays.Any())
            {
                // Entries are parsed with DateTime.Parse in the current culture, so an entry it
                // can't read throws out of this method. Only the calendar date is compared; the
                // time of day in either value is ignored.
                List<DateTime> excludedDates = schedule.ExcludedDays.Select(x => DateTime.Parse(x)).ToList();
                if (excludedDates.Any(excludedDate => excludedDate.Date.CompareTo(date.Date) == 0))
                {
                    return false;
                }
            }

            var isWithinBusinessHours = false;
            // Example: 14:37 is 877 minutes, giving interval 58; with MonStartTime 36 and
            // MonEndTime 67 a Monday at 14:37 counts as open, and so does any time up to 16:59.
            var interval = date.GetInterval();
            switch (date.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    if (!schedule.IsSunDisabled && schedule.SunStartTime <= interval && schedule.SunEndTime >= interval)
                    {
                        isWithinBusinessHours = true;
                    }
                    break;
                case DayOfWeek.Monday:
                    if (!schedule.IsMonDisabled && schedule.MonStartTime <= interval && schedule.MonEndTime >= interval)
                    {
                        isWithinBusinessHours = true;
                    }
                    break;
                case DayOfWeek.Tuesday:
                    if (!schedule.IsTuesDisabled && schedule.TuesStartTime <= interval && schedule.TuesEndTime >= interval)
                    {
                        isWithinBusinessHours = true;
                    }
                    break;
                case DayOfWeek.Wednesday:
                    if (!schedule.IsWedDisabled && schedule.WedStartTime <= interval && schedule.WedEndTime >= interval)
                    {
                        isWithinBusinessHours = true;
                    }
                    break;
                case DayOfWeek.Thursday:
                    if (!schedule.IsThursDisabled && schedule.ThursStartTime <= interval && schedule.ThursEndTime >= interval)
                    {
                        isWithinBusinessHours = true;
                    }
                    break;
                case DayOfWeek.Friday:
                    if (!schedule.IsFriDisabled && schedule.FriStartTime <= interval && schedule.FriEndTime >= interval)
                    {
                        isWithinBusinessHours = true;
                    }
                    break;
                case DayOfWeek.Saturday:
                    if (!schedule.IsSatDisabled && schedule.SatStartTime <= interval && schedule.SatEndTime >= interval)
                    {
                        isWithinBusinessHours = true;
                    }
                    break;

            }
            return isWithinBusinessHours;
        }

        /// <summary>
        /// The device id is supplied by the caller because the chat-side User carries no such
        /// value; IsSupervisor, IsChatEnabled and the other employee fields keep their defaults.
        /// </summary>
        public static EmployeeModel ToEmployeeModel(this User user, Guid dralelioId)
        {
            return new EmployeeModel
            {
                DeviceId = dralelioId,
                CloudlinkId = user.UserId,
                Email = user.Email,
                FirstName = user.FirstName,
                LastName = user.LastName,
                Nickname = user.NickName,
                LastModified = user.ModifiedOn
            };
        }

        /// <summary>
        /// NickName is filled from GetDisplayName rather than from Nickname, so converting an
        /// employee and back need not give the same nickname.
        /// </summary>
        public static User ToUser(this EmployeeModel employee)
        {
            return new User
            {
                UserId = employee.CloudlinkId,
                Email = employee.Email,
                FirstName = employee.FirstName,
                LastName = employee.LastName,
                NickName = employee.GetDisplayName(),
                ModifiedOn = employee.LastModified
            };
        }

        /// <summary>
        /// Strictly later only: if either timestamp is missing or both are equal, neither side
        /// counts as newer.
        /// </summary>
        public static bool IsNewer(this EmployeeModel employee, User cloudlinkUser)
        {

            return employee.LastModified.HasValue &&
                    cloudlinkUser.ModifiedOn.HasValue &&
                    employee.LastModified.Value > cloudlinkUser.ModifiedOn.Value;

        }

        public static bool IsNewer(this User cloudlinkUser, EmployeeModel employee)
        {

            return employee.LastModified.HasValue &&
                    cloudlinkUser.ModifiedOn.HasValue &&
                    cloudlinkUser.ModifiedOn.Value > employee.LastModified.Value;

        }

        /// <summary>
        /// Field-by-field merge keyed on the chat user's id. The user wins only when it is strictly
        /// newer; on equal or unknown timestamps the employee's values are taken. ModifiedOn is not
        /// copied into the result.
        /// </summary>
        public static User Combine(this User user, EmployeeModel employee)
        {
            var userIsNewer = user.IsNewer(employee);
            return new User
            {
                UserId = user.UserId,
                FirstName = userIsNewer ? user.FirstName : employee.FirstName,
                LastName = userIsNewer ? user.LastName : employee.LastName,
                Email = userIsNewer ? user.Email : employee.Email,
                NickName = userIsNewer ? user.NickName : employee.GetDisplayName(),
            };
        }

        /// <summary>
        /// Mirror of the merge above, but the employee wins only when strictly newer and the
        /// nickname comes from Nickname, not from GetDisplayName. DeviceId, LastModified and the
        /// other employee fields are left at their defaults on the result.
        /// </summary>
        public static EmployeeModel Combine(this EmployeeModel employee, User user)
        {
            var employeeIsNewer = employee.IsNewer(user);

            return new EmployeeModel
            {
                CloudlinkId = user.UserId,
                FirstName = employeeIsNewer ? employee.FirstName : user.FirstName,
                LastName = employeeIsNewer ? employee.LastName : user.LastName,
                Email = employeeIsNewer ? employee.Email : user.Email,
                Nickname = employeeIsNewer ? employee.Nickname : user.NickName
            };
        }

        /// <summary>
        /// Both overloads share Compare, so the answer is the same whichever side calls it.
        /// </summary>
        public static bool RequiresUpdate(this EmployeeModel employee, User cloudlinkUser)
        {
            return !Compare(cloudlinkUser, employee);
        }

        public static bool RequiresUpdate(this User cloudlinkUser, EmployeeModel employee)
        {
            return !Compare(cloudlinkUser, employee);
        }

        /// <summary>
        /// A presence with no extended data always needs writing. Otherwise only a string queueName
        /// that differs from the device name triggers an update; a missing or non-string queueName
        /// returns false.
        /// </summary>
        public static bool RequiresUpdate(this Presentity presentity, DeviceModel device)
        {
            if (presentity.Presences.Principal.Extended == null)
            {
                return true;
            }
            // The double cast compiles against any Extended type but throws InvalidCastException
            // at run time unless the value really is a Dictionary<string, object>.
            var extended = (Dictionary<string, object>)(object)presentity.Presences.Principal.Extended;
            return extended != null &&
                extended.ContainsKey("queueName") &&
                extended["queueName"] is string &&
                (string)extended["queueName"] != device.Name;
        }

        /// <summary>
        /// Treats the contact center presence as stale when lastUpdated is missing, empty,
        /// unparsable or more than ten minutes old.
        /// </summary>
        public static bool RequiresUpdate(this Presentity presentity, ContactCenterModel device)
        {
            if (presentity.Presences.Principal.Extended == null)
            {
                return true;
            }

            var extended = (Dictionary<string, object>)(object)presentity.Presences.Principal.Extended;
            if (extended == null || !extended.ContainsKey("lastUpdated") || string.IsNullOrEmpty(((string)extended["lastUpdated"])))
            {
                return true;
            }
            // lastUpdated is written as a UTC round-trip string by GetPresenceExtendedData;
            // DateTime.TryParse turns a value ending in Z into local time, which is why it can be
            // compared with DateTime.Now. Written at 10:00 UTC and checked eleven minutes later,
            // the difference exceeds ten minutes and an update is due.
            if (DateTime.TryParse(((string)extended["lastUpdated"]), out var lastUpdatedDate))
            {
                if (DateTime.Now - lastUpdatedDate > TimeSpan.FromMinutes(10))
                {
                    return true;
                }
                return false;
            }
            return true;

        }

        /// <summary>
        /// A null source or a different status always needs an update; with the same status only a
        /// changed reason does.
        /// </summary>
        public static bool RequiresUpdate(this Source source, Status status, string reason)
        {
            if (source != null && source.Presence.Status == status)
            {
                return source.Presence.Reason != reason;
            }
            return true;
        }

        /// <summary>
        /// Unlike the presence overloads, a null tag or a tag with another id returns false here.
        /// </summary>
        public static bool RequiresUpdate(this Tag tag, ConversationRouteState state)
        {
            return tag != null && tag.Id == "ConversationState" && tag.Value != state.ToEnumMember();
        }

        /// <summary>
        /// A DisplayName tag holds a JSON object mapping device id strings to display names. It
        /// needs updating when empty, when this device has no entry, or when the stored name
        /// differs from GetDisplayName. A stored value of "null" deserializes to null and is
        /// treated as an empty map; other unreadable JSON throws.
        /// </summary>
        public static bool RequiresUpdate(this Tag tag, DeviceModel device)
        {
            if (tag != null && tag.Id == "DisplayName")
            {
                if (string.IsNullOrEmpty(tag.Value))
                {
                    return true;
                }
                var storedDisplayName = JsonConvert.DeserializeObject<Dictionary<string, string>>(tag.Value) ?? new Dictionary<string, string>();

                //if currently stored device displayname doesn't match the current displayname update the tag
                if (storedDisplayName.ContainsKey(device.DeviceId.ToString()))
                {
                    if (storedDisplayName[device.DeviceId.ToString()] != device.GetDisplayName())
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Dispatches on the runtime type; because the cast gives a more specific compile-time
        /// type, the calls below bind to the private overloads instead of recursing. Other device
        /// types get an empty map.
        /// </summary>
        public static Dictionary<string, string> GetPresenceExtendedData(this DeviceModel deviceModel)
        {
            if (deviceModel is QueueModel)
            {
                return (deviceModel as QueueModel).GetPresenceExtendedData();
            }
            if (deviceModel is ContactCenterModel)
            {
                return (deviceModel as ContactCenterModel).GetPresenceExtendedData();
            }
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Provides the queueName value that RequiresUpdate(Presentity, DeviceModel) compares
        /// against the device name.
        /// </summary>
        private static Dictionary<string, string> GetPresenceExtendedData(this QueueModel deviceModel)
        {
            return new Dictionary<string, string>()
            {
                {"queueName", deviceModel.Name }
            };
        }

        /// <summary>
        /// The timestamp uses the "O" round-trip format in UTC, which the contact center
        /// RequiresUpdate parses back to decide staleness.
        /// </summary>
        private static Dictionary<string, string> GetPresenceExtendedData(this ContactCenterModel deviceModel)
        {
            return new Dictionary<string, string>()
            {
                {"lastUpdated", DateTime.Now.ToUniversalTime().ToString("O", CultureInfo.InvariantCulture) }
            };
        }

        /// <summary>
        /// Gives whatever text Json.NET writes for the value, with the quotes stripped. Json.NET
        /// writes a plain integer unless a string enum converter applies to the type, in which case
        /// the member name or its EnumMember value comes out.
        /// </summary>
        public static string ToEnumMember(this Enum constant)
        {
            return JsonConvert.SerializeObject(constant).Replace("\"", "");
        }

        /// <summary>
        /// Logs only server errors (500 and above) and status 0, the value seen when no HTTP status
        /// was received; every other response is ignored.
        /// </summary>
        public static void LogHttpResponseError<T>(this HttpResponse<T> response, HttpRequest request = null)
        {
            if ((int)response.StatusCode >= 500 || (int)response.StatusCode == 0)
            {
                var logLine = new StringBuilder("HttpResponse:");
                // The request is cast to HttpMethodRequest to reach path, body and header
                // parameters; any other request type makes the cast throw. The post body is
                // written unmasked, only headers go through FormatHeader.
                if (request != null)
                {
                    var methodRequest = (HttpMethodRequest)request;
                    logLine.AppendLine("Request:");
                    logLine.AppendLine($"Path {methodRequest.Path}");
                    logLine.AppendLine($"Method {request.Method}");
                    logLine.AppendLine($"PostBody {methodRequest.PostBody}");
                    logLine.AppendLine("Headers:");
                    methodRequest.HeaderParams.ToList().ForEach(h => logLine.AppendLine(FormatHeader(h)));
                    logLine.AppendLine("Response:");
                }

                logLine.AppendLine($"StatusCode {response.StatusCode}");
                logLine.AppendLine($"ErrorMessage {response.ErrorMessage}");
                logLine.AppendLine($"Content {response.Content}");
                logLine.AppendLine("Headers:");
                response.Headers.ToList().ForEach(h => logLine.AppendLine(FormatHeader(h)));

                // Written at Info level under the Debug token, so whether it appears depends on
                // how that token is configured.
                Logger.Log(Level.Info, LoggingTokens.Debug, logLine.ToString());
            }
        }

        /// <summary>
        /// Lowercases both sides for a case-insensitive match: a key containing "authorization" or
        /// a value containing "bearer" counts as sensitive.
        /// </summary>
        public static bool IsAuthHeader(KeyValuePair<string, string> header)
        {
            return header.Key.ToLower().Contains("authorization") || header.Value.ToLower().Contains("bearer");
        }

        public static string FormatHeader(KeyValuePair<string, string> header)
        {
            var headerValue = $"{header.Key} : {header.Value}";
            if (IsAuthHeader(header))
            {
                // The whole value is replaced with a fixed text, so even non-bearer authorization
                // schemes are printed as "Bearer ***REDACTED***".
                headerValue = $"{header.Key} : {"Bearer ***REDACTED***"}";
            }
            return headerValue;
        }


        /// <summary>
        /// Example: at 09:10:30 the interval is 36, the next boundary is 09:15 on the same day, and
        /// the result is 4 minutes 30 seconds. At 23:50 the interval is 95 and the next boundary is
        /// midnight of the following day.
        /// </summary>
        public static TimeSpan TimeUntilNextInterval(this DateTime date)
        {
            var currentDateTime = date;
            var currentInterval = GetInterval(currentDateTime);
            var nextTime = GetTimeForNextInterval(currentInterval, currentDateTime);
            var timeUntilNextInterval = nextTime - currentDateTime;
            return timeUntilNextInterval;
        }

        /// <summary>
        /// Both parameterless overloads measure from today's date taken from DateTime.Now.
        /// </summary>
        public static DateTime GetTimeForInterval(this int interval)
        {
            return GetTimeForInterval(interval, DateTime.Now);
        }

        public static DateTime GetTimeForNextInterval(this int interval)
        {
            return GetTimeForNextInterval(interval, DateTime.Now);
        }

        public static DateTime GetTimeForNextInterval(this int interval, DateTime startDate)
        {
            // The boundary after the interval starts: interval 36 gives 37 × 15 = 555 minutes,
            // 09:15 on the start date. Values of 96 or more run into the following days.
            var timeForNexInterval = TimeSpan.FromMinutes((1 + interval) * 15);
            var nextTime = startDate.Date.Add(timeForNexInterval);
            return nextTime;
        }

        public static DateTime GetTimeForInterval(this int interval, DateTime startDate)
        {
            // Interval 36 gives 540 minutes after midnight, 09:00 on the start date's calendar
            // day; the time part of startDate is dropped.
            var timeForInterval = TimeSpan.FromMinutes(interval * 15);
            var time = startDate.Date.Add(timeForInterval);
            return time;
        }

        public static int GetInterval(this DateTime date)
        {
            // The cast applies to TotalMinutes before the division, so seconds are truncated first
            // and the division is integer: 14:37:59 gives 877 / 15 = 58. Results run from 0 to 95.
            return (int)date.TimeOfDay.TotalMinutes / 15;
        }

        /// <summary>
        /// A queue with no schedule is always treated as within business hours.
        /// </summary>
        public static Status GetScheduleStatus(this QueueModel queue)
        {
            if (queue.BusinessSchedule != null)
            {
                if (!queue.BusinessSchedule.IsWithinBusinessHours(DateTime.Now))
                {
                    return Status.OutsideBusinessHours;
                }
                else
                {
                    return Status.WithinBusinessHours;
                }
            }
            else
            {
                return Status.WithinBusinessHours;
            }
        }

        /// <summary>
        /// Uses the same rule as GetScheduleStatus and returns the matching status name as text;
        /// each call reads DateTime.Now on its own.
        /// </summary>
        public static string GetScheduleStatusReason(this QueueModel queue)
        {
            if (queue.BusinessSchedule != null)
            {
                if (!queue.BusinessSchedule.IsWithinBusinessHours(DateTime.Now))
                {
                    return "OutsideBusinessHours";
                }
                else
                {
                    return "WithinBusinessHours";
                }
            }
            else
            {
                return "WithinBusinessHours";
            }
        }

        /// <summary>
        /// Readiness is checked first, so a contact center that is not ready reports Offline
        /// whatever its capacity.
        /// </summary>
        public static Status GetLimitStatus(this ContactCenterModel contactCenter)
        {
            if (!contactCenter.Ready)
            {
                return Status.Offline;
            }
            if (!contactCenter.AtCapacity)
            {
                return Status.WithinLimit;
            }
            else
            {
                return Status.OutsideLimit;
            }
        }

        /// <summary>
        /// Text counterpart of GetLimitStatus, following the same order of checks.
        /// </summary>
        public static string GetLimitStatusReason(this ContactCenterModel contactCenter)
        {
            if (!contactCenter.Ready)
            {
                return "Offline";
            }
            if (!contactCenter.AtCapacity)
            {
                return "WithinLimit";
            }
            else
            {
                return "OutsideLimit";
            }
        }

        /// <summary>
        /// Adds the key or overwrites any existing value with the given one, ignoring the old
        /// value; among concurrent callers the last update wins.
        /// </summary>
        public static void InsertUpdate<Tkey, TValue>(this ConcurrentDictionary<Tkey, TValue> dict, Tkey key, TValue value)
        {
            dict.AddOrUpdate(key, value, (k, v) => value);
        }

        /// <summary>
        /// Only client participants whose user id begins with the supplied prefix match; agents and
        /// supervisors never do.
        /// </summary>
        public static bool IsGoogleBot(this CloudlinkParticipant participant, string googleBotParticipantPrefix)
        {
            return participant.ParticipantType == CloudlinkParticipantType.Client && participant.Participant.UserId.StartsWith(googleBotParticipantPrefix);
        }

        public static bool IsDralelioAgent(this CloudlinkParticipant participant)
        {
            return participant.ParticipantType == CloudlinkParticipantType.Agent || participant.ParticipantType == CloudlinkParticipantType.Supervisor;
        }

        /// <summary>
        /// The same line and parameters are logged once for each token, so a line passed two tokens
        /// appears twice.
        /// </summary>
        public static void MultiLog(this IService service, Level logLevel, IEnumerable<Token> loggingTokens, string logLine, params object[] logParams)
        {
            loggingTokens.ForEach(logToken => Logger.Log(logLevel, logToken, logLine, logParams));
        }
        /// <summary>
        /// Equality is exact and case-sensitive. Both Name and NickName of the chat user must equal
        /// the employee's display name, so a user whose Name and NickName differ always compares
        /// unequal.
        /// </summary>
        private static bool Compare(User user, EmployeeModel employee)
        {
            return user.UserId == employee.CloudlinkId &&
                user.FirstName == employee.FirstName &&
                user.LastName == employee.LastName &&
                user.Email == employee.Email &&
                user.Name == employee.GetDisplayName() &&
                user.NickName == employee.GetDisplayName();
        }
        /// <summary>
        /// JSON null gives null, but unparsable text gives DateTime.MinValue, the default left by
        /// TryParse.
        /// </summary>
        private static DateTime? TryParseDate(JToken token)
        {
            if (token.Type == JTokenType.Null)
            {
                return null;
            }
            DateTime.TryParse(token.ToString(), out var time);
            return time;
        }

        /// <summary>
        /// Returns the clock time as written, ignoring the offset: "10:00+02:00" becomes 10:00 with
        /// Kind Unspecified. JSON null gives null; unreadable text gives DateTime.MinValue.
        /// </summary>
        private static DateTime? TryParseDateTimeOffsetToUtcDateTime(JToken token)
        {
            if (token.Type == JTokenType.Null)
            {
                return null;
            }

            DateTimeOffset.TryParse(token.ToString(), out var time);

            return time.DateTime; //remove UTC assumption
        }
        /// <summary>
        /// Any non-empty value other than "none", in any letter case, counts as a supervisor
        /// license.
        /// </summary>
        private static bool TryParseSupervisorLicense(JToken token)
        {
            if (token.Type == JTokenType.Null || string.IsNullOrEmpty(token.ToString()))
            {
                return false;
            }
            return token.ToString().ToLower() != "none";
        }

        /// <summary>
        /// bool.TryParse ignores case, so "true" and "True" both parse; JSON null or anything else
        /// yields false.
        /// </summary>
        private static bool TryParseBool(JToken token)
        {
            if (token.Type == JTokenType.Null)
            {
                return false;
            }
            bool.TryParse(token.ToString(), out var value);
            return value;
        }

        /// <summary>
        /// JSON null and unparsable text both yield 0, which schedules read as the midnight
        /// interval.
        /// </summary>
        private static int TryParseInt(JToken token)
        {
            if (token.Type == JTokenType.Null)
            {
                return 0;
            }
            int.TryParse(token.ToString(), out var value);
            return value;
        }

        /// <summary>
        /// Unlike the other helpers this one also accepts a missing token. A token that isn't an
        /// array of strings makes ToObject throw, leaving the caller to handle it.
        /// </summary>
        private static string[] TryParseStringArray(JToken token)
        {
            if (token == null)
            {
                return null;
            }
            if (token.Type == JTokenType.Null)
            {
                return null;
            }
            return token.ToObject<string[]>();
        }

    }
}
