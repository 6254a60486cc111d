using System;
using System.Diagnostics;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using System.Resources;

namespace YourSiteExplorer.Plugins.Attributes
{
	/// <summary>
	/// Helpers shared by the plugin attributes that take a localized name.
	/// </summary>
	public static class AttributeUtils
	{
		/// <summary>
		/// Searches public and non-public static properties, which matches the ResourceManager
		/// property of a designer-generated resources class, whether it is generated as internal
		/// or public. The first property of type ResourceManager wins.
		/// </summary>
		public static ResourceManager GetResourceProvider(Type resourceProviderType)
		{
			foreach (PropertyInfo property in resourceProviderType.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
			{
				if (property.PropertyType == typeof(ResourceManager))
				{
					return (ResourceManager)property.GetValue(null, null);
				}
			}
			// Returned when the type has no such property.
			return null;
		}
	}

    /// <summary>
    /// Base of the readers that fetch a class's attributes through reflection.
    /// </summary>
    public abstract class AttributeReader
    {
    }

    /// <summary>
    /// This attribute should be set on classes that implement IPluginSection.
    /// Specifying this attribute allows hosts to load an image for the name of the plugin.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class PluginSectionImageAttribute : ToolboxBitmapAttribute
    {
        /// <summary>
        /// The image is resolved by ToolboxBitmapAttribute, either from a file name or from a
        /// resource in the given type's assembly.
        /// </summary>
        public PluginSectionImageAttribute(string imageFilename)
            : base(imageFilename) { }

        public PluginSectionImageAttribute(Type t, string name)
            : base(t, name) { }

        public PluginSectionImageAttribute(Type t)
            : base(t) { }
    }

    /// <summary>
    /// Category counterpart of PluginSectionImageAttribute, with the same lookup rules.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class PluginCategoryImageAttribute : ToolboxBitmapAttribute
    {
        public PluginCategoryImageAttribute(string imageFilename)
            : base(imageFilename) { }

        public PluginCategoryImageAttribute(Type t, string name)
            : base(t, name) { }

        public PluginCategoryImageAttribute(Type t)
            : base(t) { }
    }

    /// <summary>
    /// Helper class for .NET reflection to retrieve plugin attributes.
    /// </summary>
	public class PluginAttributeReader : AttributeReader
	{
        /// <summary>
        /// The plugin class whose attributes are read. Every getter passes inherit=false, so
        /// attributes declared only on a base class are never found.
        /// </summary>
        Type _type;

        /// <summary>
        /// Constructs a new attribute reader with the given type to search for attributes.
        /// </summary>
		public PluginAttributeReader(Type t)
		{
            _type = t;
		}

        /// <summary>
        /// Gets the plugin title attribute, or null if none was found.
        /// </summary>
        /// <returns>The PluginTitleAttribute attribute instance, or null.</returns>
		public PluginTitleAttribute GetPluginTitleAttribute()
		{
            // Attribute constructors run inside GetCustomAttributes, so a bad argument throws
            // here. For example, PluginVersionAttribute("x") does this. The exception is traced
            // and null is returned, the same result as when the attribute is absent.
            try
			{
				object[] attributes = _type.GetCustomAttributes(typeof(PluginTitleAttribute), false);
				// Every plugin attribute read here is declared with AllowMultiple = false, so the
				// first element is the only one.
				if (attributes.Length > 0)
				{
                    return attributes[0] as PluginTitleAttribute;
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex);
			}
			return null;
		}

        /// <summary>
        /// Gets the plugin description attribute, or null if none was found.
        /// </summary>
        /// <returns>The PluginDescriptionAttribute attribute instance, or null.</returns>
        public PluginDescriptionAttribute GetPluginDescriptionAttribute()
        {
            try
			{
				object[] attributes = _type.GetCustomAttributes(typeof(PluginDescriptionAttribute), false);
				if (attributes.Length > 0)
				{
                    return attributes[0] as PluginDescriptionAttribute;
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex);
			}
			return null;
		}

        /// <summary>
        /// Gets the plugin company attribute, or null if none was found.
        /// </summary>
        /// <returns>The PluginCompanyAttribute attribute instance, or null.</returns>
		public PluginCompanyAttribute GetPluginCompanyAttribute()
        {
            try
			{
				object[] attributes = _type.GetCustomAttributes(typeof(PluginCompanyAttribute), false);
				if (attributes.Length > 0)
				{
					return attributes[0] as PluginCompanyAttribute;
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex);
			}
			return null;
		}

        /// <summary>
        /// Gets the plugin visibility attribute, or null if none was found.
        /// </summary>
        /// <returns>The PluginVisibilityAttribute attribute instance, or null.</returns>
		public PluginVisibilityAttribute GetPluginHostVisibilityAttribute()
		{
            try
			{
				object[] attributes = _type.GetCustomAttributes(typeof(PluginVisibilityAttribute), false);
				if (attributes.Length > 0)
				{
                    return attributes[0] as PluginVisibilityAttribute;
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex);
			}
			return null;
		}

