// ReSharper disable CheckNamespace

using System;

namespace UsageStatisticsUploader.Annotations {
  /// <summary>
  /// Who is accessing marked symbol
  /// </summary>
  [Flags]
  public enum ImplicitUseTargetFlags {
    /// <summary>
    /// Default is defined through Itself, so both have the value 1.
    /// </summary>
    Default = Itself,
    Itself = 1,
    /// <summary>
    /// Members of entity marked with attribute are considered used
    /// </summary>
    Members = 2,
    /// <summary>
    /// Entity marked with attribute and all its members considered used
    /// </summary>
    WithMembers = Itself | Members
  }

  /// <summary>
  /// Specify what is considered used implicitly
  /// </summary>
  [Flags]
  public enum ImplicitUseKindFlags {
    /// <summary>
    /// Default combines three flags, 1 | 2 | 4, giving 7; InstantiatedNoFixedConstructorSignature
    /// is left out.
    /// </summary>
    Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
    /// <summary>
    /// Only entity marked with attribute considered used
    /// </summary>
    Access = 1,
    /// <summary>
    /// Indicates implicit assignment to a member
    /// </summary>
    Assign = 2,
    /// <summary>
    /// Indicates implicit instantiation of a type with fixed constructor signature.
    /// That means any unused constructor parameters won't be reported as such.
    /// </summary>
    InstantiatedWithFixedConstructorSignature = 4,
    /// <summary>
    /// Indicates implicit instantiation of a type
    /// </summary>
    InstantiatedNoFixedConstructorSignature = 8,
  }
}
