/*
 * Reads shell metadata properties of a message file through the Windows API Code Pack property
 * system and returns them as strings keyed by PropertyName. StorageProperty binds each
 * PropertyName to a shell PropertyKey and records its canonical name, whether the key holds
 * multiple values, an optional array index and an aggregated flag. Read holds a mutex keyed by the
 * sanitized file path while it opens the shell object and walks the requested properties. Each one
 * is resolved to its StorageProperty and read as a string. Dates are normalized to local time and
 * FailedRouteReason is validated against its enum. Multi-valued string tags carry "n~" position
 * prefixes, which are stripped.
 */
using Microsoft.WindowsAPICodePack.Shell;
using Microsoft.WindowsAPICodePack.Shell.PropertySystem;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace StorageService.ElasticsearchMigration.Reader.TagReader
{
    class StorageProperty
    {
        public PropertyName Name { get; private set; }

        public PropertyKey Key { get; private set; }

        public string CanonicalName { get; private set; }

        public bool IsStoredInArray { get; private set; }

        public int Index { get; private set; }

        public bool IsAggregated { get; private set; }

        /// <summary>
        /// An index of -1 means the whole value is read rather than one array element.
        /// </summary>
        public StorageProperty(PropertyName name, PropertyKey key)
            : this(name, key, -1) { }

        public StorageProperty(PropertyName name, PropertyKey key, int index)
        {
            Name = name;
            Key = key;
            CanonicalName = SystemProperties.GetPropertyDescription(key).CanonicalName;
            // The MultipleValues flag of the property description decides whether the value is
            // treated as an array.
            IsStoredInArray = SystemProperties.GetPropertyDescription(key).TypeFlags.HasFlag(PropertyTypeOptions.MultipleValues);
            Index = index;
            IsAggregated = false;
        }

        /// <summary>
        /// Aggregated properties always use index -1, so they are read as a whole.
        /// </summary>
        public StorageProperty(PropertyName name, PropertyKey key, bool isAggregated)
        {
            Name = name;
            Key = key;
            CanonicalName = SystemProperties.GetPropertyDescription(key).CanonicalName;
            IsStoredInArray = SystemProperties.GetPropertyDescription(key).TypeFlags.HasFlag(PropertyTypeOptions.MultipleValues);
            Index = -1;
            IsAggregated = isAggregated;
        }

        public StorageProperty(StorageProperty storageProperty)
        {
            Name = storageProperty.Name;
            Key = storageProperty.Key;
            CanonicalName = storageProperty.CanonicalName;
            IsStoredInArray = storageProperty.IsStoredInArray;
            Index = storageProperty.Index;
            IsAggregated = storageProperty.IsAggregated;
        }
    }

    class MsgTagReader
    {
        /// <summary>
        /// The order of mProperties is the order in which properties are read and added.
        /// </summary>
        readonly IEnumerable<PropertyName> mProperties;
        readonly List<StorageProperty> mStorageProperties;

        /// <summary>
        /// Returns an empty dictionary if the mutex is not obtained or the file cannot be opened. A
        /// property that is untagged or fails to read is logged and skipped, so the result can be
        /// partial. A duplicate name in mProperties makes Add throw, and that entry is logged and
        /// skipped.
        /// </summary>
        public Dictionary<PropertyName, string> Read(string filePath)
        {
            Dictionary<PropertyName, string> resultsList = new();
            if (!MutexUtil.AcquireAndAct(Util.SanitizeFilePath(filePath), () =>
            {
                try
                {
                    using ShellObject shellObject = ShellObject.FromParsingName(filePath);
                    foreach (PropertyName property in mProperties)
                    {
                        // This call sits outside the per-property try, so an exception here ends
                        // the whole loop through the outer catch and keeps only what was already
                        // added.
                        var storageProperty = GetStorageProperty(property);
                        if (storageProperty == null)
                        {
                            Logger.Log(this, Level.Medium, "MsgTagReader: Property '{0}' not tagged in '{1}'", property.ToString(), filePath);
                            continue;
                        }

                        try
                        {
                            var propertyValueAsString = ReadPropertyValue(shellObject, storageProperty);
                            // Date strings are built with the current culture in ReadPropertyValue
                            // and parsed back here under the same culture. A date with no zone
                            // parses as Unspecified, which ToLocalTime treats as UTC. Empty or
                            // unparseable dates are left out. An empty FailedRouteReason falls
                            // through to the last branch and is stored as an empty string.
                            if (property == PropertyName.DateCreated || property == PropertyName.DateReceived)
                            {
                                if (DateTime.TryParse(propertyValueAsString, out DateTime messageDate))
                                {
                                    resultsList.Add(property, Util.FormatDate(messageDate.ToLocalTime()));
                                }
                            }
                            else if (property == PropertyName.FailedRouteReason && !string.IsNullOrEmpty(propertyValueAsString))
                            {
                                // An invalid FailedRouteReason value is not migrated, so the value stays empty. After the reindex, the value can be re-assigned.
                                if (Enum.TryParse(propertyValueAsString, true, out FailedRouteReason result))
                                {
                                    // The parse ignores case and stores the enum's own spelling.
                                    // Enum.TryParse also accepts numeric strings, even ones with
                                    // no named member.
                                    resultsList.Add(property, result.ToString());
                                }
                                else
                                {
                                    Logger.Log(this, Level.Medium, "Cannot migrate invalid FailedRouteReason value '{0}' of message '{1}'", propertyValueAsString, filePath);
                                }
                            }
                            else
                                resultsList.Add(property, propertyValueAsString);
                        }
                        catch (Exception e)
                        {
                            Logger.Log(this, Level.Medium, "MsgTagReader: Error reading property '{0}' in file {1}: {2}", property, filePath, e);
                            continue;
                        }
                    }

                    return;
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Medium, "MsgTagReader: Error opening/reading {0}:{1}", filePath, e);
                    return;
                }
            }))
            {
                Logger.Log(this, Level.High, "MsgTagReader: Unable to aquire access to '{0}' for read", filePath);
            }

            return resultsList;
        }

        /// <summary>
        /// Yields an empty string when the key is absent or the lookup throws, so a missing tag
        /// looks the same as an empty one.
        /// </summary>
        private string ReadPropertyValue(ShellObject shellObject, StorageProperty storageProperty)
        {
            try
            {
                var shellProperty = shellObject.Properties.GetProperty(storageProperty.Key);
                if (shellProperty != null)
                {
                    return ReadPropertyValue(shellProperty, storageProperty.Index);
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }

            return string.Empty;
        }

        /// <summary>
        /// Only string arrays, strings and nullable DateTime values are converted. Any other value
        /// type, or a null property, gives an empty string.
        /// </summary>
        static private string ReadPropertyValue(IShellProperty property, int propertyIndex = -1)
        {
            string result = string.Empty;
            if (property != null)
            {
                var propertyType = property.ValueType;
                if (propertyType.IsArray
                    && typeof(string).IsAssignableFrom(propertyType.GetElementType()))
                {
                    // remove unique prefixes (such as : 0~, 1~, 2~) from the tag values
                    var values = ((ShellProperty<string[]>)property).Value;
                    if (values != null)
                    {
                        // With no index, ["0~a","1~b"] becomes "a;b". An index past the end of the
                        // array leaves the result empty.
                        if (propertyIndex != -1)
                        {
                            // read only specific index
                            if (propertyIndex < values.Length)
                            {
                                // This removes as many leading characters as "index~" has, without
                                // checking that the prefix is present. For index 2, "2~abc"
                                // becomes "abc".
                                result = values[propertyIndex].Remove(0, $"{propertyIndex}~".Length);
                            }
                        }
                        else
                        {
                            // read entire value
                            result = string.Join(";", RemoveUniquePrefixesInArray(values));
                        }
                    }
                }
                else if (propertyType == typeof(string))
                {
                    var itemValue = ((ShellProperty<string>)property).Value;
                    if (itemValue != null)
                    {
                        result = itemValue;
                    }
                }
                else if (propertyType == typeof(DateTime?))
                {
                    var dateValue = ((ShellProperty<DateTime?>)property).Value;
                    if (dateValue.HasValue)
                    {
                        // Formatted with the current culture so that DateTime.TryParse in Read can
                        // read it back.
                        result = dateValue.Value.ToString();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Changes the given array in place and returns the same instance. An element is trimmed
        /// only if it contains its own index followed by "~". Then that many leading characters are
        /// removed, so "1~x" at position 1 becomes "x" and "x" is left as is.
        /// </summary>
        static private string[] RemoveUniquePrefixesInArray(string[] array)
        {
            for (int i = 0; i < array.Length; i++)
            {
                array[i] = array[i].Contains($"{i}~") ? array[i].Remove(0, $"{i}~".Length) : array[i];
            }

            return array;
        }

        private StorageProperty GetStorageProperty(PropertyName propertyName)
        {
            // Returns null when no entry matches. SingleOrDefault throws if two entries share the
            // same Name.
            return mStorageProperties.SingleOrDefault(s => s.Name == propertyName);
        }
    }
}
