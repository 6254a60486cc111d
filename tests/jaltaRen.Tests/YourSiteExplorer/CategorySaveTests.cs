using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Xunit;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Plugins;

namespace jaltaRen.Tests.YourSiteExplorer
{
    // Saving a category whose list is typed by the plugin interface hands the save to every
    // plugin in it.
    public class CategorySaveTests
    {
        [Fact]
        public void SavingAPluginCategoryCallsEachPluginsOnSave()
        {
            var saved = new List<object>();
            var plugin = new PluginBase();
            plugin.Save += (s, e) => saved.Add(s);
            // Built without its constructor, which needs the explorer's started section map.
            var category = (Category)FormatterServices.GetUninitializedObject(typeof(Category));
            category.DataSource = new List<IPlugin> { plugin };

            category.Save();

            Assert.Equal(new object[] { category }, saved);
        }
    }
}
