/*
 * Lets a user pick either a typed literal value or an entity, and stores either one as a string.
 * Each value source maps a name to a ValueType. That type indexes three static tables that create
 * the editor control, read a string from it and write a string into it. The constructor passes
 * these tables, the entity sources wrapped with list getters and setters, and a classifier lambda
 * to the NDOObjectSelector base. The classifier sends a Guid string to an entity source and any
 * other string to the first value type whose parse check accepts it. For display, Guids are
 * resolved through the lookup-value callback, queue-stat names are localized, and empty or
 * Guid.Empty values show the null text in angle brackets.
 */
using jaltaRen.Common;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.Framework.Common.Logging;
using Csla;
using Csla.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using YourSiteExplorer.NestedDesignerHost;
using YourSiteExplorer.NestedDesignerHost.Interfaces;

namespace YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays
{
    /// <summary>
    /// Both type arguments are string, so stored values, entity Guids and display text all travel
    /// as strings, and the item boxer handed to the base is the identity function.
    /// </summary>
    public class NDOSelectValueOrEntity
        : NDOObjectSelector<string, string>
    {
        /// <summary>
        /// Text wrapped in angle brackets for an empty or Guid.Empty value; for example, a nullText
        /// of "None" displays as "&lt;None&gt;".
        /// </summary>
        private readonly string m_NullText;

        #region enums

        /// <summary>
        /// Chooses how a value source is checked, edited and written back: a member is the key into
        /// f_MatchValueType and the three editor tables, but not every member has an entry in each
        /// of them.
        /// </summary>
        public enum ValueType
        {
            DateTime,
            Date,
            Time,
            String,
            StringSafe,
            Integer,
            Bool,
            Percent,
            Currency,
            CurrencyAndCents,
            Dollars,
            DollarsAndCents,
            Euros,
            EurosAndCents,
            Pounds,
            PoundsAndPence,
            QueueStat_Value,
            QueueStat_Time,
            DateTime_MMDD,
            DateTime_MMDDYY,
            DateTime_MMDDYYYY,
            DateTime_DDMM,
            DateTime_DDMMYY,
            DateTime_DDMMYYYY,
            DateTime_MMDDMilitary,
            DateTime_MMDDYYMilitary,
            DateTime_MMDDYYYYMilitary,
            DateTime_DDMMMilitary,
            DateTime_DDMMYYMilitary,
            DateTime_DDMMYYYYMilitary,
            Date_MMDD,
            Date_MMDDYY,
            Date_MMDDYYYY,
            Date_DDMM,
            Date_DDMMYY,
            Date_DDMMYYYY,
            TimeAMPM,
            TimeMilitary,
            LastQueueUpdateReceived_Time,
            Duration,
        }

        #endregion

        /// <summary>
        /// Supplied by the constructor's displayMap argument and invoked on every Guid display, so
        /// names reflect the list as it is at display time rather than when the selector was built.
        /// </summary>
        private readonly Func<List<LookupValue>> f_LookupValues;

        /// <summary>
        /// Turns null into an empty string; a non-null string comes back as itself, because
        /// string.ToString returns the same instance.
        /// </summary>
        private static readonly Func<string, string> s_UnBox =
            val => val != null ? val.ToString() : String.Empty;

        /// <summary>
        /// Decides whether a raw string fits a ValueType by trying to parse it. The constructor's
        /// classifier uses it to pick the value source a non-Guid value belongs to. The numeric and
        /// date parses use the current culture.
        /// </summary>
        private static readonly Func<ValueType, string, bool> f_MatchValueType =
            (VType, Value) =>
            {
                bool asBool;
                double asDouble, asPercent;
                DateTime asDate, asDateTime;
                TimeSpan asTime;
                int asInt;
                eQueueStatType asQueueStat;

                // Only the cases listed here have a check. Every other type, including StringSafe,
                // Duration, the Dollars, Euros and Pounds variants and all formatted Date_ and
                // DateTime_ variants, falls through to false, so a source of such a type never
                // claims a stored value.
                switch (VType)
                {
                    case ValueType.Bool:
                        return Boolean.TryParse(Value, out asBool);
                    case ValueType.Currency:
                        return Double.TryParse(Value, out asDouble);
                    case ValueType.Percent:
                        return Double.TryParse(Value, out asPercent);
                    case ValueType.Date:
                        // A date counts only when it parses with zero hour, minute and second. A
                        // string carrying a time of day such as 10:30 is rejected here but still
                        // accepted by the DateTime case.
                        return (DateTime.TryParse(Value, out asDate) && (asDate.Hour == 0 && asDate.Minute == 0 && asDate.Second == 0));
                    case ValueType.Time:
                        return TimeSpan.TryParse(Value, out asTime);
                    case ValueType.DateTime:
                        return DateTime.TryParse(Value, out asDateTime);
                    case ValueType.Integer:
                        return Int32.TryParse(Value, out asInt);
                    case ValueType.QueueStat_Value:
                        // Enum.TryParse accepts a stat name or a numeric string. The parsed stat
                        // must also be in ValueQueueStats, so a name from TimeQueueStats fails
                        // this check.
                        return Enum.TryParse(Value, out asQueueStat) && ValueQueueStats.Contains(asQueueStat);
                    case ValueType.QueueStat_Time:
                    case ValueType.LastQueueUpdateReceived_Time:
                        // LastQueueUpdateReceived_Time shares this check, so it accepts exactly
                        // the stat names in TimeQueueStats, the same as QueueStat_Time.
                        return Enum.TryParse(Value, out asQueueStat) && TimeQueueStats.Contains(asQueueStat);
                    case ValueType.String:
                        // String accepts anything, so a String source enumerated before the other
                        // value sources claims every non-Guid value.
                        return true;
                }

                return false;
            };

        /// <summary>
        /// An instance field, despite its prefix, that turns a stored string into display text. It
        /// receives the owning instance to reach m_NullText and f_LookupValues. The checks run in a
        /// fixed order: Guid, then queue-stat name, then empty string, then the raw text.
        /// </summary>
        private readonly Func<NDOSelectValueOrEntity, string, string> s_DisplayMap =
            (This, val) =>
            {
                Guid asGuid;

                // Any Guid-shaped string takes this branch and returns inside it, so it is never
                // treated as a queue-stat name or plain text.
                if (Guid.TryParse(val, out asGuid))
                {
                    // The callback is invoked here on each call, not cached, so a Guid added to
                    // the lookup list later resolves on the next display.
                    var lookupValues = This.f_LookupValues();

                    // The first lookup value with a matching ID supplies the name; duplicates
                    // after it are ignored.
                    if (lookupValues.Any(lv => lv.ID == asGuid))
                    {
                        return lookupValues.First(lv => lv.ID == asGuid).Name;
                    }

                    // Reached only when no lookup value has this ID, so a lookup entry whose ID is
                    // Guid.Empty would show its own name instead of the null text.
                    if (asGuid.Equals(Guid.Empty))
                    {
                        return $"<{This.m_NullText}>";
                    }
                    // An unknown non-empty Guid is logged as a warning and displayed as the raw
                    // Guid string.
                    Logger.Log(Level.Warning, "No Variable found while performing Lookup using Guid [{0}]. Using Guid as value.", asGuid);
                    return val;
                }
                // Matches the enum member name exactly and case-sensitively, so "CallsWaiting" is
                // shown as its localized resource text while "callswaiting" falls through and is
                // shown as typed.
                if (Enum.GetValues(typeof(eQueueStatType)).OfType<eQueueStatType>().Any(qs => qs.ToString() == val))
                {
                    return ResourceEnumConverter.ConvertToString(Enum.GetValues(typeof(eQueueStatType)).OfType<eQueueStatType>().First(qs => qs.ToString() == val));
                }
                // An empty value shows the null text in angle brackets, just as Guid.Empty does
                // above.
                if (val == String.Empty)
                {
                    return $"<{This.m_NullText}>";
                }

                // Any other text, and a null that reaches this point, is returned unchanged.
                return val;
            };

        /// <summary>
        /// The value sources map a display key to a ValueType. The entity sources map a key to a
        /// collection, its where clauses and the single property to show. displayMap feeds Guid
        /// lookups, and nullText labels empty values.
        /// </summary>
        public NDOSelectValueOrEntity(INestedDesignerHost host,
            Dictionary<string, ValueType> valueSelectorSources,
            Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>> entitySelectorSources,
            Func<List<LookupValue>> displayMap, string nullText)
            : base(
                host,
                null, //entityType
                s_UnBox,
                X => X, //itemBoxer
                Generate_ValueSelectorInfo(valueSelectorSources),
                Generate_EntitySelectorInfo(entitySelectorSources),
                Value =>
                {
                    // The lambda below is the classifier the base uses to decide which source key
                    // a stored string belongs to.
                    Guid asGuid;
                    // A Guid string goes to the entity source whose collection contains an entity
                    // with that ID; every collection is enumerated on each call. SingleOrDefault
                    // throws InvalidOperationException if two sources both contain the ID, and
                    // yields null when there is at least one source but none contains it.
                    if (Guid.TryParse(Value, out asGuid))
                        return entitySelectorSources.Keys.DefaultIfEmpty(String.Empty)
                            .SingleOrDefault(key =>
                                entitySelectorSources[key].Item1.Any(entity => entity.ID.ToString() == Value));
                    // Otherwise the first value source, in the dictionary's enumeration order,
                    // whose type passes f_MatchValueType wins. For example, "42" with sources
                    // Count as Integer and Price as Currency passes both checks, so it goes to
                    // whichever key is enumerated first.
                    return valueSelectorSources.Keys.DefaultIfEmpty(String.Empty)
                        .FirstOrDefault(key => f_MatchValueType(valueSelectorSources[key], Value));
                })
        {
            // These are assigned only after the base constructor has returned, so both are still
            // null while it runs; s_DisplayMap reads both fields.
            m_NullText = nullText;
            f_LookupValues = displayMap;
        }

        #region func

        /// <summary>
        /// Hands the base's unboxed binding value, together with this instance, to s_DisplayMap.
        /// </summary>
        protected override string GetDisplayText(string bindingValue)
        {
            return s_DisplayMap(this, f_UnBox(bindingValue));
        }

        /// <summary>
        /// Builds a list-box source of pairs of localized name and stat, in the order of the given
        /// list.
        /// </summary>
        private static BindingList<KeyValuePair<string, eQueueStatType>> GetQueueStatSource(List<eQueueStatType> available)
        {
            // The list boxes show Key and bind Value, so a list box's SelectedValue is the
            // eQueueStatType itself, and the getters turn it into the enum name.
            var generated = new BindingList<KeyValuePair<String, eQueueStatType>>();
            available.ForEach(
                qs => generated.Add(new KeyValuePair<string, eQueueStatType>(ResourceEnumConverter.ConvertToString(qs), qs)));
            return generated;
        }

        /// <summary>
        /// Stats offered as plain values. This list fills the QueueStat_Value list box and limits
        /// what f_MatchValueType accepts for that type. Its first entry, CallsWaiting, is the
        /// setter's fallback. It is declared after the lambdas that use it, but they read it only
        /// when invoked, so static initialization order does not matter.
        /// </summary>
        private static readonly List<eQueueStatType> ValueQueueStats = new List<eQueueStatType> { eQueueStatType.CallsWaiting, eQueueStatType.PercentageSlaAchieved, eQueueStatType.DeviationPercentageSlaAchieved, eQueueStatType.AverageCallDurationFromSla, eQueueStatType.CallsAbandoned };
        /// <summary>
        /// Stats that represent times. This list fills the QueueStat_Time list box and limits the
        /// QueueStat_Time and LastQueueUpdateReceived_Time checks. Its first entry is the
        /// QueueStat_Time setter's fallback.
        /// </summary>
        private static readonly List<eQueueStatType> TimeQueueStats = new List<eQueueStatType> { eQueueStatType.LongestTimeWaitingQueue, eQueueStatType.OldestTimeWaitingQueue, eQueueStatType.OldestTimeAbandoned, eQueueStatType.AVERAGE_TIME_TO_ANSWER, eQueueStatType.TimeSinceLastChange };

        #endregion

        #region static field

        #region DicworkBench

        /// <summary>
        /// Keeps every value-source key and replaces each ValueType with its generator, getter and
        /// setter triple.
        /// </summary>
        private static Dictionary<string, Tuple<Func<Control>, Func<Control, string>, Action<Control, string>>>
            Generate_ValueSelectorInfo(
            Dictionary<string, ValueType> valueSelectorSources)
        {
            // Each type is looked up with the dictionary indexer in all three tables. Date and
            // DateTime have no entries there, so a value source of either type throws
            // KeyNotFoundException during construction, as would any enum member added without
            // matching entries.
            return valueSelectorSources.Keys.ToDictionary(key => key, key => GenerateValueTuple(valueSelectorSources[key]));
        }

        /// <summary>
        /// Keeps every entity-source key and expands each source into the five-part form the base
        /// expects.
        /// </summary>
        private static Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>,
            List<IPropertyInfo>, Func<Control, string>, Action<Control, string>>>
            Generate_EntitySelectorInfo(
            Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>> entitySelectorSources)
        {
            // Entity sources are converted eagerly here, so any error in a source appears when the
            // selector is built.
            return entitySelectorSources.Keys.ToDictionary(key => key, key => GenerateEntityTuple(entitySelectorSources[key]));
        }

        #endregion dicworkbench

        #region tupleworkbench

        /// <summary>
        /// Bundles the three table entries for one ValueType in the order generator, getter,
        /// setter.
        /// </summary>
        private static Tuple<Func<Control>,
            Func<Control, string>,
            Action<Control, string>>
            GenerateValueTuple(
            ValueType valueType
            )
        {
            // The delegates are the shared static instances, so every selector reuses them; only
            // calling the generator creates a fresh control.
            return new Tuple<Func<Control>,
                Func<Control, string>,
                Action<Control, string>>(
                D_ValueEditorGenerators[valueType],
                D_ValueEditorGetters[valueType],
                D_ValueEditorSetters[valueType]);
        }

        /// <summary>
        /// Adapts an entity source: the collection and where clauses pass through, the display
        /// property becomes a one-element list, and a getter and setter are added for the list
        /// control.
        /// </summary>
        private static Tuple<IEntityCollection,
            List<WhereInfo>,
            List<IPropertyInfo>,
            Func<Control, string>,
            Action<Control, string>>
            GenerateEntityTuple(
            Tuple<IEntityCollection,
                List<WhereInfo>,
                PropertyInfo<string>> source
            )
        {
            // Both delegates cast the editor to GroupingFilteredPagedList and throw
            // InvalidCastException for any other control. The getter returns the first checked
            // entity's string form, or the Guid.Empty string when none is checked, which
            // s_DisplayMap then shows as the null text.
            return new Tuple<IEntityCollection,
                List<WhereInfo>,
                List<IPropertyInfo>,
                Func<Control, string>,
                Action<Control, string>>(
                source.Item1,
                source.Item2,
                new List<IPropertyInfo>
                { source.Item3 },
                GFL => ((GroupingFilteredPagedList)GFL).CheckedEntities != null && ((GroupingFilteredPagedList)GFL).CheckedEntities.Count > 0 ? ((GroupingFilteredPagedList)GFL).CheckedEntities.First().ToString() : Guid.Empty.ToString(),
                (GFL, str) =>
                {
                    // The setter checks an entity only when the string parses as a Guid and that
                    // ID is in the list's data source.
                    Guid toSelect;
                    // An unparsable string or an ID the list does not hold makes no call, so the
                    // control keeps whatever state it already had.
                    if (Guid.TryParse(str, out toSelect)
                        &&
                        ((GroupingFilteredPagedList)GFL).DataSource.Any(ie => ie.ID == toSelect))
                    {
                        ((GroupingFilteredPagedList)GFL).CheckEntity(toSelect);
                    }
                });
        }

        #endregion tupleworkbench

        #region dictionary switch cases

        /// <summary>
        /// Creates a fresh editor for each ValueType; the matching setter then loads the stored
        /// string into it. Date_ types use the Date editor format and DateTime_ types use the AM/PM
        /// or Military format. Limits set here are: TimeMilitary at most 23:59:00,
        /// LastQueueUpdateReceived_Time at least 30 seconds, and Percent 0 to 100 with no decimals.
        /// Integer has an empty group separator, so its text reads "1234" rather than "1,234".
        /// Whole-unit currency types set RemoveDecimalZeros.
        /// </summary>
        private static readonly Dictionary<ValueType, Func<Control>>
            D_ValueEditorGenerators
            = new Dictionary<ValueType, Func<Control>>
            {
                    { ValueType.Time, () =>
                        new TimeSpanEditControl
                        {
                            DisplaySeconds = true,
                            ChangeSecondsManually = true
                        }
                    },
                    { ValueType.TimeAMPM, () =>
                        new DateTimeEditor(
                            DateTimeEditor.Formats.TimeAMPM)
                    },
                    { ValueType.TimeMilitary, () =>
                        new TimeSpanEditControl
                        {
                            DisplaySeconds = true,
                            ChangeSecondsManually = true,
                            MaximumValue = TimeSpan.Parse("23:59:00"),
                        }
                    },
                    { ValueType.LastQueueUpdateReceived_Time, () =>
                        new TimeSpanEditControl
                        {
                            DisplaySeconds = true,
                            ChangeSecondsManually = true,
                            MinimumValue = TimeSpan.Parse("00:00:30"),
                        }
                    },
                    { ValueType.Date_DDMM, () =>
                        new DateTimeEditor(
                            DateTimeEditor.Formats.Date)
                    },
                    { ValueType.Date_DDMMYY, () =>
                        new DateTimeEditor(
                            DateTimeEditor.Formats.Date)
                    },
                    { ValueType.Date_DDMMYYYY, () =>
                        new DateTimeEditor(
                            DateTimeEditor.Formats.Date)
                    },
                    { ValueType.Date_MMDD, () =>
                        new DateTimeEditor(
                            DateTimeEditor.Formats.Date)
                    },
                    { ValueType.Date_MMDDYY, () =>
                        new DateTimeEditor(
                            DateTimeEditor.Formats.Date)
                    },
                    { ValueType.Date_MMDDYYYY, () =>
                        new DateTimeEditor(
                            DateTimeEditor.Formats.Date)
                    },
                    { ValueType.DateTime_DDMM, () =>
                        new DateTimeEditor(
                            DateTimeEditor.Formats.DateTimeAMPM)
                    },
                    { ValueType.DateTime_DDMMYY, () =>
                        new DateTimeEditor(
                            DateTimeEditor.Formats.DateTimeAMPM)
                    },
                    { ValueType.DateTime_DDMMYYYY, () =>
                        new DateTimeEditor(
                            DateTimeEditor.Formats.DateTimeAMPM)
                    },
                    { ValueType.DateTime_MMDD, () =>
                        new DateTimeEditor(
                            DateTimeEditor.Formats.DateTimeAMPM)
                    },
                    { ValueType.DateTime_MMDDYY, () =>
                        new DateTimeEditor(
                            DateTimeEditor.Formats.DateTimeAMPM)
                    },
                    { ValueType.DateTime_MMDDYYYY, () =>
                        new DateTimeEditor(
                            DateTimeEditor.Formats.DateTimeAMPM)
                    },
                    { ValueType.DateTime_DDMMMilitary, () =>
                        new DateTimeEditor(
                            DateTimeEditor.Formats.DateTimeMilitary)
                    },
                    { ValueType.DateTime_DDMMYYMilitary, () =>
                        new DateTimeEditor(
                            DateTimeEditor.Formats.DateTimeMilitary)
                    },
                    { ValueType.Duration, () =>
                        new TimeSpanEditControl
                        {
                            DisplaySeconds = true,
                            ChangeSecondsManually = true,
                            MaximumValue = TimeSpan.MaxValue
                        }
                    },
                    { ValueType.DateTime_DDMMYYYYMilitary, () =>
                        new DateTimeEditor(
                            DateTimeEditor.Formats.DateTimeMilitary)
                    },
                    { ValueType.DateTime_MMDDMilitary, () =>
                        new DateTimeEditor(
                            DateTimeEditor.Formats.DateTimeMilitary)
                    },
                    { ValueType.DateTime_MMDDYYMilitary, () =>
                        new DateTimeEditor(
                            DateTimeEditor.Formats.DateTimeMilitary)
                    },
                    { ValueType.DateTime_MMDDYYYYMilitary, () =>
                        new DateTimeEditor(
                            DateTimeEditor.Formats.DateTimeMilitary)
                    },
                    { ValueType.Bool, () =>
                        new CheckBox
                        {
                            Text = YourSiteExplorer.Properties.Resources.True,
                        }
                    },
                    { ValueType.Integer, () =>
                        new Syncfusion.Windows.Forms.Tools.IntegerTextBox
                        {
                            NumberGroupSeparator = String.Empty
                        }
                    },
                    { ValueType.Percent, () =>
                        new Syncfusion.Windows.Forms.Tools.PercentTextBox
                        {
                            PercentDecimalDigits = 0,
                            MinValue = 0,
                            MaxValue = 100,
                        }
                    },
                    { ValueType.String, () =>
                        tb = new TextBox { }
                    },
                    { ValueType.StringSafe, () =>
                        {
                            // Besides stripping parentheses as the user types, this entry, like
                            // String, stores the box in the static tb field, which is shared by
                            // all instances.
                            tb = new TextBox();
                            tb.TextChanged += TextValueChanged;
                            return tb;
                        }
                    },
                     { ValueType.Currency, () =>
                        new Syncfusion.Windows.Forms.Tools.CurrencyTextBox
                        {
                            RemoveDecimalZeros = true
                        }
                    },  { ValueType.CurrencyAndCents, () =>
                        new Syncfusion.Windows.Forms.Tools.CurrencyTextBox
                        {
                        }
                    },  { ValueType.Dollars, () =>
                        new Syncfusion.Windows.Forms.Tools.CurrencyTextBox
                        {
                            CurrencySymbol = "$",
                            RemoveDecimalZeros = true,
                        }
                    },  { ValueType.DollarsAndCents, () =>
                        new Syncfusion.Windows.Forms.Tools.CurrencyTextBox
                        {
                            CurrencySymbol = "$",
                        }
                    },   { ValueType.Euros, () =>
                        new Syncfusion.Windows.Forms.Tools.CurrencyTextBox
                        {
                            CurrencySymbol = "€",
                            RemoveDecimalZeros = true,
                        }
                    },  { ValueType.EurosAndCents, () =>
                        new Syncfusion.Windows.Forms.Tools.CurrencyTextBox
                        {
                            CurrencySymbol = "€",
                        }
                    },  { ValueType.Pounds, () =>
                        new Syncfusion.Windows.Forms.Tools.CurrencyTextBox
                        {
                            CurrencySymbol = "£",
                            RemoveDecimalZeros = true,
                        }
                    },  { ValueType.PoundsAndPence, () =>
                        new Syncfusion.Windows.Forms.Tools.CurrencyTextBox
                        {
                            CurrencySymbol = "£",
                        }
                    }, { ValueType.QueueStat_Value,
                        () => new ListBox
                        {
                            DataSource = GetQueueStatSource(ValueQueueStats),
                            DisplayMember = "Key",
                            ValueMember = "Value",
                            SelectionMode = SelectionMode.One
                        }
                    }, { ValueType.QueueStat_Time,
                        () => new ListBox
                        {
                            DataSource = GetQueueStatSource(TimeQueueStats),
                            DisplayMember = "Key",
                            ValueMember = "Value",
                            SelectionMode = SelectionMode.One
                        }
                    },
            };

        /// <summary>
        /// Each setter casts the control to the type its generator creates and parses the string. A
        /// parse failure falls back to a default instead of throwing. A control of another type
        /// makes the as-cast null, and the assignment then throws NullReferenceException.
        /// </summary>
        private static readonly Dictionary<ValueType, Action<Control, string>> D_ValueEditorSetters =
            new Dictionary<ValueType, Action<Control, string>>
            {
                { ValueType.LastQueueUpdateReceived_Time,
                    (This, val) =>
                    {
                        // Falls back to 30 seconds, the generator's MinimumValue, so a bad string
                        // still yields an allowed value.
                        TimeSpan asTimeSpan;
                        (This as TimeSpanEditControl).Value = TimeSpan.TryParse(val, out asTimeSpan) ? asTimeSpan : TimeSpan.Parse("00:00:30");
                    }
                },
                { ValueType.Time,
                    (This, val) =>
                    {
                        // A plain integer is read as seconds: "90" becomes 00:01:30, whereas
                        // TimeSpan parsing alone would read "90" as 90 days. Other strings parse
                        // as a time span or give zero.
                        int asInt;
                        if (Int32.TryParse(val, out asInt))
                            (This as TimeSpanEditControl).Value = TimeSpan.FromSeconds(asInt);
                        else
                        {
                            TimeSpan asTimeSpan;
                            (This as TimeSpanEditControl).Value = TimeSpan.TryParse(val, out asTimeSpan) ? asTimeSpan : TimeSpan.Zero;
                        }
                    }
                },
                { ValueType.TimeAMPM,
                    (This, val) =>
                    {
                        // Parses with the current culture, without a fixed format, and falls back
                        // to the current date and time.
                        DateTime asDateTime;
                        (This as DateTimeEditor).Value = DateTime.TryParse(val, out asDateTime) ? asDateTime : DateTime.Now;
                    }
                },
                { ValueType.TimeMilitary,
                    (This, val) =>
                    {
                        // Falls back to midnight, which lies within the editor's 23:59:00 maximum.
                        TimeSpan asTimeSpan;
                        (This as TimeSpanEditControl).Value = TimeSpan.TryParse(val, out asTimeSpan) ? asTimeSpan : TimeSpan.Parse("00:00");
                    }
                },
                { ValueType.Date_DDMM,
                    (This, val) =>
                    {
                        // Parses exactly against the format list TelephonyHelper returns for the
                        // DateFormatType in this call, with AM/PM time. It uses a fixed en-US
                        // culture, so the result does not depend on the machine's locale. Failure
                        // falls back to DateTime.Now. The other Date_ setters repeat this pattern,
                        // each with its own format type argument.
                        DateTime asDateTime;
                        (This as DateTimeEditor).Value = DateTime.TryParseExact(val, TelephonyHelper.GetDateFormats(DateFormatType.DDMM, TimeFormatType.AMPM).ToArray(), new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out asDateTime) ? asDateTime : DateTime.Now;
                    }
                },
                { ValueType.Date_DDMMYY,
                    (This, val) =>
                    {
                        DateTime asDateTime;
                        (This as DateTimeEditor).Value = DateTime.TryParseExact(val, TelephonyHelper.GetDateFormats(DateFormatType.MMDDYY, TimeFormatType.AMPM).ToArray(), new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out asDateTime) ? asDateTime : DateTime.Now;
                    }
                },
                { ValueType.Date_DDMMYYYY,
                    (This, val) =>
                    {
                        DateTime asDateTime;
                        (This as DateTimeEditor).Value = DateTime.TryParseExact(val, TelephonyHelper.GetDateFormats(DateFormatType.MMDDYYYY, TimeFormatType.AMPM).ToArray(), new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out asDateTime) ? asDateTime : DateTime.Now;
                    }
                },
                { ValueType.Date_MMDD,
                    (This, val) =>
                    {
                        DateTime asDateTime;
                        (This as DateTimeEditor).Value = DateTime.TryParseExact(val, TelephonyHelper.GetDateFormats(DateFormatType.MMDD, TimeFormatType.AMPM).ToArray(), new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out asDateTime) ? asDateTime : DateTime.Now;
                    }
                },
                { ValueType.Date_MMDDYY,
                    (This, val) =>
                    {
                        DateTime asDateTime;
                        (This as DateTimeEditor).Value = DateTime.TryParseExact(val, TelephonyHelper.GetDateFormats(DateFormatType.DDMMYY, TimeFormatType.AMPM).ToArray(), new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out asDateTime) ? asDateTime : DateTime.Now;
                    }
                },
                { ValueType.Date_MMDDYYYY,
                    (This, val) =>
                    {
                        DateTime asDateTime;
                        (This as DateTimeEditor).Value = DateTime.TryParseExact(val, TelephonyHelper.GetDateFormats(DateFormatType.DDMMYYYY, TimeFormatType.AMPM).ToArray(), new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out asDateTime) ? asDateTime : DateTime.Now;
                    }
                },
                { ValueType.DateTime_DDMM,
                    (This, val) =>
                    {
                        // The AM/PM DateTime_ setters parse the same way as the Date_ setters,
                        // each with the format type given in its call, and also fall back to
                        // DateTime.Now.
                        DateTime asDateTime;
                        (This as DateTimeEditor).Value = DateTime.TryParseExact(val, TelephonyHelper.GetDateFormats(DateFormatType.DDMM, TimeFormatType.AMPM).ToArray(), new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out asDateTime) ? asDateTime : DateTime.Now;
                    }
                },
                { ValueType.DateTime_DDMMYY,
                    (This, val) =>
                    {
                        DateTime asDateTime;
                        (This as DateTimeEditor).Value = DateTime.TryParseExact(val, TelephonyHelper.GetDateFormats(DateFormatType.MMDDYY, TimeFormatType.AMPM).ToArray(), new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out asDateTime) ? asDateTime : DateTime.Now;
                    }
                },
                { ValueType.DateTime_DDMMYYYY,
                    (This, val) =>
                    {
                        DateTime asDateTime;
                        (This as DateTimeEditor).Value = DateTime.TryParseExact(val, TelephonyHelper.GetDateFormats(DateFormatType.MMDDYYYY, TimeFormatType.AMPM).ToArray(), new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out asDateTime) ? asDateTime : DateTime.Now;
                    }
                },
                { ValueType.DateTime_MMDD,
                    (This, val) =>
                    {
                        DateTime asDateTime;
                        (This as DateTimeEditor).Value = DateTime.TryParseExact(val, TelephonyHelper.GetDateFormats(DateFormatType.MMDD, TimeFormatType.AMPM).ToArray(), new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out asDateTime) ? asDateTime : DateTime.Now;
                    }
                },
                { ValueType.DateTime_MMDDYY,
                    (This, val) =>
                    {
                        DateTime asDateTime;
                        (This as DateTimeEditor).Value = DateTime.TryParseExact(val, TelephonyHelper.GetDateFormats(DateFormatType.DDMMYY, TimeFormatType.AMPM).ToArray(), new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out asDateTime) ? asDateTime : DateTime.Now;
                    }
                },
                { ValueType.DateTime_MMDDYYYY,
                    (This, val) =>
                    {
                        DateTime asDateTime;
                        (This as DateTimeEditor).Value = DateTime.TryParseExact(val, TelephonyHelper.GetDateFormats(DateFormatType.DDMMYYYY, TimeFormatType.AMPM).ToArray(), new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out asDateTime) ? asDateTime : DateTime.Now;
                    }
                },
                { ValueType.DateTime_DDMMMilitary,
                    (This, val) =>
                    {
                        // The Military DateTime_ setters pass TimeFormatType.Military, so their
                        // format lists come from the 24-hour set; otherwise they behave like the
                        // AM/PM setters.
                        DateTime asDateTime;
                        (This as DateTimeEditor).Value = DateTime.TryParseExact(val, TelephonyHelper.GetDateFormats(DateFormatType.DDMM, TimeFormatType.Military).ToArray(), new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out asDateTime) ? asDateTime : DateTime.Now;
                    }
                },
                { ValueType.DateTime_DDMMYYMilitary,
                    (This, val) =>
                    {
                        DateTime asDateTime;
                        (This as DateTimeEditor).Value = DateTime.TryParseExact(val, TelephonyHelper.GetDateFormats(DateFormatType.MMDDYY, TimeFormatType.Military).ToArray(), new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out asDateTime) ? asDateTime : DateTime.Now;
                    }
                },
               { ValueType.DateTime_DDMMYYYYMilitary,
                    (This, val) =>
                    {
                        DateTime asDateTime;
                        (This as DateTimeEditor).Value = DateTime.TryParseExact(val, TelephonyHelper.GetDateFormats(DateFormatType.MMDDYYYY, TimeFormatType.Military).ToArray(), new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out asDateTime) ? asDateTime : DateTime.Now;
                    }
                },
                { ValueType.DateTime_MMDDMilitary,
                    (This, val) =>
                    {
                        DateTime asDateTime;
                        (This as DateTimeEditor).Value = DateTime.TryParseExact(val, TelephonyHelper.GetDateFormats(DateFormatType.MMDD, TimeFormatType.Military).ToArray(), new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out asDateTime) ? asDateTime : DateTime.Now;
                    }
                },
                { ValueType.DateTime_MMDDYYMilitary,
                    (This, val) =>
                    {
                        DateTime asDateTime;
                        (This as DateTimeEditor).Value = DateTime.TryParseExact(val, TelephonyHelper.GetDateFormats(DateFormatType.DDMMYY, TimeFormatType.Military).ToArray(), new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out asDateTime) ? asDateTime : DateTime.Now;
                    }
                },
                { ValueType.DateTime_MMDDYYYYMilitary,
                    (This, val) =>
                    {
                        DateTime asDateTime;
                        (This as DateTimeEditor).Value = DateTime.TryParseExact(val, TelephonyHelper.GetDateFormats(DateFormatType.DDMMYYYY, TimeFormatType.Military).ToArray(), new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out asDateTime) ? asDateTime : DateTime.Now;
                    }
                },
                { ValueType.Duration,
                    (This, val) =>
                    {
                        // Falls back to zero. The editor's maximum is TimeSpan.MaxValue, so any
                        // parsable span fits.
                        TimeSpan asTimeSpan;
                        (This as TimeSpanEditControl).Value = TimeSpan.TryParse(val, out asTimeSpan) ? asTimeSpan : TimeSpan.Parse("00:00");
                    }
                },
                { ValueType.Bool,
                    (This, val) =>
                    {
                        // Checks the box only for a string Boolean.TryParse reads as true. The
                        // getter's "True" or "False" round-trips, and unparsable text leaves the
                        // box unchecked.
                        Boolean asBoolean;
                        (This as CheckBox).Checked = Boolean.TryParse(val, out asBoolean) && asBoolean;
                    }
                },
                { ValueType.Integer,
                    (This, val) =>
                    {
                        (This as Syncfusion.Windows.Forms.Tools.IntegerTextBox).Text = val;
                    }
                },
                { ValueType.Percent,
                    (This, val) =>
                    {
                        // Stored percentages are whole numbers while the control holds a fraction:
                        // "25" becomes 0.25, and the getter multiplies by 100 to give "25" back.
                        // Unparsable input gives 0.
                        Double asDouble;
                        (This as Syncfusion.Windows.Forms.Tools.PercentTextBox).DoubleValue =
                            (Double.TryParse(val, out asDouble) ? (asDouble / 100.0) : 0);
                    }
                },
                { ValueType.String,
                    (This, val) =>
                    {
                        // Text is assigned as given, with no parsing, matching f_MatchValueType
                        // accepting any string for this type.
                        This.Text = val;
                    }
                },
                { ValueType.StringSafe,
                    (This, val) =>
                    {
                        // TextValueChanged is attached to this box, so parentheses in a loaded
                        // value are stripped once the text changes.
                        This.Text = val;
                    }
                },
                { ValueType.Currency,
                    (This, val) =>
                    {
                        // Every currency setter reads the string with decimal.TryParse under the
                        // current culture and falls back to zero. The currency symbol is a
                        // property of the control, not part of the stored string.
                        decimal asDecimal;
                        (This as Syncfusion.Windows.Forms.Tools.CurrencyTextBox).DecimalValue = decimal.TryParse(val, out asDecimal) ? asDecimal : Decimal.Zero;
                    }
                },   { ValueType.CurrencyAndCents,
                    (This, val) =>
                    {
                        decimal asDecimal;
                        (This as Syncfusion.Windows.Forms.Tools.CurrencyTextBox).DecimalValue = decimal.TryParse(val, out asDecimal) ? asDecimal : Decimal.Zero;
                    }
                },   { ValueType.Dollars,
                    (This, val) =>
                    {
                        decimal asDecimal;
                        (This as Syncfusion.Windows.Forms.Tools.CurrencyTextBox).DecimalValue = decimal.TryParse(val, out asDecimal) ? asDecimal : Decimal.Zero;
                    }
                },   { ValueType.DollarsAndCents,
                    (This, val) =>
                    {
                        decimal asDecimal;
                        (This as Syncfusion.Windows.Forms.Tools.CurrencyTextBox).DecimalValue = decimal.TryParse(val, out asDecimal) ? asDecimal : Decimal.Zero;
                    }
                },   { ValueType.Euros,
                    (This, val) =>
                    {
                        decimal asDecimal;
                        (This as Syncfusion.Windows.Forms.Tools.CurrencyTextBox).DecimalValue = decimal.TryParse(val, out asDecimal) ? asDecimal : Decimal.Zero;
                    }
                },   { ValueType.EurosAndCents,
                    (This, val) =>
                    {
                        decimal asDecimal;
                        (This as Syncfusion.Windows.Forms.Tools.CurrencyTextBox).DecimalValue = decimal.TryParse(val, out asDecimal) ? asDecimal : Decimal.Zero;
                    }
                },   { ValueType.Pounds,
                    (This, val) =>
                    {
                        decimal asDecimal;
                        (This as Syncfusion.Windows.Forms.Tools.CurrencyTextBox).DecimalValue = decimal.TryParse(val, out asDecimal) ? asDecimal : Decimal.Zero;
                    }
                },   { ValueType.PoundsAndPence,
                    (This, val) =>
                    {
                        decimal asDecimal;
                        (This as Syncfusion.Windows.Forms.Tools.CurrencyTextBox).DecimalValue = decimal.TryParse(val, out asDecimal) ? asDecimal : Decimal.Zero;
                    }
                },
                   { ValueType.QueueStat_Value,
                       (This, val) =>
                       {
                           // Falls back to CallsWaiting, the first entry in ValueQueueStats.
                           eQueueStatType asQueueStat;
                           (This as ListBox).SelectedValue = Enum.TryParse(val,
                               out asQueueStat) ? asQueueStat : eQueueStatType.CallsWaiting;
                       }
                   },
                   { ValueType.QueueStat_Time,
                       (This, val) =>
                       {
                           // Falls back to LongestTimeWaitingQueue, the first entry in
                           // TimeQueueStats.
                           eQueueStatType asQueueStat;
                           (This as ListBox).SelectedValue = Enum.TryParse(val,
                               out asQueueStat) ? asQueueStat : eQueueStatType.LongestTimeWaitingQueue;
                       }
                   },
            };
        /// <summary>
        /// Turns the editor's state back into the stored string. TimeMilitary formats hours,
        /// minutes and seconds and drops any days: 1.02:03:04 gives "02:03:04". Whole-unit currency
        /// getters truncate, so 12.75 gives "12", while the Cents and Pence variants give "12.75".
        /// The queue-stat getters return the enum name, which the setters and f_MatchValueType
        /// parse back.
        /// </summary>
        private static readonly Dictionary<ValueType, Func<Control, string>> D_ValueEditorGetters =
            new Dictionary<ValueType, Func<Control, string>>
            {
                { ValueType.Time,
                    (This) => { return (This as TimeSpanEditControl).Value.ToString(); }
                },
                { ValueType.TimeAMPM,
                    (This) => { return (This as DateTimeEditor).GetFormatedValue(DateTimeEditor.FormatStrings.AMPM); }
                },
                { ValueType.TimeMilitary,
                    (This) => { return string.Format("{0:00}:{1:00}:{2:00}", (This as TimeSpanEditControl).Value.Hours, (This as TimeSpanEditControl).Value.Minutes, (This as TimeSpanEditControl).Value.Seconds); }
                },
                { ValueType.Duration,
                    (This) => { return (This as TimeSpanEditControl).Value.ToString(); }
                }, { ValueType.Date_DDMM,
                    (This) => { return (This as DateTimeEditor).GetFormatedValue(DateTimeEditor.FormatStrings.DDMM); }
                },
                { ValueType.Date_DDMMYY,
                    (This) => { return (This as DateTimeEditor).GetFormatedValue(DateTimeEditor.FormatStrings.DDMMYY); }
                },
                { ValueType.Date_DDMMYYYY,
                    (This) => { return (This as DateTimeEditor).GetFormatedValue(DateTimeEditor.FormatStrings.DDMMYYYY); }
                },
                {ValueType.Date_MMDD,
                    (This) => { return (This as DateTimeEditor).GetFormatedValue(DateTimeEditor.FormatStrings.MMDD); }
                },
                {ValueType.Date_MMDDYY,
                    (This) => { return (This as DateTimeEditor).GetFormatedValue(DateTimeEditor.FormatStrings.MMDDYY); }
                },
                {ValueType.Date_MMDDYYYY,
                    (This) => { return (This as DateTimeEditor).GetFormatedValue(DateTimeEditor.FormatStrings.MMDDYYYY); }
                },
                { ValueType.DateTime_DDMM,
                    (This) =>  { return (This as DateTimeEditor).GetFormatedValue(DateTimeEditor.FormatStrings.DDMMAMPM); }
                },
                { ValueType.DateTime_DDMMYY,
                    (This) =>  { return (This as DateTimeEditor).GetFormatedValue(DateTimeEditor.FormatStrings.DDMMYYAMPM); }
                },
                { ValueType.DateTime_DDMMYYYY,
                    (This) =>  { return (This as DateTimeEditor).GetFormatedValue(DateTimeEditor.FormatStrings.DDMMYYYYAMPM); }
                },
                {ValueType.DateTime_MMDD,
                    (This) => { return (This as DateTimeEditor).GetFormatedValue(DateTimeEditor.FormatStrings.MMDDAMPM); }
                },
                {ValueType.DateTime_MMDDYY,
                    (This) => { return (This as DateTimeEditor).GetFormatedValue(DateTimeEditor.FormatStrings.MMDDYYAMPM); }
                },
                {ValueType.DateTime_MMDDYYYY,
                    (This) => { return (This as DateTimeEditor).GetFormatedValue(DateTimeEditor.FormatStrings.MMDDYYYYAMPM); }
                },
                { ValueType.DateTime_DDMMMilitary,
                    (This) => { return (This as DateTimeEditor).GetFormatedValue(DateTimeEditor.FormatStrings.DDMM24); }
                },
                { ValueType.DateTime_DDMMYYMilitary,
                    (This) => { return (This as DateTimeEditor).GetFormatedValue(DateTimeEditor.FormatStrings.DDMMYY24); }
                },
                { ValueType.DateTime_DDMMYYYYMilitary,
                    (This) => { return (This as DateTimeEditor).GetFormatedValue(DateTimeEditor.FormatStrings.DDMMYYYY24); }
                },
                {ValueType.DateTime_MMDDMilitary,
                    (This) => { return (This as DateTimeEditor).GetFormatedValue(DateTimeEditor.FormatStrings.MMDD24); }
                },
                {ValueType.DateTime_MMDDYYMilitary,
                    (This) => { return (This as DateTimeEditor).GetFormatedValue(DateTimeEditor.FormatStrings.MMDDYY24); }
                },
                {ValueType.DateTime_MMDDYYYYMilitary,
                    (This) => { return (This as DateTimeEditor).GetFormatedValue(DateTimeEditor.FormatStrings.MMDDYYYY24); }
                },
                { ValueType.Integer,
                    (This) => { return (This as Syncfusion.Windows.Forms.Tools.IntegerTextBox).Text.ToString(); }
                },
                { ValueType.Percent,
                    (This) => { return ((This as Syncfusion.Windows.Forms.Tools.PercentTextBox).DoubleValue * 100).ToString(); }
                },
                { ValueType.String,
                    (This) => { return This.Text.ToString(); }
                },
                { ValueType.StringSafe,
                    (This) => { return This.Text.ToString(); }
                },
                { ValueType.Bool,
                    (This) => { return (This as CheckBox).Checked.ToString(); }
                },
                { ValueType.Currency,
                    (This) => { return Math.Truncate((This as Syncfusion.Windows.Forms.Tools.CurrencyTextBox).DecimalValue).ToString(); }
                },   { ValueType.CurrencyAndCents,
                    (This) => { return (This as Syncfusion.Windows.Forms.Tools.CurrencyTextBox).DecimalValue.ToString(); }
                },   { ValueType.Dollars,
                    (This) => { return Math.Truncate((This as Syncfusion.Windows.Forms.Tools.CurrencyTextBox).DecimalValue).ToString(); }
                },   { ValueType.DollarsAndCents,
                    (This) => { return (This as Syncfusion.Windows.Forms.Tools.CurrencyTextBox).DecimalValue.ToString(); }
                },   { ValueType.Euros,
                    (This) => {return  Math.Truncate((This as Syncfusion.Windows.Forms.Tools.CurrencyTextBox).DecimalValue).ToString(); }
                },   { ValueType.EurosAndCents,
                    (This) => { return (This as Syncfusion.Windows.Forms.Tools.CurrencyTextBox).DecimalValue.ToString(); }
                },   { ValueType.Pounds,
                    (This) => { return Math.Truncate((This as Syncfusion.Windows.Forms.Tools.CurrencyTextBox).DecimalValue).ToString(); }
                },   { ValueType.PoundsAndPence,
                    (This) => { return (This as Syncfusion.Windows.Forms.Tools.CurrencyTextBox).DecimalValue.ToString(); }
                },
                   { ValueType.QueueStat_Value,
                       (This) => { return (This as ListBox).SelectedValue.ToString(); }
                   },
                   { ValueType.QueueStat_Time,
                       (This) => { return (This as ListBox).SelectedValue.ToString(); }
                   },
                   { ValueType.LastQueueUpdateReceived_Time,
                    (This) => { return (This as TimeSpanEditControl).Value.ToString(); }
                   },
            };

        #endregion dictionary switch cases

        #endregion
        /// <summary>
        /// Strips "(" and ")" from a StringSafe box whenever its text changes, whether typed or
        /// assigned.
        /// </summary>
        private static void TextValueChanged(object sender, EventArgs e)
        {
            // Captures the caret before the rewrite, because assigning Text does not keep the
            // caret where the user left it.
            var position = ((TextBox)sender).SelectionStart;
            // The old text is kept to tell whether anything was removed.
            var oldText = ((TextBox)sender).Text;
            ((TextBox)sender).Text = ((TextBox)sender).Text.Replace("(", string.Empty).Replace(")", string.Empty);
            // When text was removed, the caret moves back one place to match a single typed
            // parenthesis: typing "(" that leaves the caret at 4 ends with it at 3, and a caret at
            // 0 stays at 0. If the assignment raises TextChanged again, the nested call finds
            // nothing to remove and leaves the caret alone.
            if (oldText.Length != ((TextBox)sender).Text.Length)
            {
                ((TextBox)sender).SelectionStart = position == 0 ? 0 : position - 1;
                ((TextBox)sender).SelectionLength = 0;
            }
        }

        /// <summary>
        /// Shared by every instance: it holds whichever text box the String or StringSafe generator
        /// created last.
        /// </summary>
        private static TextBox tb;
    }
}
