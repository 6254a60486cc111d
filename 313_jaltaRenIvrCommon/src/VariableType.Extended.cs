/*
 * Lists the kinds of call variable, numbered 0 to 19, with Unspecified as the default.
 * ICallVariable.VariableType holds one, and ITextToSpeechProvider.ConvertCurrency takes one
 * alongside a CurrencyFormatType as its currency variable type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using jaltaRen.Common;
using jaltaRen.Framework.Common;

namespace jaltaRen.Ivr.Common
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum VariableType
    {
        Unspecified         = 0,
        DN                  = 1,
        Digits              = 2,
        Number              = 3,
        Queue               = 4,
        PromptEntity        = 5,
        PromptRecording     = 6,
        Currency_Dollars    = 7,
        Currency_Euros      = 8,
        Currency_Pounds     = 9,
        Subroutine          = 10,
        HuntGroup           = 11,
        DateTime            = 12,
        DTMFDATETIME        = 13,
        DTMFCURRENCY        = 14,
        DTMFNUMBER          = 15,
        DTMFPERCENT         = 16,
        UnsignedInteger     = 17,
        BigInteger          = 18,
        Integer             = 19
    }
}
