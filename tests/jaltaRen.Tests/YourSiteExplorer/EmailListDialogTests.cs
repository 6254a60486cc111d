using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using YourSiteExplorer.Dialogs;

namespace jaltaRen.Tests.YourSiteExplorer
{
    // The address list dialog (queue email addresses, SMTP relay hosts): Add takes a new, well-formed
    // entry of the dialog's kind and clears the box, refuses a malformed or repeated one (Enter on an
    // empty box adds nothing), and the down button moves the selected entry one place on, keeping
    // it selected.
    public class EmailListDialogTests
    {
        static T Field<T>(EmailListDialog dialog, string name) =>
            (T)typeof(EmailListDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);

        static void Click(EmailListDialog dialog, string button) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Field<Control>(dialog, button), new object[] { EventArgs.Empty });

        static string[] Entries(EmailListDialog dialog) => dialog.GetList().Items.Cast<object>().Select(o => o.ToString()).ToArray();

        [Fact]
        public void AddTakesANewWellFormedAddressOnly()
        {
            using (var dialog = new EmailListDialog())
            {
                var box = Field<TextBox>(dialog, "NewValue");
                box.Text = "agent@example.com";
                Click(dialog, "AddButton");
                Assert.Equal(new[] { "agent@example.com" }, Entries(dialog));
                Assert.Equal(string.Empty, box.Text);

                box.Text = "agent@example.com";
                Click(dialog, "AddButton");
                box.Text = "not an address";
                Click(dialog, "AddButton");
                Assert.Equal(new[] { "agent@example.com" }, Entries(dialog));
                Assert.Equal("not an address", box.Text);
            }
        }

        [Fact]
        public void EnterOnAnEmptyBoxAddsNothing()
        {
            using (var dialog = new EmailListDialog())
            {
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(Field<TextBox>(dialog, "NewValue"), new object[] { new KeyEventArgs(Keys.Return) });
                Assert.Empty(Entries(dialog));
            }
        }

        [Fact]
        public void AnIpAddressListTakesAddressesAndHostNamesButNoOtherText()
        {
            using (var dialog = new EmailListDialog(EmailListDialog.DialogFormat.IPAddress))
            {
                var box = Field<TextBox>(dialog, "NewValue");
                foreach (var entry in new[] { "127.0.0.1", "mail.example.com", "not a host!" })
                {
                    box.Text = entry;
                    Click(dialog, "AddButton");
                }
                Assert.Equal(new[] { "127.0.0.1", "mail.example.com" }, Entries(dialog));
            }
        }

        [Fact]
        public void DownMovesTheSelectedEntryOnePlaceAndKeepsItSelected()
        {
            using (var dialog = new EmailListDialog())
            {
                var list = dialog.GetList();
                list.Items.AddRange(new object[] { "a@example.com", "b@example.com", "c@example.com" });
                list.SelectedIndex = 0;
                Click(dialog, "buttonDown");
                Assert.Equal(new[] { "b@example.com", "a@example.com", "c@example.com" }, Entries(dialog));
                Assert.Equal(1, list.SelectedIndex);

                list.ClearSelected();
                list.SelectedIndex = 2;
                Click(dialog, "buttonDown");
                Assert.Equal(new[] { "b@example.com", "a@example.com", "c@example.com" }, Entries(dialog));
            }
        }
    }
}
