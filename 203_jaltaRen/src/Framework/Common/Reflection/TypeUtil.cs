using System;
using jaltaRen.Framework.Common.Collections;
using System.Linq;
using System.Reflection;

namespace jaltaRen.Framework.Common.Reflection
{
    public static class TypeUtil
    {
        #region Private Fields

        /// <summary>
        /// Searches cover static and instance, public and non-public members, including public and
        /// protected static members of base types.
        /// </summary>
        private const System.Reflection.BindingFlags mBindingFlags = BindingFlags.Static |
                                                                     BindingFlags.FlattenHierarchy |
                                                                     BindingFlags.NonPublic | BindingFlags.Public |
                                                                     BindingFlags.Instance;

        #endregion Private Fields

        #region Default

        // Returns the default value for the specified type.
        public static object Default(this Type type)
        {
            if (type.IsValueType)
            {
                // Value types get their zeroed instance, for example 0 for int or false for bool;
                // reference types get null.
                return Activator.CreateInstance(type);
            }
            return null;
        }

        #endregion Default

        #region Fields

        // Gets the value of the specified field dynamically.
        public static object GetFieldValue(this Type type, object instance, string fieldName)
        {
            var field = type.SearchField(fieldName);
            if (field != null)
                return field.GetValue(instance);
            return null;
        }

        // Gets the value of the specified field dynamically.
        public static object GetFieldValue(this object instance, string fieldName)
        {
            return instance.GetType().GetFieldValue(instance, fieldName);
        }

        // Sets the value of the specified field dynamically.
        public static void SetFieldValue(this Type type, object instance, string fieldName, object value)
        {
            var field = type.SearchField(fieldName);
            if (field != null)
                field.SetValue(instance, value.ConvertValue(field.FieldType));
        }

        // Sets the value of the specified field dynamically.
        public static void SetFieldValue(this object instance, string fieldName, object value)
        {
            instance.GetType().SetFieldValue(instance, fieldName, value);
        }

        #endregion Fields

        #region Properties

        // Gets the value of the specified property dynamically.
        public static object GetPropertyValue(this Type type, object instance, string propertyName)
        {
            var prop = type.SearchProperty(propertyName);
            if (prop != null)
                return prop.GetValue(instance, null);
            return null;
        }

        // Gets the value of the specified property dynamically.
        public static object GetPropertyValue(this object instance, string propertyName)
        {
            return instance.GetType().GetPropertyValue(instance, propertyName);
        }

        // Sets the value of the specified property dynamically.
        public static void SetPropertyValue(this Type type, object instance, string propertyName, object value)
        {
            var prop = type.SearchProperty(propertyName);
            // Missing or read-only properties are skipped silently, so a misspelt name leaves the
            // object unchanged.
            if (prop != null && prop.CanWrite)
                prop.SetValue(instance, value.ConvertValue(prop.PropertyType), null);
        }

        // Sets the value of the specified property dynamically.
        public static void SetPropertyValue(this object instance, string propertyName, object value)
        {
            instance.GetType().SetPropertyValue(instance, propertyName, value);
        }

        #endregion Properties

        #region Reflection

        /// <summary>
        /// Gets a public key token for a specific assembly.
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static string GetPublicKeyString(this Assembly assembly)
        {
            var keyInHexadecimalNotation = new System.Text.StringBuilder();
            // Each byte becomes two lowercase hex digits, so bytes 0x0A,0xFF give "0aff"; an
            // unsigned assembly gives an empty string.
            assembly.GetName().GetPublicKey().ForEach((@byte) => keyInHexadecimalNotation.Append(String.Format("{0:x2}", @byte)));
            return keyInHexadecimalNotation.ToString();
        }

        #endregion Reflection

        #region Methods

        // Invokes the specified method (function) dynamically.
        public static object Invoke(this object instance, string functionName, params object[] arguments)
        {
            return instance.GetType().Invoke(instance, functionName, arguments);
        }

