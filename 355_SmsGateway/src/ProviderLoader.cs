/*
 * Discovers SMS provider plug-ins by loading each assembly whose file in a folder matches
 * Sms.Providers*.dll and scanning its types for marker attributes. GetTypesWithProperties keys
 * each provider by the name in its attribute and collects the assembly's injectable helper types.
 * It also reads the configurable properties from a throwaway instance. GetTypes does the plainer
 * name-to-type lookup used for AutoMapper mapping classes. Both build a new dictionary on each
 * call.
 */
using Sms.Common;
using Sms.Common.Attributes;
using Sms.Common.AutoMapper;
using Sms.Common.Helpers;
using Sms.Common.Interfaces;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Sms.Gateway
{
    public class ProviderLoader : IProviderLoader
    {
        private IActivatorWrapper mActivator;

        public ProviderLoader(IActivatorWrapper activatorWrapper)
        {
            mActivator = activatorWrapper;
        }

        public Dictionary<string, ProviderAndProperties> GetProviderTypeList(string providerFolderPath)
        {
            return GetTypesWithProperties<SmsConnectionAttribute, SmsConnectionInjectableClassAttribute>(providerFolderPath);
        }

        public Dictionary<string, Type> GetAutoMapperList(string providerFolderPath)
        {
            return this.GetTypes<AutoMapperAttribute>(providerFolderPath);
        }

        /// <summary>
        /// A null folder falls back to the application base directory, and only the top level is
        /// searched. Each assembly is loaded by name, taken as the file name up to its last dot, so
        /// Sms.Providers.Foo.dll gives Sms.Providers.Foo. Only the first type carrying T counts.
        /// Nothing is caught here, so a load failure ends the whole call with an exception. A
        /// second assembly declaring an already used ProviderType does the same, because Add
        /// rejects duplicate keys.
        /// </summary>
        private Dictionary<string, Type> GetTypes<T>(string providerFolderPath)
            where T : ProviderAttribute
        {
            Dictionary<string, Type> retList = new Dictionary<string, Type>();
            DirectoryInfo info = new DirectoryInfo(providerFolderPath ?? AppDomain.CurrentDomain.BaseDirectory);

            FileInfo[] files = info.GetFiles("Sms.Providers*.dll", SearchOption.TopDirectoryOnly);
            foreach (FileInfo file in files)
            {
                TypeInfo currentType = Assembly
                    .Load(file.Name.Substring(0, file.Name.LastIndexOfAny(new char[] { '.' })))
                    .DefinedTypes
                    .FirstOrDefault(curType => curType.GetCustomAttribute<T>(false) != null);

                if (currentType != null)
                {
                    string typeName = currentType.GetCustomAttribute<T>(false).ProviderType;
                    retList.Add(typeName, currentType);
                }
            }

            return retList;
        }

        /// <summary>
        /// Same discovery as GetTypes, but all the work for a file runs inside a try, so a failing
        /// file is logged and skipped while the rest still load.
        /// </summary>
        public Dictionary<string, ProviderAndProperties> GetTypesWithProperties<TProviderType, TPropertyType>(string providerFolderPath)
            where TProviderType : ProviderAttribute
            where TPropertyType : ProviderAttribute
        {
            Dictionary<string, ProviderAndProperties> retList = new Dictionary<string, ProviderAndProperties>();
            DirectoryInfo info = new DirectoryInfo(providerFolderPath ?? AppDomain.CurrentDomain.BaseDirectory);

            Logger.Log(this, Level.Debug, "Searching directory [{0}] for providers...", info);

            FileInfo[] files = info.GetFiles("Sms.Providers*.dll", SearchOption.TopDirectoryOnly);
            foreach (FileInfo file in files)
            {
                try
                {
                    ProviderAndProperties providerAndProperties = new ProviderAndProperties();
                    string providerName = file.Name.Substring(0, file.Name.LastIndexOfAny(new char[] { '.' }));

                    Logger.Log(this, Level.Debug, "Loading assembly [{0}]...", file.Name);

                    Assembly loadedAssembly = Assembly.Load(providerName);
                    TypeInfo currentType = loadedAssembly
                        .DefinedTypes
                        .FirstOrDefault(curType => curType.GetCustomAttribute<TProviderType>(false) != null);

                    if (currentType == null)
                    {
                        Logger.Log(this, Level.Error, "The DLL [{0}] is named as a provider but no class has the ProviderAttribute marked!", file.FullName);
                        continue;
                    }

                    string typeName = currentType.GetCustomAttribute<TProviderType>(false).ProviderType;
                    providerAndProperties.ProviderName = typeName;
                    providerAndProperties.ProviderType = currentType;
                    // Reads the flag through the base ProviderAttribute type, which
                    // GetCustomAttribute also matches for a derived attribute such as
                    // TProviderType.
                    providerAndProperties.IsDebugProvider = currentType.GetCustomAttribute<ProviderAttribute>(false).DebugOnly;

                    Logger.Log(this, Level.Debug, "Found provider [{0}] in type [{1}].", typeName, currentType.Name);

                    // Every type in the same assembly marked with TPropertyType becomes a
                    // candidate for the property injection that SmsConnectionFactory performs when
                    // building connections.
                    var injectableProperties = loadedAssembly
                        .DefinedTypes
                        .Where(curType => curType.GetCustomAttribute<TPropertyType>(false) != null);

                    foreach (var property in injectableProperties)
                    {
                        Logger.Log(this, Level.Debug, "Loading injectable property [{0}]", property.Name);
                        providerAndProperties.ProviderPropertyTypeList.Add(property);
                    }

                    // The provider type needs a parameterless constructor and must be an
                    // SmsConnection subclass; otherwise construction or the cast throws, and the
                    // catch below drops this provider.
                    var mappingInstance = (SmsConnection)mActivator.CreateInstance(currentType);
                    providerAndProperties.ConfigurableProperties = mappingInstance.GetConfigurableProperties();

                    // Add throws on a provider name already taken by an earlier file, so the later
                    // file is logged and left out.
                    retList.Add(providerAndProperties.ProviderName, providerAndProperties);
                }
                catch (Exception ex)
                {
                    Logger.Log(this, ex);
                }
            }

            return retList;
        }
    }
}
