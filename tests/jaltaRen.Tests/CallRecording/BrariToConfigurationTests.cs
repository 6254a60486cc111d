using System;
using System.IO;
using System.Net;
using System.Text;
using BrariTo.Configuration;
using Xunit;

namespace jaltaRen.Tests.CallRecording
{
    /// <summary>
    /// The recorder library's settings: an INI file read by IniProvider and turned into a settings
    /// object by ConfigurationSerializer from the attributes on its fields.
    /// </summary>
    public class BrariToConfigurationTests
    {
        [ConfigurationSection("Recorder")]
        private class RecorderSettings
        {
            [ConfigurationOption("Address")]
            public IPAddress Address = null;

            [ConfigurationOption("Port", DefaultValue = 6475)]
            public int Port = 0;

            [ConfigurationOption("Channels", DefaultValue = 8)]
            public int Channels = 0;
        }

        private static ConfigurationSerializer Serializer(string ini)
        {
            return new ConfigurationSerializer(new MemoryStream(Encoding.ASCII.GetBytes(ini)));
        }

        [Fact]
        public void SectionValuesOverrideDefaultsAndAbsentKeysKeepThem()
        {
            var settings = Serializer("port=1\n[Other]\nPort=2\n; Port=3\n[RECORDER]\naddress = 127.0.0.1\nport=7000\n").Extract<RecorderSettings>();

            Assert.Equal(IPAddress.Loopback, settings.Address);
            Assert.Equal(7000, settings.Port);
            Assert.Equal(8, settings.Channels);
        }

        [Fact]
        public void WithoutItsSectionOnlyDefaultsAreSet()
        {
            var settings = Serializer("[Other]\nPort=2\n").Extract<RecorderSettings>();

            Assert.Null(settings.Address);
            Assert.Equal(6475, settings.Port);
        }

        [Fact]
        public void AValueThatDoesNotConvertFailsTheExtract()
        {
            Assert.Throws<FormatException>(() => Serializer("[Recorder]\nPort=many\n").Extract<RecorderSettings>());
        }
    }
}
