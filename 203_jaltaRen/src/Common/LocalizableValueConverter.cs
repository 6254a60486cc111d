namespace jaltaRen.Common
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Resources;
    using System.Threading;
    using System.Windows;
    using System.Windows.Data;

    using jaltaRen.Framework.Common.Properties;

    /// <summary>
    /// Locallizable Value converter that allows you to create localizable signaling and other
    /// enumerations
    /// </summary>
    public abstract class LocalizableValueConverter : IValueConverter
    {
        public abstract ResourceManager Resources { get; }

        public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        public abstract object ConvertBack(
            object value, Type targetType, object parameter, CultureInfo culture);
    }

    /// <summary>
    /// Locallizable Value converter that allows you to create localizable signaling and other
    /// enumerations
    /// </summary>
    public abstract class LocalizableValueConverter<V, C> : LocalizableValueConverter
    {
        public abstract C Convert(V value, object parameter, CultureInfo culture);

        public abstract V ConvertBack(C value, object parameter, CultureInfo culture);

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The culture passed by the binding is replaced, so ConverterCulture has no effect;
            // the current thread's UI culture decides.
            culture = Thread.CurrentThread.CurrentUICulture;

            // The target type must be exactly C. A binding targeting object, or a null value, gets
            // UnsetValue.
            if (value is V && (targetType == typeof(C)))
            {
                return this.Convert((V)value, parameter, culture);
            }

            // UnsetValue makes the binding fall back to its FallbackValue instead of a converter
            // result.
            return DependencyProperty.UnsetValue;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            culture = Thread.CurrentThread.CurrentUICulture;

            // This is the same rule in reverse: the target must be exactly V and the value a
            // non-null C.
            if ((targetType == typeof(V)) && (value is C))
            {
                return this.ConvertBack((C)value, parameter, culture);
            }

            return DependencyProperty.UnsetValue;
        }
    }

    /// <summary>
    /// Used to Create Localizable Enumerations by using IValueConverter
    /// </summary>
    /// <typeparam name="E">
    /// Any enumeration base
    /// </typeparam>
    /// <remarks>
    /// 1. Every enumeration type you use this class with goes in the Resources file <br/>
    /// 2. Every enumeration is entered with the <c>Type_Value</c> format<br/>
    /// 3. You may only put types here that can be cast into <c>System.Enum</c> (basically every enumeration)<br/>
    /// 4. If you would like to support incorrectly entered enumerations (ie not enough underscores), just add a Type key (value is irrelevant but not null)<br/>
    /// 5. You may use flags localizations provided you surround your comma-separated list in quotation marks<br/>
    /// 6. You need to filter inputs for textboxes in forms. 
    /// </remarks>
    /// <example>
    /// Examples:
    /// <list type="number">
    ///     <item>
    ///         <code>
    ///             Resource Name: SignalState_Good
    ///             Value: Good
    ///             Resource Name: SignalState_Standby
    ///             Value: Standby
    /// 
    ///             .. snip ..
    ///         </code>
    ///     </item>
    ///     <item>
    ///         <code>
    ///             Resource Name: ActiveState_Inactive
    ///             Value: Inactive
    ///             Resource Name: ActiveState_Active
    ///             Value: Active
    ///             
    ///             .. snip ..
    ///             resource name doesn't matter since flags uses commas
    ///             Resx Value Attribute:
    ///             &lt;data name="1" xml:space="preserve"&gt;
    ///                 &lt;value xml:space="preserve"&gt;Atomic,Chemical,Electrical,Quantum,Relativistic,Steampunk&lt;/value&gt;
    ///             &lt;/data&gt;
    ///         </code>
    ///     </item>
    ///     <item>
    ///         <code>
    ///             Resource Name: Type
    ///             Value: "This is mandatory, but the value doesn't do anything"
    /// 
    ///             Resource Name: SignalState_Good
    ///             Value: Good
    ///             Resource Name: SignalState_Standby
    ///             Value: Standby
    ///             
    ///             .. snip ..
    ///         </code>
    ///     </item>
    /// </list>
    /// </example>
    /// <seealso cref="System.Windows.Data.IValueConverter"/>
    public partial class LocalizableEnumConverter<E> : LocalizableValueConverter<E, string>
    {
        private ResourceManager mResources = null;
        
        /// <summary>
        /// Maps each value to its resource key, not its translated text; texts are looked up per
        /// culture.
        /// </summary>
        private Dictionary<E, string> mLocalizationTable;

        public override ResourceManager Resources
        {
            get { return this.mResources; }
        }

        public IDictionary<E, string> LocalizationTable
        {
            get { return this.mLocalizationTable; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizableEnumConverter<E>"/> class. 
        /// </summary>
        /// <exception cref="System.InvalidCastException">
        /// If you don't enter an enumeration for type <c>E</c>
        /// </exception>
        /// <remarks>
        /// Default Constructor - enters the Application Resource Manager as the Localizable Resource Manager.
        /// </remarks>
        public LocalizableEnumConverter()
            : this(jaltaRen.Framework.Common.Properties.Resources.ResourceManager)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizableEnumConverter<E>"/> class. 
        /// </summary>
        /// <param name="manager">
        /// The manager.
        /// </param>
        /// <exception cref="System.InvalidCastException">
        /// If you don't enter an enumeration for type <c>E</c>
        /// </exception>
        /// <remarks>
        /// Allows you to pass in a value that isn't zero (ie a message type enumerated value)
        /// </remarks>
        public LocalizableEnumConverter(ResourceManager manager)
        {
            this.mResources = manager;

            if (typeof(E) == typeof(System.Enum))
            {
                // Bound to System.Enum itself there are no values to list, so the table stays
                // empty and ConvertBack never matches.
                this.mLocalizationTable = new Dictionary<E, string>(); // Can't build a valid table here
            }
            else if (typeof(E).IsEnum)
            {
                this.mLocalizationTable = new Dictionary<E, string>();
                // GetValues lists an aliased value twice; the repeat sets the same entry again.
                Array vals = Enum.GetValues(typeof(E));
                foreach (E key in vals)
                {
                    // The key looks like "SignalState_Good" for SignalState.Good.
                    this.mLocalizationTable[key] = this.GetResourceKey(key);
                }
            }
            else
            {
                throw new InvalidCastException(string.Format("Type '{0}' is not an Enum OR the Enum base class itself", typeof(E).FullName));
            }
        }

        /// <summary>
        /// True only when E itself carries [Flags].
        /// </summary>
        public bool HasFlags
        {
            get
            {
                // http://stackoverflow.com/questions/1240297/does-a-c-sharp-enum-have-an-hasflag-method
                return typeof(E).GetCustomAttributes(typeof(FlagsAttribute), inherit: false).Count() > 0;
            }
        }

        /// <summary>
        /// Does a Bitwise Operation to check if a Flags Enumeration has a particular value
        /// </summary>
        /// <param name="value">
        /// The Flags <c>E</c> enumeration to evaluate.
        /// </param>
        /// <param name="flag">
        /// The piece of the value to find
        /// </param>
        /// <returns>
        /// Returns a value indicating whether the flag was found in the flag enumeration
        /// </returns>
        public static bool HasFlag(E value, E flag)
        {
            // The raw value is read as hex, so any underlying type works. A zero flag always
            // gives false.
            if (long.Parse(Enum.Format(value.GetType(), flag, "X"), System.Globalization.NumberStyles.HexNumber) == 0) // ie its 0, 00000000
            {
                return false;
            }

            // "X" formats the raw value as hex, which is parsed back to long. Example: value 6 and
            // flag 2 give 6 & 2 = 2, which equals the flag, so true. Flag 3 gives 2, not 3, so
            // false. Every bit of the flag must be set.
            long val = long.Parse(Enum.Format(value.GetType(), value, "X"), System.Globalization.NumberStyles.HexNumber);
            var val2 = long.Parse(Enum.Format(value.GetType(), flag, "X"), System.Globalization.NumberStyles.HexNumber);

            var bitResult = val & val2;

            // This is the same number as val2.
            var flagResult = long.Parse(Enum.Format(value.GetType(), flag, "X"), System.Globalization.NumberStyles.HexNumber);

            return bitResult == flagResult;
        }

        /// <summary>
        /// Creates the correct Resx Key from value
        /// </summary>
        /// <param name="value">
        /// The to be used to search the resource manager
        /// </param>
        /// <returns>
        /// Value of resx key corresponding to the enumeration value
        /// </returns>
        /// <exception cref="System.InvalidCastException">
        /// If you try to convert a Value that isn't an Enumeration.
        /// </exception>
        public virtual string GetResourceKey(E value)
        {
            // Type.Name is used, not the full name, so equal enum names in different namespaces
            // share keys. A value with no defined name, such as a combined flag, gets null from
            // GetName and a key like "SignalState_".
            return string.Format("{0}_{1}", value.GetType().Name, System.Enum.GetName(value.GetType(), value));
        }

        /// <summary>
        /// The localized text of the value: its resource in the culture, or its name where the
        /// resource is missing. A [Flags] value that combines several defined flags gives their
        /// texts joined by commas, the form ConvertBack reads.
        /// </summary>
        public override string Convert(E value, object parameter, CultureInfo culture)
        {
            if (this.HasFlags && !Enum.IsDefined(typeof(E), value))
            {
                var parts = this.LocalizationTable.Keys.Where(flag => HasFlag(value, flag)).Select(flag => this.Convert(flag, parameter, culture)).ToList();
                if (parts.Count > 0)
                {
                    return string.Join(",", parts);
                }
            }

            string key;
            string text = this.LocalizationTable.TryGetValue(value, out key) ? this.Resources.GetString(key, culture) : null;
            return string.IsNullOrEmpty(text) ? value.ToString() : text;
        }

        /// <summary>
        /// Convert a Localized value back into the Enumeration (restricted to current language)
        /// </summary>
        /// <param name="value">
        /// The value of reach the Resx file in the current language.
        /// </param>
        /// <param name="parameter">
        /// Not Used
        /// </param>
        /// <param name="culture">
        /// The culture to get the Enumeration for. You <em>SHOULD</em> only call this with the current culture.
        /// </param>
        /// <returns>
        /// Returns the Enumeration value. 
        /// </returns>
        /// <exception cref="System.FormatException">
        /// If it can't be cast into the enumeration.
        /// </exception>
        /// <remarks>
        /// Simply a case insensitive search through resx file then case sensitive search in resx key namespace
        /// </remarks>
        public override E ConvertBack(string value, object parameter, CultureInfo culture)
        {
            // The set is loaded if needed, and parent cultures are tried when the culture has no
            // set of its own. A null set ends in default(E).
            ResourceSet rs = this.Resources.GetResourceSet(culture, createIfNotExists: true, tryParents: true);

            if (rs != null)
            {
                // With [Flags] and a comma in the text, each part is converted on its own and the
                // results are OR-ed: "Read,Write" with Read = 1 and Write = 2 gives 3. Parts are
                // not trimmed, so "Read, Write" needs the resource text " Write" to match.
                if (this.HasFlags && value.Split(',').Count() > 1)
                {
                    string[] parts = value.Split(',');

                    List<E> enums = new List<E>();
                    foreach (string part in parts)
                    {
                        // A part that matches nothing yields default(E), whose number is 0, so it
                        // leaves the OR unchanged.
                        enums.Add(this.ConvertBack(part, parameter, culture));
                    }

                    // Aggregate without a seed is safe here because there are at least two parts.
                    return enums.Aggregate((a, b) =>
                    {
                        long val = long.Parse(Enum.Format(typeof(E), a, "X"), System.Globalization.NumberStyles.HexNumber);
                        var val2 = long.Parse(Enum.Format(typeof(E), b, "X"), System.Globalization.NumberStyles.HexNumber);

                        var bitResult = val | val2;

                        return (E)Enum.ToObject(typeof(E), bitResult);
                    });
                }

                var e = rs.GetEnumerator();
                e.Reset();

                // Text is compared ignoring case under the current culture. The key must also
                // belong to this enum's table, so entries like "Type" or texts of other enums
                // cannot match.
                while (e.MoveNext())
                {
                    if (string.Equals(e.Value as string, value, System.StringComparison.CurrentCultureIgnoreCase) &&
                        (this.LocalizationTable.Values.Contains(e.Key as string)))
                    {
                        // This is the reverse lookup from the resource key back to the enum value.
                        return (from keyValues in this.LocalizationTable.Keys
                                where this.LocalizationTable[keyValues] == (e.Key as string)
                                select keyValues).SingleOrDefault();
                    }
                }
            }

            // No match and a missing set both end here, indistinguishable from text that names the
            // value whose number is 0.
            return default(E);
        }

        /// <summary>
        /// Gets the localized lookup table.
        /// </summary>
        /// <param name="culture">
        /// The culture.
        /// </param>
        /// <returns>
        /// Gets the localized table (values localize)
        /// </returns>
        public IDictionary<E, string> GetLocalizedLookup(CultureInfo culture)
        {
            var localizedTable = new Dictionary<E, string>();
            foreach (E val in Enum.GetValues(typeof(E)))
            {
                // Calls the typed overload directly, so the given culture is passed through rather
                // than replaced as in the object overload used by bindings.
                localizedTable[val] = this.Convert(val, null, culture);
            }

            return localizedTable;
        }

        /// <summary>
        /// Gets the localized lookup table.
        /// </summary>
        /// <returns>
        /// Gets the localized table (values localize)
        /// </returns>
        public IDictionary<E, string> GetLocalizedLookup()
        {
            // The UI culture is the one that governs resource lookup.
            return this.GetLocalizedLookup(CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Statically Localize an enumeration given a culture - SAME RESOURCE MANAGER FOR ALL TYPES
        /// </summary>
        /// <param name="value">
        /// The value to localize.
        /// </param>
        /// <param name="culture">
        /// The culture.
        /// </param>
        /// <returns>
        /// Returns the localized value.
        /// </returns>
        public static string Localize(E value, CultureInfo culture)
        {
            // Builds a fresh converter and its table on every call, using the default resource
            // manager.
            var temp = new LocalizableEnumConverter<E>();
            return temp.Convert(value, null, culture);
        }

        /// <summary>
        /// Statically Localize an enumeration given a culture - DIFFERENT RESOURCE MANAGER FOR DIFFERENT TYPES
        /// </summary>
        /// <param name="value">
        /// The value to localize.
        /// </param>
        /// <param name="culture">
        /// The culture.
        /// </param>
        /// <param name="localizationSource">
        /// The Resource Manager
        /// </param>
        /// <returns>
        /// Returns the localized value.
        /// </returns>
        public static string Localize(E value, CultureInfo culture, ResourceManager localizationSource)
        {
            var temp = new LocalizableEnumConverter<E>(localizationSource);
            return temp.Convert(value, null, culture);
        }

        /// <summary>
        /// Statically generates the lookup table for the enumeration, allows you to specify the resource manager and culture
        /// </summary>
        /// <param name="culture">
        /// The culture to Localize the enumeration for
        /// </param>
        /// <param name="localizationSource">
        /// The ResourceManager to Change the Localized Lookup Table For.
        /// </param>
        /// <returns>
        /// Either a Hashtable for Combo box display or a table of enumerations and their localized values
        /// </returns>
        public static IDictionary<E, string> GetLocalizedLookupTable(CultureInfo culture, ResourceManager localizationSource) //// System.Collections.Hashtable
        {
            var temp = new LocalizableEnumConverter<E>(localizationSource);
            return temp.GetLocalizedLookup(culture);
        }

        /// <summary>
        /// Statically generates the lookup table for the enumeration, allows you to specify the resource manager and culture
        /// </summary>
        /// <param name="culture">
        /// The culture to Localize the enumeration for
        /// </param>
        /// <returns>
        /// Either a Hashtable for Combo box display or a table of enumerations and their localized values
        /// </returns>
        public static IDictionary<E, string> GetLocalizedLookupTable(CultureInfo culture) //// System.Collections.Hashtable
        {
            // Only this overload replaces a null culture with the current UI culture.
            return GetLocalizedLookupTable(culture ?? CultureInfo.CurrentUICulture, jaltaRen.Framework.Common.Properties.Resources.ResourceManager);
        }
    }
}
