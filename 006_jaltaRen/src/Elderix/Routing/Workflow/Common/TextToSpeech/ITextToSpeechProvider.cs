/*
 * Contract for turning times, numbers, currency, digit strings, dates and sentences into ordered
 * lists of prompt recordings for a given language. Every conversion returns a
 * List<IPromptMemberRecording>, and most take an isMasked flag. LoggingToken is settable so a
 * caller can attach its token to the provider.
 */
using System;
using System.Collections.Generic;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;

namespace Elderix.Routing.Workflow.Common.TextToSpeech
{
    public interface ITextToSpeechProvider
    {
        Token LoggingToken { get; set; }

        List<IPromptMemberRecording> ConvertTime(int seconds, Languages language, bool isMasked);

        /// <summary>
        /// Same as the three-argument overload, plus a roundToNearestMinute choice.
        /// </summary>
        List<IPromptMemberRecording> ConvertTime(int seconds, Languages language, bool roundToNearestMinute, bool isMasked);

        /// <summary>
        /// The int and double overloads both take an ePFGender alongside the language.
        /// </summary>
        List<IPromptMemberRecording> ConvertNumber(int number, Languages language, ePFGender gender, bool isMasked);

        List<IPromptMemberRecording> ConvertNumber(double number, Languages language, ePFGender gender, bool isMasked);

        /// <summary>
        /// Unlike the other conversions, this takes no isMasked flag; it receives a
        /// LittleCallVariable instead.
        /// </summary>
        List<IPromptMemberRecording> ConvertCurrency(double number, Languages language, LittleCallVariable variable);

        List<IPromptMemberRecording> ConvertDigits(string number, Languages language, bool isMasked);

        List<IPromptMemberRecording> ConvertDateTime(DateTime datetime, DateFormatType dateFormat, TimeFormatType timeFormat, Languages language, bool isMasked);

        /// <summary>
        /// The only conversion that also takes a prompt id with its text.
        /// </summary>
        List<IPromptMemberRecording> ConvertSentence(Guid promptId, string sentence, Languages language, bool isMasked);
    }
}
