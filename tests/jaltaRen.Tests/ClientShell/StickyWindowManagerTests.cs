using System.Windows.Forms;
using jaltaRen.WinForms.Controls.ExtenderProviders;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // The client shell's sticky windows (268 StickyWindowManager): only forms are extended, each
    // form keeps its own settings until they are removed, and other controls are ignored.
    public class StickyWindowManagerTests
    {
        [Fact]
        public void OnlyFormsKeepStickySettingsAndOnlyUntilRemoved()
        {
            using (var manager = new StickyWindowManager { StickGap = 16 })
            using (var form = new Form())
            using (var other = new Form())
            using (var button = new Button())
            {
                var settings = new StickyWindowProperties(true, false, true, false);
                Assert.True(manager.CanExtend(form));
                Assert.False(manager.CanExtend(button));

                manager.SetProperties(button, settings);
                Assert.Null(manager.GetProperties(button));

                manager.SetProperties(form, settings);
                Assert.Same(settings, manager.GetProperties(form));
                Assert.Null(manager.GetProperties(other));

                manager.RemoveProperties(form);
                Assert.Null(manager.GetProperties(form));
            }
        }
    }
}
