using System;

namespace Elderix.Routing.Common.Annotations
{
  [Flags]
  public enum ImplicitUseTargetFlags
  {
    /// <summary>
    /// The default marks only the item itself, not its members.
    /// </summary>
    Default = Itself,
    // This annotation implies that the marked item is used implicitly and should not be highlighted as unused
    Itself = 1,
    // This annotation implies that the members of the marked type should be treated implicitly as used.
    Members = 2,
    /// <summary>
    /// Itself | Members = 3.
    /// </summary>
    WithMembers = Itself | Members,
  }
}
