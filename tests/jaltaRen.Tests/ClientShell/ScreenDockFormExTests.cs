using System.Drawing;
using System.Windows.Forms;
using jaltaRen.WinForms.Controls.ExtenderProviders;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // The shell's main form docks to a screen edge through ScreenDockFormEx: docked, it spans the
    // edge at its ideal thickness in a tool-window frame; undocked, it gets its own frame back.
    public class ScreenDockFormExTests
    {
        [Fact]
        public void DockingSpansTheScreenEdgeAndUndockingRestoresTheFrame()
        {
            using (var dock = new ScreenDockFormEx { IdealSize = new Size(120, 90) })
            using (var form = new Form { FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                dock.SetScreenDockForm(form, true);
                Rectangle screen = Screen.FromControl(form).Bounds;

                dock.AppBarDock = AppBarDockStyle.ScreenLeft;
                Assert.Equal(new Rectangle(screen.Left, screen.Top, 120, screen.Height), form.Bounds);
                Assert.Equal(FormBorderStyle.SizableToolWindow, form.FormBorderStyle);

                dock.AppBarDock = AppBarDockStyle.ScreenBottom;
                Assert.Equal(new Rectangle(screen.Left, screen.Bottom - 90, screen.Width, 90), form.Bounds);

                dock.AppBarDock = AppBarDockStyle.None;
                Assert.Equal(FormBorderStyle.FixedDialog, form.FormBorderStyle);
                Assert.False(dock.IsAppBarRegistered());
            }
        }

        [Fact]
        public void ClearingTheFlagWhileDockedLetsTheFormBeResizedInItsOwnFrame()
        {
            using (var dock = new ScreenDockFormEx { IdealSize = new Size(120, 90) })
            using (var form = new Form { FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                dock.SetScreenDockForm(form, true);
                dock.AppBarDock = AppBarDockStyle.ScreenLeft;

                dock.SetScreenDockForm(form, false);
                form.Size = new Size(300, 200);

                Assert.Equal(new Size(300, 200), form.Size);
                Assert.Equal(FormBorderStyle.FixedDialog, form.FormBorderStyle);
                Assert.False(dock.IsAppBarRegistered());
            }
        }
    }
}
