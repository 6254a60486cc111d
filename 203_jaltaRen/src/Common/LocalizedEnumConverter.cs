using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq.Expressions;

namespace jaltaRen.Common
{
    using System;
    using System.Resources;

    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.Common.Properties;
/// <summary>
    /// A localizable enum converter
    /// </summary>
    public class LocalizedEnumConverter : ResourceEnumConverter
    {
        /// <summary>
        /// Default Localized Enum Resource converter
        /// </summary>
        public LocalizedEnumConverter()
            : this(typeof(LocalizedBaseEnum))
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizedEnumConverter" /> class.
        /// </summary>
        /// <param name="aType">The type of the enum to convert.</param>
        public LocalizedEnumConverter(Type aType)
            : base(aType, Resources.ResourceManager)
        {
        }
    }

    /// <summary>
    /// Generic form takes the enum type from T instead of a constructor argument, and reads names
    /// from the same Resources.ResourceManager as the non-generic converter. It has no
    /// parameterless fallback to LocalizedBaseEnum.
    /// </summary>
    internal class LocalizedEnumConverter<T> : ResourceEnumConverter
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizedEnumConverter" /> class.
        /// </summary>
        public LocalizedEnumConverter()
            : base(typeof(T), Resources.ResourceManager)
        {
        }
    }
}
