using System.Drawing;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.WinForms.CustomControls;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // A card monitor's IM state field reads the contact's ChatUserStatus off the card's data and
    // names the image group it is painted with.
    public class IMStateImageFieldTests
    {
        public class Contact
        {
            public ChatUserStatus Status { get; set; }
        }

        private static object ImageFor(ChatUserStatus status)
        {
            return new IMStateImageField("Status", Rectangle.Empty).ExtractValue(new Contact { Status = status });
        }

        [Fact]
        public void PresenceStatesCollapseIntoTheirImageGroups()
        {
            Assert.Equal("Offline", ImageFor(ChatUserStatus.UnRegistered));
            Assert.Equal("DND", ImageFor(ChatUserStatus.DoNotDisturb));
            Assert.Equal("Busy", ImageFor(ChatUserStatus.AnsweringInbound));
            Assert.Equal("Idle", ImageFor(ChatUserStatus.Available));
            Assert.Equal("Away", ImageFor(ChatUserStatus.WorkNotReady));
            Assert.Equal("Unknown", ImageFor(ChatUserStatus.Online));
        }
    }
}
