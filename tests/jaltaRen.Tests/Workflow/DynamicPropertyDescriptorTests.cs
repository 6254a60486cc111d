using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Xunit;

namespace jaltaRen.Tests.Workflow
{
    /// <summary>
    /// The designer's property grid asks each row's descriptor (DynamicPropertyDescriptor, built
    /// by ModelItemAdapter from the step's properties) whether the user may edit it.
    /// </summary>
    public class DynamicPropertyDescriptorTests
    {
        class Step
        {
            public string DisplayName { get; set; }
            public string Summary { get { return DisplayName; } }
        }

        [Fact]
        public void A_property_with_a_setter_is_editable_and_a_get_only_one_is_read_only()
        {
            Assert.False(new DynamicPropertyDescriptor(typeof(Step).GetProperty("DisplayName")).IsReadOnly);
            Assert.True(new DynamicPropertyDescriptor(typeof(Step).GetProperty("Summary")).IsReadOnly);
        }
    }
}
