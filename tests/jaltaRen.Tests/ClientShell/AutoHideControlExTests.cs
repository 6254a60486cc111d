using System.Windows.Forms;
using jaltaRen.WinForms.Controls;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // A panel docked to an edge that 268 AutoHideControlEx shrinks to a strip: turning auto-hide
    // off gives the panel back the size it had when it was registered.
    public class AutoHideControlExTests
    {
        [Fact]
        public void TurningAutoHideOffGivesThePanelItsFullSizeBack()
        {
            using (var autoHide = new AutoHideControlEx())
            using (var panel = new Panel { Dock = DockStyle.Top, Height = 80 })
            {
                Assert.False(autoHide.GetAutoHide(panel));

                autoHide.SetAutoHide(panel, true);
                autoHide.SetAutoHide(panel, true);
                Assert.Equal(autoHide.HiddenSize, panel.Height);

                autoHide.SetAutoHide(panel, false);
                Assert.Equal(80, panel.Height);
                Assert.False(autoHide.GetAutoHide(panel));
            }
        }
    }
}
