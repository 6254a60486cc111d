/*
 * Contract for turning values into lists of prompt recordings in a given language. It handles
 * times given in seconds, numbers with a gender value, currency amounts with a variable type and
 * format, digit strings, dates with date and time formats, and sentences tied to a prompt ID.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Common;
using jaltaRen.Framework.Common;
using jaltaRen.Lookup;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Ivr.Common
{
    public interface ITextToSpeechProvider
    {
        Token                        LoggingToken { get; set; }
        List<IPromptMemberRecording> ConvertTime( int seconds, Languages language );
		/// <summary>
		/// This overload adds a flag for rounding the time to the nearest minute.
		/// </summary>
		List<IPromptMemberRecording> ConvertTime( int seconds, Languages language, bool roundToNearestMinute);
        List<IPromptMemberRecording> ConvertNumber( int number, Languages language, ePFGender gender );
        List<IPromptMemberRecording> ConvertNumber( double number, Languages language, ePFGender gender );
        List<IPromptMemberRecording> ConvertCurrency( double number, Languages language, VariableType currencyVariableType, CurrencyFormatType currencyFormat );
        List<IPromptMemberRecording> ConvertDigits( string number, Languages language );
        List<IPromptMemberRecording> ConvertDateTime( DateTime datetime, DateFormatType dateFormat, TimeFormatType timeFormat, Languages language );
        List<IPromptMemberRecording> ConvertSentence( Guid promptId, string sentence, Languages language );
    }
}
