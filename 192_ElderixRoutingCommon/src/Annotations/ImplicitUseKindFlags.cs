using System;

namespace Elderix.Routing.Common.Annotations
{
  /// <summary>
  /// Flags: values combine bitwise, so each single value must stay a distinct power of two.
  /// </summary>
  [Flags]
  public enum ImplicitUseKindFlags
  {
    // Used with classes which are created with dependency injection libraries.
    Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
    // Reference: Entity with this attribute will be never reported as unused.
    Access = 1,
    // Reference: Entity with this attribute will never be reported as unused when assigned.
    Assign = 2,
    // Reference: Class with this attribute will be never reported as unused when constructor with fixed signature is used.
    InstantiatedWithFixedConstructorSignature = 4,
    // Reference: Class with this attribute will be never reported as unused when any constructor is used.
    InstantiatedNoFixedConstructorSignature = 8,
  }
}
