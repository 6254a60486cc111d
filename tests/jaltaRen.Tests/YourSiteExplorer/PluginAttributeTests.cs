using System.Globalization;
using System.Resources;
using Xunit;
using YourSiteExplorer.Plugins.Attributes;

namespace jaltaRen.Tests.YourSiteExplorer
{
    // The plugin attributes read their display names from a resources class, which may be
    // generated as internal or as public.
    public class PluginAttributeTests
    {
        class Names : ResourceManager
        {
            public override string GetString(string name, CultureInfo culture) => name == "Tools" ? "Tools section" : null;
        }

        public class PublicResources
        {
            public static ResourceManager ResourceManager { get; } = new Names();
        }

        [Fact]
        public void SectionNameIsReadFromAPublicResourcesClass()
        {
            var section = new PluginSectionAttribute("6b8c1132-1939-4168-ba6f-52ca574e38ad", typeof(PublicResources), "Tools");

            Assert.Equal("Tools section", section.Name);
        }
    }
}
