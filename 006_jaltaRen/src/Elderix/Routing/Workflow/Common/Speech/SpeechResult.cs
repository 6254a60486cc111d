/*
 * Holds a recognized speech item with its confidence and converts it to and from the text form
 * SPEECH|item|confidence.
 */
using Elderix.Routing.Workflow.Common.MRCP;
using System;
using System.Linq;

namespace Elderix.Routing.Workflow.Common.Speech
{
    public class SpeechResult
    {
        public string Item = string.Empty;
        public Double Confidence = 0;

        public static SpeechResult Empty = new SpeechResult()
        {
            Confidence = 0,
            Item = string.Empty,
        };

        public string ToString()
        {
            // A blank item gives an empty string, which TryParse rejects, so a result with no item
            // never round-trips as speech.
            if (string.IsNullOrWhiteSpace(Item))
                return string.Empty;

            return string.Format("SPEECH|{0}|{1}", Item, Confidence);
        }

        public static bool TryParse(string data, out SpeechResult result)
        {
            bool bResult = false;
            result = null;

            if (!string.IsNullOrEmpty(data))
            {
                // Empty segments are removed, so "speech||0.9" splits into two parts and fails,
                // and an item containing a pipe gives more than three parts and fails too.
                string[] elements = data.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                Double dblConfidence;
                // The tag matches in any case; "speech|yes|0.87" yields Item "yes" and Confidence
                // 0.87.
                if (elements.Count() == 3 && elements[0].ToUpper() == "SPEECH" && !string.IsNullOrWhiteSpace(elements[1]) && double.TryParse(elements[2], out dblConfidence))
                {
                    bResult = true;
                    result = new SpeechResult() { Item = elements[1], Confidence = dblConfidence };
                }
            }

            return bResult;
        }

        public static bool IsSpeech(string data)
        {
            SpeechResult result;
            return TryParse(data, out result);
        }

        public static SpeechResult Parse(string data)
        {
            SpeechResult result;
            if (!TryParse(data, out result))
                throw new FormatException("Data is not in the correct format");

            return result;
        }
    }
}
