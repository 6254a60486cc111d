namespace GlobalAppSettingsEditor
{
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Xml.Serialization;
    
    
    public class DataContext : ObjectContext
    {
        #region Constructors
    
        public DataContext()
            : base("name=DataContext", "DataContext")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        public DataContext(string connectionString)
            : base(connectionString, "DataContext")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        public DataContext(EntityConnection connection)
            : base(connection, "DataContext")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        #endregion

        #region ObjectSet Properties

        private ObjectSet<ApplicationConfigurationSetting> _ApplicationConfigurationSettings;
        public ObjectSet<ApplicationConfigurationSetting> ApplicationConfigurationSettings
        {
            get
            {
                if (_ApplicationConfigurationSettings == null)
                {
                    _ApplicationConfigurationSettings = CreateObjectSet<ApplicationConfigurationSetting>("ApplicationConfigurationSettings");
                }
                return _ApplicationConfigurationSettings;
            }
        }
        #endregion
        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the ApplicationConfigurationSettings EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToApplicationConfigurationSettings(ApplicationConfigurationSetting applicationConfigurationSetting)
        {
            base.AddObject("ApplicationConfigurationSettings", applicationConfigurationSetting);
        }
    
        #endregion
    }
}
