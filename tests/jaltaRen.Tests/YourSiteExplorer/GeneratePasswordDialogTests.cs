using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using YourSiteExplorer.Dialogs;

namespace jaltaRen.Tests.YourSiteExplorer
{
    // The employee page's password generator: nothing is handed back until Generate is clicked;
    // each click puts an 8-character password with a lower-case letter, an upper-case letter, a
    // digit and a special character in the box, and that is what the page reads back.
    public class GeneratePasswordDialogTests
    {
        [Fact]
        public void GenerateGivesAnEightCharacterPasswordOfEveryKind()
        {
            using (var dialog = new GeneratePasswordDialog())
            {
                Assert.Equal(string.Empty, dialog.getGeneratedRandomPassword());

                var generate = (Control)typeof(GeneratePasswordDialog).GetField("btnGenerate", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(generate, new object[] { EventArgs.Empty });

                var password = dialog.getGeneratedRandomPassword();
                Assert.Equal(8, password.Length);
                Assert.Contains(password, char.IsLower);
                Assert.Contains(password, char.IsUpper);
                Assert.Contains(password, char.IsDigit);
                Assert.Contains(password, c => !char.IsLetterOrDigit(c));
            }
        }
    }
}
