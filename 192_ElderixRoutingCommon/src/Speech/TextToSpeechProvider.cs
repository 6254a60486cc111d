#region Namespaces

using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.TextToSpeech;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Prompt;
using jaltaRen.Common;
using Elderix.Routing.Workflow.Common.Telephony;
using Variable = Elderix.Routing.Workflow.Common.Variable;

#endregion

namespace Elderix.Routing.Common.Speech
{
    /// <summary>
    /// TTS Provider class.
    /// </summary>
    public class TextToSpeechProvider : ITextToSpeechProvider
    {
        /// <summary>
        /// The LoggingToken assocated with the call variable.
        /// </summary>
        public Token LoggingToken { get; set; }

        /// <summary>
        /// Returns the maximum value that can be read back in the given language
        /// </summary>
        /// <param name="language"></param>
        /// <returns></returns>
        public int GetMaxReadbackValueByLanguage(Languages language)
        {
            // Languages not listed here get the lower limit of 999999 (six digits). The listed
            // ones allow 999999999 (nine digits), so callers that clamp or validate input against
            // this value accept larger numbers only for those languages.
            switch (language)
            {
                // English, French, Spanish and German read back supports values up to the billions
                case Languages.English_UnitedStates:
                case Languages.French_France:
                case Languages.Spanish_Spain:
                case Languages.English_Canada:
                case Languages.German_Germany:
                case Languages.French_Canada:
                case Languages.Spanish_Chile:
                    return 999999999;
                default:
                    return 999999;
            }
        }

        #region Public Methods

        /// <summary>
        /// This method Converts time in seconds to speech prompts
        /// </summary>
        /// <param name="seconds">Number of seconds to be spoken</param>
        /// <param name="language">Language to speak in</param>
        /// <param name="isMasked">Indicates the value is masked or not</param>
        /// <returns>List of prompts to speak</returns>
        public List<IPromptMemberRecording> ConvertTime(int seconds, Languages language, bool isMasked)
        {
            // Default of False for wait time
            return ConvertTime(seconds, language, false, isMasked);
        }
        
        /// <summary>
        /// This method Converts time in seconds to speech prompts
        /// </summary>
        /// <param name="seconds">Number of seconds to be spoken</param>
        /// <param name="language">Language to speak in</param>
        /// <param name="roundToNearestMinute">Whether to round to nearest minute</param>
        /// <param name="isMasked">Indicates the value is masked or not</param>
        /// <returns>List of prompts to speak</returns>
        public List<IPromptMemberRecording> ConvertTime(int seconds, Languages language, bool roundToNearestMinute, bool isMasked)
        {
            List<IPromptMemberRecording> returnPromptList = new List<IPromptMemberRecording>();

            // Timing starts before the conversion. The performance entry below is written on
            // success and on failure alike, so the logged duration includes the time taken to
            // throw and log an exception.
            DateTime executionStartTime = DateTime.Now;

            // A negative seconds value gives a negative TimeSpan rather than an error. Any int
            // fits in a TimeSpan, so this line cannot overflow; a range check here would have to
            // be added explicitly.
            TimeSpan time = new TimeSpan(0, 0, seconds);
            // The language providers drop the seconds when rounding, so the span is rounded to
            // whole minutes here: 2:59 is read as three minutes, 2:29 as two.
            if (roundToNearestMinute)
            {
                time = TimeSpan.FromMinutes(Math.Round(time.TotalMinutes, MidpointRounding.AwayFromZero));
            }

            // Any exception from a language provider is logged and swallowed. The caller then gets
            // whatever the list holds, normally an empty list, and never sees the exception.
            try
            {
                // Russian has no case here, unlike in the number and currency conversions. It
                // reaches the default branch and is spoken with the English rules.
                switch (language)
                {
                    case Languages.French_France:
                    case Languages.French_Canada:
                        returnPromptList.AddRange(FrenchSpeechProvider.ConvertTime(time, language, roundToNearestMinute, isMasked));
                        break;
                    case Languages.Spanish_Spain:
                    case Languages.Spanish_Chile:
                        returnPromptList.AddRange(SpanishSpeechProvider.ConvertTime(time, language, roundToNearestMinute, isMasked));
                        break;
                    case Languages.Italian_Italy:
                        returnPromptList.AddRange(ItalianSpeechProvider.ConvertTime(time, language, roundToNearestMinute, isMasked));
                        break;
                    case Languages.Portuguese_Portugal:
                        returnPromptList.AddRange(PortugueseSpeechProvider.ConvertTime(time, language, roundToNearestMinute, isMasked));
                        break;
                    case Languages.Chinese_Simplified:
                        returnPromptList.AddRange(ChineseSpeechProvider.ConvertTime(time, language, roundToNearestMinute, isMasked));
                        break;
                    case Languages.Dutch_TheNetherlands:
                        returnPromptList.AddRange(DutchSpeechProvider.ConvertTime(time, language, roundToNearestMinute, isMasked));
                        break;
                    case Languages.English_UnitedStates:
                    case Languages.English_Canada:
                        returnPromptList.AddRange(EnglishSpeechProvider.ConvertTime(time, language, roundToNearestMinute, isMasked));
                        break;
                    case Languages.German_Germany:
                        returnPromptList.AddRange(GermanSpeechProvider.ConvertTime(time, language, roundToNearestMinute, isMasked));
                        break;
                    // Unlisted languages are converted as Languages.English_UnitedStates rather than with their
                    // own value, so the English provider only ever sees an English language value
                    // from this branch.
                    default:
                        returnPromptList.AddRange(EnglishSpeechProvider.ConvertTime(time, Languages.English_UnitedStates, roundToNearestMinute, isMasked));
                        break;
                }
            }
            catch (Exception ex)
            {
                // The list is still returned after this. A failed conversion plays nothing instead
                // of ending the call flow.
                Logger.Log(this, ex);
            }

            Logger.Log(Level.Informational, LoggingTokens.Performance, "{0} - PERFORMANCE - Completed Converting Time in {1}s", this, DateTime.Now.Subtract(executionStartTime).TotalSeconds);

            return returnPromptList;
        }

