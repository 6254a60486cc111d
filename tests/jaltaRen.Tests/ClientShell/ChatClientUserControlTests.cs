using jaltaRen.WinForms.Chat;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // The status bar's chat control (268 ChatClientUserControl): a new control shows the Available
    // status beside its icon.
    public class ChatClientUserControlTests
    {
        [Fact]
        public void NewControlShowsTheAvailableStatus()
        {
            using (var control = new ChatClientUserControl())
            {
                Assert.Equal("Available", control.StatusDescription);
            }
        }
    }
}
