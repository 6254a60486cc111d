using System.Collections.Generic;
using DraleLio.Installer.Core.Utilities.Wrappers;
using Xunit;

namespace jaltaRen.Tests.Installer
{
    /// <summary>
    /// The installer's tasks read their settings through DefaultSettingsWrapper: the installer's
    /// own settings, unless an override has been set in their place.
    /// </summary>
    public class DefaultSettingsWrapperTests
    {
        [Fact]
        public void SettingsAnswerUntilAnOverrideTakesTheirPlace()
        {
            try
            {
                DefaultSettingsWrapper.SetOverride(null);
                Assert.Equal("ZENVAFENData", DefaultSettingsWrapper.DatabaseName);
                Assert.False(DefaultSettingsWrapper.ForceDeployAllFiles);
                Assert.Equal(SevenZip.CompressionLevel.Normal, DefaultSettingsWrapper.CompressionLevel);

                DefaultSettingsWrapper.SetOverride(new Dictionary<string, object> { { "DatabaseName", "Other" }, { "ForceDeployAllFiles", "true" } });
                Assert.Equal("Other", DefaultSettingsWrapper.DatabaseName);
                Assert.True(DefaultSettingsWrapper.ForceDeployAllFiles);
                Assert.Throws<KeyNotFoundException>(() => DefaultSettingsWrapper.ForceVerifyDeploymentOfFiles);
            }
            finally
            {
                DefaultSettingsWrapper.SetOverride(null);
            }
        }
    }
}