        /// <summary>
        /// Converts a number to spoken prompts
        /// </summary>
        /// <param name="number">Value of number to speak</param>
        /// <param name="language">Language to speak in</param>
        /// <param name="gender">Gender of the number</param>
        /// <param name="isMasked">Indicates the value is masked or not</param>
        /// <returns>List of prompts to be played</returns>
        public List<IPromptMemberRecording> ConvertNumber(int number, Languages language, ePFGender gender, bool isMasked)
        {
            List<IPromptMemberRecording> returnPromptList = new List<IPromptMemberRecording>();

            DateTime executionStartTime = DateTime.Now;

            try
            {
                // Only the French, Spanish, Italian and Portuguese providers take the gender. For
                // every other language the gender is logged here but has no effect on the prompts.
                Logger.Log(this, Level.Informational, string.Format("{0} - FormatNumber [{1}] Language [{2}] Gender [{3}]", this,
                    isMasked ? (object)"****" : number, language, gender));

                switch (language)
                {
                    case Languages.French_France:
                    case Languages.French_Canada:
                        returnPromptList.AddRange(FrenchSpeechProvider.ConvertNumber(number, language, gender, isMasked));
                        break;
                    case Languages.Spanish_Spain:
                    case Languages.Spanish_Chile:
                        returnPromptList.AddRange(SpanishSpeechProvider.ConvertNumber(number, language, gender, isMasked));
                        break;
                    case Languages.Italian_Italy:
                        returnPromptList.AddRange(ItalianSpeechProvider.ConvertNumber(number, language, gender, isMasked));
                        break;
                    case Languages.Portuguese_Portugal:
                        returnPromptList.AddRange(PortugueseSpeechProvider.ConvertNumber(number, language, gender, isMasked));
                        break;
                        case Languages.Chinese_Simplified:
                        returnPromptList.AddRange(ChineseSpeechProvider.ConvertNumber(number, language, isMasked));
                        break;
                    case Languages.Dutch_TheNetherlands:
                        returnPromptList.AddRange(DutchSpeechProvider.ConvertNumber(number, language, isMasked));
                        break;
                    case Languages.English_UnitedStates:
                    case Languages.English_Canada:
                        returnPromptList.AddRange(EnglishSpeechProvider.ConvertNumber(number, language, isMasked));
                        break;
                    // Russian uses its own provider for numbers, even though time conversion falls
                    // back to English for it.
                    case Languages.Russian_Russia:
                        returnPromptList.AddRange(RussianSpeechProvider.ConvertNumber(number, language, isMasked));
                        break;
                    case Languages.German_Germany:
                        returnPromptList.AddRange(GermanSpeechProvider.ConvertNumber(number, language, isMasked));
                        break;
                    // Irish uses the English number rules but keeps Languages.Irish as the
                    // language value. Any language-specific lookup inside the English provider
                    // therefore sees Irish, not English.
                    case Languages.Irish:
                        returnPromptList.AddRange(EnglishSpeechProvider.ConvertNumber(number, language, isMasked));
                        break;
                    // Unlisted languages are forced to Languages.English_UnitedStates, which differs from the
                    // double overload below.
                    default:
                        returnPromptList.AddRange(EnglishSpeechProvider.ConvertNumber(number, Languages.English_UnitedStates, isMasked));
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            Logger.Log(Level.Informational, LoggingTokens.Performance, "{0} - PERFORMANCE - Completed Converting Number in {1}s", this, DateTime.Now.Subtract(executionStartTime).TotalSeconds);

            return returnPromptList;
        }

        /// <summary>
        /// Converts a number to spoken prompts
        /// </summary>
        /// <param name="number">Value of number to speak</param>
        /// <param name="language">Language to speak in</param>
        /// <param name="gender">Gender of the number</param>
        /// <param name="isMasked">Indicates the value is masked or not</param>
        /// <returns>List of prompts to be played</returns>
        public List<IPromptMemberRecording> ConvertNumber(double number, Languages language, ePFGender gender, bool isMasked)
        {
            List<IPromptMemberRecording> returnPromptList = new List<IPromptMemberRecording>();

            DateTime executionStartTime = DateTime.Now;

            try
            {
                // Unlike the int overload, this message also records isMasked. A masked value is
                // written as "****".
                Logger.Log(this, Level.Informational, string.Format("{0} - FormatNumber [{1}] Language [{2}] Gender [{3}] IsMasked [{4}]", this,
                    isMasked ? (object)"****" : number, language, gender, isMasked));

                switch (language)
                {
                    case Languages.French_France:
                    case Languages.French_Canada:
                        returnPromptList.AddRange(FrenchSpeechProvider.ConvertNumber(number, language, gender, isMasked));
                        break;
                    case Languages.Spanish_Spain:
                    case Languages.Spanish_Chile:
                        returnPromptList.AddRange(SpanishSpeechProvider.ConvertNumber(number, language, gender, isMasked));
                        break;
                    case Languages.Italian_Italy:
                        returnPromptList.AddRange(ItalianSpeechProvider.ConvertNumber(number, language, gender, isMasked));
                        break;
                    case Languages.Portuguese_Portugal:
                        returnPromptList.AddRange(PortugueseSpeechProvider.ConvertNumber(number, language, gender, isMasked));
                        break;
                    case Languages.Chinese_Simplified:
                        returnPromptList.AddRange(ChineseSpeechProvider.ConvertNumber(number, language, isMasked));
                        break;
                    case Languages.Dutch_TheNetherlands:
                        returnPromptList.AddRange(DutchSpeechProvider.ConvertNumber(number, language, isMasked));
                        break;
                    case Languages.Russian_Russia:
                        returnPromptList.AddRange(RussianSpeechProvider.ConvertNumber(number, language, isMasked));
                        break;
                    case Languages.German_Germany:
                        returnPromptList.AddRange(GermanSpeechProvider.ConvertNumber(number, language, isMasked));
                        break;
                    // English, English Canada and every unlisted language share this branch. The
                    // original language value is passed through unchanged rather than being
                    // replaced with Languages.English_UnitedStates, and Irish lands here as well.
                    case Languages.English_UnitedStates:
                    case Languages.English_Canada:
                    default:
                        returnPromptList.AddRange(EnglishSpeechProvider.ConvertNumber(number, language, isMasked));
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            Logger.Log(Level.Informational, LoggingTokens.Performance, "{0} - PERFORMANCE - Completed Converting Number in {1}s", this, DateTime.Now.Subtract(executionStartTime).TotalSeconds);

            return returnPromptList;
        }

        /// <summary>
        /// Converts a date[time] to spoken prompts
        /// </summary>
        /// <param name="datetime">Date and time value to speak</param>
        /// <param name="dateFormat">Date format of datetime to speak</param>
        /// <param name="timeFormat">Time format of datetime to speak</param>
        /// <param name="language">Language to speak in</param>
        /// <param name="isMasked">Indicates the value is masked or not</param>
        /// <returns>List of prompts to be played</returns>

        public List<IPromptMemberRecording> ConvertDateTime(DateTime datetime, DateFormatType dateFormat,
            TimeFormatType timeFormat, Languages language, bool isMasked)
        {
            List<IPromptMemberRecording> returnPromptList = new List<IPromptMemberRecording>();

            DateTime executionStartTime = DateTime.Now;

            try
            {
                Logger.Log(this, Level.Informational, string.Format("{0} - FormatNumber [{1}] Language [{2}] IsMasked [{3}]", this,
                    isMasked ? (object)"****" : datetime, language, isMasked));

                // Only Spanish Mexico and Italian use a language-specific date provider. Spanish,
                // all other listed languages and the default all use the shared base conversion
                // with the language value unchanged. Adding a language-specific provider means
                // moving its case away from the shared base call.
                switch (language)
                {
                    case Languages.French_France:
                    case Languages.French_Canada:
                        // LoggingToken is passed exactly as it was set on this instance. It has no
                        // default here, so it stays unset unless the caller assigns it before
                        // converting.
                        returnPromptList.AddRange(BaseSpeechProvider.ConvertDateTime(datetime, dateFormat, timeFormat, language, LoggingToken, isMasked));
                        break;
                    case Languages.Spanish_Spain:
                        returnPromptList.AddRange(BaseSpeechProvider.ConvertDateTime(datetime, dateFormat, timeFormat, language, LoggingToken, isMasked));
                        break;
                     case Languages.Spanish_Chile:
                        returnPromptList.AddRange(SpanishSpeechProvider.ConvertDateTime(datetime, dateFormat, timeFormat, language, LoggingToken, isMasked));
                        break;
                    case Languages.Italian_Italy:
                        returnPromptList.AddRange(ItalianSpeechProvider.ConvertDateTime(datetime, dateFormat, timeFormat, language, LoggingToken, isMasked));
                        break;
                    case Languages.Portuguese_Portugal:
                        returnPromptList.AddRange(BaseSpeechProvider.ConvertDateTime(datetime, dateFormat, timeFormat, language, LoggingToken, isMasked));
                        break;
                    case Languages.Chinese_Simplified:
                        returnPromptList.AddRange(BaseSpeechProvider.ConvertDateTime(datetime, dateFormat, timeFormat, language, LoggingToken, isMasked));
                        break;
                    case Languages.Dutch_TheNetherlands:
                        returnPromptList.AddRange(BaseSpeechProvider.ConvertDateTime(datetime, dateFormat, timeFormat, language, LoggingToken, isMasked));
                        break;
                    case Languages.English_UnitedStates:
                    case Languages.English_Canada:
                        returnPromptList.AddRange(BaseSpeechProvider.ConvertDateTime(datetime, dateFormat, timeFormat, language, LoggingToken, isMasked));
                        break;
                    case Languages.Russian_Russia:
                        returnPromptList.AddRange(BaseSpeechProvider.ConvertDateTime(datetime, dateFormat, timeFormat, language, LoggingToken, isMasked));
                        break;
                    case Languages.German_Germany:
                        returnPromptList.AddRange(BaseSpeechProvider.ConvertDateTime(datetime, dateFormat, timeFormat, language, LoggingToken, isMasked));
                        break;
                    default:
                        returnPromptList.AddRange(BaseSpeechProvider.ConvertDateTime(datetime, dateFormat, timeFormat, language, LoggingToken, isMasked));
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            Logger.Log(Level.Informational, LoggingTokens.Performance, "{0} - PERFORMANCE - Completed Converting Number in {1}s", this, DateTime.Now.Subtract(executionStartTime).TotalSeconds);

            return returnPromptList;
        }

        /// <summary>
        /// Converts a currency variable number to spoken prompts
        /// </summary>
        /// <param name="number">Value of number to speak</param>
        /// <param name="language">Language to speak in</param>
        /// <param name="variable">The type of currency being spoken in</param>
        /// <returns>List of prompts to be played</returns>
        public List<IPromptMemberRecording> ConvertCurrency(double number, Languages language, LittleCallVariable variable)
        {
            List<IPromptMemberRecording> returnPromptList = new List<IPromptMemberRecording>();

            DateTime executionStartTime = DateTime.Now;

            // Both names start empty. A currency without a minor unit spoken, or an unrecognised
            // variable, is passed on to the providers with empty strings rather than stopping
            // here.
            var dollars = String.Empty;
            var cents = String.Empty;

            #region Determine Currency Used Based on VariableType

            // Determine Dollars versus cents

            if (variable.VariableType == Variable.VariableType.Currency_Dollars &&
                variable.FormatCurrencyType == CurrencyFormatType.DollarsAndCents)
            {
                dollars = @"Dollars";
                cents = @"Cents";
            }
            else if (variable.VariableType == Variable.VariableType.Currency_Dollars &&
                     variable.FormatCurrencyType == CurrencyFormatType.DollarsOnly)
            {
                // The whole-unit format leaves cents empty. The provider receives an empty
                // minor-unit name and works out from that how to speak the value.
                dollars = @"Dollars";
            }
            else if (variable.VariableType == Variable.VariableType.Currency_Euros &&
                     variable.FormatCurrencyType == CurrencyFormatType.DollarsAndCents)
            {
                dollars = @"Euros";
                cents = @"Cents";
            }
            else if (variable.VariableType == Variable.VariableType.Currency_Euros &&
                     variable.FormatCurrencyType == CurrencyFormatType.DollarsOnly)
            {
                dollars = @"Euros";
            }
            else if (variable.VariableType == Variable.VariableType.Currency_Pounds &&
                     variable.FormatCurrencyType == CurrencyFormatType.DollarsAndCents)
            {
                dollars = @"Pounds";
                cents = @"Pence";
            }
            else if (variable.VariableType == Variable.VariableType.Currency_Pounds &&
                     variable.FormatCurrencyType == CurrencyFormatType.DollarsOnly)
            {
                dollars = @"Pounds";
            }
            else
            {
                // This only logs. The conversion still runs below with both unit names empty, so
                // the number is spoken without any currency words.
                Logger.Log(Level.Error, "variable type was not a currency type");
            }

            #endregion

            // The unit names are chosen outside the try block. An exception while reading the
            // variable's type or format, such as a null variable, reaches the caller instead of
            // being logged and swallowed.
            try
            {
                Logger.Log(Level.Informational, string.Format("{0} - FormatCurrency [{1}] Language [{2}] Currency [{3}&{4}]", this,
                    variable.MaskType != VariableMaskType.NoMask ? (object)"****" : number, language, dollars, cents));

                // Masking is derived from the variable's mask type rather than passed in. Any mask
                // type other than None counts as masked.
                bool isMasked = variable.MaskType != VariableMaskType.NoMask;

                switch (language)
                {
                    case Languages.French_France:
                    case Languages.French_Canada:
                        returnPromptList.AddRange(FrenchSpeechProvider.ConvertCurrency(number, language, dollars, cents, isMasked));
                        break;
                    case Languages.Spanish_Spain:
                    case Languages.Spanish_Chile:
                        returnPromptList.AddRange(SpanishSpeechProvider.ConvertCurrency(number, language, dollars, cents, isMasked));
                        break;
                    case Languages.Italian_Italy:
                        returnPromptList.AddRange(ItalianSpeechProvider.ConvertCurrency(number, language, dollars, cents, isMasked));
                        break;
                    case Languages.Portuguese_Portugal:
                        returnPromptList.AddRange(PortugueseSpeechProvider.ConvertCurrency(number, language, dollars, cents, isMasked));
                        break;
                    case Languages.Chinese_Simplified:
                        returnPromptList.AddRange(ChineseSpeechProvider.ConvertCurrency(number, language, dollars, cents, isMasked));
                        break;
                    case Languages.Dutch_TheNetherlands:
                        returnPromptList.AddRange(DutchSpeechProvider.ConvertCurrency(number, language, dollars, cents, isMasked));
                        break;
                    case Languages.English_UnitedStates:
                    case Languages.English_Canada:
                        returnPromptList.AddRange(EnglishSpeechProvider.ConvertCurrency(number, language, dollars, cents, isMasked));
                        break;
                    case Languages.Russian_Russia:
                        returnPromptList.AddRange(RussianSpeechProvider.ConvertCurrency(number, language, dollars, cents, isMasked));
                        break;
                    case Languages.German_Germany:
                        returnPromptList.AddRange(GermanSpeechProvider.ConvertCurrency(number, language, dollars, cents, isMasked));
                        break;
                    // Unlisted languages use the English rules with Languages.English_UnitedStates, matching
                    // the time and int number conversions.
                    default:
                        returnPromptList.AddRange(EnglishSpeechProvider.ConvertCurrency(number, Languages.English_UnitedStates, dollars, cents, isMasked));
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged without this instance, so the entry carries no provider
                // context. The list is still returned, normally empty.
                Logger.Log(ex);
            }

            Logger.Log(Level.Informational, LoggingTokens.Performance, "{0} - PERFORMANCE - Completed Converting Currency in {1}s", this,
                DateTime.Now.Subtract(executionStartTime).TotalSeconds);

            return returnPromptList;
        }

        /// <summary>
        /// Converts a 'digit' in the digits section of the prompts table
        /// inet the appropriate speech to play the given 'digit'
        /// </summary>
        /// <param name="number">Number converted from string to double</param>
        /// <param name="language">Language enum to be converted</param>
        /// <param name="isMasked">Indicates the value is masked or not</param>
        /// <returns>List<IPromptMemberRecording> of prompts (one for digit)</returns>
        public List<IPromptMemberRecording> ConvertDigits(string number, Languages language, bool isMasked) 
        {
            List<IPromptMemberRecording> returnPromptList = new List<IPromptMemberRecording>();
            
            // This check is outside the try block, so null or empty input throws to the caller.
            // Every other failure in this method is logged and swallowed, so this is the only case
            // that does not return a list.
            if (string.IsNullOrEmpty(number))
            {
                throw new InvalidOperationException(string.Format("{0} - Digit to be converted are inexistant.", this));
            }
     
            DateTime executionStartTime = DateTime.Now;
            
            try
            {
                // Digits are spoken one by one through the shared base provider for every
                // language, with no per-language dispatch. Each character becomes its own prompt.
                returnPromptList.AddRange(BaseSpeechProvider.ConvertIndividualDigits(number, language, isMasked));
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            
            Logger.Log(Level.Informational, LoggingTokens.Performance, "{0} - PERFORMANCE - Completed Converting Digits in {1}s", this,
               DateTime.Now.Subtract(executionStartTime).TotalSeconds);

            return returnPromptList;
        }
        #endregion

        /// <summary>
        /// TTS does not support Sentence and will thorow an exception if called
        /// </summary>
        /// <param name="promptid"></param>
        /// <param name="sentence"></param>
        /// <param name="language"></param>
        /// <param name="isMasked"></param>
        /// <returns></returns>
        public List<IPromptMemberRecording> ConvertSentence(
            Guid         promptid, 
            string       sentence, 
            Languages    language, 
            bool         isMasked)
        {
            // This always throws, whatever the arguments. Callers must route sentences to another
            // engine rather than catch this exception to fall back.
            throw new System.NotSupportedException("jaltaRen TTS engine does not support full sentence TTS");
        }
    }
}
