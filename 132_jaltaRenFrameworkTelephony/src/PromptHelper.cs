/*
 * Turns a single queue statistic into a list of static prompts. It hands the value to the supplied
 * text-to-speech provider, which formats it either as a spoken time or as a spoken number,
 * depending on the stat type. The conversion is logged first.
 */
using System.Collections.Generic;
using System.Reflection;
using jaltaRen.IQFramework.IQLogging;
using jaltaRen.IQInterfaces;
using jaltaRen.Common;

namespace jaltaRen.Framework.Telephony
{
    public class PromptHelper
    {
        public static List<PromptStatic> GetPromptsFromStat(ITextToSpeechProvider textToSpeechProvider, int statsValue, string promptsLanguage, eQueueStatType queueStatType)
        {
            List<PromptStatic> returnPromptList = new List<PromptStatic>();
            LoggerUtil.LogComment(MethodBase.GetCurrentMethod(), eLogType.DBUG, string.Format("PromptGroup Conversion: StatType[{0}], Val[{1}], Language[{2}]", queueStatType.ToString(), statsValue, promptsLanguage));
            // Only the two wait-time types and the calls-waiting type are converted. Any other
            // stat type falls through and returns the empty list created above, not null.
            switch (queueStatType)
            {
                case eQueueStatType.LONGEST_WAIT_TIME:
                case eQueueStatType.EXPECTED_WAIT_TIME:
                    {
                        returnPromptList = textToSpeechProvider.FormatTime(statsValue, promptsLanguage);
                        break;
                    }
                case eQueueStatType.NUMBER_CALLS_WAITING:
                    {
                        returnPromptList = textToSpeechProvider.FormatNumber(statsValue, promptsLanguage, ePFGender.Male);
                        break;
                    }
            }
            return returnPromptList;
        }
    }
}
