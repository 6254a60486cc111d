using jaltaRen.Services.DataSynchronizationService;
using Xunit;

namespace jaltaRen.Tests.Services
{
    // 210's log window, which `DataSynchronizationService.exe /form` opens: its designer resources
    // (the buttons' images and the window's icon) load from the embedded mainform.resx.
    public class DataSynchronizationMainformTests
    {
        [Fact]
        public void MainformLoadsItsDesignerResources()
        {
            using (var form = new Mainform())
            {
                Assert.NotNull(form.Icon);
            }
        }
    }
}