        /// <summary>
        /// Gets the plugin version attribute, or null if none was found.
        /// </summary>
        /// <returns>The PluginVerionAttribute attribute instance, or null.</returns>
		public PluginVersionAttribute GetPluginVersionAttribute()
		{
            try
			{
				object[] attributes = _type.GetCustomAttributes(typeof(PluginVersionAttribute), false);
				if (attributes.Length > 0)
				{
                    return attributes[0] as PluginVersionAttribute;
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex);
			}
			return null;
		}

        /// <summary>
        /// Gets the plugin image attribute, or null if none was found.
        /// </summary>
        /// <returns>The PluginImageAttribute attribute instance, or null.</returns>
		public PluginImageAttribute GetPluginImageAttribute()
        {
            try
			{
				object[] attributes = _type.GetCustomAttributes(typeof(PluginImageAttribute), false);

				if (attributes.Length > 0)
				{
					return attributes[0] as PluginImageAttribute;
				}
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex);
			}
			return null;
		}

        public PluginCategoryAttribute GetPluginCategoryAttribute()
        {
            // This getter has no try/catch. A throwing attribute constructor, such as one given a
            // malformed guid string, reaches the caller instead of yielding null. The section,
            // section image and UI getters below behave the same way.
            object[] attributes = _type.GetCustomAttributes(typeof(PluginCategoryAttribute), false);

            if (attributes.Length > 0)
            {
                return attributes[0] as PluginCategoryAttribute;
            }
            return null;
        }

        public PluginCategoryImageAttribute GetPluginCategoryImageAttribute()
        {
            try
			{
				object[] attributes = _type.GetCustomAttributes(typeof(PluginCategoryImageAttribute), false);
				if (attributes.Length > 0)
				{
					return attributes[0] as PluginCategoryImageAttribute;
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex);
			}
			return null;
		}


        public PluginSectionAttribute GetPluginSectionAttribute()
        {
            object[] attributes = _type.GetCustomAttributes(typeof(PluginSectionAttribute), false);

            if (attributes.Length > 0)
            {
                return attributes[0] as PluginSectionAttribute;
            }
            return null;
        }

        /// <summary>
        /// Gets the plugin section image attribute.
        /// </summary>
        /// <returns>The PluginSectionImageAttribute attribute instance.</returns>
        public PluginSectionImageAttribute GetPluginSectionImageAttribute()
        {
            object[] attributes = _type.GetCustomAttributes(typeof(PluginSectionImageAttribute), false);

            if (attributes.Length > 0)
            {
                return attributes[0] as PluginSectionImageAttribute;
            }
            return null;
        }

        public PluginUIAttribute GetPluginUIAttribute()
        {
            object[] attributes = _type.GetCustomAttributes(typeof(PluginUIAttribute), false);

            if (attributes.Length > 0)
            {
                return attributes[0] as PluginUIAttribute;
            }
            return null;
        }
	}

