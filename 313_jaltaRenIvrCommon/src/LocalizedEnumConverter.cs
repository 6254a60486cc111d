/*
 * Enum type converter that hands the given enum type and this library's resource manager to
 * ResourceEnumConverter.
 */
using jaltaRen.Common;
using jaltaRen.Ivr.Common.Properties;

namespace jaltaRen.Ivr.Common
{
    class LocalizedEnumConverter : ResourceEnumConverter
    {
        #region Constructor

        public LocalizedEnumConverter(System.Type type)
            : base(type, Resource.ResourceManager)
        {
        }

        #endregion Constructor
    }
}
