using System.Configuration;
using System.IO;
using jaltaRen.Framework.Common.Configuration;
using Xunit;

namespace jaltaRen.Tests.Framework.Configuration
{
    /// <summary>
    /// A settings class served by GlobalApplicationSettingsProvider takes the values the shared
    /// settings file gives for its section over its own defaults.
    /// </summary>
    public class GlobalApplicationSettingsTests
    {
        [SettingsProvider(typeof(GlobalApplicationSettingsProvider))]
        private sealed class SharedSettings : ApplicationSettingsBase
        {
            [ApplicationScopedSetting, DefaultSettingValue("5")]
            public int RetryCount { get { return (int)this["RetryCount"]; } }

            [ApplicationScopedSetting, DefaultSettingValue("False")]
            public bool Enabled { get { return (bool)this["Enabled"]; } }

            [ApplicationScopedSetting, DefaultSettingValue("keep")]
            public string Untouched { get { return (string)this["Untouched"]; } }
        }

        [SettingsProvider(typeof(GlobalApplicationSettingsProvider))]
        private sealed class TimeoutSettings : ApplicationSettingsBase
        {
            [ApplicationScopedSetting, DefaultSettingValue("1")]
            public int Timeout { get { return (int)this["Timeout"]; } }
        }

        [Fact]
        public void SharedFileOverridesTheSettingsOfItsSection()
        {
            string group = typeof(SharedSettings).FullName;
            string file = Path.Combine(Path.GetTempPath(), "GlobalApplicationSettingsTests.config");
            File.WriteAllText(file,
                "<?xml version=\"1.0\"?><ApplicationSettings>" +
                Entry("ALL", group, "RetryCount", "9") +
                Entry("", group, "Enabled", "yes") +
                Entry("ALL", "some.other.Settings", "Untouched", "changed") +
                "</ApplicationSettings>");
            try
            {
                GlobalApplicationSettingsWatcher.Instance.GlobalApplicationSettingsFile = file;
                var settings = new SharedSettings();

                Assert.Equal(9, settings.RetryCount);
                Assert.True(settings.Enabled);
                Assert.Equal("keep", settings.Untouched);
            }
            finally
            {
                GlobalApplicationSettingsWatcher.Instance.StopMonitoring();
                File.Delete(file);
            }
        }

        [Fact]
        public void EntryForAnotherApplicationLeavesTheSharedEntry()
        {
            string group = typeof(TimeoutSettings).FullName;
            string file = Path.Combine(Path.GetTempPath(), "GlobalApplicationSettingsTests.Other.config");
            File.WriteAllText(file,
                "<?xml version=\"1.0\"?><ApplicationSettings>" +
                Entry("", group, "Timeout", "7") +
                Entry("SomeOtherApplication", group, "Timeout", "3") +
                "</ApplicationSettings>");
            try
            {
                GlobalApplicationSettingsWatcher.Instance.GlobalApplicationSettingsFile = file;

                Assert.Equal(7, new TimeoutSettings().Timeout);
            }
            finally
            {
                GlobalApplicationSettingsWatcher.Instance.StopMonitoring();
                File.Delete(file);
            }
        }

        private static string Entry(string application, string group, string name, string value)
        {
            return string.Format("<ApplicationSetting><Application>{0}</Application><SectionGroup>{1}</SectionGroup><Name>{2}</Name><Value>{3}</Value></ApplicationSetting>",
                application, group, name, value);
        }
    }
}
