/*
 * Settings provider that starts from the values the local-file provider reads, then overrides them
 * with entries held by the shared GlobalApplicationSettingsWatcher singleton whose section group
 * matches the group being loaded. Initialize subscribes to the watcher and starts its monitoring,
 * so the global file is loaded before the first read. The watcher's change notifications are
 * re-raised from this provider's own SettingsChanged event. Saving writes through the base
 * provider and then mirrors the saved values into the watcher, and Reset empties the watcher's
 * list before the base values are reset.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Collections.Specialized;
using System.IO;

using jaltaRen.Framework.Common.Logging;


namespace jaltaRen.Framework.Common.Configuration
{
    public class GlobalApplicationSettingsProvider : LocalFileSettingsProvider, IApplicationSettingsProvider
    {
        #region  Events

        /// <summary>
        /// Re-raised by OnGlobalSettingsChanged with this provider as sender and the watcher's
        /// arguments passed on unchanged.
        /// </summary>
        public event EventHandler<EventArgs> SettingsChanged;

        #endregion

        #region Properties

        /// <summary>
        /// The name of the application using the GlobalApplicationSettingsProvider. All settings apply only to this application. If the ApplicationName is empty the current assembly / process name is used.
        /// </summary>
        /// <value>The name of the app.</value>
        public override string ApplicationName
        {
            // Reads through to the singleton, so every provider instance in the process shares one
            // name; SetPropertyValues stamps this name on each setting it mirrors into the
            // watcher.
            get { return GlobalApplicationSettingsWatcher.Instance.ApplicationName; }
            set
            {
                // Do not allow override of the application name
            }
        }

        #endregion

        #region IApplicationSettingsProvider

        /// <summary>
        /// Loads defaults and stored values through the base provider first, then overwrites each
        /// property whose name exactly matches a global entry in the same section group; the group
        /// comparison ignores case but the property-name comparison does not.
        /// </summary>
        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext aContext, SettingsPropertyCollection aCollection)
        {
            SettingsPropertyValueCollection lExistingColl = base.GetPropertyValues(aContext, aCollection);

            // Update lExistingColl values from the GlobalApplicationSettings Loaded...
            System.Collections.ObjectModel.ReadOnlyCollection<ApplicationSetting> lApplicationSettings = GlobalApplicationSettingsWatcher.Instance.GetApplicationSettings();
            // The settings context must hold a GroupName entry; it is lowered once so that each
            // entry's SectionGroup can be compared after the same lowering.
            string lGroupName = aContext["GroupName"].ToString().ToLower();

            foreach (ApplicationSetting lItem in lApplicationSettings.Where(group => group.SectionGroup.ToLower() == lGroupName))
            {
                // Global entries with no matching property in this group are skipped; if two
                // entries share a name, both are applied in order and the later one wins.
                SettingsPropertyValue lItemToSet = lExistingColl.OfType<SettingsPropertyValue>().Where(p => p.Name == lItem.Name).FirstOrDefault();

                if (lItemToSet != null)
                {
                    // convert to the type in the original settings file
                    TypeConverter lPropertyConverter = TypeDescriptor.GetConverter(lItemToSet.Property.PropertyType);
                    // Whitespace is trimmed before conversion, so " yes " is handled the same as
                    // "yes".
                    string lValue = lItem.Value.Trim();

                    // Fixed conversion
                    if (lPropertyConverter is BooleanConverter)
                    {
                        // Besides True and False, Boolean properties also accept 0/no and 1/yes in
                        // any case; for example "YES" is rewritten to "True" before conversion,
                        // while any other text passes through unchanged.
                        if (lValue.Equals("0", StringComparison.InvariantCultureIgnoreCase) || lValue.Equals("no", StringComparison.InvariantCultureIgnoreCase))
                        {
                            lValue = "False";
                        }
                        else if (lValue.Equals("1", StringComparison.InvariantCultureIgnoreCase) || lValue.Equals("yes", StringComparison.InvariantCultureIgnoreCase))
                        {
                            lValue = "True";
                        }
                    }
                    
                    try
                    {
                        // check for collection
                        if (lPropertyConverter is CollectionConverter)
                        {
                            // Collection-typed properties are read as an XML-serialized
                            // StringCollection, so the value must be that XML rather than a
                            // delimited list.
                            XmlSerializer xmlSerializer = new XmlSerializer(typeof(System.Collections.Specialized.StringCollection));

                            lItemToSet.PropertyValue = xmlSerializer.Deserialize(new StringReader(lValue));
                        }
                        else
                        {
                            // Invariant culture is used, so numbers and dates in the global file
                            // must use invariant formatting, such as "1.5" rather than "1,5".
                            lItemToSet.PropertyValue = lPropertyConverter.ConvertFromInvariantString(lValue);
                        }
                    }
                    catch (Exception lEx)
                    {
                        // A value that fails conversion is only logged; the property keeps the
                        // value the base provider loaded, and the loop goes on to the next entry.
                        Logger.Log(this, Level.Warning, @"{0} - Could not set property value as it could not be converted to the correct data type and is invalid. Current Value:{1} Attempted Value:{2} Error:{3}", lItemToSet.Name, lItemToSet.PropertyValue, lItem.Value, lEx.Message);
                    }

                }
            }

            Logger.Log(this, Level.Verbose, "The following applicationSettings or userSettings are configured for section: {0}", lGroupName);
            foreach (SettingsPropertyValue value in lExistingColl)
            {
                // Every resolved value except the one named DefaultSettingsInitializer is logged
                // at verbose level.
                if (value.Name != "DefaultSettingsInitializer")
                {
                    Logger.Log(this, Level.Verbose, @"Name: {0} Value: {1}", value.Name, value.PropertyValue);
                }
            }

            // The collection from the base provider is returned with its values changed in place.
            return lExistingColl;
        }

        /// <summary>
        /// Persists through the base provider first, then pushes every value into the watcher under
        /// this group and application name. The watcher updates an existing entry on an exact match
        /// and appends anything else.
        /// </summary>
        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            base.SetPropertyValues(context, collection);

            var lValues = collection.OfType<SettingsPropertyValue>();
            // Unlike GetPropertyValues, the group name keeps its original case here, and the
            // watcher's match is case-sensitive, so a differently cased group adds a separate
            // entry.
            string lGroupName = context["GroupName"].ToString();

            // Saved values are mirrored into the watcher so that later GetPropertyValues calls see
            // them. A null PropertyValue is stored as an empty string.
            GlobalApplicationSettingsWatcher.Instance.SetApplicationSettings(lValues.Select(value =>
                new ApplicationSetting()
                {
                    Application = this.ApplicationName,
                    SectionGroup = lGroupName,
                    Name = value.Name,
                    Value = value.PropertyValue == null ? string.Empty : value.PropertyValue.ToString(),
                    Description = string.Empty,
                }));
        }

        /// <summary>
        /// Falls back to the type's full name when no provider name is given, because the base
        /// Initialize rejects a null or empty name.
        /// </summary>
        public override void Initialize(string name, NameValueCollection config)
        {
            if (string.IsNullOrEmpty(name))
            {
                name = this.GetType().ToString();
            }

            base.Initialize(name, config);

            // Subscribes before starting, so a SettingsChanged raised by the load inside
            // StartMonitoring is already forwarded. Each initialized provider adds its own handler
            // to the singleton.
            GlobalApplicationSettingsWatcher.Instance.SettingsChanged += this.OnGlobalSettingsChanged;
            GlobalApplicationSettingsWatcher.Instance.StartMonitoring();
        }

        private void OnGlobalSettingsChanged(object aSender, EventArgs aArgs)
        {
            if (SettingsChanged != null)
            {
                SettingsChanged(this, aArgs);
            }
        }

        public new SettingsPropertyValue GetPreviousVersion(SettingsContext context, SettingsProperty property)
        {
            return base.GetPreviousVersion(context, property);
        }

        /// <summary>
        /// Declared with new rather than override, so a call through a LocalFileSettingsProvider
        /// reference runs the base method and leaves the watcher's list untouched.
        /// </summary>
        public new void Reset(SettingsContext context)
        {
            // Clears the watcher's entire list, including entries loaded from the global file for
            // other groups, before the base provider resets the stored values.
            GlobalApplicationSettingsWatcher.Instance.ClearApplicationSettings();

            base.Reset(context);
        }

        public new void Upgrade(SettingsContext context, SettingsPropertyCollection properties)
        {
            base.Upgrade(context, properties);
        }

        #endregion
    }
}
