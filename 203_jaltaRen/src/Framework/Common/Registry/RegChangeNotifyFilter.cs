using System;

namespace jaltaRen.Framework.Common.Registry
{
    /// <summary>
    /// Bits match the native registry notify filter values and combine with OR: Key | Value = 5
    /// watches subkeys and values.
    /// </summary>
    [Flags]
    public enum RegChangeNotifyFilter
    {
        /// Notify the caller if a subkey is added or deleted.
        Key      = 0x0001,
        /// Notify the caller of changes to the attributes of the key, such as the security descriptor information.
        Attribute = 0x0002,
        /// Notify the caller of changes to a value of the key. This can include adding or deleting a value, or changing an existing value.
        Value     = 0x0004,
        /// Notify the caller of changes to the security descriptor of the key.
        Security  = 0x0008
    }
}
