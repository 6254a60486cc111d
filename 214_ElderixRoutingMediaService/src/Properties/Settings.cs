/*
 * Application-scoped settings whose values come from the shared global settings provider. A single
 * synchronized instance is created in the static constructor, which also starts configuration
 * watching and reads one setting to force loading. Any failure there is logged as a warning
 * instead of failing type initialization.
 */
using jaltaRen.Framework.Common.Configuration;

namespace Elderix.RoutingMediaService.Properties {

  [global::System.Configuration.SettingsProvider(typeof(jaltaRen.Framework.Common.Configuration.GlobalApplicationSettingsProvider))]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
  internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
    private static Settings defaultInstance;

    public static Settings Default {
      get {
        return defaultInstance;
      }
    }

    static Settings() {
      defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
      try {
        Default.WatchConfiguration();
        // Reading the property forces the provider to load values; the result itself is discarded.
        var _ = Default.DefaultSettingsInitializer;
      } catch (global::System.Exception e) {
        jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, "Default.WatchConfiguration() failed " + e);
      }
    }

    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("DefaultSettingsInitializer")]
    public string DefaultSettingsInitializer {
      get {
        string value = "DefaultSettingsInitializer";
        // If the provider has no such property, the literal default is returned. A stored
        // non-string value yields null.
        try {
          value = this["DefaultSettingsInitializer"] as string;
        }
        catch (global::System.Configuration.SettingsPropertyNotFoundException) {
        }
        return value;
      }
    }
  }
}
