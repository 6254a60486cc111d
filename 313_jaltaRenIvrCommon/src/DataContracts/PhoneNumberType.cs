/*
 * Marks a phone number as internal or external, and can be serialized.
 */
using System;
using jaltaRen.Common;
using jaltaRen.Framework.Common;

namespace jaltaRen.Ivr.Common.DataContracts
{
    [Serializable]
    public enum PhoneNumberType
    {
        Internal,
        External
    }
}
