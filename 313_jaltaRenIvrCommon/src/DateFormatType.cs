/*
 * Lists date layouts, such as those ITextToSpeechProvider.ConvertDateTime takes; most names give
 * the field order, for example MMDDYYYY, and None is -1, so DDMM is 0.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using jaltaRen.Common;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Ivr.Common
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum DateFormatType
    {
        None        = -1, 
        DDMM        = 0, 
        MMDD        = 1, 
        DDMMYY      = 2, 
        MMDDYY      = 3,
		MMDDNoYear  = 4,
        DDMMNoYear  = 5,
        MMDDYYYY = 6,
        DDMMYYYY = 7,
        ddddMMMMMddyyyyhh = 8,
        dddyydoMMMdyhh = 9,
        OnlydddyydoMMMddyyyy = 10
    }
}
