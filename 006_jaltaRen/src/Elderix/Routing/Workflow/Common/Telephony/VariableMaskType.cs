/*
 * Masking modes for a variable's value, numbered 0 to 5, with NoMask as 0 and the default.
 */
namespace Elderix.Routing.Workflow.Common.Telephony
{
    public enum VariableMaskType
    {
        NoMask,
        FullMask,
        MaskAllExceptLastX,
        MaskAllExceptFirstX,
        MaskFirstNCharacters = 4,
        ShowFirstNCharacters = 5,
    }
}
