using jaltaRen.Framework.Common.Configuration;

namespace jaltaRen.Services.DataService.Properties
{


	[global::System.Configuration.SettingsProvider(typeof(jaltaRen.Framework.Common.Configuration.GlobalApplicationSettingsProvider))]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
	internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
	{

		private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized((new Settings()))));

		public static Settings Default
		{
			get
			{
				return defaultInstance;
			}
		}

		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("3")]
		public int LoggingLevel
		{
			get
			{
				return ((int)(this["LoggingLevel"]));
			}
		}

		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("localhost")]
		public string DefaultIPAddress
		{
			get
			{
				return ((string)(this["DefaultIPAddress"]));
			}
		}

		static Settings()
		{
			try
			{
				Default.WatchConfiguration();
				_ = Default.DefaultSettingsInitializer;

			}
			catch (global::System.Exception ex)
			{
				Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Warning, "Default.WatchConfiguration() failed " + ex?.ToString());
			}

		}
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("DefaultSettingsInitializer")]
		public string DefaultSettingsInitializer
		{
			get
			{
				string settingValue = "DefaultSettingsInitializer";
				try
				{
					settingValue = this["DefaultSettingsInitializer"] as string;
				}
				catch (global::System.Configuration.SettingsPropertyNotFoundException)
				{
				}
				return settingValue;
			}
		}
	}

}
