/*
 * Marks a class or struct with a section name, which may be renamed later but never set to null.
 */
using System;

namespace BrariTo.Configuration {
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public sealed class ConfigurationSectionAttribute : Attribute {

        string name;

        public ConfigurationSectionAttribute(string name) {
            if (name == null)
                throw new ArgumentNullException("name");
            this.name = name;
        }

        public string Name {
            get { return name; }
            // The setter repeats the constructor's null check, so Name stays non-null for the
            // attribute's whole lifetime.
            set {
                if (value == null)
                    throw new ArgumentNullException("value");
                name = value;
            }
        }
    }
}
