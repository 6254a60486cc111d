using System;
using System.Windows.Forms;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Lookup;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // A right-click menu (268 ContextFunctionalityProvider) is built from the parts that the device
    // and monitor handlers return, ordered by each part's index. The parts here hold no items: Mono
    // leaves an item added to another strip in its old one, so the copying loop would never end.
    public class ContextFunctionalityProviderTests
    {
        private static ShowContextMenuEventReturnData? Part(MenuTypeOrder index) => new ShowContextMenuEventReturnData(new ContextMenuStrip(), index);

        [Fact]
        public void AMonitorPartAtAnIndexThatADeviceHandlerUsesDoesNotStopTheDeviceMenus()
        {
            var provider = new ContextFunctionalityProvider();
            provider.RegisterForShowDeviceContextMenuEvent((s, t, id, ext, st) => Part(MenuTypeOrder.eSoftPhoneCommands));
            provider.RegisterForShowMultipleDeviceContextMenuEvent((s, t, ids) => Part(MenuTypeOrder.eSoftPhoneCommands));
            provider.RegisterForShowMonitorContextMenuEvent(s => Part(MenuTypeOrder.eSoftPhoneCommands));

            Assert.Null(Record.Exception(() => provider.FireShowDeviceContextMenuEvent(this, new ContextMenuStrip(), default(DeviceTypes), Guid.NewGuid(), "100", 0)));
            Assert.Null(Record.Exception(() => provider.FireShowMultipleDeviceContextMenuEvent(this, new ContextMenuStrip(), default(DeviceTypes), new[] { Guid.NewGuid() })));
        }

        [Fact]
        public void AMonitorHandlerWithoutAPartDoesNotStopTheMonitorMenu()
        {
            var provider = new ContextFunctionalityProvider();
            provider.RegisterForShowMonitorContextMenuEvent(s => new ShowContextMenuEventReturnData(null, MenuTypeOrder.eAlarms));
            provider.RegisterForShowMonitorContextMenuEvent(s => Part(MenuTypeOrder.eSoftPhoneCommands));

            Assert.Null(Record.Exception(() => provider.FireShowMonitorContextMenuEvent(this, new ContextMenuStrip())));
        }
    }
}
