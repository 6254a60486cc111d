using System.Windows.Forms;
using Xunit;
using YourSiteExplorer.Controls;

namespace jaltaRen.Tests.YourSiteExplorer
{
    /// <summary>
    /// The employee licensing tab offers a licence only where the licence tracker's answer holds it:
    /// with no licensing service answering (no licence held) it offers none, on the employee page
    /// (hidden) or the quick setup (shown, disabled).
    /// </summary>
    public class EmployeeLicenseOptionsTests
    {
        [Fact]
        public void WithNoLicenceHeldNoEmployeeLicenceIsOffered()
        {
            using (var options = new EmployeeLicenseOptions { DisableControlsOnLicenseChanges = true })
            {
                options.RefreshLicenses();

                foreach (Control option in new Control[] { options.VoiceLicense, options.MultimediaLicense, options.ScreenPopLicense,
                    options.WorkforceSchedulingLicense, options.SupervisorLicense, options.TelephonyEndpointLicense })
                {
                    Assert.False(option.Enabled, option.Text);
                }
            }
        }
    }
}
