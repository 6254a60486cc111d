using System.Collections.Generic;
using System.Configuration;
using System.Data;
using Csla;
using Csla.Core;

namespace jaltaRen.Configuration.BusinessObjects.DataProviders
{
    /// <summary>
    /// Maps the "dataProviderConfig" section, which lists the providers that can be named and the
    /// name of the default one.
    /// </summary>
    public class DataProviderConfiguration : ConfigurationSection
    {
        /// <summary>
        /// Reads the section again on every call, with no caching. Returns null when the section is
        /// missing or is not of this type.
        /// </summary>
        public static DataProviderConfiguration ReadConfig()
        {
            System.Configuration.Configuration cfg;
            try
            {
                // OpenExeConfiguration throws ArgumentException when there is no executable to
                // take the file from, as in a web host. In that case the web configuration is
                // opened instead.
                cfg = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            }
            catch (System.ArgumentException)
            {
                // The "~" path opens the web configuration at the application root.
                cfg = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration("~");
            }

            // "as" gives null rather than throwing when the section is missing or of a different
            // type.
            return cfg.GetSection("dataProviderConfig") as DataProviderConfiguration;
        }

        [ConfigurationProperty("providers")]
        public ProviderSettingsCollection Providers
        {
            get { return (ProviderSettingsCollection)base["providers"]; }
        }

        /// <summary>
        /// When the attribute is left out, the default provider name is "SqlProvider". That name
        /// must then exist in the providers collection.
        /// </summary>
        [ConfigurationProperty("default", DefaultValue = "SqlProvider")]
        public string Default
        {
            get { return (string)this["default"]; }
            set { this["default"] = value; }
        }
    }

    /// <summary>
    /// Contains all information necessary for the data provider
    /// to construct or execute an entity collection criteria object
    /// </summary>
    public class DataProviderCriteria
    {
        /// <summary>
        /// Initializes a new instance of the DataProviderCriteria
        /// </summary>
        /// <param name="aEntityType">Contains the entity type to be returned</param>
        /// <param name="aSource">Contains the source on which the query or action is to be executed</param>
        /// <param name="aProperties">Contains a dictionary of properties</param>
        public DataProviderCriteria(System.Type aEntityType, string aSource, IDictionary<string, IPropertyInfo> aProperties) :
            this(aEntityType, aSource, aProperties, new System.Collections.Generic.List<OrderByInfo>())
        {
        }
        /// <summary>
        /// Initializes a new instance of the DataProviderCriteria
        /// </summary>
        /// <param name="aEntityType">Contains the entity type to be returned</param>
        /// <param name="aSource">Contains the source on which the query or action is to be executed</param>
        /// <param name="aProperties">Contains a dictionary of properties</param>
        /// <param name="aWhereInfo">Contains a WhereInfo object with filter criteria</param>
        public DataProviderCriteria(System.Type aEntityType, string aSource, IDictionary<string, IPropertyInfo> aProperties, WhereInfo aWhereInfo) :
            this(aEntityType, aSource, aProperties, new System.Collections.Generic.List<WhereInfo>() { aWhereInfo }, null)
        {
        }
        /// <summary>
        /// Initializes a new instance of the DataProviderCriteria
        /// </summary>
        /// <param name="aEntityType">Contains the entity type to be returned</param>
        /// <param name="aSource">Contains the source on which the query or action is to be executed</param>
        /// <param name="aProperties">Contains a dictionary of properties</param>
        /// <param name="aWhereInfos">Contains a collection of WhereInfo objects with filter criteria</param>
        public DataProviderCriteria(System.Type aEntityType, string aSource, IDictionary<string, IPropertyInfo> aProperties, IEnumerable<WhereInfo> aWhereInfos) :
            this(aEntityType, aSource, aProperties, aWhereInfos, null)
        {
        }
        /// <summary>
        /// Initializes a new instance of the DataProviderCriteria
        /// </summary>
        /// <param name="aEntityType">Contains the entity type to be returned</param>
        /// <param name="aSource">Contains the source on which the query or action is to be executed</param>
        /// <param name="aProperties">Contains a dictionary of properties</param>
        /// <param name="aOrderByInfos">Contains a collection of OrderByInfo objects with sort order criteria</param>
        public DataProviderCriteria(System.Type aEntityType, string aSource, IDictionary<string, IPropertyInfo> aProperties, System.Collections.Generic.IEnumerable<OrderByInfo> aOrderByInfos) :
            this(aEntityType, aSource, aProperties, new System.Collections.Generic.List<WhereInfo>(), aOrderByInfos)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DataProviderCriteria class from an EntityCollectionCriteria.
        /// </summary>
        /// <param name="aSource">Contains the source on which the query or action is to be executed</param>
        /// <param name="aCriteria">Contains the EntityCollectionCriteria to convert to a DataProviderCriteria</param>
        public DataProviderCriteria(string aSource, EntityCollectionCriteria aCriteria) :
            this(System.Type.GetType(aCriteria.TypeName), aSource, aCriteria.Properties, aCriteria.WhereInfos, aCriteria.OrderByInfos)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DataProviderCriteria
        /// </summary>
        /// <param name="aEntityType">Contains the entity type to be returned</param>
        /// <param name="aSource">Contains the source on which the query or action is to be executed</param>
        /// <param name="aProperties">Contains a dictionary of properties</param>
        /// <param name="aWhereInfos">Contains a collection of WhereInfo objects with filter criteria</param>
        /// <param name="aOrderBys">Contains a collection of OrderByInfo objects with sort order criteria</param>
        public DataProviderCriteria(System.Type aEntityType, string aSource, IDictionary<string, IPropertyInfo> aProperties, IEnumerable<WhereInfo> aWhereInfos, IEnumerable<OrderByInfo> aOrderBys)
        {
            this.Type = aEntityType;
            this.Source = aSource;
            this.Properties = aProperties;
            // A null collection becomes an empty list, so code that reads these criteria can
            // enumerate them without checking for null.
            this.OrderByInfos = aOrderBys ?? new System.Collections.Generic.List<OrderByInfo>();
            this.WhereInfos = aWhereInfos ?? new System.Collections.Generic.List<WhereInfo>();
        }

