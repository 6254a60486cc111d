using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.Utilities;
using Xunit;

namespace jaltaRen.Tests.Wpf
{
    // The agent control settings (374's SettingsQueueSelectViewModel) and the multimedia folders
    // (377's FoldersViewModel) read the stored queue selections through SettingsPanelKeys; a
    // profile that has never stored one reads as no queue selected.
    public class SettingsPanelKeysTests
    {
        /// <summary>An extension host whose profile holds no data: every load gives null.</summary>
        private sealed class EmptyProfileHost : RealProxy
        {
            public EmptyProfileHost() : base(typeof(IExtensionHost)) { }
            public IExtensionHost Object => (IExtensionHost)GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void AProfileWithNoUnifiedOrReportingSelectionReadsAsNoneSelected()
        {
            var host = new EmptyProfileHost().Object;

            Assert.Empty(SettingsPanelKeys.UnifiedQueuesSelected(host));
            Assert.Empty(SettingsPanelKeys.ReportingQueuesSelected(host));
        }

        [Fact]
        public void AProfileWithNoIndividualSelectionReadsAsNoneSelected()
        {
            Assert.Empty(SettingsPanelKeys.IndividualQueuesSelected(new EmptyProfileHost().Object));
        }
    }
}
