using jaltaRen.Ivr.Workflow.Configuration;
using Xunit;

namespace jaltaRen.Tests.Ivr
{
    /// <summary>
    /// The IVR activities' licence gates (240 ConfigProviderSingleton, read by the database,
    /// digit-pattern and callback validators): the level comes only from the licensing service's
    /// answer, so with no licensing service to ask neither gate opens.
    /// </summary>
    public class IvrLicenceGateTests
    {
        [Fact]
        public void With_no_licensing_service_answering_no_ivr_licence_level_is_held()
        {
            Assert.False(ConfigProviderSingleton.Instance.IsIvrEnterpriseLicensePremiumOrMore);
            Assert.False(ConfigProviderSingleton.Instance.IsIvrEnterpriseLicenseAdvancedOrMore);
        }
    }
}
