/*
 * Chooses whether a label shows numbers or text.
 */
namespace IXVIRA.Instruments.Common {
    public enum LabelType {
        Numeric,
        Text,
    }
}
