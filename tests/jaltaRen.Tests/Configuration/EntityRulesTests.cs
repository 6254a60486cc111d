using System;
using System.Linq;
using Csla;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using Xunit;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>A configuration business object (352, Entity&lt;T&gt;) made through the data portal and checked by its own rules.</summary>
    public class EntityRulesTests
    {
        [Fact]
        public void Carrier_plan_from_the_data_portal_breaks_its_name_rule_when_the_name_is_emptied_and_mends_it_when_set()
        {
            var id = Guid.NewGuid();

            CarrierPlan plan = DataPortal.Create<CarrierPlan>(id);

            Assert.Equal(id, plan.ID);
            Assert.True(plan.IsNew);

            plan.Name = "Long distance";
            plan.Name = string.Empty;
            Assert.True(plan.IsDirty);
            Assert.Contains(plan.BrokenRulesCollection, rule => rule.Property == "Name");

            plan.Name = "Long distance";
            Assert.DoesNotContain(plan.BrokenRulesCollection, rule => rule.Property == "Name");
        }
    }
}