    /// <summary>
    /// Specifies a plugin can belong to one of several different categories.
    /// This attribute can be combined with the PluginSectionAttribute and PluginImageAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class PluginCategoryAttribute : Attribute
    {
        /// <summary>
        /// Null when the single-argument constructor is used.
        /// </summary>
        string m_name;
        Guid m_id;

        public Guid ID
        {
            get { return m_id; }
        }

        public string Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// The guid must parse, e.g. "6b8c1132-1939-4168-ba6f-52ca574e38ad". A malformed string
        /// throws FormatException when the attribute is read.
        /// </summary>
        public PluginCategoryAttribute(string guid)
        {
            m_id = new Guid(guid);
        }

        /// <summary>
        /// The name is looked up in the resources class of resourceProviderType. resourceKey
        /// doubles as the fallback display name.
        /// </summary>
        public PluginCategoryAttribute(string guid, Type resourceProviderType, string resourceKey)
        {
            m_id = new Guid(guid);
            try
            {
                m_name = AttributeUtils.GetResourceProvider(resourceProviderType).GetString(resourceKey);
                // The finally block still runs after this return.
                return;
            }
            catch (MissingManifestResourceException)
            {
                //if no resource key is found then we default to the non-localized string.
                m_name = resourceKey;
                return;
            }
            finally
            {
                // Covers GetString returning null for a key that is absent from the resources. In
                // that case Name falls back to the key itself.
                if (m_name == null)
                {
                    m_name = resourceKey;
                }
            }
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class PluginCompanyAttribute : Attribute
    {
        string _name;

        public PluginCompanyAttribute(string companyName)
        {
            _name = companyName;
        }

        public string CompanyName { get { return _name; } }
    }

    /// <summary>
    /// This attribute is used to denote the name of assemblies that are dependencies
    /// for a particular plugin. The host will load the assemblies prior to attempting 
    /// to load the assembly that requires it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class PluginDependencyAttribute : Attribute
    {
        System.Type _type;

        /// <summary>
        /// Listed types are loaded by the host before the assembly that declares this attribute.
        /// The attribute may appear several times, once per dependency.
        /// </summary>
        public PluginDependencyAttribute(Type t)
        {
            _type = t;
        }

        public System.Type Type
        {
            get { return _type; }
        }

        public override string ToString()
        {
            return "'Plugin Dependency': " + _type.FullName;
        }
    }

    /// <summary>
    /// This attribute specifies a description to denote to at runtime.
    /// Implementations must decorate their implementation class with this attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class PluginDescriptionAttribute : DescriptionAttribute
    {
        public PluginDescriptionAttribute(string description)
            : base(description)
        {
        }
    }

    /// <summary>
    /// Specifies an image for a specific plugin.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class PluginImageAttribute : ToolboxBitmapAttribute
    {
        public PluginImageAttribute(string imageFilename)
            : base(imageFilename) { }

        public PluginImageAttribute(Type t, string name)
            : base(t, name) { }

        public PluginImageAttribute(Type t)
            : base(t) { }
    }

    /// <summary>
    /// Specifies a grouping name for a plugin. This attribute can be combined with the PluginImageAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class PluginSectionAttribute : Attribute
    {
        /// <summary>
        /// Null when the single-argument constructor is used.
        /// </summary>
        string m_name;
        Guid m_id;

        public Guid ID
        {
            get { return m_id; }
        }

        public string Name
        {
            get { return m_name; }
        }

        public PluginSectionAttribute(string guid)
        {
            m_id = new Guid(guid);
        }

        public PluginSectionAttribute(string guid, Type resourceProviderType, string resourceStringName)
        {
            m_id = new Guid(guid);
            try
            {
                // Only MissingManifestResourceException falls back to the key. A null from
                // GetString is kept here, so Name can be null, unlike in PluginCategoryAttribute.
                m_name = AttributeUtils.GetResourceProvider(resourceProviderType).GetString(resourceStringName);
            }
            catch (MissingManifestResourceException)
            {
                m_name = resourceStringName;
            }
        }
    }

    /// <summary>
    /// This attribute specifies a title to denote to for a specific plugin.
    /// Implementations must decorate their implementation class with this attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class PluginTitleAttribute : Attribute
    {
        string _title;

        public PluginTitleAttribute(string title)
        {
            _title = title;
        }

        public string Title { get { return _title; } }

        public override string ToString()
        {
            return "'Plugin Title': " + _title;
        }
    }

    /// <summary>
    /// Specifies UI for a specific plugin.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class PluginUIAttribute : Attribute
    {
        private Type m_uiType;

        public PluginUIAttribute(Type value)
        {
            m_uiType = value;
        }

        public Type UIType
        {
            get { return m_uiType; }
        }

        public override string ToString()
        {
            return "'Plugin UI TYpe': " + m_uiType.ToString();
        }
    }

    /// <summary>
    /// This attribute specifies a version to denote to for a specific plugin.
    /// Implementations must decorate their implementation class with this attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class PluginVersionAttribute : Attribute
    {
        Version _version;

        public PluginVersionAttribute(string version)
        {
            _version = new Version(version);
        }

        public Version Version { get { return _version; } }

        public override string ToString()
        {
            return "'Plugin Version': " + _version.ToString();
        }
    }

    /// <summary>
    /// Says whether the host loads and shows a plugin class; false hides it, as on PluginBase.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class PluginVisibilityAttribute : Attribute
    {
        private bool _visible;

        public PluginVisibilityAttribute(bool visible)
        {
            _visible = visible;
        }

        public bool Visible { get { return _visible; } }

        public override string ToString()
        {
            return "'Plugin Visibility': " + _visible;
        }
    }

    /// <summary>
    /// Specifies the guid that will be used to determine whether or not the
    /// assembly is a valid plugin assembly for the current host
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    public class ProductIdentifierAttribute : Attribute
    {
        /// <summary>
        /// Specifies the guid that will be used to identify product dependent
        /// plugins. This attribute is used for plugins that will be loaded 
        /// for a specific product suite. This way dependent plugins will not
        /// get loaded in a non-dependent product. The value for id should
        /// be a GUID in string format. Ex. 6b8c1132-1939-4168-ba6f-52ca574e38ad
        /// </summary>
        public ProductIdentifierAttribute(string id)
        {
            // Kept as the given string and not parsed, unlike the category and section guids.
            _id = id;
        }

        public string Id
        {
            get { return this._id; }
        }

        protected string _id;
    }
}
