using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xunit;
using YourSiteExplorer.Pages;

namespace jaltaRen.Tests.YourSiteExplorer
{
    // The carrier plan's inbound numbers page stacks its grid above its editor (a horizontal
    // split): on resize the splitter goes to 60% of the parent's height, also in a parent wider
    // than it is tall.
    public class CarrierPlanInboundSplitLayoutPageTests
    {
        [Fact]
        public void ResizeInAWideParentPutsTheSplitterAtSixtyPercentOfTheHeight()
        {
            // The page's own constructor needs the running application, so only the parts the
            // resize reads are set up: its parent and its split.
            var page = (CarrierPlanInboundSplitLayoutPage)FormatterServices.GetUninitializedObject(typeof(CarrierPlanInboundSplitLayoutPage));
            var splitField = typeof(DataSplitLayoutPageBase).GetField("splitContainer", BindingFlags.Instance | BindingFlags.NonPublic);
            using (var parent = new Panel { Size = new Size(1000, 500) })
            using (var split = (SplitContainer)Activator.CreateInstance(splitField.FieldType))
            {
                split.Size = new Size(1000, 500);
                split.Orientation = Orientation.Horizontal;
                typeof(Control).GetField("parent", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, parent);
                splitField.SetValue(page, split);

                page.DataSplitLayoutPageBase_Resize(page, EventArgs.Empty);

                Assert.Equal(300, split.SplitterDistance);
            }
        }
    }
}
