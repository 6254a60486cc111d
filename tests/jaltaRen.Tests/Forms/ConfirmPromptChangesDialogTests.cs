using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Xunit;
using YourSiteExplorer.Dialogs.Ivr;

namespace jaltaRen.Tests.Forms
{
    // The prompt dialog of 286 is built from Krypton controls: it lays them out from its resources,
    // shows their text, and hands back the user's choice when OK is clicked.
    public class ConfirmPromptChangesDialogTests
    {
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void DialogShowsItsControlsAndBoldsTheChosenOption()
        {
            using (var dialog = new ConfirmPromptChangesDialog())
            {
                dialog.Show();
                System.Windows.Forms.Application.DoEvents();

                var thisOnly = Find<KryptonRadioButton>(dialog, "kryptonRadioButtonApplyToThisOnly");
                var all = Find<KryptonRadioButton>(dialog, "kryptonRadioButtonApplyChangesToAll");
                var ok = Find<KryptonButton>(dialog, "kryptonButtonOk");
                Assert.True(thisOnly.Checked);
                Assert.True(thisOnly.Font.Bold);
                Assert.Equal("OK", ok.Text);
                Assert.True(ok.Visible && ok.Bounds.Bottom <= dialog.ClientSize.Height);
                Assert.True(all.Top > thisOnly.Top);

                all.PerformClick();

                Assert.True(all.Checked);
                Assert.False(thisOnly.Checked);
                Assert.True(all.Font.Bold);
                Assert.False(thisOnly.Font.Bold);
            }
        }

        [Fact]
        public void ResponseCarriesTheChoiceWhenOkIsClicked()
        {
            using (var dialog = new ConfirmPromptChangesDialog())
            {
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    Find<KryptonRadioButton>(dialog, "kryptonRadioButtonApplyChangesToAll").PerformClick();
                    Find<KryptonCheckBox>(dialog, "chkDoNotDisplay").Checked = true;
                    Find<KryptonButton>(dialog, "kryptonButtonOk").PerformClick();
                };
                timer.Start();

                ConfirmPromptChangesDialogResponse response = dialog.ShowResponseDialog(null);

                Assert.Equal(DialogResult.OK, response.DialogResult);
                Assert.True(response.ApplyToAll);
                Assert.True(response.RemindMe);
            }
        }
    }
}
