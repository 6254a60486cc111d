using System.Reflection;
using System.Windows.Forms;
using Xunit;
using YourSiteExplorer.Dialogs.Ivr;

namespace jaltaRen.Tests.YourSiteExplorer
{
    // The IVR send-SMS dialog: opened on an existing message, it shows that body and its length
    // after the character-count caption.
    public class SMSDialogTests
    {
        [Fact]
        public void OpeningOnAnExistingBodyShowsItsLength()
        {
            using (var dialog = new SMSDialog("1000", "2000", "Hello"))
            {
                var count = (Label)typeof(SMSDialog).GetField("lblCharacterCount", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                Assert.Equal("Hello", dialog.Body);
                Assert.EndsWith(": 5", count.Text);
            }
        }
    }
}
