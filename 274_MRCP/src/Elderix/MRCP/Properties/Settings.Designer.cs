namespace Elderix.MRCP.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(global::jaltaRen.Framework.Common.Configuration.GlobalApplicationSettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("application/synthesis+ssml")]
        public string SynthersizerSSMLContentType {
            get {
                return ((string)(this["SynthersizerSSMLContentType"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("650")]
        public int RecognizerSpeechCompletionTimeout {
            get {
                return ((int)(this["RecognizerSpeechCompletionTimeout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public string RecognizerSpeedVsAccuracy {
            get {
                return ((string)(this["RecognizerSpeedVsAccuracy"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("text/plain")]
        public string SynthersizerTextContentType {
            get {
                return ((string)(this["SynthersizerTextContentType"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("text/uri-list")]
        public string RecognizerUriContentType {
            get {
                return ((string)(this["RecognizerUriContentType"]));
            }
        }
        
        static Settings() {
            try {
                global::jaltaRen.Framework.Common.Configuration.ConfigurationExtensions.WatchConfiguration(defaultInstance);
            	string someSetting = defaultInstance.DefaultSettingsInitializer;
            	defaultInstance.PropertyChanged += defaultInstance.OnPropertyChanged;
            } catch (global::System.Exception exp) {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning,"Default.WatchConfiguration() failed " + exp);
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultSettingsInitializer")]
        public string DefaultSettingsInitializer {
            get {
            	
            	string defaultString = "DefaultSettingsInitializer";
            	try
            	{
                    defaultString = this["DefaultSettingsInitializer"] as string;
            	}
            	catch(global::System.Configuration.SettingsPropertyNotFoundException)
            	{
            	}
            	
                return defaultString;
            }
        }
        
        protected override void OnPropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs aArgs) {
        	
            try {
            	var value = this[aArgs.PropertyName];
            }
            catch(global::System.Configuration.SettingsPropertyNotFoundException)
            {
            }
        }
    }
}
