using System;

namespace Ignite.Annotations
{

    /// <summary>
    /// Default is Access | Assign | InstantiatedWithFixedConstructorSignature, so its value is 1 +
    /// 2 + 4 = 7.
    /// </summary>
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Applies default access and assign usage (members part)
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

        /// <summary>
        /// Applies as if you would mark the member with [UsedImplicitly]
        /// There is nothing you can apply this flag to, since for
        /// all type members ReSharper will use .Access. 
        /// </summary>
        Access = 1,
        /// <summary>
        /// Applies as if you would mark the member with [UsedImplicitly] (ItemKindFlags.FIELD only).
        /// </summary>
        Assign = 2,

        /// <summary>
        /// Values are distinct powers of two so that they can be combined as flags.
        /// </summary>
        InstantiatedWithFixedConstructorSignature = 4,

        /// <summary>
        /// Apply this flag to consider all constructors as used whenever
        /// the type is used.
        /// </summary>
        InstantiatedNoFixedConstructorSignature = 8,
    }


    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Default equals Itself (1); WithMembers combines both bits, giving 3.
        /// </summary>
        Default = Itself,
        Itself = 1,
        Members = 2,
        WithMembers = Itself | Members,
    }
}
