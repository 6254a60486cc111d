/*
 * Turns durations in seconds, integer and double numbers, currency amounts and digit strings into
 * lists of PromptStatic for a given language.
 */
using System;
using System.Collections.Generic;

using jaltaRen.Common;

namespace jaltaRen.Framework.Telephony
{
    public interface ITextToSpeechProvider
    {
        List<PromptStatic> FormatTime(Int32 seconds, string language);

        /// <summary>
        /// Number formats also take an ePFGender value.
        /// </summary>
        List<PromptStatic> FormatNumber(Int32 number, string language, ePFGender gender);

        List<PromptStatic> FormatNumber(double number, string language, ePFGender gender);

        /// <summary>
        /// Currency formatting takes separate names for the main unit and the fractional unit.
        /// </summary>
        List<PromptStatic> FormatCurrency(double number, string language, string currencyUnitName, string currencyFractionalName);

        List<PromptStatic> FormatIndividualDigits(String number, string language, ePFGender gender);
    }
}