        // Invokes the specified method (function) dynamically.
        public static object Invoke(this Type type, object instance, string methodName, params object[] arguments)
        {
            // Overloads are matched on the runtime types of the arguments, so a null argument
            // throws in ToTypes, and a missing method returns null, the same result as a void
            // method.
            var method = type.GetMethod(methodName, BindingFlags.Static |
                                          BindingFlags.FlattenHierarchy | BindingFlags.Public | BindingFlags.NonPublic |
                                          BindingFlags.Instance, null, arguments.ToTypes(), null);
            if (method != null)
                return method.Invoke(instance, arguments);
            return null;
        }

        public static void ConfigureConfigurationSettingsHandler()
        {
            // Each call adds another handler; the resolver answers any request whose name contains
            // this library's name with the loaded assembly, whatever version was asked for.
            AppDomain.CurrentDomain.AssemblyResolve += OnCurrentDomainTypeResolve;
        }

        /// <summary>
        /// Retrieve AssemblyQualifiedName for a specified type. By default the assembly version is not included
        /// </summary>
        public static string GetAssemblyQualifiedName<T>(bool includeAssemblyVersion = false)
        {
            var assemblyQualifiedName = typeof(T).AssemblyQualifiedName;
            if (!includeAssemblyVersion)
            {
                assemblyQualifiedName = string.Join(",", assemblyQualifiedName.Split(new[] {','}).Take(2));
            }
            return assemblyQualifiedName;
        }

        /// <summary>
        /// Get all public properties as PropertyInfo[] for a specific object instance.
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static System.Collections.Generic.IEnumerable<PropertyInfo> GetPublicProperties(this object instance)
        {
            return instance.GetType().GetPublicProperties();
        }

        /// <summary>
        /// Get all public properties as PropertyInfo[] for a specific type.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static System.Collections.Generic.IEnumerable<PropertyInfo> GetPublicProperties(this Type type)
        {
            return type.GetProperties();
        }

        #endregion Methods

        /// <summary>
        /// Converts an Object value to a new Type. Supports more type conversions than IConvertible (such as Version, Enum etc).
        /// </summary>
        public static object ConvertValue(this object value, Type conversionType)
        {
            // Version and enum cases come first because Convert.ChangeType cannot produce them;
            // numeric enum values go through Enum.ToObject.
            if (conversionType == typeof(Version) && value is string)
            {
                return new Version((string)value);
            }
            if (conversionType == typeof(string) && value is Version)
            {
                return value.ToString();
            }
            if (conversionType.IsEnum && value is string)
            {
                return Enum.Parse(conversionType, (string)value);
            }
            if (conversionType.IsEnum)
            {
                return Enum.ToObject(conversionType, value);
            }
            // Values already of the target type are returned as-is, avoiding Convert.ChangeType,
            // which requires IConvertible.
            if (conversionType.IsInstanceOfType(value))
            {
                return value;
            }

            return Convert.ChangeType(value, conversionType);
        }

        #region Private Members

        private static Assembly OnCurrentDomainTypeResolve(object sender, ResolveEventArgs args)
        {
            return args.Name.Contains("jaltaRen.Framework.Common")
                ? typeof(TypeUtil).Assembly
                : null;
        }

        // Searches the specified property in the specified types.
        private static PropertyInfo SearchProperty(this Type type, string propertyName)
        {
            var prop = type.GetProperty(propertyName, BindingFlags.Static |
                                                          BindingFlags.FlattenHierarchy | BindingFlags.Public |
                                                          BindingFlags.NonPublic |
                                                          BindingFlags.Instance);
            return prop;
        }

        // Searches the specified field in the specified types.
        private static FieldInfo SearchField(this Type type, string fieldName)
        {
            var field = type.GetField(fieldName, BindingFlags.Static |
                                                 BindingFlags.FlattenHierarchy | BindingFlags.Public |
                                                 BindingFlags.NonPublic |
                                                 BindingFlags.Instance);
            return field;
        }

        private static Type[] ToTypes(this System.Collections.Generic.IEnumerable<object> arguments)
        {
            return arguments.Select((aArg) => aArg.GetType()).ToArray();
        }

        #endregion Private Members
    }
}
