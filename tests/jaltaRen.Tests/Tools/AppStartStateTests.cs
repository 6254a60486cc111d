using AppStart.States;
using Xunit;

namespace jaltaRen.Tests.Tools
{
    // AppStart tells the updater service which client to update by a custom command code, read
    // from its applicationId setting.
    public class AppStartStateTests
    {
        [Fact]
        public void TheDefaultApplicationIdIsTheContactCenterClientsUpdateCommand()
        {
            Assert.Equal(200, new AppStartState().Mode);
        }
    }
}
