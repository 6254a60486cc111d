/*
 * Converts values of the given enum type through the base converter, using this assembly's
 * resource strings.
 */
using System;

namespace jaltaRen.Framework.ContactCenterManagement.Util
{
    public class LocalizedEnumConverter : jaltaRen.Common.ResourceEnumConverter
    {
        public LocalizedEnumConverter(Type aType)
            : base(aType, Properties.Resources.ResourceManager)
        {
        }
    }
}
