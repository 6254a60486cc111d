using System;

namespace BrariTo.Configuration {
    /// <summary>
    /// Marks a field that ConfigurationSerializer sets from the key Name of its type's section;
    /// DefaultValue, when not null, is set before the section is read.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ConfigurationOptionAttribute : Attribute {

        string name;

        public ConfigurationOptionAttribute(string name) {
            if (name == null)
                throw new ArgumentNullException("name");
            this.name = name;
        }

        public string Name {
            get { return name; }
        }

        public object DefaultValue { get; set; }
    }
}
