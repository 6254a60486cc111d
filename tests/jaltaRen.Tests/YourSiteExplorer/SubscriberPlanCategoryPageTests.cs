using System.Reflection;
using System.Runtime.Serialization;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using Xunit;
using YourSiteExplorer.Pages;

namespace jaltaRen.Tests.YourSiteExplorer
{
    // An advanced subscriber plan is made by copying a carrier plan's pattern trees; a leaf
    // pattern that has no Children collection yet is copied as a leaf.
    public class SubscriberPlanCategoryPageTests
    {
        [Fact]
        public void CopyPatternCopiesALeafWithNoChildrenCollection()
        {
            // copyPattern reads no page state, so the page's constructor (which needs the running
            // application) is skipped.
            var page = (SubscriberPlanCategoryPage)FormatterServices.GetUninitializedObject(typeof(SubscriberPlanCategoryPage));
            DigitPattern source = DigitPattern.New();
            source.Children = new DigitPatternCollection();
            DigitPattern leaf = DigitPattern.New();
            leaf.Pattern = "9";
            source.Children.Add(leaf);
            DigitPattern target = DigitPattern.New();

            typeof(SubscriberPlanCategoryPage).GetMethod("copyPattern", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(page, new object[] { source, target });

            Assert.Single(target.Children);
            Assert.Equal("9", target.Children[0].Pattern);
        }
    }
}
