/*
 * Pairs a variable's real text with the text to show; both start equal, and the parameterless
 * constructor sets both to empty strings.
 */
namespace Elderix.Routing.Workflow.Common.Variable
{
    public class CallVariableDisplay
    {
        public string ActualValue { get; set; }

        public string MaskValue { get; set; }

        public CallVariableDisplay()
            : this(string.Empty)
        {
            // Empty
        }

        public CallVariableDisplay(string value)
        {
            ActualValue = value;
            MaskValue = value;
        }
    }
}
