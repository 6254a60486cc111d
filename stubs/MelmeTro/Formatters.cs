// Stand-in for the feed-scripting engine that the connector fragments (035, 136, 296 ...) plug into,
// served by no registry: the contract a value formatter implements (its description and Format,
// which turns the attribute's values and the script's parameters into text), the base of the
// formatters that work on one value (it hands them the attribute's single value, null where the
// attribute is absent) and the engine's error, which carries the script-level error code beside its
// message. The engine that loads formatters from scripts is not here.
using System;

namespace MelmeTro
{
    public interface RSBFormatter
    {
        string Info();
        string Format(string[] values, string[] parameters);
    }

    /// <summary>A formatter that works on the attribute's one value and its parameters alone.</summary>
    public abstract class FormatterBase
    {
        public abstract string Format(string value, string[] parameters);

        public string Format(string[] values, string[] parameters)
        {
            if (values != null && values.Length > 1)
            {
                throw new RSBException(GetType().Name, "This formatter accepts only single valued attributes.");
            }
            return Format((values == null || values.Length == 0) ? null : values[0], parameters);
        }
    }

    /// <summary>A formatter that the engine runs within the script's context.</summary>
    public abstract class ContextFormatterBase : FormatterBase
    {
    }

    [Serializable]
    public class RSBException : Exception
    {
        public RSBException(string code, string message) : base(message) { Code = code; }

        public string Code { get; }
    }
}
