/*
 * Declares an internal enum with three members, numbered 0 to 2, that selects keys, values, or
 * both.
 */
using System;

namespace jaltaRen.Tools
{
    #region  Enum
    enum IniItemTypeEnum
    {
        GetKeys = 0x00,
        GetValues = 0x01,
        GetKeysAndValues = 0x02,
    }

    #endregion 
}
