/*
 * An Entity Framework ObjectContext exposes the ApplicationConfigurationSetting entity set. The
 * three constructors differ only in where the connection comes from, and each enables lazy
 * loading. The set is created on first access and cached for the context's lifetime.
 */
namespace SummarizeForm
{
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Data.EntityClient;

public partial class AdvancedSettingsDataModel : ObjectContext
{
    /// <summary>
    /// Uses the connection string named AdvancedSettingsDataModel from the application
    /// configuration.
    /// </summary>
    public AdvancedSettingsDataModel()
        : base("name=AdvancedSettingsDataModel", "AdvancedSettingsDataModel")
    {

        ContextOptions.LazyLoadingEnabled = true;

    }

    public AdvancedSettingsDataModel(string connectionString)
        : base(connectionString, "AdvancedSettingsDataModel")
    {

        ContextOptions.LazyLoadingEnabled = true;

    }

    public AdvancedSettingsDataModel(EntityConnection connection)
        : base(connection, "AdvancedSettingsDataModel")
    {

        ContextOptions.LazyLoadingEnabled = true;

    }


    ObjectSet<ApplicationConfigurationSetting> _ApplicationConfigurationSettings;

    public ObjectSet<ApplicationConfigurationSetting> ApplicationConfigurationSettings
    {

        get
        {

            // The ObjectSet is built once per context and reused on later reads.
            if ((_ApplicationConfigurationSettings == null))
            {

                _ApplicationConfigurationSettings = base.CreateObjectSet<ApplicationConfigurationSetting>("ApplicationConfigurationSettings");

            }

            return _ApplicationConfigurationSettings;

        }

    }


    /// <summary>
    /// The entity is only tracked as added here; it is inserted when SaveChanges runs on this
    /// context.
    /// </summary>
    public void AddToApplicationConfigurationSettings(ApplicationConfigurationSetting applicationConfigurationSetting)
    {

        base.AddObject("ApplicationConfigurationSettings", applicationConfigurationSetting);

    }

}

}
