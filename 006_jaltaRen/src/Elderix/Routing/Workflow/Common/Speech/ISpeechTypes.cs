/*
 * Built-in grammar names, each carrying a StringValue attribute equal to its member name, plus a
 * set of grammar source kinds.
 */
using System;

namespace Elderix.Routing.Workflow.Common.Speech
{
    public enum BuiltinGrammars
    {
        [jaltaRen.Framework.Common.StringValue("Alphanumeric")]
            Alphanumeric = 0,
        [jaltaRen.Framework.Common.StringValue("Boolean")]
            Boolean = 1,
        [jaltaRen.Framework.Common.StringValue("Currency")]
            Currency = 2,
        [jaltaRen.Framework.Common.StringValue("Date")]
            Date = 3,
        [jaltaRen.Framework.Common.StringValue("Digits")]
            Digits = 4,
        [jaltaRen.Framework.Common.StringValue("Number")]
            Number = 5,
        [jaltaRen.Framework.Common.StringValue("Phone")]
            Phone = 6,
        [jaltaRen.Framework.Common.StringValue("Time")]
            Time = 7
    }

    public enum GrammarTypes
    {
        Builtin = 0,
        GrXML = 1,
        URI = 2,
        // 045 MenuActivity's and CollectDigitsActivity's names: an SRGS (context-free) XML grammar, the builtin number grammar
        BuiltIn = 3,
        /// <summary>
        /// Uri (4) and URI (2), like BuiltIn (3) and Builtin (0), differ only in letter case.
        /// Case-sensitive parsing keeps each pair apart, but case-insensitive parsing cannot return
        /// both members of a pair.
        /// </summary>
        Uri = 4,
        BuiltinGrammar = 5,
        SRGS = 6,
    }
}
