/*
 * Contract for a named call variable that holds untyped Data along with its category, variable
 * type, read-only flag, last update time and date, time and currency format settings.
 * GetCastedData returns the data as a typed object, ClearData empties it, and ICloneable lets
 * callers copy the variable.
 */
using System;
using jaltaRen.Framework.Common;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Ivr.Common
{
    public interface ICallVariable : ICloneable
    {
        Guid              ID { get; }
        string            Name { get; }
        string            DisplayName { get; }
        string            Category { get; set; }
        string            Description { get; set; }
        CategoryType      CategoryType { get; }
        VariableType      VariableType { get; set; }
        bool              IsReadOnly { get; }
        DataType          DataType { get; }
        object            Data { get; set; }
        DateTime          DataLastUpdated { get; set; }
        DateFormatType    DateFormatType { get; set; }
        TimeFormatType    TimeFormatType { get; set; }
        CurrencyFormatType FormatCurrencyType { get; set; }
        object            GetCastedData();
        bool              SendToScreenPop { get; set; }
        void              ClearData();
    }
}
