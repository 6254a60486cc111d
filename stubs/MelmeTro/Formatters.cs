// Stand-in for the feed-scripting engine that the connector fragments (035, 136, 296 ...) plug into,
// served by no registry: the contract a value formatter implements (its description and Format,
// which turns an attribute value and the script's parameters into text) and the engine's error,
// which carries the script-level error code beside its message. The engine that loads formatters
// from scripts is not here.
using System;

namespace MelmeTro
{
    public interface RSBFormatter
    {
        string Info();
        string Format(string value, string[] parameters);
    }

    /// <summary>A formatter that works on the attribute value and its parameters alone.</summary>
    public abstract class FormatterBase
    {
        public abstract string Format(string value, string[] parameters);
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
