/*
 * Static helpers for speech work over MRCP: wrapping plain text in SSML, turning recognizer result
 * XML into SpeechInterpretation objects, mapping completion cause codes to RecogCompletionCause,
 * and building grammar references. ParseRecognitionResult walks the XML once with a forward-only
 * XmlReader, so each branch must leave the reader where the enclosing loop expects it. The grammar
 * helpers each leave a reference alone if it already carries its prefix, and otherwise prepend a
 * prefix or base. BuiltinGrammar assembles builtin:grammar/name?language=...; strings, with
 * options chosen per grammar kind. The only shared state is the DataSource list of grammar names,
 * built once.
 */
using Elderix.Routing.Workflow.Common.Speech;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace Elderix.Routing.Workflow.Common.MRCP
{
   public class MRCPHelper
    {
        #region SSML
        /// <summary>
        /// Returns the text unchanged when it already looks like SSML. Otherwise it wraps the text
        /// in a speak root whose xml:lang is the given language, with both values appended as they
        /// stand. Example: ("en-US", "Hello") gives the declaration followed by &lt;speak ...
        /// xml:lang="en-US"&gt;Hello&lt;/speak&gt;.
        /// </summary>
        public static string GenerateSimpleSsml(string language, string text)
        {
            // The check looks for "<speak" anywhere, so text that contains that tag partway
            // through also passes through unwrapped.
            if (text.StartsWith("<?xml") || text.Contains("<speak"))
            {
                return text;
            }

            var ssml = new StringBuilder();
            ssml.Append("<?xml version=\"1.0\"?>");
            ssml.Append("<speak version=\"1.0\" xmlns=\"http://www.w3.org/2001/10/synthesis\" xml:lang=\"");
            ssml.Append(language);
            ssml.Append("\">");
            ssml.Append(text);
            ssml.Append("</speak>");

            return ssml.ToString();
        }
        #endregion

        #region Recognition Results
        /// <summary>
        /// Each interpretation element becomes one SpeechInterpretation carrying its confidence,
        /// grammar, input mode and text, and instance values. Empty or whitespace input returns an
        /// empty list.
        /// </summary>
        public static List<SpeechInterpretation> ParseRecognitionResult(String result)
        {
            var interpretations = new List<SpeechInterpretation>();
            if (string.IsNullOrWhiteSpace(result)) return interpretations;

            // Lowercasing the whole document lets the lowercase name checks and
            // GetAttribute("confidence") match any casing. It also lowercases the recognized text,
            // mode and grammar values that are returned.
            result = result.ToLowerInvariant();

            var settings = new XmlReaderSettings();
            settings.IgnoreProcessingInstructions = true;
            try
            {
                using (XmlReader reader = XmlReader.Create(new StringReader(result), settings))
                {
                    while (reader.Read())
                    {
                        // Only element nodes are considered. The result wrapper is skipped so
                        // reading continues into its children, and any element other than
                        // interpretation is passed over.
                        if (reader.NodeType != XmlNodeType.Element) continue;
                        // <result>
                        if (reader.Name.ToLower() == "result") continue;
                        // <interpretation>
                        if (reader.Name.ToLower() != "interpretation") continue;

                        var confidenceAttribute = reader.GetAttribute("confidence");
                        double confidenceValue = 0.0;
                        // A missing or unparsable confidence leaves 0.0 and is only logged.
                        // Invariant culture means "0.85" parses as 0.85 whatever the thread
                        // culture.
                        if (!double.TryParse(confidenceAttribute, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out confidenceValue))
                        {
                            Logger.Log(Level.CONFIG, "Unable to parse confidence value {0}", confidenceAttribute);
                        }

                        var grammarValue = reader.GetAttribute("grammar");
                        var interpretation = new SpeechInterpretation
                        {
                            Confidence = confidenceValue,
                            Grammar = grammarValue,
                            Instances = new List<String>()
                        };

                        // A self-closing interpretation is added with no input and no instances.
                        // Otherwise the reader steps to the first child, and the loop runs until
                        // the closing interpretation tag.
                        var isEmptyInterpretation = reader.IsEmptyElement;
                        if (!isEmptyInterpretation) reader.Read();
                        while (!isEmptyInterpretation && (reader.Name.ToLower() != "interpretation" || reader.NodeType != XmlNodeType.EndElement))
                        {
                            // Each node before the closing input tag overwrites Input, so the last
                            // value read wins. For <input mode="speech">4884</input>, Input
                            // becomes "4884" and the reader stops on the end tag, which the read
                            // at the bottom of the loop passes.
                            if (reader.Name.ToLower() == "input" && reader.NodeType == XmlNodeType.Element)
                            {
                                // <input mode="speech">4884</input>
                                var modeValue = reader.GetAttribute("mode");
                                interpretation.Mode = modeValue;
                                var isEmptyInput = reader.IsEmptyElement;
                                if (!isEmptyInput) reader.Read();
                                while (!isEmptyInput && (reader.Name.ToLower() != "input" || reader.NodeType != XmlNodeType.EndElement))
                                {
                                    interpretation.Input = reader.Value;
                                    reader.Read();
                                }
                            }
                            else if (reader.Name.ToLower() == "instance" && reader.NodeType == XmlNodeType.Element)
                            {
                                // An instance value can come from direct text, from an SWI_literal
                                // child, or from the first other child element that has
                                // attributes.
                                String instanceValue = null;
                                var isEmptyInstance = reader.IsEmptyElement;

                                // v1 format
                                // <instance>4884</instance>
                                if (!isEmptyInstance) reader.Read();
                                // In the direct-text form, the read after taking the value lands
                                // on the closing instance tag, so the loop below does not run. A
                                // self-closing instance stays on its element node, so nothing is
                                // read and nothing is added.
                                if (reader.NodeType == XmlNodeType.Text)
                                {
                                    instanceValue = reader.Value;
                                    reader.Read();
                                }

                                // v2 format
                                // <instance xsi:type="SWI_literal">
                                //     <SWI_literal>4884</SWI_literal>
                                // </instance>
                                while (!isEmptyInstance && (reader.Name.ToLower() != "instance" || reader.NodeType != XmlNodeType.EndElement))
                                {
                                    // After the global lowercasing, SWI_literal appears as
                                    // swi_literal. Its text is taken here, and the read at the
                                    // bottom of this loop moves past it.
                                    if (reader.Name.ToLower() == "swi_literal" && reader.NodeType == XmlNodeType.Element)
                                    {
                                        if (!reader.IsEmptyElement) reader.Read();
                                        instanceValue = reader.Value;
                                    }
                                    else if (reader.Name.ToLower() != "swi_literal"
                                        && reader.Name.ToLower() != "swi_grammarname"
                                        && reader.Name.ToLower() != "swi_meaning"
                                        && reader.NodeType == XmlNodeType.Element && reader.HasAttributes)
                                    {
                                        // custom format: any other element with attributes carries the value
                                        // <my_answer attr="...">value</my_answer>
                                        reader.Read();
                                        // For <instance><my_answer
                                        // attr="x">yes</my_answer></instance> the value is "yes".
                                        // The break leaves the remaining nodes of the instance for
                                        // the outer loop, which passes them because they are
                                        // neither input nor instance start tags.
                                        instanceValue = reader.Value;
                                        break;
                                    }

                                    reader.Read();
                                }

                                // Blank values are dropped, so an interpretation can end up with
                                // no instances.
                                if (!string.IsNullOrWhiteSpace(instanceValue))
                                {
                                    interpretation.Instances.Add(instanceValue);
                                }
                            }
                            // Moves past the node just handled, or past the end tag that an input
                            // or instance branch stopped on.
                            reader.Read();
                        }
                        interpretations.Add(interpretation);
                    }
                }
            }
            catch (Exception e)
            {
                // Interpretations completed before the error stay in the returned list. The one
                // being built when the error occurs is lost.
                Logger.Log(Level.SEVERE, "Error parsing recognition result: {0}", e);
            }


            return interpretations;
        }
        #endregion

        #region Recognition Result Completion
        /// <summary>
        /// Maps a three-digit completion cause string to a coarser enum value. Any code not listed,
        /// such as "011", falls through to Error. Example: "003" gives Timeout.
        /// </summary>
        public static RecogCompletionCause GetRecognitionCompletionCause(string causeCode)
        {
            var code = RecogCompletionCause.Error;
            switch (causeCode.ToLower())
            {
                case "000":
                    code = RecogCompletionCause.Success;
                    break;
                case "001":
                    code = RecogCompletionCause.NoMatch;
                    break;
                case "002":
                case "003":
                    code = RecogCompletionCause.Timeout;
                    break;
                case "004":
                case "005":
                    code = RecogCompletionCause.GrammarFailure;
                    break;
                case "006":
                    code = RecogCompletionCause.Error;
                    break;
                case "007":
                    code = RecogCompletionCause.NoMatch;
                    break;
                case "010":
                    code = RecogCompletionCause.UnsupprtedLanguage;
                    break;
                case "013":
                case "014":
                case "015":
                    code = RecogCompletionCause.NoMatch;
                    break;
                case "016":
                    code = RecogCompletionCause.GrammarFailure;
                    break;
            }
            return code;
        }
        #endregion

        #region Grammars
        /// <summary>
        /// Each formatter returns the grammar unchanged when it already has its scheme or prefix,
        /// and otherwise builds the reference.
        /// </summary>
        public class Grammars
        {
            public static string FormatGrammarSession(string grammar, string sessionId)
            {
                if (grammar.StartsWith("session:")) return grammar;
                // The grammar argument is not used here: ("g1", "abc") gives "session:abc".
                return string.Concat("session:", sessionId);
            }

            public static string FormatGrammarBuiltin(string grammar)
            {
                if (grammar.StartsWith("builtin:")) return grammar;
                return string.Concat("builtin:", grammar);
            }

            public static string FormatGrammarInline(string grammar)
            {
                if (grammar.StartsWith("inline:")) return grammar;
                return string.Concat("inline:", grammar);
            }

            public static string FormatGrammarURI(string grammar, string baseURI)
            {
                if (grammar.StartsWith("http://") || grammar.StartsWith("https://")) return grammar;
                // No separator is added, so baseURI must end with its own slash: base "B/" and
                // "menu.grxml" give "B/menu.grxml".
                return string.Concat(baseURI, grammar);
            }

            public static string FormatGrammarURI(string site, string grammar, string baseURI)
            {
                if (grammar.StartsWith("http://") || grammar.StartsWith("https://")) return grammar;
                // A slash is inserted only after the site: base "B/", site "s", grammar "g.grxml"
                // gives "B/s/g.grxml".
                return string.Concat(baseURI, site, "/", grammar);
            }

            public static string FormatGrammarFile(string grammar, string baseFileUri)
            {
                if (grammar.StartsWith("file://")) return grammar;
                // Same as the URI case: the base file URI is joined directly, with no separator
                // added.
                return string.Concat(baseFileUri, grammar);
            }
        }
        #endregion

        #region BUILTINGRAMMAR
        public class BuiltinGrammar
        {
            /// <summary>
            /// The defaults give "y=1;n=2".
            /// </summary>
            public static string FormatGrammarOptionsBoolean(int y = 1, int n = 2)
            {
                var options = new StringBuilder();
                options.Append(string.Format("y={0};n={1}", y, n));

                return options.ToString();
            }
            /// <summary>
            /// Example: (4, 6) gives "minlength=4;maxlength=6".
            /// </summary>
            private static string FormatGrammarOptionsDigits(int minLength = 1, int maxLength = 20)
            {
                var options = new StringBuilder();
                options.Append(string.Format("minlength={0};maxlength={1}", minLength, maxLength));

                return options.ToString();
            }
            /// <summary>
            /// The defaults give
            /// "minallowed=0;maxallowed=999999999.99;maxdecimal=2;minexpected=0;maxexpected=999999.99".
            /// </summary>
            private static string FormatGrammarOptionsNumber(double minAllowed = 0.0, double maxAllowed = 999999999.99, int maxDecimal = 2,
                double minExpected = 0.0, double maxExpected = 999999.99)
            {
                var options = new StringBuilder();

                // Doubles are formatted with the invariant culture, so the decimal separator is
                // always a period.
                options.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "minallowed={0};maxallowed={1};maxdecimal={2};minexpected={3};maxexpected={4}",
                    minAllowed, maxAllowed, maxDecimal, minExpected, maxExpected));

                return options.ToString();
            }
            /// <summary>
            /// The bounds are inserted as given, with no parsing or range check.
            /// </summary>
            private static string FormatGrammarOptionsDate(string minAllowed = "19000101", string maxAllowed = "21991231",
                string minExpected = "19000101", string maxExpected = "21991231")
            {
                var options = new StringBuilder();

                options.Append(string.Format("minallowed={0};maxallowed={1};minexpected={2};maxexpected={3}",
                    minAllowed, maxAllowed, minExpected, maxExpected));

                return options.ToString();
            }
            /// <summary>
            /// As with dates, the bounds are inserted as given.
            /// </summary>
            private static string FormatGrammarOptionsTime(string minAllowed = "0000", string maxAllowed = "2359",
                string minExpected = "0000", string maxExpected = "2359")
            {
                var options = new StringBuilder();

                options.Append(string.Format("minallowed={0};maxallowed={1};minexpected={2};maxexpected={3}",
                    minAllowed, maxAllowed, minExpected, maxExpected));

                return options.ToString();
            }

            /// <summary>
            /// The match is case-sensitive, so "digits" fails and yields null while "Digits"
            /// succeeds. Enum.TryParse also accepts numeric strings.
            /// </summary>
            public static string FormatGrammar(string builtinGrammar, string language, int minDigits, int maxDigits)
            {
                BuiltinGrammars grammar;
                if (Enum.TryParse<BuiltinGrammars>(builtinGrammar, out grammar))
                {
                    return FormatGrammar(grammar, language, minDigits, maxDigits);
                }
                return null;
            }

            public static string FormatGrammar(BuiltinGrammars grammar, string language, int minDigits, int maxDigits)
            {
                // The lowercased member name becomes the path segment. Alphanumeric is the one
                // exception and becomes "alphanum".
                var baseGrammarName = grammar.ToString().ToLower();
                if (grammar == BuiltinGrammars.Alphanumeric)
                {
                    baseGrammarName = "alphanum";
                }

                var b = new StringBuilder();
                b.Append(string.Format("builtin:grammar/{0}", baseGrammarName));
                // The query always starts with the language followed by a semicolon, and options
                // are appended straight after it.
                b.Append(string.Format("?language={0};", language));

                switch (grammar)
                {
                    case BuiltinGrammars.Boolean:
                        b.Append(FormatGrammarOptionsBoolean());
                        break;
                    case BuiltinGrammars.Digits:
                        // Example: (Digits, "en-US", 4, 6) gives
                        // "builtin:grammar/digits?language=en-US;minlength=4;maxlength=6".
                        // minDigits and maxDigits are used only by this case.
                        b.Append(FormatGrammarOptionsDigits(minDigits, maxDigits));
                        break;
                    case BuiltinGrammars.Number:
                        b.Append(FormatGrammarOptionsNumber());
                        break;
                    case BuiltinGrammars.Phone:
                        // Phone takes no options, so semicolons are removed, giving
                        // "builtin:grammar/phone?language=en-US". Any semicolon inside the
                        // language is removed too.
                        b.Replace(";", "");
                        break;
                    case BuiltinGrammars.Currency:
                        // Currency uses the same default numeric options as Number.
                        b.Append(FormatGrammarOptionsNumber());
                        break;
                    case BuiltinGrammars.Date:
                        b.Append(FormatGrammarOptionsDate());
                        break;
                    case BuiltinGrammars.Time:
                        b.Append(FormatGrammarOptionsTime());
                        break;
                    // Alphanumeric, and any member not listed, keeps the trailing semicolon:
                    // "builtin:grammar/alphanum?language=en-US;".
                    case BuiltinGrammars.Alphanumeric:
                        break;
                }

                return b.ToString();
            }

            /// <summary>
            /// Holds every BuiltinGrammars member name, spelled as the string overload of
            /// FormatGrammar accepts it. The list is built once when the type is initialized.
            /// </summary>
            public static IList<String> DataSource = System.Enum.GetNames(typeof(BuiltinGrammars)).ToList(); 
        }
        #endregion
    }
}
