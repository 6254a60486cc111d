using System;
using Jint;

namespace jaltaRen.Framework.Common.Scripting
{
    /// <summary>
    /// Runs a JScript expression (an alarm's value converter, "{0}" already replaced by the
    /// value) and gives its result as text. Jint evaluates it.
    /// </summary>
    public static class ScriptRunner
    {
        public static string ExecuteJScript(string aScript)
        {
            var result = new Engine().Execute(aScript).GetCompletionValue();
            return result.IsUndefined() || result.IsNull() ? string.Empty : Convert.ToString(result.ToObject(), System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
