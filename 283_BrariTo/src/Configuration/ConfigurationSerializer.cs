/*
 * Builds a configuration object of type T from a named section of key/value strings. Extract
 * creates T with its parameterless constructor, writes each non-null attribute default into fields
 * marked with ConfigurationOptionAttribute, then asks the provider for the section named by
 * ConfigurationSectionAttribute on T. If a section comes back, a type implementing
 * ICustomSectionHandler receives the whole dictionary. Otherwise each marked field whose key is
 * present is converted from its string and overwritten.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;

namespace BrariTo.Configuration
{
	public sealed class ConfigurationSerializer
	{
		private readonly IFormatterConverter converter = new FormatterConverter();
		private readonly IConfigurationProvider configuration;

		/// <summary>
		/// Reads the stream as INI text through IniProvider.
		/// </summary>
		public ConfigurationSerializer(Stream stream) : this(new IniProvider(stream)) { }

		public ConfigurationSerializer(IConfigurationProvider provider)
		{
			if(provider == null) { throw new ArgumentNullException("provider"); }
			configuration = provider;
		}

		public T Extract<T>() where T : new()
		{
			var config = new T();
			// Defaults go in before the section is read. A key present in the section therefore
			// wins, and an absent key keeps the default. Custom handlers also start from these
			// defaults.
			SetDefaultValues(GetConfigurableFields(typeof(T)), config);
			var section = GetSectionForType(typeof(T));
			if(section != null)
				{ DeserializeObject(config, section); }
			return config;
		}

		private void DeserializeObject(object obj, IDictionary<string, string> section)
		{
			var deserializable = obj as ICustomSectionHandler;
			if(deserializable != null)
			{
				deserializable.Deserialize(section);
				return;
			}
			foreach (var fieldOption in GetConfigurableFields(obj.GetType()))
				{ SetFieldValue(section, obj, fieldOption); }
		}

		private static IEnumerable<FieldOption> GetConfigurableFields(Type type)
		{
			// Public and private instance fields are scanned; static fields and properties are
			// never configured.
			var fields = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			foreach(var field in fields)
			{
				var option = Attribute.GetCustomAttribute(field, typeof(ConfigurationOptionAttribute)) as ConfigurationOptionAttribute;
				if (option != null)
					{ yield return new FieldOption(field, option); }
			}
		}

		private IDictionary<string, string> GetSectionForType(Type type)
		{
			IDictionary<string, string> options = null;
			var section = Attribute.GetCustomAttribute(type, typeof(ConfigurationSectionAttribute)) as ConfigurationSectionAttribute;
			if(section != null)
				{ options = configuration.GetSection(section.Name); }
			return options;
		}

		private struct FieldOption
		{
			public readonly FieldInfo Field;
			public readonly string KeyName;
			public readonly object DefaultValue;

			public FieldOption(FieldInfo field, ConfigurationOptionAttribute option)
			{
				Field = field;
				KeyName = option.Name;
				DefaultValue = option.DefaultValue;
			}
		}

		private object ConvertString(string value, Type toType)
		{
			if(toType == typeof(IPAddress))
				{ return IPAddress.Parse(value); }
			// Other field types go through FormatterConverter, and a string it cannot convert
			// throws out of Extract.
			return converter.Convert(value, toType);
		}

		private void SetDefaultValues(IEnumerable<FieldOption> fieldOptions, object obj)
		{
			foreach(var option in fieldOptions.Where(fieldOption => fieldOption.DefaultValue != null))
				{ option.Field.SetValue(obj, option.DefaultValue); }
		}

		private void SetFieldValue(IDictionary<string, string> section, object obj, FieldOption fieldOption)
		{
			string sectionValue;
			// A missing key leaves the field untouched. Key matching follows the section
			// dictionary's own comparer.
			if(section.TryGetValue(fieldOption.KeyName, out sectionValue))
			{
				var fieldValue = ConvertString(sectionValue, fieldOption.Field.FieldType);
				fieldOption.Field.SetValue(obj, fieldValue);
			}
		}
	}
}
