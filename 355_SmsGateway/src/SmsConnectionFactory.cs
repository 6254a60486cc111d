/*
 * Builds live ISmsConnection objects from stored connection entities, using the provider plug-ins
 * found by IProviderLoader. LoadProviders must run first, because it fills both lookup tables;
 * until then CreateSmsConnection finds no provider and RegisterAutoMapperMappings registers
 * nothing. Creating a connection instantiates the provider type and fills its injected interface
 * properties with helper types from the same plug-in assembly. The entity is then passed to
 * LoadConfig.
 */
using Sms.Common.Attributes;
using Sms.Common.AutoMapper;
using Sms.Common.Exceptions;
using Sms.Common.Helpers;
using Sms.Common.Interfaces;
using Sms.Common.Models;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Sms.Gateway
{
    using Level = Level;

    public class SmsConnectionFactory : ISmsConnectionFactory
    {
        private readonly IActivatorWrapper mActivator;
        private readonly IProviderLoader mProviderLoader;
        /// <summary>
        /// Keyed by the provider name from the plug-in's attribute and matched against
        /// ConnectionEntity.ProviderTypeName; starts empty.
        /// </summary>
        private Dictionary<string, ProviderAndProperties> mProviderList = new Dictionary<string, ProviderAndProperties>();
        private Dictionary<string, Type> mAutoMapperList = new Dictionary<string, Type>();

        public SmsConnectionFactory(IActivatorWrapper activatorWrapper, IProviderLoader providerLoader)
        {
            this.mActivator = activatorWrapper;
            this.mProviderLoader = providerLoader;
        }

        public Dictionary<string, ProviderAndProperties> ProviderList
        {
            get { return mProviderList; }
        }

        /// <summary>
        /// Instantiates each discovered mapping class and lets it register its own mappings.
        /// Returns the keys it processed, which is empty when LoadProviders has not run or found
        /// none.
        /// </summary>
        public List<string> RegisterAutoMapperMappings()
        {
            List<string> registeredProviders = new List<string>();
            Logger.Log(
                this
                , Level.Debug
                , "Registering AutoMapper Mappings..."
                );

            foreach (var kvp in mAutoMapperList)
            {
                Logger.Log(
                    this
                    , Level.Debug
                    , "Registering mappings for provider [{0}] found in type [{1}]"
                    , kvp.Key
                    , kvp.Value.Name
                    );

                var mappingInstance = mActivator.CreateInstance(kvp.Value) as IAutoMapperMapping;
                mappingInstance.RegisterMappings();

                registeredProviders.Add(kvp.Key);
            }

            return registeredProviders;
        }

        /// <summary>
        /// A null path makes the loader search the application base directory. Calling this again
        /// discards the previous tables rather than merging with them.
        /// </summary>
        public void LoadProviders(string providerFolderPath = null)
        {
            Logger.Log(
                this
                , Level.Debug
                , "Loading provider types dynamically..."
                );

            this.mProviderList = this.mProviderLoader.GetProviderTypeList(providerFolderPath);

            Logger.Log(
                this
                , Level.Debug
                , "Loading AutoMapping types dynamically..."
                );

            this.mAutoMapperList = this.mProviderLoader.GetAutoMapperList(providerFolderPath);
        }

        /// <summary>
        /// Every failure surfaces as ConnectionCreationException: a null entity, an unknown
        /// provider name, a construction error, or a null result.
        /// </summary>
        public ISmsConnection CreateSmsConnection(ConnectionEntity connectionEntity)
        {
            if (connectionEntity == null)
            {
                throw new ConnectionCreationException(string.Empty, "Passed connectionEntity is null.");
            }

            Logger.Log(
                this
                , Level.Debug
                , "Creating connection {0}..."
                , connectionEntity
                );

            ISmsConnection smsConnection = this.CreateSmsConnectionInternal(connectionEntity);

            if (smsConnection != null)
            {
                smsConnection.LoadConfig(connectionEntity);
                return smsConnection;
            }
            else
            {
                // A missing phone number is reported as an empty string in the exception.
                string phoneNumber = connectionEntity.PhoneNumber ?? string.Empty;
                throw new ConnectionCreationException(
                    phoneNumber
                    , "Unexpectedly returned null when creating connection [{0}]."
                    , connectionEntity.ToStringFull()
                    );
            }
        }

        /// <summary>
        /// Example: for a ProviderTypeName of Foo whose type has an injected property of type IFoo,
        /// the first listed helper type from Foo's assembly that implements IFoo is instantiated
        /// and assigned. The name check sits before the try, so its exception is thrown as is
        /// rather than wrapped.
        /// </summary>
        private ISmsConnection CreateSmsConnectionInternal(ConnectionEntity connectionEntity)
        {
            if (!this.mProviderList.ContainsKey(connectionEntity.ProviderTypeName))
            {
                throw new ConnectionCreationException(connectionEntity.PhoneNumber, "Could not find a matching provider type! {0}", connectionEntity.ProviderTypeName);
            }

            try
            {
                object retValue = this.mActivator.CreateInstance(this.mProviderList[connectionEntity.ProviderTypeName].ProviderType);
                Logger.Log(
                    this
                    , Level.Debug
                    , "Created base connection of type [{0}]."
                    , connectionEntity.ProviderTypeName
                    );

                // Only properties marked SmsConnectionInjectedProperty are filled; all others keep
                // whatever the provider's constructor set.
                foreach (PropertyInfo info in this.mProviderList[connectionEntity.ProviderTypeName].ProviderType.GetProperties().Where(p => p.GetCustomAttribute<SmsConnectionInjectedProperty>(false) != null))
                {
                    Type interfacePropertyType = info.PropertyType;
                    Logger.Log(
                        this
                        , Level.Debug
                        , "Attempting to create instance of injectable property [{0}] for connection type [{1}]..."
                        , interfacePropertyType.Name
                        , connectionEntity.ProviderTypeName
                        );

                    // The interface must match the property type exactly. When no helper
                    // implements it, this is null, the activator call below throws, and the catch
                    // wraps that exception.
                    Type connectionTypeProperty =
                        (from param in this.mProviderList[connectionEntity.ProviderTypeName].ProviderPropertyTypeList
                            where param.GetInterfaces().Contains(interfacePropertyType)
                            select param).FirstOrDefault();
                    // Each property of that exact type on the created object receives its own new
                    // instance, so two properties sharing an interface do not share one object.
                    foreach (PropertyInfo info2 in from p in retValue.GetType().GetProperties()
                        where p.GetCustomAttribute<SmsConnectionInjectedProperty>(false) != null
                            && p.PropertyType == interfacePropertyType
                        select p)
                    {
                        info2.SetValue(retValue, this.mActivator.CreateInstance(connectionTypeProperty), null);
                        Logger.Log(
                            this
                            , Level.Debug
                            , "Created and set instance of [{0}] to interface [{1}]"
                            , info2.Name
                            , interfacePropertyType.Name
                            );
                    }
                }

                // A provider type that does not implement ISmsConnection fails this cast and is
                // reported through the catch below.
                return (ISmsConnection)retValue;
            }
            catch (Exception ex) // construction failed
            {
                string phoneNumber = connectionEntity.PhoneNumber ?? string.Empty;
                // The original exception is kept as the inner exception.
                throw new ConnectionCreationException(phoneNumber, string.Format("Unexpected exception when creating connection {0}", connectionEntity.ToStringFull()), ex);
            }
        }
    }
}
