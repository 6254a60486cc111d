using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using YourSiteExplorer.NestedDesignerHost;

namespace jaltaRen.Tests.YourSiteExplorer
{
    // The workflow designer's date cell editor: a DateTime handed in fills the calendars, and OK on
    // the date-only tab stores that day at midnight as the cell's value; OK on an empty variable
    // list stores nothing rather than crashing the editor.
    public class CUCDateTimeTests
    {
        [Fact]
        public void DateOnlyOkStoresTheCalendarDayAtMidnight()
        {
            using (var editor = new CUCDateTime())
            {
                editor.DateTimeObject = new DateTime(2026, 3, 14, 9, 30, 0);
                var ok = (Control)typeof(CUCDateTime).GetField("btnOK_DateOnly", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(ok, new object[] { EventArgs.Empty });
                Assert.Equal(new DateTime(2026, 3, 14), editor.DateTimeObject);
            }
        }

        [Fact]
        public void OkOnAnEmptyVariableListStoresNothing()
        {
            using (var editor = new CUCDateTime())
            {
                var ok = (Control)typeof(CUCDateTime).GetField("btnOK_Existing", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(ok, new object[] { EventArgs.Empty });
                Assert.Null(editor.DateTimeObject);
            }
        }
    }
}
