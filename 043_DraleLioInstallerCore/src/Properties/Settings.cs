using System.Collections.Specialized;
using System.Configuration;

namespace DraleLio.Installer.Core.Properties
{
    /// <summary>
    /// The installer's application settings (the designer class that went missing), with the
    /// settings its utilities read; App.config's applicationSettings section may override each.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ForceDeployAllFiles
        {
            get { return (bool)this["ForceDeployAllFiles"]; }
            set { this["ForceDeployAllFiles"] = value; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool ForceVerifyDeploymentOfFiles => (bool)this["ForceVerifyDeploymentOfFiles"];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool ForceRepackageRedistributables => (bool)this["ForceRepackageRedistributables"];

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool UseTransactionForSQLScript => (bool)this["UseTransactionForSQLScript"];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool DontStopOnErrorsNoMatterWhat => (bool)this["DontStopOnErrorsNoMatterWhat"];

        [ApplicationScopedSetting, DefaultSettingValue("ZENVAFENData")]
        public string DatabaseName => (string)this["DatabaseName"];

        [ApplicationScopedSetting, DefaultSettingValue("mssqlserver")]
        public string DefaultSqlServiceName => (string)this["DefaultSqlServiceName"];

        [ApplicationScopedSetting, DefaultSettingValue("JAVA_HOME")]
        public string JavaHomeEnvironmentVariable => (string)this["JavaHomeEnvironmentVariable"];

        [ApplicationScopedSetting, DefaultSettingValue("2000")]
        public int IISTaskDelayInMilliseconds => (int)this["IISTaskDelayInMilliseconds"];

        [ApplicationScopedSetting, DefaultSettingValue("Normal")]
        public SevenZip.CompressionLevel CompressionLevel => (SevenZip.CompressionLevel)this["CompressionLevel"];

        [ApplicationScopedSetting, DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection SetupFileNames => (StringCollection)this["SetupFileNames"];

        [ApplicationScopedSetting, DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection SetupFolderNames => (StringCollection)this["SetupFolderNames"];

        [ApplicationScopedSetting, DefaultSettingValue("*")]
        public string ZipMergePatchArguments => (string)this["ZipMergePatchArguments"];

        [ApplicationScopedSetting, DefaultSettingValue(@"SOFTWARE\Apache Software Foundation\Procrun 2.0\elasticsearch-service-x64\Parameters\Java")]
        public string ElasticsearchServiceJavaRegistryPath => (string)this["ElasticsearchServiceJavaRegistryPath"];

        [ApplicationScopedSetting, DefaultSettingValue("Jvm")]
        public string ElasticsearchServiceJavaRegistryKey => (string)this["ElasticsearchServiceJavaRegistryKey"];

        [ApplicationScopedSetting, DefaultSettingValue(@"jre\bin\server\jvm.dll")]
        public string ElasticsearchServiceJavaJvmDllPath => (string)this["ElasticsearchServiceJavaJvmDllPath"];
    }
}