        /// <summary>
        /// Contains the type of the entity to be created
        /// </summary>
        public System.Type Type { get; private set; }

        /// <summary>
        /// Contains the source on which the query or action is to be executed
        /// </summary>
        public string Source { get; private set; }

        /// <summary>
        /// Contains the collection of properties to be returned
        /// </summary>
        public IDictionary<string, IPropertyInfo> Properties { get; private set; }
        /// <summary>
        /// Contains a collection of OrderByInfo objects with sort order criteria
        /// </summary>
        public IEnumerable<OrderByInfo> OrderByInfos { get; private set; }
        /// <summary>
        /// Contains a collection of WhereInfo objects with filter criteria
        /// </summary>
        public IEnumerable<WhereInfo> WhereInfos { get; private set; }
    }

    /// <summary>
    /// Provides factory methods for obtaining and accessing
    /// one or more data providers.
    /// </summary>
    public static class DataProviderManager
    {
        /// <summary>
        /// Set only through SetCurrentProvider. It stays null until GetProvider or a setter is
        /// first called.
        /// </summary>
        private static IDataProvider mCurrentProvider;

        /// <summary>
        /// Each access reads the configuration again. GetProvider and SetCurrentProvider(string)
        /// both read it more than once per call.
        /// </summary>
        public static DataProviderConfiguration Config
        {
            get { return DataProviderConfiguration.ReadConfig(); }
        }

        /// <summary>
        /// Returns the current data provider instance.
        /// </summary>
        /// <returns></returns>
        public static IDataProvider GetProvider()
        {
            // The provider is created lazily on first use and then reused until it is replaced.
            if (mCurrentProvider == null)
            {
                // if config string specified, use it
                if (Config != null)
                {
                    // Builds the provider named by "default", or "SqlProvider" when the attribute
                    // is left out. If that name is not listed under providers, the lookup returns
                    // null and the next step throws.
                    SetCurrentProvider(Config.Default);
                }
                else // otherwise, use default
                {
                    // Used only when the configuration section is missing altogether.
                    SetCurrentProvider(new SqlDataProvider());
                }
            }
            return mCurrentProvider;
        }

        public static void SetEmptyProvider()
        {
            // Constraints are turned off so that rows can be loaded into the empty data set
            // without their related rows.
            var aDataProvider = new DataSetDataProvider(new DataSet[] { new jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite { EnforceConstraints = false } });
            SetCurrentProvider(aDataProvider);
        }

        /// <summary>
        /// Raised on every provider change, including the lazy first set in GetProvider.
        /// </summary>
        public static event System.Action CurrentProviderChanged;

        /// <summary>
        /// Sets the current data provider.
        /// </summary>
        /// <param name="dataProvider"></param>
        public static void SetCurrentProvider(IDataProvider dataProvider)
        {
            // The field is assigned before the event is raised, so handlers that call GetProvider
            // see the new provider.
            mCurrentProvider = dataProvider;
            RaiseCurrentProviderChanged();
            // The provider is written into the message using its ToString text.
            Log(jaltaRen.Framework.Common.Logging.Level.Trace, "Current data provider set to {0}", dataProvider);
        }

        /// <summary>
        /// Sets the current data provider.
        /// </summary>
        /// <param name="providerName">Name of the provider as configured in the config file.</param>
        public static void SetCurrentProvider(string providerName)
        {
            // Needs the configuration section. If the section is missing, Config is null and this
            // line throws.
            var providers = Config.Providers;
            var provider = providers[providerName];
            // Type.GetType needs a name it can resolve, normally an assembly-qualified name. If it
            // cannot be resolved, it returns null and CreateInstance throws.
            var newInstance = (IDataProvider)System.Activator.CreateInstance(System.Type.GetType(provider.Type));
            // The provider is initialized with its configured parameters before it becomes
            // current, so event handlers never see a provider that has not been initialized.
            newInstance.Initialize(provider.Parameters);
            DataProviderManager.SetCurrentProvider(newInstance);
        }

        /// <summary>
        /// Adds a data set to the current provider
        /// when it is a data set provider.
        /// </summary>
        /// <param name="dataSet"></param>
        public static void AddDataSet(DataSet dataSet)
        {
            // Does nothing when the current provider is not a DataSetDataProvider, including when
            // no provider has been set yet.
            var provider = mCurrentProvider as DataSetDataProvider;
            if (provider != null)
            {
                provider.AddDataSet(dataSet);
            }
        }

        private static void RaiseCurrentProviderChanged()
        {
            // Does nothing when there are no subscribers.
            if (CurrentProviderChanged != null)
            {
                CurrentProviderChanged();
            }
        }

        static void Log(jaltaRen.Framework.Common.Logging.Level logLevel, string messageFormat, params object[] messageParams)
        {
            jaltaRen.Framework.Common.Logging.Logger.Log(logLevel, new jaltaRen.Framework.Common.Logging.Token(typeof(DataProviderManager)), messageFormat, messageParams);
        }
    }
}
