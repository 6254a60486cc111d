using jaltaRen.WinForms.Chat;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // The chat window's status panel (268 ChatClientStatusPanel): whether Busy and Do Not Disturb
    // are offered reads back as set while the status menu is closed.
    public class ChatClientStatusPanelTests
    {
        [Fact]
        public void ExtendedStateVisibleReadsBackWhileTheMenuIsClosed()
        {
            using (var panel = new ChatClientStatusPanel())
            {
                panel.ExtendedStateVisible = true;
                Assert.True(panel.ExtendedStateVisible);
                panel.ExtendedStateVisible = false;
                Assert.False(panel.ExtendedStateVisible);
            }
        }
    }
}
