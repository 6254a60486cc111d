using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using jaltaRen.WinForms.SoftPhone;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // Speed calls in the softphone (268): a line button's context menu lists one item per speed
    // call, and the settings dialog's function buttons tab offers one button per speed call.
    public class SoftPhoneSpeedCallTests
    {
        [Fact]
        public void ASpeedCallItemOfALineButtonMenuIsShown()
        {
            // The key is the one the menu gives a speed call item; the check reads nothing else.
            var button = (LineAppearencePhoneButtonDefinition)FormatterServices.GetUninitializedObject(typeof(LineAppearencePhoneButtonDefinition));

            Assert.True(button.IsContextMenuVisible("SpeedCall[3]"));
        }

        [Fact]
        public void ASavedSpeedCallDeletedBeforeTheFunctionButtonsTabLeavesTheTabAndOkWorking()
        {
            var data = new SoftPhoneConfigData();
            System.Data.DataRow speedCall = data.tblSpeedCall.NewRow();
            speedCall["Name"] = "Support";
            speedCall["Number"] = "5551234";
            data.tblSpeedCall.Rows.Add(speedCall);
            var button = data.tblMainToolbarButtons.NewtblMainToolbarButtonsRow();
            button.Key = "SpeedCallEntry\nSupport\n" + speedCall["PKey"];
            button.Type = "jaltaRen.WinForms.SoftPhone.SpeedCallEntryButtonDefinition";
            button.Data = speedCall["PKey"].ToString();
            button.ImageIndex = 17;
            data.tblMainToolbarButtons.Rows.Add(button);
            data.AcceptChanges();
            speedCall.Delete();

            // The dialog's constructor needs a running softphone; the tab handler and the toolbar
            // clean-up that OK runs use only the data, the tab page and the toolbar editor.
            var dialog = (SoftPhoneConfig)FormatterServices.GetUninitializedObject(typeof(SoftPhoneConfig));
            var page = new TabPage();
            Set(dialog, "phoneConfigData", data);
            Set(dialog, "functionButtonsPage", page);
            Set(dialog, "toolbarEditor1", new ToolbarEditor());
            try
            {
                Invoke(dialog, "mainTabStrip_Selected", null, new TabControlEventArgs(page, 0, TabControlAction.Selected));
                Invoke(dialog, "removeDeletedSpeedCallsFromToolbar");

                Assert.Empty(data.tblMainToolbarButtons.Select());
            }
            finally
            {
                System.GC.SuppressFinalize(dialog);
            }
        }

        private static void Set(object target, string field, object value)
        {
            typeof(SoftPhoneConfig).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }

        private static void Invoke(object target, string method, params object[] args)
        {
            try
            {
                typeof(SoftPhoneConfig).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }
    }
}
