namespace Elderix.DralelioConfig.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Elderix.DralelioConfig.Infrastructure;
    using static Elderix.RenvoVik.Infrastructure.StandardExtensions;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.CCS;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
    using jaltaRen.MCC.Server.Common.Models;
    using jaltaRen.Storage.Common.Models;

    /// <summary>
    ///     <see cref="ModelExtensions" /> provides extension methods that support transforming the Managed Classes
    ///     into a has-a Model suitable for communicating over the WebApi.
    /// </summary>
    public static partial class ModelExtensions
    {
        /// <summary>
        /// Creates a new <see cref="HuntGroupModel" /> that contains the properties of the current instance.
        /// </summary>
        /// <param name="item">The instance to be transformed into a model.</param>
        /// <returns>A new model containing the same property values of the managed entity.</returns>
        public static HuntGroupModel ToModel(this HuntGroup item)
        {
            return new HuntGroupModel
            {
                Id = item.ID,
                Name = item.Name,
                MediaServerRefId = item.MediaServerRefId,
                Reporting = item.Reporting,
                Dialable = item.Dialable,
                PortState = item.PortState,
                Mode = item.Mode,
                Type = item.Type
            };
        }

        /// <summary>
        /// Creates a new <see cref="ExtensionModel" /> that contains the properties of the current instance.
        /// </summary>
        /// <param name="item">The instance to be transformed into a model.</param>
        /// <returns>A new model containing the same property values of the managed entity.</returns>
        public static ExtensionModel ToModel(this Extension item)
        {
            return new ExtensionModel
            {
                Id = item.ID,
                Name = item.Name,
                MediaServerRefId = item.MediaServerRefId,
                Reporting = item.Reporting,
                Dialable = item.Dialable,
                MediaType = ToMediaType(item.MediaServerType),
                IsMitaiEnabled = item.IsMitaiEnabled,
                AcdEnabled = item.AcdEnabled,
                PortState = item.PortState
            };
        }

        /// <summary>
        /// Creates a new <see cref="ContactModel" /> that contains the properties of the current instance.
        /// </summary>
        /// <param name="item">The instance to be transformed into a model.</param>
        /// <returns>A new model containing the same property values of the managed entity.</returns>
        public static ContactModel ToModel(this Contact item)
        {
            // Round-trips the ID through its string form; if that text is not a GUID, id stays
            // Guid.Empty rather than throwing.
            Guid.TryParse(item.ID.ToString(), out var id);

            return new ContactModel
            {
                Id = id,
                Name = item.Name,
                Phone = item.PhoneNumber,
                MobilePhone = item.SMSNumber,
                Email = item.EmailAddress,
                Type = "Contact",
                IsPersonal = item.FKUser != Guid.Empty
            };
        }

        /// <summary>
        /// Creates a new <see cref="DirectoryEntryModel" /> that contains the properties of the current instance.
        /// </summary>
        /// <param name="item">The instance to be transformed into a model.</param>
        /// <returns>A new model containing the same property values of the managed entity.</returns>
        public static DirectoryEntryModel ToModel(this ContactRecord item)
        {
            return new DirectoryEntryModel
            {
                Id = item.Id,
                SiteId = item.SiteKey ?? Guid.Empty,
                Name = item.Name,
                Email = item.Email,
                Phone = item.Phone,
                MobilePhone = item.MobilePhone,
                Type = DirectoryEntryType.ElasticContact,
                Custom = item.Custom.ToStringKeyDictionary(),
                CreatedOn = (item.DateCreated ?? DateTime.UtcNow).ToDateTimeOffset(),
                ModifiedOn = (item.DateModified ?? DateTime.UtcNow).ToDateTimeOffset(),
                Extension = item.Extension
            };
        }

        /// <summary>
        /// Creates a new <see cref="DirectoryEntryModel" /> that contains the properties of the current instance.
        /// </summary>
        /// <param name="item">The instance to be transformed into a model.</param>
        /// <returns>A new model containing the same property values of the managed entity.</returns>
        public static DirectoryEntryModel ToModel(this NestedContactRecord item)
        {
            // Nested contact records carry no site, custom fields or timestamps, so those model
            // properties keep their defaults.
            return new DirectoryEntryModel
            {
                Id = item.Id,
                Name = item.Name,
                Phone = item.Phone,
                MobilePhone = item.MobilePhone,
                Email = item.Email,
                Extension = item.Extension,
                Type = DirectoryEntryType.ElasticContact
            };
        }

        /// <summary>
        /// Creates a new <see cref="DirectoryEntryModel" /> that contains the properties of the current instance.
        /// </summary>
        /// <param name="item">The instance to be transformed into a model.</param>
        /// <returns>A new model containing the same property values of the managed entity.</returns>
        public static DirectoryEntryModel ToModel(this NestedDirectoryRecord item)
        {
            return new DirectoryEntryModel
            {
                Id = item.Id,
                Name = item.Name,
                Phone = item.Phone,
                MobilePhone = item.MobilePhone,
                Email = item.Email,
                Type = item.Type == null
                    ? DirectoryEntryType.ADUser
                    : item.Type.ToDirectoryEntryType(DirectoryEntryType.ADUser)
            };
        }

        /// <summary>
        /// Creates a new <see cref="NoteModel" /> that contains the properties of the current instance.
        /// </summary>
        /// <param name="item">The instance to be transformed into a model.</param>
        /// <returns>A new model containing the same property values of the managed entity.</returns>
        public static NoteModel ToModel(this NestedNoteRecord item)
        {
            return new NoteModel
            {
                Id = item.Id,
                Text = item.Text,
                From = item.From,
                CreatedOn = item.CreatedOn.ToDateTimeOffset(),
                ModifiedOn = item.ModifiedOn.ToDateTimeOffset()
            };
        }

        /// <summary>
        /// Creates a new <see cref="MediaTypeModel" /> that contains the properties of the current instance.
        /// </summary>
        /// <param name="item">The instance to be transformed into a model.</param>
        /// <returns>A new model containing the same property values of the managed entity.</returns>
        public static MediaTypeModel ToModel(this NestedMediaTypeRecord item)
        {
            return new MediaTypeModel {MediaType = item.MediaType};
        }

        /// <summary>
        /// Creates a new <see cref="QueueModel" /> that contains the properties of the current instance.
        /// </summary>
        /// <param name="item">The instance to be transformed into a model.</param>
        /// <returns>A new model containing the same property values of the managed entity.</returns>
        public static QueueModel ToModel(this NestedQueueRecord item)
        {
            return new QueueModel {Id = item.Id, Reporting = item.Reporting, Name = item.Name};
        }

        /// <summary>
        /// Creates a new <see cref="ExtendedAgentModel" /> that contains the properties of the current instance.
        /// </summary>
        /// <param name="item">The instance to be transformed into a model.</param>
        /// <returns>A new model containing the same property values of the managed entity.</returns>
        public static ExtendedAgentModel ToModel(this NestedAgentRecord item)
        {
            return new ExtendedAgentModel
            {
                Id = item.Id,
                Reporting = item.Reporting,
                Name = item.Name,
                LastAssignedToCaseOn = item.LastAssignedToCaseOn.ToDateTimeOffset()
            };
        }

        /// <summary>
        /// Creates a new <see cref="CaseModel" /> that contains the properties of the current instance.
        /// </summary>
        /// <param name="item">The instance to be transformed into a model.</param>
        /// <returns>A new model containing the same property values of the managed entity.</returns>
        public static CaseModel ToModel(this CaseRecord item)
        {
            // Missing timestamps fall back to the current UTC time at conversion, so repeated
            // calls on the same record can yield different values. ModifiedOn tries DateCreated
            // before the clock, so a never-modified case reports its creation time.
            var the = new CaseModel
            {
                Id = item.Id,
                SiteId = item.SiteKey ?? Guid.Empty,
                Subject = item.Subject,
                LastMediaType = item.LastMediaType.ToMediaType(),
                LastQueueName = item.LastQueueName,
                LastQueueId = item.LastQueueId,
                LastQueueReporting = item.LastQueueReporting,
                LastAgentName = item.LastAgentName,
                LastAgentId = item.LastAgentId,
                LastAgentReporting = item.LastAgentReporting,
                CreatedOn = (item.DateCreated ?? DateTime.UtcNow).ToDateTimeOffset(),
                ModifiedOn = (item.DateModified ?? item.DateCreated ?? DateTime.UtcNow).ToDateTimeOffset(),
                WasReopened = item.WasReopened,

                Notes = item.Notes == null || item.Notes.Count == 0
                    ? new List<NoteModel>()
                    : item.Notes.Select(n => n.ToModel()).ToList(),

                Contacts = item.Contacts == null || item.Contacts.Count == 0
                    ? new List<DirectoryEntryModel>()
                    : item.Contacts.Select(c => c.ToModel()).ToList(),

                Directory = item.Directory == null || item.Directory.Count == 0
                    ? new List<DirectoryEntryModel>()
                    : item.Directory.Select(d => d.ToModel()).ToList(),

                MediaTypes = item.MediaTypes == null || item.MediaTypes.Count == 0
                    ? new List<MediaTypeModel>()
                    : item.MediaTypes.Select(m => m.ToModel()).ToList(),

                Queues = item.Queues == null || item.Queues.Count == 0
                    ? new List<QueueModel>()
                    : item.Queues.Select(q => q.ToModel()).ToList(),

                Agents = item.Agents == null || item.Agents.Count == 0
                    ? new List<ExtendedAgentModel>()
                    : item.Agents.Select(a => a.ToModel()).ToList(),

                StateModifiedOn = (item.DateStateModified ?? DateTime.UtcNow).ToDateTimeOffset(),
                AgentIdToNotify = item.AgentIdToNotify,
                NotificationDateTime = item.NotificationDateTime
            };

            // ClosedOn is set only for cases that have a close date and otherwise keeps the
            // model's default, which lets an open case be told apart. The ?? fallback here is
            // never taken because of this check.
            if (item.DateClosed != null)
                the.ClosedOn = (item.DateClosed ?? DateTime.UtcNow).ToDateTimeOffset();

            return the;
        }

        /// <summary>
        /// Creates a new <see cref="DirectoryEntryType" /> that contains the provided item from an enum or the default value.
        /// </summary>
        /// <param name="type">The string value to transform to the enum type.</param>
        /// <param name="defaultValue">The default enum value to provide if the string fails to transform.</param>
        /// <returns>A new enum value or the provided default value.</returns>
        public static DirectoryEntryType ToDirectoryEntryType(
            this string type,
            DirectoryEntryType defaultValue = DirectoryEntryType.ADUser)
        {
            // Enum.TryParse also accepts numeric text such as "42" and returns it cast even when
            // no member has that value, so the IsDefined check below is what sends such input to
            // the fallback. A null or empty string fails the parse and is logged as well.
            if (Enum.TryParse(type, true, out DirectoryEntryType result))
            {
                // A comma-separated list of member names can parse into a combined value that is
                // not itself a member; IsDefined rejects that too, so only single defined members
                // come back.
                if (Enum.IsDefined(typeof(DirectoryEntryType), result))
                    return result;

                Logger.Log(
                    Level.Warning,
                    "{0} is not an underlying value of the DirectoryEntryType enumeration... " +
                    "returning '{1}' as a fallback",
                    type,
                    Enum.GetName(typeof(DirectoryEntryType), defaultValue));
            }
            else
            {
                Logger.Log(
                    Level.Warning,
                    "{0} is not a member of the DirectoryEntryType enumeration... " +
                    "returning '{1}' as a fallback",
                    type,
                    Enum.GetName(typeof(DirectoryEntryType), defaultValue));
            }

            // Reached after either warning; this method never throws for bad text.
            return defaultValue;
        }

        /// <summary>
        /// Converts the provided parameters into a formatted string.
        /// </summary>
        /// <param name="addresses">The email addressed to convert.</param>
        /// <param name="names">The names associated with the email addresses.</param>
        /// <returns>A string containing formatted names and email addresses.</returns>
        public static string GetRecipientListFromAddressesAndNames(string addresses, string names)
        {
            // The two strings are parallel semicolon-separated lists matched by position, so
            // neither may be null. Names must split into at least as many entries as addresses.
            // Extra names beyond the address count are ignored.
            var recipientList = new StringBuilder();
            var parsedAddresses = addresses.Split(';');
            var parsedNames = names.Split(';');

            // With addresses "a;b" and names "Ann;", the result is "Ann <a>; b". An entry with no
            // address shows only its name, and one with no name shows only its address.
            for (var i = 0; i < parsedAddresses.Length; i++)
            {
                if (string.IsNullOrWhiteSpace(parsedAddresses[i]))
                {
                    recipientList.Append(parsedNames[i]);
                }
                else if (string.IsNullOrWhiteSpace(parsedNames[i]))
                {
                    recipientList.Append(parsedAddresses[i]);
                }
                else
                {
                    recipientList.Append($"{parsedNames[i]} <{parsedAddresses[i]}>");
                }

                // The separator goes between entries only, so nothing trails the last one. Both
                // sides blank still gives an empty entry followed by "; ".
                if (i != parsedAddresses.Length - 1)
                {
                    recipientList.Append("; ");
                }
            }

            return recipientList.ToString();
        }

        /// <summary>
        /// Creates a new <see cref="jaltaRen.Storage.Common.Models.ActionType"/> that contains the provided item
        /// from an enum or the default value.
        /// </summary>
        /// <param name="actionType">The string value to transform to the enum type.</param>
        /// <returns>A new enum value or the provided default value.</returns>
        public static ActionType ToLastAgentAction(this string actionType)
        {
            // Null, empty or whitespace text returns ActionType.None without a warning. Only
            // non-blank text that fails to map is logged.
            if (!String.IsNullOrWhiteSpace(actionType))
            {
                // As with ToDirectoryEntryType, numeric text parses to a value that may not be a
                // member, so IsDefined decides whether it is kept.
                if (Enum.TryParse(actionType, true, out ActionType result))
                {
                    if (Enum.IsDefined(typeof(ActionType), result))
                        return result;

                    Logger.Log(Level.Warning,
                        "{0} is not an underlying value of the ActionType enumeration... " +
                        "returning 'ActionType.None' as a fallback",
                        actionType);
                }
                else
                    Logger.Log(Level.Warning,
                        "{0} is not a member of the ActionType enumeration... " +
                        "returning 'ActionType.None' as a fallback",
                        actionType);
            }

            return ActionType.None;
        }

        /// <summary>
        /// Creates a new <see cref="FailedRouteReason"/> that contains the provided item
        /// from an enum or the default value.
        /// </summary>
        /// <param name="reason">The string value to transform to the enum type.</param>
        /// <returns>A new enum value or the provided default value.</returns>
        public static FailedRouteReason ToFailedRouteReason(this string reason)
        {
            // Unlike ToLastAgentAction, blank or null text is not screened first, so it fails the
            // parse and is logged before None is returned.
            if (Enum.TryParse(reason, true, out FailedRouteReason result))
            {
                // Rejects numeric or combined values that parsed but name no member.
                if (Enum.IsDefined(typeof(FailedRouteReason), result))
                    return result;

                Logger.Log(Level.Warning,
                "{0} is not an underlying value of the FailedRouteReason enumeration... " +
                "returning 'FailedRouteReason.None' as a fallback",
                    reason);
            }
            else
                Logger.Log(Level.Warning,
                    "{0} is not a member of the FailedRouteReason enumeration... " +
                    "returning 'FailedRouteReason.None' as a fallback",
                    reason);

            return FailedRouteReason.None;
        }

        /// <summary>
        /// Creates a new <see cref="MediaDeviceModel" /> that contains the properties of the current instance.
        /// </summary>
        /// <param name="device">The instance to be transformed into a model.</param>
        /// <returns>A new model containing the same property values of the managed entity.</returns>
        public static MediaDeviceModel ToMediaDeviceModel(this Agent device)
        {
            return new MediaDeviceModel
            {
                Id = device.ID,
                Reporting = device.Reporting,
                MediaType = device.MediaServerType.ToMediaType()
            };
        }

        /// <summary>
        /// Creates a new <see cref="MediaDeviceModel" /> that contains the properties of the current instance.
        /// </summary>
        /// <param name="device">The instance to be transformed into a model.</param>
        /// <returns>A new model containing the same property values of the managed entity.</returns>
        public static MediaDeviceModel ToMediaDeviceModel(this AgentGroupMember device)
        {
            return new MediaDeviceModel
            {
                Id = device.ID,
                Reporting = device.Reporting,
                MediaType = device.NodeType.ToMediaType()
            };
        }

        /// <summary>
        /// Creates a new <see cref="AccountCodeModel"/> that contains the properties of the current instance.
        /// </summary>
        /// <param name="item">The instance to be transformed into a model.</param>
        /// <returns>A new model containing the same property values of the managed entity.</returns>
        public static AccountCodeModel ToModel(this AccountCode item)
        {
            // An empty or null category path is reported as "/", the root.
            AccountCodeModel accountCodeModel = new AccountCodeModel
            {
                Name = item.Name,
                Id = item.ID,
                Reporting = item.Reporting,
                IsClassificationCode = item.IsClassificationCodeEnabled,
                Path = String.IsNullOrEmpty(item.CategoryPath) ? "/" : item.CategoryPath
            };

            // An empty employee reference is not copied, so the model keeps its default value for
            // EmployeeRefId.
            if (item.EmployeeRefId != Guid.Empty)
            {
                accountCodeModel.EmployeeRefId = item.EmployeeRefId;
            }

            return accountCodeModel;
        }

        /// <summary>
        /// Creates a new <see cref="OvertimeModel"/> that contains the properties of the current instance.
        /// </summary>
        /// <param name="item">The instance to be transformed into a model.</param>
        /// <returns>A new model containing the same property values of the managed entity.</returns>
        public static OvertimeModel ToModel(this Overtime item)
        {
            return new OvertimeModel
            {
                Id = item.ID,
                Name = item.Name,
                SiteRefId = item.SiteRefId,
                HolidayID = item.HolidayID,
                IsHolidayTriggered = item.IsHolidayTriggered,
                DayOfYear = item.DayOfYear,
                IsDayOfYearTriggered = item.IsDayOfYearTriggered,
                Sunday = item.Sunday,
                Saturday = item.Saturday,
                Friday = item.Friday,
                Thursday = item.Thursday,
                Wednesday = item.Wednesday,
                Tuesday = item.Tuesday,
                Monday = item.Monday,
                IsDayOfWeekTriggered = item.IsDayOfWeekTriggered,
                WeeklyTimeWorked = item.WeeklyTimeWorked,
                DailyTimeWorked = item.DailyTimeWorked,
                IsTimeWorkedTriggered = item.IsTimeWorkedTriggered,
                Color = item.Color,
                RateMultiplier = item.RateMultiplier
            };
        }

        /// <summary>
        /// Creates a new <see cref="TimeOffModel"/> that contains the properties of the current instance.
        /// </summary>
        /// <param name="item">The instance to be transformed into a model.</param>
        /// <returns>A new model containing the same property values of the managed entity.</returns>
        public static TimeOffModel ToModel(this TimeOff item)
        {
            return new TimeOffModel
            {
                Id = item.ID,
                Name = item.Name,
                SiteRefId = item.SiteRefId,
                CanRequest = item.CanRequest,
                DefaultColor = item.DefaultColor,
                Color = item.Color,
                PercentCarryOverAmount = item.PercentCarryOverAmount,
                FixedCarryOverAmount = item.FixedCarryOverAmount,
                IsFixedCarryOver = item.IsFixedCarryOver,
                WorkedHoursPercentAmount = item.WorkedHoursPercentAmount,
                FixedAnnualAmountAccrualMethod = item.FixedAnnualAmountAccrualMethod,
                IsFixedAnnualAmountAccrued = item.IsFixedAnnualAmountAccrued,
                FixedAnnualAmount = item.FixedAnnualAmount,
                IsFixedAnnualAmount = item.IsFixedAnnualAmount,
                IsScheduleableAmountLimited = item.IsScheduleableAmountLimited,
                MaximumSeniorityToQualify = item.MaximumSeniorityToQualify,
                MinimumSeniorityToQualify = item.MinimumSeniorityToQualify,
                MaximumSchedulingLimitIntervalType = item.MaximumSchedulingLimitIntervalType,
                MaximumSchedulingLimit = item.MaximumSchedulingLimit,
                IsPaid = item.IsPaid
            };
        }

        /// <summary>
        /// Creates a new <see cref="EmployeeTimeOffModel"/> that contains the properties of the current instance.
        /// </summary>
        /// <param name="item">The instance to be transformed into a model.</param>
        /// <returns>A new model containing the same property values of the managed entity.</returns>
        public static EmployeeTimeOffModel ToModel(this EmployeeTimeOff item)
        {
            return new EmployeeTimeOffModel
            {
                Id = item.ID,
                Name = item.Name,
                TimeOffTypeID = item.TimeOffTypeID,
                CarryOverAmountOverride = item.CarryOverAmountOverride,
                PercentAccrualAmountOverride = item.PercentAccrualAmountOverride,
                FixedAnnualAccrualAmountOverride = item.FixedAnnualAccrualAmountOverride
            };
        }
    }
}
