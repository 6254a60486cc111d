using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using Xunit;

namespace jaltaRen.Tests.Configuration
{
    // Copying a carrier plan copies its pattern trees; a leaf pattern that has no Children
    // collection yet (one just added, not saved) is copied as a leaf.
    public class CarrierPlanCopyTests
    {
        [Fact]
        public void CopyCopiesAnOutboundLeafWithNoChildrenCollection()
        {
            CarrierPlan plan = CarrierPlan.New();
            plan.Name = "Long distance";
            DigitPattern leaf = DigitPattern.New();
            leaf.Pattern = "9";
            plan.GetOutboundPatternRoot().Children.Add(leaf);

            var copy = (CarrierPlan)plan.Copy();

            Assert.Single(copy.GetOutboundPatternRoot().Children);
            Assert.Equal("9", copy.GetOutboundPatternRoot().Children[0].Pattern);
        }
    }
}
