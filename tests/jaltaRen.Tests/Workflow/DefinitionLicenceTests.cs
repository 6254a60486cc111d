using System;
using System.Reflection;
using Elderix.Routing.Workflow.Presentation.Attributes;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using Xunit;

namespace jaltaRen.Tests.Workflow
{
    /// <summary>
    /// The designer's licence gate on an activity definition (DefinitionAttribute): the VWM licence
    /// held must reach one of the definition's licence keys. With no licence held (None) every key
    /// refuses.
    /// </summary>
    public class DefinitionLicenceTests
    {
        static bool Meets(DefinitionAttribute definition, EnterpriseVWMLicense held) =>
            (bool)typeof(DefinitionAttribute).GetMethod("MeetsEnterpriseVWMLicense", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(definition, new object[] { held });

        static DefinitionAttribute Definition(params object[] keys) =>
            new DefinitionAttribute(typeof(object), typeof(object), keys, new WorkflowType[0], new PlatformType[0],
                WorkflowToolboxVisibility.Licensed, "Name_[T]", "Desc_[T]", "Icon_[T]");

        [Fact]
        public void With_no_licence_held_the_definitions_keys_refuse()
        {
            Assert.False(Meets(Definition(EnterpriseVWMLicense.Disabled), EnterpriseVWMLicense.None));
            Assert.False(Meets(Definition(EnterpriseVWMLicense.Any), EnterpriseVWMLicense.None));
            Assert.False(Meets(Definition(EnterpriseVWMLicense.Standard, EnterpriseVWMLicense.Premium), EnterpriseVWMLicense.None));
        }

        [Fact]
        public void A_held_licence_meets_a_key_at_or_below_it_only()
        {
            Assert.True(Meets(Definition(EnterpriseVWMLicense.Standard), EnterpriseVWMLicense.Premium));
            Assert.False(Meets(Definition(EnterpriseVWMLicense.Premium), EnterpriseVWMLicense.Standard));
        }
    }
}
