/*
 * Maps one row of the tblConfig_Alarm table to an editable business object built on the Entity
 * base and CSLA. It holds the classifier, the data source path, three severity thresholds (minor,
 * major and critical, each with a type, a value and an interval), the action switches, a
 * business-hours schedule and the enable/snooze state. The static constructor names the table,
 * initializes the nested Properties class and registers converters that turn enums, TimeSpans,
 * DateTimeOffsets and string lists into int, DateTime and comma-joined string columns. LoadFields
 * reads a query result into the backing fields and folds an elapsed snooze back into the enabled
 * state; AdditionalParams writes the same values out as parameters. Validation and write rules
 * guard the name, the email schedule, the snooze state and full editing, and Properties offers
 * lookup of every registered property by name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using RuleHandler = Csla.Validation.RuleHandler;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
using jaltaRen.Monitoring.Client.Alarms;
using System.Globalization;

namespace jaltaRen.Configuration.BusinessObjects.Alarms
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// Serializable, as CSLA business objects must be so they can be cloned and passed through its
    /// data portal.
    /// </summary>
    [Serializable]
    // ReSharper disable once InconsistentNaming
    public class AlarmConfig : Entity<AlarmConfig>
    {
        /// <summary>
        /// Runs once, before the type is first used, so the table name and every converter are in
        /// place before any instance is created, loaded or saved.
        /// </summary>
        static AlarmConfig()
        {
            SetTableName("tblConfig_Alarm");
            // Touching Properties here also runs its static field initializers, which register
            // every property before Initialize copies the Name and ID column names onto the base
            // definitions.
            Properties.Initialize();

            // Each Register call below pairs one property with a function from property type to
            // column type and a function from column type back to property type.
            PropertyConverter lConverter = PropertyConverter.GetInstance();
            // EnableOn is a DateTimeOffset in code but a DateTime column. Writes go through
            // PropertyConverter.ToSqlDateTime, and reads use the implicit
            // DateTime-to-DateTimeOffset conversion, which applies the local offset unless the
            // value's Kind is Utc.
            lConverter.Register<DateTimeOffset, DateTime>(Properties.EnableOn,
                                                          PropertyConverter.ToSqlDateTime,
                                                          aDateTime => aDateTime);

            // Intervals are stored as whole seconds. The int cast truncates, so a span of 90.7
            // seconds is saved as 90 and reads back as 00:01:30. The major and critical intervals
            // below use the same pair of functions.
            lConverter.Register<TimeSpan, int>(Properties.MinorThresholdInterval,
                                               aTimeSpan => (int)aTimeSpan.TotalSeconds,
                                               aInt => TimeSpan.FromSeconds(aInt));
            lConverter.Register<TimeSpan, int>(Properties.MajorThresholdInterval,
                                               aTimeSpan => (int)aTimeSpan.TotalSeconds,
                                               aInt => TimeSpan.FromSeconds(aInt));
            lConverter.Register<TimeSpan, int>(Properties.CriticalThresholdInterval,
                                               aTimeSpan => (int)aTimeSpan.TotalSeconds,
                                               aInt => TimeSpan.FromSeconds(aInt));
            // Service names are stored as one comma-joined string; ListToStringConverter and
            // StringToListConverter define how null and empty values are handled.
            lConverter.Register<List<string>, string>(Properties.ServiceRestartActionNames,
                                                        ListToStringConverter,
                                                        StringToListConverter);
            // Threshold types are stored as the enum's underlying int. Casting an int to an enum
            // never throws, so a stored number with no named member becomes an unnamed enum value
            // instead of an error.
            lConverter.Register<ThresholdType, int>(Properties.MinorThresholdType,
                                                    aType => (int)aType,
                                                    aInt => (ThresholdType)aInt);
            lConverter.Register<ThresholdType, int>(Properties.MajorThresholdType,
                                                    aType => (int)aType,
                                                    aInt => (ThresholdType)aInt);
            lConverter.Register<ThresholdType, int>(Properties.CriticalThresholdType,
                                                    aType => (int)aType,
                                                    aInt => (ThresholdType)aInt);
            // ClassifierType and CategoryType use the same int round trip as the threshold types.
            lConverter.Register<ClassifierType, int>(Properties.ClassifierType,
                                                          aType => (int)aType,
                                                          aInt => (ClassifierType)aInt);
            lConverter.Register<AlarmCategory, int>(Properties.CategoryType,
                                                    aType => (int)aType,
                                                    aInt => (AlarmCategory)aInt);
            // DisabledClassifiers shares the comma-joined string format with
            // ServiceRestartActionNames.
            lConverter.Register<List<String>, String>(Properties.DisabledClassifiers,
                                                      ListToStringConverter,
                                                      StringToListConverter);
        }

        /// <summary>
        /// Starts as an empty string so a new configuration has a non-null path before one is
        /// assigned.
        /// </summary>
        private string mDataSourcePath = string.Empty;
        /// <summary>
        /// A new configuration starts enabled; LoadFields overwrites this with the stored flag.
        /// </summary>
        private bool mEnabled = true;
        /// <summary>
        /// Far-future sentinel meaning there is no snooze end. CheckSnoozing treats anything more
        /// than 365 days ahead as disabled rather than snoozed, and LoadFields resets to the same
        /// value once a snooze has passed. The invariant culture keeps the parse independent of the
        /// machine's locale, and the offset comes out as the local one.
        /// </summary>
        private DateTimeOffset mEnableOn = new DateTimeOffset(DateTime.Parse("1/1/3000", CultureInfo.InvariantCulture));
        /// <summary>
        /// Starts as an empty list so the DisabledClassifiers getter returns a non-null list on a
        /// new object.
        /// </summary>
        private List<string> mDisabledClassifiers = new List<string>();

        /// <summary>
        /// Properties.Local uses this constructor to build an instance whose FieldManager lists the
        /// registered properties.
        /// </summary>
        private AlarmConfig()
        {
            //Explicit constructor
        }

        /// <summary>
        /// Creates a configuration with a known id. Because it is internal, only this assembly can
        /// create one this way.
        /// </summary>
        internal AlarmConfig(Guid id)
            : base(id)
        {
            //Explicit constructor
        }

        /// <summary>
        /// Initializes a new AlarmConfig business object from a query result.
        /// </summary>
        public AlarmConfig(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
            //Explicit constructor
        }

        /// <summary>
        /// The attribute ties the property to its column. FieldType int marks the column as holding
        /// the enum's number, matching the converter registered in the static constructor.
        /// </summary>
        [PropertyMetadata("ClassifierType", FieldType = typeof(int))]
        public ClassifierType ClassifierType
        {
            get { return mClassifierType; }
            // Every setter goes through SetPropertyValue with the registered PropertyInfo instead
            // of assigning the field, so the base type's change handling and the rules attached to
            // that property apply.
            set { SetPropertyValue(ref mClassifierType, value, Properties.ClassifierType); }
        }

        /// <summary>
        /// The column name matches the property name, and no converter is registered because both
        /// sides are strings.
        /// </summary>
        [PropertyMetadata("DataSourcePath")]
        public string DataSourcePath
        {
            get { return mDataSourcePath; }
            set { SetPropertyValue(ref mDataSourcePath, value, Properties.DataSourcePath); }
        }

        /// <summary>
        /// This is one of three parallel threshold groups (minor, major and critical), each made of
        /// a ThresholdType, a double value and a TimeSpan interval.
        /// </summary>
        [PropertyMetadata("MinorThresholdType", FieldType = typeof(int))]
        public ThresholdType MinorThresholdType
        {
            get { return mMinorThresholdType; }
            set { SetPropertyValue(ref mMinorThresholdType, value, Properties.MinorThresholdType); }
        }

        [PropertyMetadata("MajorThresholdType", FieldType = typeof(int))]
        public ThresholdType MajorThresholdType
        {
            get { return mMajorThresholdType; }
            set { SetPropertyValue(ref mMajorThresholdType, value, Properties.MajorThresholdType); }
        }

        [PropertyMetadata("CriticalThresholdType", FieldType = typeof(int))]
        public ThresholdType CriticalThresholdType
        {
            get { return mCriticalThresholdType; }
            set { SetPropertyValue(ref mCriticalThresholdType, value, Properties.CriticalThresholdType); }
        }

        /// <summary>
        /// Stored as a plain double with no conversion; the registered default is 0.0.
        /// </summary>
        [PropertyMetadata("MinorThresholdValue")]
        public double MinorThresholdValue
        {
            get { return mMinorThresholdValue; }
            set { SetPropertyValue(ref mMinorThresholdValue, value, Properties.MinorThresholdValue); }
        }

        /// <summary>
        /// The column name differs from the property name. The TimeSpan is kept in an int column
        /// with a Seconds suffix, converted by the seconds functions registered in the static
        /// constructor.
        /// </summary>
        [PropertyMetadata("MinorThresholdValueIntervalSeconds", FieldType = typeof(int))]
        public TimeSpan MinorThresholdInterval
        {
            get { return mMinorThresholdInterval; }
            set { SetPropertyValue(ref mMinorThresholdInterval, value, Properties.MinorThresholdInterval); }
        }

        [PropertyMetadata("MajorThresholdValue")]
        public double MajorThresholdValue
        {
            get { return mMajorThresholdValue; }
            set { SetPropertyValue(ref mMajorThresholdValue, value, Properties.MajorThresholdValue); }
        }

        [PropertyMetadata("MajorThresholdValueIntervalSeconds", FieldType = typeof(int))]
        public TimeSpan MajorThresholdInterval
        {
            get { return mMajorThresholdInterval; }
            set { SetPropertyValue(ref mMajorThresholdInterval, value, Properties.MajorThresholdInterval); }
        }

        [PropertyMetadata("CriticalThresholdValue")]
        public double CriticalThresholdValue
        {
            get { return mCriticalThresholdValue; }
            set { SetPropertyValue(ref mCriticalThresholdValue, value, Properties.CriticalThresholdValue); }
        }

        [PropertyMetadata("CriticalThresholdValueIntervalSeconds", FieldType = typeof(int))]
        public TimeSpan CriticalThresholdInterval
        {
            get { return mCriticalThresholdInterval; }
            set { SetPropertyValue(ref mCriticalThresholdInterval, value, Properties.CriticalThresholdInterval); }
        }

        /// <summary>
        /// Stored and passed through as a plain bool; no rule in this class looks at it.
        /// </summary>
        [PropertyMetadata("ExecuteActionsOnValueChange")]
        public bool ExecuteActionsOnValueChange
        {
            get { return mExecuteActionsOnValueChange; }
            set { SetPropertyValue(ref mExecuteActionsOnValueChange, value, Properties.ExecuteActionsOnValueChange); }
        }

        /// <summary>
        /// The property is BusinessHoursRefId, but the column is FKBusinessHoursSchedule.
        /// Guid.Empty means no schedule, and it breaks CheckEmailSchedule while email actions are
        /// on.
        /// </summary>
        [PropertyMetadata("FKBusinessHoursSchedule")]
        public Guid BusinessHoursRefId
        {
            get { return mBusinessHoursRefId; }
            set { SetPropertyValue(ref mBusinessHoursRefId, value, Properties.BusinessHoursRefId); }
        }

        /// <summary>
        /// Together with EnableOn this encodes three states: enabled, snoozed until EnableOn, or
        /// disabled with EnableOn more than 365 days away. CheckSnoozing tells the last two apart.
        /// </summary>
        [PropertyMetadata("Enabled")]
        public bool Enabled
        {
            get { return mEnabled; }
            set { SetPropertyValue(ref mEnabled, value, Properties.Enabled); }
        }

        /// <summary>
        /// FieldType DateTime matches the column side of the EnableOn converter. Changing EnableOn
        /// re-runs the Enabled rules through the dependency added in AddBusinessRules.
        /// </summary>
        [PropertyMetadata("EnableOn", FieldType = typeof(DateTime))]
        public DateTimeOffset EnableOn
        {
            get { return mEnableOn; }
            set { SetPropertyValue(ref mEnableOn, value, Properties.EnableOn); }
        }

        /// <summary>
        /// Changing this re-runs the schedule rule on BusinessHoursRefId, and the reverse, through
        /// the bidirectional dependency in AddBusinessRules.
        /// </summary>
        [PropertyMetadata("EmailActionEnabled")]
        public bool EmailActionEnabled
        {
            get { return mEmailActionEnabled; }
            set { SetPropertyValue(ref mEmailActionEnabled, value, Properties.EmailActionEnabled); }
        }

        /// <summary>
        /// Stored independently of ServiceRestartActionNames; no rule here ties the switch to the
        /// list.
        /// </summary>
        [PropertyMetadata("ServiceRestartActionEnabled")]
        public bool ServiceRestartActionEnabled
        {
            get { return mServiceRestartActionEnabled; }
            set { SetPropertyValue(ref mServiceRestartActionEnabled, value, Properties.ServiceRestartActionEnabled); }
        }

        /// <summary>
        /// The list is saved as one comma-joined string column. The getter returns the field's own
        /// list, so editing it in place changes the object without passing through the setter.
        /// </summary>
        [PropertyMetadata("ServiceRestartActionNames", FieldType = typeof(string))]
        public List<string> ServiceRestartActionNames
        {
            get { return mServiceRestartActionNames; }
            set { SetPropertyValue(ref mServiceRestartActionNames, value, Properties.ServiceRestartActionNames); }
        }

        /// <summary>
        /// Uses the same string-column storage as ServiceRestartActionNames.
        /// </summary>
        [PropertyMetadata("DisabledClassifiers", FieldType = typeof(string))]
        public List<string> DisabledClassifiers
        {
            get { return mDisabledClassifiers; }
            set { SetPropertyValue(ref mDisabledClassifiers, value, Properties.DisabledClassifiers); }
        }

        /// <summary>
        /// Stored as text exactly as given; nothing in this class parses or checks the expression.
        /// </summary>
        [PropertyMetadata("ValueConverterExpression")]
        public string ValueConverterExpression
        {
            get { return mValueConverterExpression; }
            set { SetPropertyValue(ref mValueConverterExpression, value, Properties.ValueConverterExpression); }
        }

        /// <summary>
        /// Stored as the enum's int value; the registered default is AlarmCategory.General.
        /// </summary>
        [PropertyMetadata("CategoryType", FieldType = typeof(int))]
        public AlarmCategory CategoryType
        {
            get { return mCategoryType; }
            set { SetPropertyValue(ref mCategoryType, value, Properties.CategoryType); }
        }

        /// <summary>
        /// Stored and passed through as a plain bool; no rule in this class reads it.
        /// </summary>
        [PropertyMetadata("IgnoreBusinessHoursForCriticalAlerts")]
        public bool IgnoreBusinessHoursForCriticalAlerts
        {
            get { return mIgnoreBusinessHoursForCriticalAlerts; }
            set { SetPropertyValue(ref mIgnoreBusinessHoursForCriticalAlerts, value, Properties.IgnoreBusinessHoursForCriticalAlerts); }
        }

        [PropertyMetadata("Name")]
        public override string Name
        {
            get
            {
                // Takes the first whitespace-separated word of the stored name and looks it up as
                // a resource key. When a resource exists, its text replaces the whole name; when
                // GetString returns null, the stored name is returned unchanged. For a stored
                // "CpuLoad server1" the key is "CpuLoad": a matching resource gives that text, and
                // no match gives "CpuLoad server1".
                return string.Format(GetResourceString(base.Name.Split().FirstOrDefault()) ?? base.Name);
            }
            set
            {
                // Null is stored as an empty string, which keeps the getter's Split call from
                // running on null.
                base.Name = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Supplies the table name and the name to the base's constraint handling. The name comes
        /// from the Name getter, so it is the resource-resolved text when a resource matches, not
        /// necessarily the stored one.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new[] { TableName, Name };
        }

        /// <summary>
        /// Fills the backing fields directly instead of calling the setters, so none of the
        /// SetPropertyValue logic or write rules runs while loading. Each GetField call is keyed by
        /// the registered PropertyInfo, whose FieldName names the column.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // Enum, TimeSpan and list fields are requested in their property types, while the
            // columns hold the int, seconds and comma-joined string forms described by the
            // converters in the static constructor.
            mClassifierType = aQueryResult.GetField<ClassifierType>(Properties.ClassifierType);
            mDataSourcePath = aQueryResult.GetField<String>(Properties.DataSourcePath);

            // The three threshold groups are read in the same type, value and interval order that
            // AdditionalParams uses to write them, which makes the two lists easy to compare.
            mMinorThresholdType = aQueryResult.GetField<ThresholdType>(Properties.MinorThresholdType);
            mMinorThresholdValue = aQueryResult.GetField<double>(Properties.MinorThresholdValue);
            mMinorThresholdInterval = aQueryResult.GetField<TimeSpan>(Properties.MinorThresholdInterval);

            mMajorThresholdType = aQueryResult.GetField<ThresholdType>(Properties.MajorThresholdType);
            mMajorThresholdValue = aQueryResult.GetField<double>(Properties.MajorThresholdValue);
            mMajorThresholdInterval = aQueryResult.GetField<TimeSpan>(Properties.MajorThresholdInterval);

            mCriticalThresholdType = aQueryResult.GetField<ThresholdType>(Properties.CriticalThresholdType);
            mCriticalThresholdValue = aQueryResult.GetField<double>(Properties.CriticalThresholdValue);
            mCriticalThresholdInterval = aQueryResult.GetField<TimeSpan>(Properties.CriticalThresholdInterval);

            mExecuteActionsOnValueChange = aQueryResult.GetField<bool>(Properties.ExecuteActionsOnValueChange);
            // Guid.Empty here means the alarm has no business-hours schedule.
            mBusinessHoursRefId = aQueryResult.GetField<Guid>(Properties.BusinessHoursRefId);

            // EnableOn trumps Enabled:
            // NOTES: We are using an EnableOn value from the DB as the alarm configuration for 
            // disablement and snoozing. EnableOn represents a time the alarm will be enabled until. 
            // If we encounter an EnableOn date that is in the past however, we need to show the
            // alarm config as enabled for the purposes of editing, and so we default back to enabled
            // when disabling an alarm.
            mEnableOn = aQueryResult.GetField<DateTimeOffset>(Properties.EnableOn);
            // A negative result means the EnableOn moment is already behind the current time, so
            // the snooze is over. DateTimeOffset subtraction compares instants, so differing
            // stored and local offsets do not skew the result.
            bool snoozeElapsed = (mEnableOn - DateTimeOffset.Now) < TimeSpan.Zero;
            if (snoozeElapsed)
            {
                // Resets to the same far-future sentinel as the field initializer, so a later save
                // writes the sentinel instead of the old past time.
                mEnableOn = new DateTimeOffset(DateTime.Parse("1/1/3000", CultureInfo.InvariantCulture));
            }
            // Must follow the EnableOn check, because snoozeElapsed feeds it. A stored false with
            // EnableOn yesterday becomes true with the sentinel date. A stored false with EnableOn
            // tomorrow stays false and keeps tomorrow, so CheckSnoozing reports it as snoozing.
            mEnabled = aQueryResult.GetField<bool>(Properties.Enabled) || snoozeElapsed;

            // Turning email actions on is what makes CheckEmailSchedule require a schedule.
            mEmailActionEnabled = aQueryResult.GetField<bool>(Properties.EmailActionEnabled);
            mServiceRestartActionEnabled = aQueryResult.GetField<bool>(Properties.ServiceRestartActionEnabled);
            // The stored comma-joined names come back as a list; when the converter receives null
            // or an empty string, it yields an empty list.
            mServiceRestartActionNames = aQueryResult.GetField<List<string>>(Properties.ServiceRestartActionNames);
            mDisabledClassifiers = aQueryResult.GetField<List<string>>(Properties.DisabledClassifiers);

            mValueConverterExpression = aQueryResult.GetField<string>(Properties.ValueConverterExpression);
            mCategoryType = aQueryResult.GetField<AlarmCategory>(Properties.CategoryType);
            mIgnoreBusinessHoursForCriticalAlerts = aQueryResult.GetField<bool>(Properties.IgnoreBusinessHoursForCriticalAlerts);
        }

        /// <summary>
        /// Adds one parameter per saved property, passing the PropertyInfo with the current value.
        /// The list mirrors LoadFields field for field, so a column added to one belongs in the
        /// other.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            // Values are read through the getters, so whatever the fields hold is sent, whether or
            // not the write rules allowed edits to them.
            AddParamTo(aParams, Properties.ClassifierType, ClassifierType);
            AddParamTo(aParams, Properties.DataSourcePath, DataSourcePath);

            AddParamTo(aParams, Properties.MinorThresholdType, MinorThresholdType);
            AddParamTo(aParams, Properties.MinorThresholdValue, MinorThresholdValue);
            AddParamTo(aParams, Properties.MinorThresholdInterval, MinorThresholdInterval);

            AddParamTo(aParams, Properties.MajorThresholdType, MajorThresholdType);
            AddParamTo(aParams, Properties.MajorThresholdValue, MajorThresholdValue);
            AddParamTo(aParams, Properties.MajorThresholdInterval, MajorThresholdInterval);

            AddParamTo(aParams, Properties.CriticalThresholdType, CriticalThresholdType);
            AddParamTo(aParams, Properties.CriticalThresholdValue, CriticalThresholdValue);
            AddParamTo(aParams, Properties.CriticalThresholdInterval, CriticalThresholdInterval);

            AddParamTo(aParams, Properties.ExecuteActionsOnValueChange, ExecuteActionsOnValueChange);
            AddParamTo(aParams, Properties.BusinessHoursRefId, BusinessHoursRefId);

            // Enabled and EnableOn are saved as they stand after LoadFields' snooze adjustment.
            // Loading and then saving a row whose snooze has passed stores it as enabled with the
            // sentinel date.
            AddParamTo(aParams, Properties.Enabled, Enabled);
            AddParamTo(aParams, Properties.EnableOn, EnableOn);

            AddParamTo(aParams, Properties.EmailActionEnabled, EmailActionEnabled);
            AddParamTo(aParams, Properties.ServiceRestartActionEnabled, ServiceRestartActionEnabled);
            // Lists are passed as List<string>; the registered converter gives their comma-joined
            // form, and a null list becomes an empty string.
            AddParamTo(aParams, Properties.ServiceRestartActionNames, ServiceRestartActionNames);
            AddParamTo(aParams, Properties.DisabledClassifiers, DisabledClassifiers);

            AddParamTo(aParams, Properties.ValueConverterExpression, ValueConverterExpression);
            AddParamTo(aParams, Properties.CategoryType, CategoryType);
            AddParamTo(aParams, Properties.IgnoreBusinessHoursForCriticalAlerts, IgnoreBusinessHoursForCriticalAlerts);
        }

        /// <summary>
        /// Keeps the base write rules and adds rules that let ClassifierType, DataSourcePath and
        /// Name be written only when CheckFullAlarmEditing allows it.
        /// </summary>
        protected override void AddCanWriteRules()
        {
            base.AddCanWriteRules();

            AddCanWriteRule(Properties.ClassifierType, CheckFullAlarmEditing);
            AddCanWriteRule(Properties.DataSourcePath, CheckFullAlarmEditing);

            // Name is gated like the classifier and path, so with full editing turned off the name
            // cannot be changed through its setter.
            AddCanWriteRule(Properties.Name, CheckFullAlarmEditing);
        }

        /// <summary>
        /// Keeps the base rules and adds three more: a required name, a schedule required for email
        /// actions, and a disabled or snoozing warning on Enabled.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            // An empty name is an error at priority 1. The message combines the localized
            // invalid-field template with the localized word for Name.
            ValidationRules.AddRule(CommonRules.StringRequired,
                                    new RuleArgs(Properties.Name, RuleSeverity.Error)
                                    {
                                        Description = string.Format(Resources.Invalid_EmptyField, Resources.Name)
                                    },
                                    1);

            // Error-severity rule on BusinessHoursRefId at priority 2, after the priority-1 name
            // and snooze rules.
            ValidationRules.AddRule<AlarmConfig, RuleArgs>(CheckEmailSchedule,
                                    new RuleArgs(Properties.BusinessHoursRefId, RuleSeverity.Error)
                                    {
                                        Description = Resources.ErrorBusinessHourSchedule
                                    },
                                    2);
            // The bidirectional flag means changing EmailActionEnabled re-checks
            // BusinessHoursRefId and the reverse, so the schedule error appears or clears as soon
            // as either one changes.
            ValidationRules.AddDependentProperty(Properties.EmailActionEnabled, Properties.BusinessHoursRefId, true);

            // Warning severity: the message is shown but, unlike the two error rules, it is not an
            // error. This description is only a starting value, since CheckSnoozing overwrites it
            // with the disabled or snoozing text each time it fails.
            ValidationRules.AddRule<AlarmConfig, RuleArgs>(CheckSnoozing,
                                    new RuleArgs(Properties.Enabled, RuleSeverity.Warning)
                                    {
                                        Description = Resources.AlarmDisabled
                                    },
                                    1);
            // Changing EnableOn re-runs the Enabled rules, so the snooze message follows a new
            // snooze time even when Enabled itself is untouched.
            ValidationRules.AddDependentProperty(Properties.EnableOn, Properties.Enabled);
        }

        /// <summary>
        /// Null becomes an empty string; otherwise items are joined with commas and no escaping, so
        /// ["svcA","svcB"] becomes "svcA,svcB". An item that contains a comma reads back as two
        /// items.
        /// </summary>
        static private string ListToStringConverter(List<string> aList)
        {
            if (null!=aList )
            {
                return String.Join(",", aList.ToArray());
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the resource text for the key, or null when there is none, which is what lets
        /// the Name getter fall back to the stored name.
        /// </summary>
        public static string GetResourceString(string name)
        {
            // GetString with no culture argument picks the localized text for the current UI
            // culture.
            return mResources.GetString(name);
        }

        /// <summary>
        /// Null gives an empty list. Empty pieces are dropped, so "a,,b" becomes ["a","b"] and ""
        /// becomes an empty list. Spaces are kept, so "a, b" gives "a" and " b".
        /// </summary>
        static private List<string> StringToListConverter(string aString)
        {
            if (null!=aString )
            {
                return aString.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }

            // Returns a new list each time, so callers can modify it without affecting anyone
            // else.
            return new List<string>();
        }

        //Business rules

        static private bool CheckFullAlarmEditing(AlarmConfig aConfig, RuleArgs aArgs)
        {
            // Ignores both arguments; the result depends only on the current AllowFullAlarmEditing
            // application setting.
            return Settings.Default.AllowFullAlarmEditing;
        }

        /// <summary>
        /// Passes for any enabled alarm. For a disabled one it measures how far EnableOn lies
        /// ahead: a past time passes, more than 365 days (such as the sentinel) fails as disabled,
        /// and anything in between fails as snoozing with the end time shown.
        /// </summary>
        static private bool CheckSnoozing(AlarmConfig aAlarmConfig, RuleArgs aArgs)
        {
            bool retVal = true;

            // An enabled alarm never warns, whatever EnableOn holds.
            if (!aAlarmConfig.Enabled)
            {
                TimeSpan timeUntilEnabled = aAlarmConfig.EnableOn - DateTimeOffset.Now;
                // LoadFields clears past EnableOn values on load, but one set after loading still
                // arrives here, and it raises no warning.
                if (timeUntilEnabled < TimeSpan.Zero)
                {
                    retVal = true;
                }
                else if (timeUntilEnabled > TimeSpan.FromDays(365.0))
                {
                    // Overwrites the rule's description, so the message reflects the current case
                    // rather than the one given at registration.
                    aArgs.Description = Resources.AlarmDisabled;
                    retVal = false;
                }
                else
                {
                    // Example: an EnableOn two hours from now gives the snoozing text, two spaces,
                    // then that moment in local time, formatted by the current culture's default
                    // DateTime format.
                    aArgs.Description = Resources.AlarmSnoozing + "  " + aAlarmConfig.EnableOn.LocalDateTime;
                    retVal = false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Passes when email actions are off or a schedule is chosen. Email on with Guid.Empty
        /// fails, and email off with Guid.Empty passes.
        /// </summary>
        static private bool CheckEmailSchedule(AlarmConfig aAlarmConfig, RuleArgs aArgs)
        {
            return (!aAlarmConfig.EmailActionEnabled || aAlarmConfig.BusinessHoursRefId != Guid.Empty);
        }

        //FIELDS

        private ClassifierType mClassifierType;
        /// <summary>
        /// These backing fields have no initializers, so they start at type defaults (zero, false,
        /// Guid.Empty, null) until set or loaded. The defaults in the PropertyInfo registrations
        /// below do not feed them.
        /// </summary>
        private ThresholdType mMinorThresholdType;
        private ThresholdType mMajorThresholdType;
        private double mMinorThresholdValue;
        private TimeSpan mMinorThresholdInterval;
        private double mMajorThresholdValue;
        private TimeSpan mMajorThresholdInterval;
        private double mCriticalThresholdValue;
        private TimeSpan mCriticalThresholdInterval;
        private ThresholdType mCriticalThresholdType;
        private bool mExecuteActionsOnValueChange;
        private Guid mBusinessHoursRefId;
        private bool mEmailActionEnabled;
        private bool mServiceRestartActionEnabled;
        /// <summary>
        /// Unlike mDisabledClassifiers, this field has no initializer, so the getter returns null
        /// on an object that has been neither loaded nor assigned.
        /// </summary>
        private List<string> mServiceRestartActionNames;
        private string mValueConverterExpression;
        private AlarmCategory mCategoryType;
        private bool mIgnoreBusinessHoursForCriticalAlerts;

        /// <summary>
        /// Shared resource table used by GetResourceString, read from this class's assembly under
        /// the given base name. Static field initializers run before the static constructor body,
        /// so it exists before any setup runs.
        /// </summary>
        private static readonly System.Resources.ResourceManager mResources
            = new System.Resources.ResourceManager("jaltaRen.Configuration.Properties.Resources", typeof(AlarmConfig).Assembly);



        //PROPERTIES

        public static class Properties
        {
            /// <summary>
            /// Provides one AlarmConfig, built through the private constructor, solely so GetAll
            /// can reach its FieldManager.
            /// </summary>
            static private AlarmConfig Local
            {
                get
                {
                    if (null == local)
                    {
                        // Creation happens under the sync lock, and the stored instance is reused
                        // from then on.
                        lock (sync)
                        {
                            local = new AlarmConfig();
                        }
                    }
                    return local;
                }
            }
            /// <summary>
            /// Cached instance behind Local; it stays null until Local is first read.
            /// </summary>
            static private AlarmConfig local;

            /// <summary>
            /// key:Property Name
            /// value:Property Info Object
            /// </summary>
            static private IDictionary<string, IPropertyInfo> mPropInfoLookup;

            /// <summary>
             /// Initialize Method: All 'base' data stuff goes here.
            /// </summary>
            internal static void Initialize()
            {
                // Points the base Entity<AlarmConfig> Name and ID definitions at this class's
                // columns, "Name" and "Pkey". This class's static field initializers have already
                // run by the time this body reads Name and ID.
                Entity<AlarmConfig>.Properties.Name.FieldName = Name.FieldName;
                Entity<AlarmConfig>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Guards creation of the Local instance.
            /// </summary>
            static object sync = new object();
            /// <summary>
            /// Guards the one-time build of mPropInfoLookup in GetAll. Each PropertyInfo below
            /// registers a property with a display name, a default and a column. Where FieldName
            /// differs from the property name (the Seconds interval columns,
            /// FKBusinessHoursSchedule, Pkey, CreatedOn, ModifiedOn and ModifiedBy), FieldName is
            /// the column; SiteRefId has an empty FieldName.
            /// </summary>
            static object lLookupSync = new object();

            // ClassifierType
            static public PropertyInfo<ClassifierType> ClassifierType
                = RegisterProperty<ClassifierType>(typeof(AlarmConfig),
                                                    new PropertyInfo<ClassifierType>("ClassifierType",
                                                                                     "ClassifierType",
                                                                                     jaltaRen.Monitoring.Client.Alarms.ClassifierType.PingMonitor,
                                                                                     RelationshipTypes.None)
                                                    {
                                                        FieldName = "ClassifierType",
                                                        FieldType = typeof(int)
                                                    });

            // DataSourcePath
            static public PropertyInfo<String> DataSourcePath
                = RegisterProperty<String>(typeof(AlarmConfig),
                                                    new PropertyInfo<String>("DataSourcePath",
                                                                                     "DataSourcePath",
                                                                                     String.Empty,
                                                                                     RelationshipTypes.None)
                                                    {
                                                        FieldName = "DataSourcePath",
                                                        FieldType = typeof(string)
                                                    });

            // MinorThresholdType
            static public PropertyInfo<ThresholdType> MinorThresholdType
                = RegisterProperty<ThresholdType>(typeof(AlarmConfig),
                                                   new PropertyInfo<ThresholdType>("MinorThresholdType",
                                                                                    "MinorThresholdType",
                                                                                    ThresholdType.UpperBoundIncludeBoundary,
                                                                                    RelationshipTypes.None)
                                                   {
                                                       FieldName = "MinorThresholdType",
                                                       FieldType = typeof(int)
                                                   });

            // MajorThresholdType
            static public PropertyInfo<ThresholdType> MajorThresholdType
                = RegisterProperty<ThresholdType>(typeof(AlarmConfig),
                                                   new PropertyInfo<ThresholdType>("MajorThresholdType",
                                                                                    "MajorThresholdType",
                                                                                    ThresholdType.UpperBoundIncludeBoundary,
                                                                                    RelationshipTypes.None)
                                                   {
                                                       FieldName = "MajorThresholdType",
                                                       FieldType = typeof(int)
                                                   });

            // CriticalThresholdType
            static public PropertyInfo<ThresholdType> CriticalThresholdType
                = RegisterProperty<ThresholdType>(typeof(AlarmConfig),
                                                   new PropertyInfo<ThresholdType>("CriticalThresholdType",
                                                                                    "CriticalThresholdType",
                                                                                    ThresholdType.UpperBoundIncludeBoundary,
                                                                                    RelationshipTypes.None)
                                                   {
                                                       FieldName = "CriticalThresholdType",
                                                       FieldType = typeof(int)
                                                   });
            // MinorThresholdValue
            static public PropertyInfo<double> MinorThresholdValue
                = RegisterProperty<double>(typeof(AlarmConfig),
                                            new PropertyInfo<double>("MinorThresholdValue",
                                                                                "MinorThresholdValue",
                                                                                0.0,
                                                                                RelationshipTypes.None)
                                            {
                                                FieldName = "MinorThresholdValue",
                                                FieldType = typeof(double)
                                            });

            // MinorThresholdInterval
            static public PropertyInfo<TimeSpan> MinorThresholdInterval
                = RegisterProperty<TimeSpan>(typeof(AlarmConfig),
                                                       new PropertyInfo<TimeSpan>("MinorThresholdInterval",
                                                                                        "MinorThresholdInterval",
                                                                                        TimeSpan.Zero,
                                                                                        RelationshipTypes.None)
                                                       {
                                                           FieldName = "MinorThresholdValueIntervalSeconds",
                                                           FieldType = typeof(int)
                                                       });

            // MajorThresholdValue
            static public PropertyInfo<double> MajorThresholdValue
                = RegisterProperty<double>(typeof(AlarmConfig),
                                            new PropertyInfo<double>("MajorThresholdValue",
                                                                                "MajorThresholdValue",
                                                                                0.0,
                                                                                RelationshipTypes.None)
                                            {
                                                FieldName = "MajorThresholdValue",
                                                FieldType = typeof(double)
                                            });

            // MajorThresholdInterval
            static public PropertyInfo<TimeSpan> MajorThresholdInterval
                = RegisterProperty<TimeSpan>(typeof(AlarmConfig),
                                                       new PropertyInfo<TimeSpan>("MajorThresholdInterval",
                                                                                        "MajorThresholdInterval",
                                                                                        TimeSpan.Zero,
                                                                                        RelationshipTypes.None)
                                                       {
                                                           FieldName = "MajorThresholdValueIntervalSeconds",
                                                           FieldType = typeof(int)
                                                       });

            // CriticalThresholdValue
            static public PropertyInfo<double> CriticalThresholdValue
                = RegisterProperty<double>(typeof(AlarmConfig),
                                            new PropertyInfo<double>("CriticalThresholdValue",
                                                                                "CriticalThresholdValue",
                                                                                0.0,
                                                                                RelationshipTypes.None)
                                            {
                                                FieldName = "CriticalThresholdValue",
                                                FieldType = typeof(double)
                                            });

            // CriticalThresholdInterval
            static public PropertyInfo<TimeSpan> CriticalThresholdInterval
                = RegisterProperty<TimeSpan>(typeof(AlarmConfig),
                                                       new PropertyInfo<TimeSpan>("CriticalThresholdInterval",
                                                                                        "CriticalThresholdInterval",
                                                                                        TimeSpan.Zero,
                                                                                        RelationshipTypes.None)
                                                       {
                                                           FieldName = "CriticalThresholdValueIntervalSeconds",
                                                           FieldType = typeof(int)
                                                       });

            // ExecuteActionsOnValueChange
            static public PropertyInfo<bool> ExecuteActionsOnValueChange
                = RegisterProperty<bool>(typeof(AlarmConfig),
                                            new PropertyInfo<bool>("ExecuteActionsOnValueChange",
                                                                                "ExecuteActionsOnValueChange",
                                                                                false,
                                                                                RelationshipTypes.None)
                                            {
                                                FieldName = "ExecuteActionsOnValueChange",
                                                FieldType = typeof(bool)
                                            });

            // BusinessHoursRefId
            static public PropertyInfo<Guid> BusinessHoursRefId
                = RegisterProperty<Guid>(typeof(AlarmConfig),
                                                                                  new PropertyInfo<Guid>("BusinessHoursRefId",
                                                                                                                      "BusinessHoursRefId",
                                                                                                                      Guid.Empty,
                                                                                                                      RelationshipTypes.None)
                                                                                  {
                                                                                      FieldName = "FKBusinessHoursSchedule",
                                                                                      FieldType = typeof(Guid)
                                                                                  });

            // Enabled
            static public PropertyInfo<bool> Enabled
                = RegisterProperty<bool>(typeof(AlarmConfig),
                                          new PropertyInfo<bool>("Enabled",
                                                                              "Enabled",
                                                                              false,
                                                                              RelationshipTypes.None)
                                          {
                                              FieldName = "Enabled",
                                              FieldType = typeof(bool)
                                          });

            // EnableOn
            static public PropertyInfo<DateTimeOffset> EnableOn
                = RegisterProperty<DateTimeOffset>(typeof(AlarmConfig),
                                                   new PropertyInfo<DateTimeOffset>("EnableOn",
                                                                                    "EnableOn",
                                                                                    default(DateTimeOffset),
                                                                                    RelationshipTypes.None)
                                                   {
                                                       FieldName = "EnableOn",
                                                       FieldType = typeof(DateTime)
                                                   });
            // EmailActionEnabled
            static public PropertyInfo<bool> EmailActionEnabled
                = RegisterProperty<bool>(typeof(AlarmConfig),
                                    new PropertyInfo<bool>("EmailActionEnabled",
                                                                        "EmailActionEnabled",
                                                                         false,
                                                                          RelationshipTypes.None)
                                    {
                                        FieldName = "EmailActionEnabled",
                                        FieldType = typeof(bool)
                                    });

            // ServiceRestartActionEnabled
            static public PropertyInfo<bool> ServiceRestartActionEnabled
                = RegisterProperty<bool>(typeof(AlarmConfig),
                                    new PropertyInfo<bool>("ServiceRestartActionEnabled",
                                                                        "ServiceRestartActionEnabled",
                                                                         false,
                                                                          RelationshipTypes.None)
                                    {
                                        FieldName = "ServiceRestartActionEnabled",
                                        FieldType = typeof(bool)
                                    });

            // ServiceRestartActionNames
            static public PropertyInfo<List<string>> ServiceRestartActionNames
                = RegisterProperty<List<string>>(typeof(AlarmConfig),
                                          new PropertyInfo<List<string>>("ServiceRestartActionNames",
                                                                              "ServiceRestartActionNames",
                                                                              new List<string>(),
                                                                              RelationshipTypes.None)
                                          {
                                              FieldName = "ServiceRestartActionNames",
                                              FieldType = typeof(string)
                                          });

            // DisabledClassifiers
            static public PropertyInfo<List<string>> DisabledClassifiers
                = RegisterProperty<List<string>>(typeof(AlarmConfig),
                                          new PropertyInfo<List<string>>("DisabledClassifiers",
                                                                              "DisabledClassifiers",
                                                                              new List<string>(),
                                                                              RelationshipTypes.None)
                                          {
                                              FieldName = "DisabledClassifiers",
                                              FieldType = typeof(string)
                                          });

            // ValueConverterExpression
            static public PropertyInfo<string> ValueConverterExpression
                = RegisterProperty<string>(typeof(AlarmConfig),
                                    new PropertyInfo<string>("ValueConverterExpression",
                                                                        "ValueConverterExpression",
                                                                         string.Empty,
                                                                          RelationshipTypes.None)
                                    {
                                        FieldName = "ValueConverterExpression",
                                        FieldType = typeof(string)
                                    });

            // CategoryType
            static public PropertyInfo<AlarmCategory> CategoryType
                = RegisterProperty<AlarmCategory>(typeof(AlarmConfig),
                                   new PropertyInfo<AlarmCategory>("CategoryType",
                                                                       "CategoryType",
                                                                       AlarmCategory.General,
                                                                       RelationshipTypes.None)
                                   {
                                       FieldName = "CategoryType",
                                       FieldType = typeof(int)
                                   });

            // IgnoreBusinessHoursForCriticalAlerts
            static public PropertyInfo<bool> IgnoreBusinessHoursForCriticalAlerts
                = RegisterProperty<bool>(typeof(AlarmConfig),
                                    new PropertyInfo<bool>("IgnoreBusinessHoursForCriticalAlerts",
                                                                        "IgnoreBusinessHoursForCriticalAlerts",
                                                                         false,
                                                                          RelationshipTypes.None)
                                    {
                                        FieldName = "IgnoreBusinessHoursForCriticalAlerts",
                                        FieldType = typeof(bool)
                                    });

            // Name
            static public PropertyInfo<string> Name
                = RegisterProperty<string>(typeof(AlarmConfig),
                                                            new PropertyInfo<string>("Name",
                                                                                                Resources.Name,
                                                                                                string.Empty,
                                                                                                RelationshipTypes.None)
                                                            {
                                                                FieldName = "Name",
                                                                FieldType = typeof(string)
                                                            });

            // ID
            static public PropertyInfo<Guid> ID
                = RegisterProperty<Guid>(typeof(AlarmConfig),
                                                          new PropertyInfo<Guid>("ID",
                                                                                              "ID",
                                                                                              Guid.Empty,
                                                                                              RelationshipTypes.None)
                                                          {
                                                              FieldName = "Pkey",
                                                              FieldType = typeof(Guid)
                                                          });

            // Created
            static public PropertyInfo<DateTime> Created
                = RegisterProperty<DateTime>(typeof(AlarmConfig),
                                                              new PropertyInfo<DateTime>("Created",
                                                                                                  Resources.Created,
                                                                                                  default(DateTime),
                                                                                                  RelationshipTypes.None)
                                                              {
                                                                  FieldName = "CreatedOn",
                                                                  FieldType = typeof(DateTime)
                                                              });

            // LastModified
            static public PropertyInfo<DateTime> LastModified
                = RegisterProperty<DateTime>(typeof(AlarmConfig),
                                                              new PropertyInfo<DateTime>("LastModified",
                                                                                                  Resources.LastModified,
                                                                                                  default(DateTime),
                                                                                                  RelationshipTypes.None)
                                                              {
                                                                  FieldName = "ModifiedOn",
                                                                  FieldType = typeof(DateTime)
                                                              });

            // CreatedBy
            static public PropertyInfo<string> CreatedBy
                = RegisterProperty<string>(typeof(AlarmConfig),
                                                                new PropertyInfo<string>("CreatedBy",
                                                                                                    Resources.CreatedBy,
                                                                                                    string.Empty,
                                                                                                    RelationshipTypes.None)
                                                                {
                                                                    FieldName = "CreatedBy",
                                                                    FieldType = typeof(string)
                                                                });

            // LastModifiedBy
            static public PropertyInfo<string> LastModifiedBy
                = RegisterProperty<string>(typeof(AlarmConfig),
                                                                new PropertyInfo<string>("LastModifiedBy",
                                                                                                    Resources.LastModifiedBy,
                                                                                                    string.Empty,
                                                                                                    RelationshipTypes.None)
                                                                {
                                                                    FieldName = "ModifiedBy",
                                                                    FieldType = typeof(string)
                                                                });

            // SiteRefId
            static public PropertyInfo<Guid> SiteRefId
                = RegisterProperty<Guid>(typeof(AlarmConfig),
                                                              new PropertyInfo<Guid>("SiteRefId",
                                                                                                  Resources.SiteRefId,
                                                                                                  Guid.Empty,
                                                                                                  RelationshipTypes.None)
                                                              {
                                                                  FieldName = "",
                                                                  FieldType = typeof(Guid)
                                                              });

            /// <summary>
            /// Get a <see cref="PropertyInfo"/> instance of a property defined by this class that matches 
            /// the property name provided.
            /// </summary>
            /// <param name="propertyName">The name of the Property</param>
            /// <returns>A <see cref="PropertyInfo"/> if found, otherwise null.</returns>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // Keys are property names, such as "MinorThresholdInterval" rather than the column
                // name "MinorThresholdValueIntervalSeconds". An unknown name throws
                // KeyNotFoundException from the dictionary indexer instead of returning null.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Gets all <see cref="IPropertyInfo"/> properties of this type.
            /// Where the key is the name of the Property, and the data is the Property Definition.
            /// </summary>
            /// <returns>A dictionary key'ed by the ProperyName. Containing all object Properites</returns>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // The lock confines the one-time build to a single thread.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // Keys come from each registered property's Name, and if two share a name,
                        // the one enumerated later wins.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                // Returns the cached dictionary itself rather than a copy, so every caller shares
                // the same instance.
                return mPropInfoLookup;
            }
        }

    }
}
