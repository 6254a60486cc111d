/*
 * Builds SRGS XML grammars for speech recognition, filters out phrases that grammar items must not
 * hold, and maps workflow variable types to built-in grammar names. It also names and deletes
 * per-activity grammar files and derives the local path, network share file URI and web API URI
 * under which grammars are kept, all from shared settings.
 */
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.BAL.Settings;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace Elderix.Routing.Workflow.Common.Speech
{
    public class SpeechHelper
    {
        public static string SpeechGrammarDirName = "SpeechGrammar";

        /// <summary>
        /// Produces one rule whose one-of list holds an item per phrase that survives
        /// CleanItemsForGrammar; for ruleItems {"yes","no"} the output ends
        /// &lt;item&gt;yes&lt;/item&gt;&lt;item&gt;no&lt;/item&gt;&lt;/one-of&gt;&lt;/rule&gt;&lt;/grammar&gt;.
        /// </summary>
        public static string GenerateSimpleSRGS(string language, string mode, string ruleName, string[] ruleItems)
        {
            // Processor time is sampled before and after building so the tick cost can be written
            // to the console; it does not affect the returned grammar.
            TimeSpan beginTime = Process.GetCurrentProcess().TotalProcessorTime;

            StringBuilder grammar = new StringBuilder();
            grammar.Append(@"<?xml version=""1.0"" encoding=""utf-8""?>");
            // The rule name is used both as the grammar root and as the rule id, so the root
            // always points to the one rule. Items are XML-escaped.
            grammar.Append(string.Format(@"<grammar xmlns=""http://www.w3.org/2001/06/grammar"" xml:lang=""{0}"" version=""1.0"" mode=""{1}"" root=""{2}""><rule id=""{3}""><one-of>",
                                                                                                                                          language,
                                                                                                                                          mode,
                                                                                                                                          ruleName,
                                                                                                                                          ruleName));
            foreach (var item in CleanItemsForGrammar(ruleItems))
                grammar.Append(string.Format("<item>{0}</item>", System.Security.SecurityElement.Escape(item)));

            grammar.Append("</one-of></rule></grammar>");

            TimeSpan runTime = Process.GetCurrentProcess().TotalProcessorTime;
            Console.WriteLine("Done. Total ticks = {0}.", runTime.Subtract(beginTime).Ticks);

            return grammar.ToString();
        }

        /// <summary>
        /// Drops any whole phrase containing one of the listed symbols rather than stripping the
        /// symbol: {"sales", "tech-support", "yes."} becomes {"sales"}. The order of the kept
        /// phrases is preserved.
        /// </summary>
        public static string[] CleanItemsForGrammar(string[] listItems)
        {
            string[] NotAllowedSymbols = new[] {"*", "#", "?", "-", "(", ")", "/", "'", ",", "."} ;

            var cleanItems = listItems.Where(item => !NotAllowedSymbols.Any(sym => item.Contains(sym)))
                .ToArray();

            return cleanItems;
        }

        /// <summary>
        /// Returns the enum member name of the built-in grammar, for example Currency_Euros gives
        /// "Currency" and DN gives "Phone"; types not listed fall to default and give an empty
        /// string instead of the initial Number.
        /// </summary>
        public static string GetDefaultBuiltinGrammar(VariableType variableType)
        {
            BuiltinGrammars grammarType = BuiltinGrammars.Number;
            bool bValue = true;
            switch (variableType)
            {
                case VariableType.Boolean:
                    grammarType = BuiltinGrammars.Boolean;
                    break;
                case VariableType.Digits:
                    grammarType = BuiltinGrammars.Digits;
                    break;
                case VariableType.Currency_Dollars:
                case VariableType.Currency_Euros:
                case VariableType.Currency_Pounds:
                    grammarType = BuiltinGrammars.Currency;
                    break;
                case VariableType.Number:
                    grammarType = BuiltinGrammars.Number;
                    break;
                case VariableType.DN:
                case VariableType.HuntGroup:
                    grammarType = BuiltinGrammars.Phone;
                    break;
                case VariableType.DateTime:
                    grammarType = BuiltinGrammars.Date;
                    break;
                case VariableType.Unspecified:
                    grammarType = BuiltinGrammars.Alphanumeric;
                    break;
                default:
                    bValue = false;
                    break;
            }
            return (!bValue) ? string.Empty : grammarType.ToString();
        }

        /// <summary>
        /// For workflow "W1" and activity "A7" this gives "W1 - A7.grxml";
        /// CleanWorkflowGrammarFiles passes "*" as the activity to build a search pattern.
        /// </summary>
        public static string FormatGrammarFileName(string workflowId, string activityId)
        {
            return string.Format("{0} - {1}.grxml", workflowId, activityId);
        }
 
        public static void CleanWorkflowGrammarFiles(string path, string workflowId)
        {
            if (Directory.Exists(path))
            {
                // The pattern "W1 - *.grxml" matches the grammar files of every activity of
                // workflow W1 in that directory.
                var files = Directory.GetFiles(path, FormatGrammarFileName(workflowId, "*"));
                foreach (var file in files)
                {
                    // A file that cannot be deleted is skipped silently so the remaining files are
                    // still tried.
                    try
                    {
                        if (File.Exists(file))
                        {
                            File.Delete(file);
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
        }

        public static string GetFullPath()
        {
            string path = Path.Combine(jaltaRen.BAL.Settings.Common.IVRSharedDir, SpeechGrammarDirName);
            return path;
        }

        public static string GetBaseUri()
        {
            string uri = string.Format(@"{0}://{1}/DralelioConfig/api/v1/SpeechGrammars/", jaltaRen.BAL.Settings.Common.SSL ? "https" : "http",
                jaltaRen.BAL.Settings.Common.EnterpriseIPAddress);
            return uri;
        }

        public static string GetBaseFileUri()
        {
            string uri = string.Format(@"file:{0}/", GetBaseUnc().Replace(@"\", "/").Replace(" ","%20"));
            return uri;
        }

        public static string GetBaseUnc()
        {
            string uri = Path.Combine(jaltaRen.BAL.Settings.Common.IvrNetworkShared, SpeechGrammarDirName);
            return uri;
        }
    }
}
